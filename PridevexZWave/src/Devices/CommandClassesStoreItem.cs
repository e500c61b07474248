/*
 * Pairs one command class byte with a byte array node mask in a mutable holder that does no
 * validation.
 */
namespace Pridevex.ZWave.Devices
{
    public class CommandClassesStoreItem
    {
        private byte  mCommandClass;
        private byte[] mNodeMask;

        /// <summary>
        /// Leaves the command class at zero and the node mask null until the properties are set.
        /// </summary>
        public CommandClassesStoreItem()
        {
        }

        public CommandClassesStoreItem(byte commandClass, byte[] nodeMask)
        {
            this.CommandClass = commandClass;
            this.NodeMask = nodeMask;
        }

        public byte CommandClass
        {
            get { return mCommandClass; }
            set { mCommandClass = value; }
        }

        /// <summary>
        /// Keeps the caller's array by reference, so later changes to that array show through here.
        /// </summary>
        public byte[] NodeMask
        {
            get { return mNodeMask; }
            set { mNodeMask = value; }
        }
    }
}
