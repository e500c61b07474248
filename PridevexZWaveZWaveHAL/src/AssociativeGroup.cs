/*
 * Holds one association group, a byte group id and a bindable list of device id bytes, and sorts
 * by GroupId. When given a binding context, a WinForms CurrencyManager follows the list so
 * CurrentDeviceId reflects the item selected in bound controls.
 */
using System;
using System.Windows.Forms;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.ZWaveHAL {
    public class AssociativeGroup : IComparable {
        byte mGroupId;
        ThreadedBindingList<byte> mDeviceIds;
        CurrencyManager mDeviceIdsCurrencyManager;

        public AssociativeGroup(BindingContext context) {
            mDeviceIds = new ThreadedBindingList<byte>();

            if (context != null) {
                mDeviceIdsCurrencyManager = ((CurrencyManager)context[mDeviceIds]);
            }
        }

        public byte GroupId { get { return mGroupId; } set { mGroupId = value; } }
        public ThreadedBindingList<byte> DeviceIds { get { return mDeviceIds; } set { mDeviceIds = value; } }
        public CurrencyManager DeviceIdsCurrencyManager { get { return mDeviceIdsCurrencyManager; } }
        /// <summary>
        /// Position -1 means there is no current item, which is reported as 0. Without a context
        /// given to the constructor the manager is null and this property throws.
        /// </summary>
        public byte CurrentDeviceId { get { return mDeviceIdsCurrencyManager.Position == -1 ? (byte)0 : (byte)mDeviceIdsCurrencyManager.Current; } }

        #region IComparable Members

        /// <summary>
        /// obj must be an AssociativeGroup, or the cast throws; groups with equal ids compare as 0.
        /// </summary>
        public int CompareTo(object obj) {
            AssociativeGroup other = (AssociativeGroup)obj;
            return this.GroupId.CompareTo(other.GroupId);
        }

        #endregion
    }
}
