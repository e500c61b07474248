/*
 * Keeps nonces per node in a dictionary guarded by one lock. Registering a nonce marks every
 * earlier nonce for the same node as invalid and subscribes to the new nonce's expiry, and expiry
 * later removes the entry. Lookups scan all entries and compare the key fields rather than
 * hashing.
 */
using System;
using System.Collections.Generic;
using Pridevex.ZWave;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    public class ZWaveNonceList : Dictionary<ZWaveNonceKey, ZWaveNonce>
    {
        #region Method

        /// <summary>
        /// Earlier nonces stay in the dictionary after being marked invalid, until their own expiry
        /// removes them. Add throws if an equal key is already present.
        /// </summary>
        public void RegisterNonce(ZWaveNonce nonce)
        {
            lock (locker)
            {
                foreach (KeyValuePair<ZWaveNonceKey, ZWaveNonce> tempNonce in this)
                {
                    if (tempNonce.Value.NodeId == nonce.NodeId)
                    {
                        tempNonce.Value.IsValid = false;
                    }

                }

                nonce.IsValid = true;
                nonce.LifeTimeExpired += new EventHandler(this.OnNonceLifeTimeExpired);
                this.Add(nonce.Key, nonce);

            }
        }

        /// <summary>
        /// Unsubscribes itself so the expired nonce no longer calls into this list, then removes it
        /// by its own key.
        /// </summary>
        private void OnNonceLifeTimeExpired(object sender, EventArgs e)
        {
            lock (locker)
            {
                ((ZWaveNonce)sender).IsValid = false;
                ((ZWaveNonce)sender).LifeTimeExpired -= new EventHandler(this.OnNonceLifeTimeExpired);
                this.Remove(((ZWaveNonce)sender).Key);
 
            }
        }

        /// <summary>
        /// Returns null when the node has no valid nonce.
        /// </summary>
        internal ZWaveNonce GetNonceByNodeId(byte nodeId)
        {
            lock (locker)
            {
                foreach (KeyValuePair<ZWaveNonceKey, ZWaveNonce> tempNonce in this)
                {
                    // Returns the first entry for the node that is still valid.
                    if (tempNonce.Key.NodeId == nodeId &&
                        tempNonce.Value.IsValid)
                        return tempNonce.Value;
                }

                return null;

            }
        }

        /// <summary>
        /// Unlike GetNonceByKey, this also counts nonces already marked invalid.
        /// </summary>
        internal bool ContainsNonce(ZWaveNonceKey key)
        {
            lock (locker)
            {
                foreach (KeyValuePair<ZWaveNonceKey, ZWaveNonce> tempNonce in this)
                {
                    if (tempNonce.Key.NodeId == key.NodeId &&
                        tempNonce.Key.Key == key.Key)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns null when the key is absent or its nonce is invalid.
        /// </summary>
        internal ZWaveNonce GetNonceByKey(ZWaveNonceKey key)
        {
            lock (locker)
            {
                foreach (KeyValuePair<ZWaveNonceKey, ZWaveNonce> tempNonce in this)
                {
                    if (tempNonce.Key.NodeId == key.NodeId &&
                        tempNonce.Key.Key == key.Key &&
                        tempNonce.Value.IsValid)
                        return tempNonce.Value;
                }

                return null;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Expiry removal takes this same lock, so it cannot change the dictionary while another
        /// method is iterating over it.
        /// </summary>
        private object locker = new object();

        #endregion
    }
}
