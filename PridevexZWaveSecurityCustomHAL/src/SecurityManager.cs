/*
 * Implements S0 security for this controller. It derives the authentication and encryption keys
 * from the network key, encrypts outgoing commands with AES-128 OFB and an 8-byte CBC-MAC, and
 * checks and decrypts incoming encapsulated messages. For an outgoing command, the caller sets
 * CurrentState to SendDataSecure; SendDataSecure then asks the node for a nonce, builds the
 * encapsulation around that nonce and resets the state to Idle on every path. For an incoming
 * message, SendNonceReport registers a random nonce in the shared nonce list, and DecryptPayload
 * looks it up, invalidates it, verifies the MAC and decrypts. Test-schema settings can insert
 * delays before nonce steps.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Operations;
using Pridevex.ZWave.SecurityCustomHAL.Properties;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// What the security manager is doing; callers set SendDataSecure before a secure send.
    /// </summary>
    public enum States
    {
        Idle,
        SendDataSecure
    }

    /// <summary>
    /// Security command class (S0): nonce get/report, message encapsulation with AES-128 OFB and a
    /// CBC-MAC under the keys derived from the network key, and the security test schema settings.
    /// </summary>
    public class SecurityManager
    {
        /// <summary>
        /// The states under the manager's name (SecurityManager.States.SendDataSecure).
        /// </summary>
        public static class States
        {
            public const global::Pridevex.ZWave.SecurityCustomHAL.States Idle = global::Pridevex.ZWave.SecurityCustomHAL.States.Idle;
            public const global::Pridevex.ZWave.SecurityCustomHAL.States SendDataSecure = global::Pridevex.ZWave.SecurityCustomHAL.States.SendDataSecure;
        }

        public const byte COMMAND_CLASS_SECURITY = 0x98;
        public const byte SECURITY_NONCE_GET = 0x40;
        public const byte SECURITY_NONCE_REPORT = 0x80;
        /// <summary>
        /// Used both as the command byte of the outgoing frame and as the first byte of the MAC
        /// input, so both sides must agree on it.
        /// </summary>
        public const byte SECURITY_MESSAGE_ENCAPSULATION = 0x81;
        public const byte SECURITY_COMMANDS_SUPPORTED_REPORT = 0x03;
        public const byte COMMAND_CLASS_MARK = 0xEF;

        /// <summary>
        /// The receiver nonce id sent in an encapsulated frame is the first byte of such an 8-byte
        /// nonce.
        /// </summary>
        private const int NONCE_SIZE = 8;
        private const int MAC_SIZE = 8;
        /// <summary>
        /// How long SendDataSecure waits for the node's NONCE_REPORT before giving up with NoAck.
        /// </summary>
        private const int NONCE_REPORT_TIMEOUT_MS = 10000;

        private readonly BaseEntryPointHAL mEntryPoint;
        private readonly LogManager mLogManager;
        /// <summary>
        /// Shared by SendNonceReport, which registers nonces per node and first byte, and
        /// DecryptPayload, which finds them by that same pair.
        /// </summary>
        private readonly ZWaveNonceList mNonceList = new ZWaveNonceList();
        private readonly RandomNumberGenerator mRandom = RandomNumberGenerator.Create();
        /// <summary>
        /// Serializes SendDataSecure so that only one nonce-get and encapsulated send pair runs at
        /// a time.
        /// </summary>
        private readonly object mSendLocker = new object();
        private byte[] mNetworkKey;
        private byte[] mAuthenticationKey;
        private byte[] mEncryptionKey;

        private readonly CommandClassesStore mCustomCommandClassesStore;

        public SecurityManager(BaseEntryPointHAL entryPoint, LogManager logManager, byte[] networkKey, CommandClassesStore customCommandClassesStore)
        {
            mEntryPoint = entryPoint;
            mLogManager = logManager;
            mCustomCommandClassesStore = customCommandClassesStore;
            // Assigned through the property so that the derived keys are computed at once; a key
            // length AES rejects throws here.
            NetworkKey = networkKey;
            // Read once at construction; later changes to the property affect only nonces
            // registered afterwards.
            DisableAllTimers = Settings.Default.SecurityDisableAllTimers;
        }

        /// <summary>
        /// Written with global:: because inside this class the nested static class States hides the
        /// enum of the same name.
        /// </summary>
        public global::Pridevex.ZWave.SecurityCustomHAL.States CurrentState { get; set; }

        /// <summary>
        /// Step of the nonce exchange reached last.
        /// </summary>
        public NonceStates NonceState { get; private set; }

        /// <summary>
        /// Nonces handed out from now on do not expire.
        /// </summary>
        public bool DisableAllTimers { get; set; }

        /// <summary>
        /// The 16-byte network key; setting it derives the authentication and encryption keys.
        /// </summary>
        public byte[] NetworkKey
        {
            get { return mNetworkKey; }
            set
            {
                mNetworkKey = value;
                mAuthenticationKey = GetAuthenticationKey(value);
                mEncryptionKey = GetEncryptionKey(value);
            }
        }

        #region S0 primitives

        /// <summary>
        /// Ka = AES-ECB(network key, 16 x 0x55).
        /// </summary>
        public static byte[] GetAuthenticationKey(byte[] networkKey)
        {
            // Fill gives sixteen 0x55 bytes, which are encrypted as a single ECB block under the
            // network key.
            return EncryptBlock(networkKey, Fill(0x55));
        }

        /// <summary>
        /// Ke = AES-ECB(network key, 16 x 0xAA).
        /// </summary>
        public static byte[] GetEncryptionKey(byte[] networkKey)
        {
            return EncryptBlock(networkKey, Fill(0xAA));
        }

        /// <summary>
        /// AES-128 OFB; the same call encrypts and decrypts.
        /// </summary>
        public static byte[] EncryptOFB(byte[] key, byte[] iv, byte[] data)
        {
            byte[] result = new byte[data.Length];
            // The keystream starts at the IV; at each 16-byte boundary the previous keystream
            // block is encrypted again. For 20 data bytes, bytes 0-15 use E(IV) and bytes 16-19
            // use E(E(IV)). Because the output is a plain XOR, a second call restores the input.
            byte[] stream = iv;
            for (int i = 0; i < data.Length; i++)
            {
                if (i % 16 == 0)
                    stream = EncryptBlock(key, stream);
                result[i] = (byte)(data[i] ^ stream[i % 16]);
            }
            return result;
        }

        /// <summary>
        /// CBC-MAC (first 8 bytes) over the IV block, then command, source, destination, length and
        /// the encrypted payload, zero-padded to whole blocks.
        /// </summary>
        public static byte[] ComputeMAC(byte[] authenticationKey, byte[] iv, byte securityCommand, byte sourceNodeId, byte destinationNodeId, byte[] encryptedPayload)
        {
            // The header length byte holds the encrypted payload length, so lengths above 255
            // wrap. Example: a 2-byte command gives 3 encrypted bytes, so the MAC input is 4 + 3 =
            // 7 bytes.
            List<byte> data = new List<byte> { securityCommand, sourceNodeId, destinationNodeId, (byte)encryptedPayload.Length };
            data.AddRange(encryptedPayload);
            // The IV is encrypted first and serves as the chaining start. Each 16-byte chunk of
            // the input is XORed into it and encrypted again; bytes past the end are XORed with 0.
            // With the 7-byte example, the loop runs once.
            byte[] block = EncryptBlock(authenticationKey, iv);
            for (int i = 0; i < data.Count; i += 16)
            {
                byte[] next = new byte[16];
                for (int j = 0; j < 16; j++)
                    next[j] = (byte)(block[j] ^ (i + j < data.Count ? data[i + j] : 0));
                block = EncryptBlock(authenticationKey, next);
            }
            byte[] mac = new byte[MAC_SIZE];
            // Only the first 8 bytes of the last CBC block form the MAC.
            Array.Copy(block, mac, MAC_SIZE);
            return mac;
        }

        /// <summary>
        /// SECURITY_MESSAGE_ENCAPSULATION of a command: 98 81, sender nonce, encrypted
        /// [sequence header 0, command], receiver nonce id, MAC.
        /// </summary>
        public static byte[] EncapsulateMessage(byte[] networkKey, byte[] command, byte[] senderNonce, byte[] receiverNonce, byte sourceNodeId, byte destinationNodeId)
        {
            // plain[0] stays 0 as the sequence header and the command follows it. Example: command
            // {25, 01} becomes {00, 25, 01}.
            byte[] plain = new byte[command.Length + 1];
            Array.Copy(command, 0, plain, 1, command.Length);
            // The 16-byte IV is the 8-byte sender nonce followed by the 8-byte receiver nonce; the
            // same IV feeds both the cipher and the MAC.
            byte[] iv = Concat(senderNonce, receiverNonce);
            byte[] encrypted = EncryptOFB(GetEncryptionKey(networkKey), iv, plain);
            byte[] mac = ComputeMAC(GetAuthenticationKey(networkKey), iv, SECURITY_MESSAGE_ENCAPSULATION, sourceNodeId, destinationNodeId, encrypted);
            // The frame generator takes the first three encrypted bytes separately. A command
            // shorter than 2 bytes makes this length negative and the allocation throws.
            byte[] rest = new byte[encrypted.Length - 3];
            Array.Copy(encrypted, 3, rest, 0, rest.Length);
            return FrameGenerator.Zw_SecurityMessageEncapsulationFrame(senderNonce, encrypted[0], encrypted[1], encrypted[2], rest, receiverNonce[0], mac);
        }

        /// <summary>
        /// Checks the MAC of an encapsulated payload (sender nonce, encrypted, receiver nonce id,
        /// MAC; without 98 81) and returns the decrypted [sequence header, command].
        /// </summary>
        public static byte[] DecryptMessage(byte[] networkKey, byte[] encapsulatedPayload, byte[] receiverNonce, byte sourceNodeId, byte destinationNodeId)
        {
            // The smallest acceptable payload is 8 + 1 + 1 + 8 = 18 bytes: sender nonce, at least
            // one encrypted byte, receiver nonce id and MAC.
            if (encapsulatedPayload == null || encapsulatedPayload.Length < NONCE_SIZE + 1 + 1 + MAC_SIZE)
                throw new SecurityException("Security: encapsulated message too short");
            byte[] senderNonce = new byte[NONCE_SIZE];
            // Example: a 20-byte payload has its sender nonce at 0-7, encrypted bytes at 8-10, the
            // nonce id at 11 and the MAC at 12-19.
            byte[] encrypted = new byte[encapsulatedPayload.Length - NONCE_SIZE - 1 - MAC_SIZE];
            byte[] mac = new byte[MAC_SIZE];
            Array.Copy(encapsulatedPayload, 0, senderNonce, 0, NONCE_SIZE);
            Array.Copy(encapsulatedPayload, NONCE_SIZE, encrypted, 0, encrypted.Length);
            Array.Copy(encapsulatedPayload, encapsulatedPayload.Length - MAC_SIZE, mac, 0, MAC_SIZE);
            byte[] iv = Concat(senderNonce, receiverNonce);
            byte[] expectedMac = ComputeMAC(GetAuthenticationKey(networkKey), iv, SECURITY_MESSAGE_ENCAPSULATION, sourceNodeId, destinationNodeId, encrypted);
            // All 8 MAC bytes are checked before anything is decrypted; any mismatch throws and no
            // plaintext is returned.
            for (int i = 0; i < MAC_SIZE; i++)
            {
                if (mac[i] != expectedMac[i])
                    throw new SecurityException(string.Format("Security: invalid MAC from node {0:000}", sourceNodeId));
            }
            return EncryptOFB(GetEncryptionKey(networkKey), iv, encrypted);
        }

        private static byte[] EncryptBlock(byte[] key, byte[] block)
        {
            // A new Aes object is built for each block. The key must have a valid AES length, and
            // the block must hold at least 16 bytes, of which only the first 16 are used.
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    return encryptor.TransformFinalBlock(block, 0, 16);
                }
            }
        }

        private static byte[] Fill(byte value)
        {
            byte[] result = new byte[16];
            for (int i = 0; i < result.Length; i++)
                result[i] = value;
            return result;
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }
        #endregion

        /// <summary>
        /// Gets a nonce from the node, then sends the command encapsulated; returns the transmit
        /// status of the encapsulated frame (NoAck when no nonce came).
        /// </summary>
        public TransmitStatuses SendDataSecure(byte nodeId, byte[] command, TransmitOptions txOptions)
        {
            lock (mSendLocker)
            {
                try
                {
                    // A call made without setting the state first returns Fail; the finally block
                    // still resets the state to Idle.
                    if (CurrentState != States.SendDataSecure)
                        return TransmitStatuses.Fail;

                    // Whether the included-node (IN) or including-controller (IC) delay applies is
                    // set by the IncludedNode setting.
                    Delay(IsIncludedNode ? Settings.Default.DelayNonceGetIN : Settings.Default.DelayNonceGetIC,
                        IsIncludedNode ? Settings.Default.DelayNonceGetINValue : Settings.Default.DelayNonceGetICValue);
                    // The operation completes only on a response starting with 98 80, the
                    // NONCE_REPORT, sent by that node.
                    RequestDataOperation nonceGet = new RequestDataOperation(mLogManager, nodeId, FrameGenerator.Zw_SecurityNonceGetFrame(), txOptions,
                        new byte[] { COMMAND_CLASS_SECURITY, SECURITY_NONCE_REPORT });
                    nonceGet.TimeoutMs = NONCE_REPORT_TIMEOUT_MS;
                    NonceState = NonceStates.NonceGetSent;
                    ActionResult nonceResult = mEntryPoint.Execute(nonceGet);
                    // The response needs 2 header bytes plus 8 nonce bytes. A failed, missing or
                    // short response ends the send as NoAck without sending the command.
                    if (nonceResult.State != ActionStates.Completed || nonceResult.ResponseData == null || nonceResult.ResponseData.Length < 2 + NONCE_SIZE)
                    {
                        NonceState = NonceStates.NonceReportMissing;
                        mLogManager.LogMessage(string.Format("Security: no nonce report from node {0:000}", nodeId));
                        return TransmitStatuses.NoAck;
                    }
                    NonceState = NonceStates.NonceReportReceived;
                    byte[] receiverNonce = new byte[NONCE_SIZE];
                    // Bytes 2-9 of the report are the node's nonce, which becomes the receiver
                    // half of the IV.
                    Array.Copy(nonceResult.ResponseData, 2, receiverNonce, 0, NONCE_SIZE);

                    // A fresh random sender nonce is drawn for every message, and the controller's
                    // id is the MAC source.
                    byte[] frame = EncapsulateMessage(mNetworkKey, command, NewNonceValue(), receiverNonce, mEntryPoint.Controller.Id, nodeId);
                    SendDataOperation send = new SendDataOperation(mLogManager, nodeId, frame, txOptions);
                    ActionResult result = mEntryPoint.Execute(send);
                    mLogManager.LogMessage(string.Format("[S]{0}: {1:000} - {2}", result.State, nodeId, Framework.Tools.GetHex(command)));
                    // TxStatus is taken only when the send completed; any other outcome reports
                    // NoAck.
                    return result.State == ActionStates.Completed ? send.TxStatus : TransmitStatuses.NoAck;
                }
                finally
                {
                    // Runs on every exit, including Fail and exceptions, so each secure send needs
                    // CurrentState set to SendDataSecure again.
                    CurrentState = States.Idle;
                }
            }
        }

        /// <summary>
        /// Decrypts an encapsulated payload from a node with the nonce this controller gave it;
        /// the nonce is used up. Throws SecurityException for an unknown nonce or a wrong MAC.
        /// </summary>
        public byte[] DecryptPayload(byte[] encapsulatedPayload, byte sourceNodeId)
        {
            if (encapsulatedPayload == null || encapsulatedPayload.Length < NONCE_SIZE + 1 + 1 + MAC_SIZE)
                throw new SecurityException("Security: encapsulated message too short");
            // The receiver nonce id is the byte just before the MAC (index 11 in a 20-byte
            // payload); it is looked up together with the sending node.
            ZWaveNonce nonce = mNonceList.GetNonceByKey(new ZWaveNonceKey(sourceNodeId, encapsulatedPayload[encapsulatedPayload.Length - MAC_SIZE - 1]));
            if (nonce == null)
                throw new SecurityException(string.Format("Security: unknown nonce from node {0:000}", sourceNodeId));
            // Marked invalid before the MAC check, so this happens even when DecryptMessage
            // throws.
            nonce.IsValid = false;
            // The controller's id is the MAC destination here because the node sent the message to
            // it.
            byte[] message = DecryptMessage(mNetworkKey, encapsulatedPayload, nonce.Value, sourceNodeId, mEntryPoint.Controller.Id);
            // message[0] is the sequence header and bytes 1-2 name the command. Requiring more
            // than 3 bytes ensures the reports-to-follow byte at index 3 exists.
            if (message.Length > 3 && message[1] == COMMAND_CLASS_SECURITY && message[2] == SECURITY_COMMANDS_SUPPORTED_REPORT)
            {
                StoreSecureCommandClasses(sourceNodeId, message);
            }
            return message;
        }

        /// <summary>
        /// SECURITY_COMMANDS_SUPPORTED_REPORT [header, 98, 03, reports to follow, supported...,
        /// mark EF, controlled...]: the supported classes go to the custom store.
        /// </summary>
        private void StoreSecureCommandClasses(byte nodeId, byte[] message)
        {
            // Starts after header, 98, 03 and reports-to-follow, and stops at the mark or the end.
            // Example: {00,98,03,00,25,26,EF,20} stores 25 and 26 but not 20.
            for (int i = 4; i < message.Length && message[i] != COMMAND_CLASS_MARK; i++)
            {
                mCustomCommandClassesStore.Store(nodeId, message[i]);
            }
            mLogManager.LogMessage(string.Format("Security: node {0:000} supports securely {1}", nodeId, Framework.Tools.GetHex(mCustomCommandClassesStore.CmdClasses(nodeId))));
        }

        /// <summary>
        /// Answers a node's NONCE_GET with a new registered nonce.
        /// </summary>
        public void SendNonceReport(byte nodeId)
        {
            NonceState = NonceStates.NonceGetReceived;
            byte[] value;
            // New values are drawn until no registered nonce for this node shares the first byte,
            // because DecryptPayload finds nonces only by node and that byte.
            do
            {
                value = NewNonceValue();
            }
            while (mNonceList.ContainsNonce(new ZWaveNonceKey(nodeId, value[0])));
            // The lifetime is 0 when DisableAllTimers is set and ZWaveNonce.LIFE_TIME_MS
            // otherwise.
            mNonceList.RegisterNonce(new ZWaveNonce(nodeId, value, DisableAllTimers ? 0 : ZWaveNonce.LIFE_TIME_MS));

            Delay(IsIncludedNode ? Settings.Default.DelayNonceReportIN : Settings.Default.DelayNonceReportIC,
                IsIncludedNode ? Settings.Default.DelayNonceReportINValue : Settings.Default.DelayNonceReportICValue);
            ActionResult result = mEntryPoint.Execute(new SendDataOperation(mLogManager, nodeId, FrameGenerator.Zw_SecurityNonceReportFrame(value), ActionsHALTxOptions));
            // The nonce stays registered even when the report is not delivered; only NonceState
            // records the failure.
            NonceState = result.State == ActionStates.Completed ? NonceStates.NonceReportSent : NonceStates.NonceReportMissing;
        }

        private const TransmitOptions ActionsHALTxOptions = TransmitOptions.ACK | TransmitOptions.AUTO_ROUTE | TransmitOptions.EXPLORE;

        private bool IsIncludedNode
        {
            get { return Settings.Default.IncludedNode; }
        }

        /// <summary>
        /// Security test schema: waits the given milliseconds before a step when the test is on and
        /// that step's delay is chosen.
        /// </summary>
        private void Delay(bool isChosen, int delayMs)
        {
            // All three conditions must hold, so a delay of 0 or less never sleeps.
            if (Settings.Default.SecurityTestEnabled && isChosen && delayMs > 0)
            {
                mLogManager.LogMessage(string.Format("Security test: delay {0} ms", delayMs));
                // This blocks the calling thread; in SendDataSecure it runs inside the send lock,
                // so other secure sends wait as well.
                Thread.Sleep(delayMs);
            }
        }

        private byte[] NewNonceValue()
        {
            byte[] value = new byte[NONCE_SIZE];
            // Filled by the cryptographic random number generator, so nonces are not predictable
            // from earlier ones.
            mRandom.GetBytes(value);
            return value;
        }
    }
}
