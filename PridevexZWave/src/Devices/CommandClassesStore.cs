/*
 * Records, for each command class byte, which Z-Wave nodes support it. It keeps a table of class
 * slots and one node bitmask per slot, both in memory and in a persistent byte store. That store
 * is the controller's Memory or, when external storage is chosen, whatever handlers are attached
 * to GetExternalStorageBuffer and PutExternalStorageBuffer. The stored layout is the class table
 * at EEPROM_START, one byte per slot with zero meaning empty, followed by one
 * EEP_BITMASK_LENGTH-byte mask per slot. Load must run after construction and before Store,
 * CmdClasses or IsSupported, because it creates NodeMask; Store writes each change to storage at
 * once.
 */
using System;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// CommandClassesStore
    /// </summary>
    public class CommandClassesStore
    {
        #region Attributes
        /// <summary>
        /// Supplies the Memory object used for every read and write while external storage is off.
        /// </summary>
        private IController mController;
        
        /// <summary>
        /// Address of the first class-table byte; slot i of the table lives at EEPROM_START + i.
        /// </summary>
        private uint EEPROM_START;
        /// <summary>
        /// Number of class slots, which sizes both the class table and NodeMask.
        /// </summary>
        private uint EEP_MAX_CLASSES ;
        /// <summary>
        /// Start of the mask area, just after the class table; for example with EEPROM_START 100
        /// and 10 slots, masks begin at 110 and slot 3's mask at 110 + 3 * 29 = 197.
        /// </summary>
        private uint EEP_CLASS_START ;
        /// <summary>
        /// Bytes per node mask; since a node's byte is found as (nodeId - 1) &gt;&gt; 3, node 232
        /// lands on byte 28, the last one.
        /// </summary>
        private const byte EEP_BITMASK_LENGTH = 29;

        /// <summary>
        /// storedClasses
        /// </summary>
        byte[] storedClasses; 
        
        /// <summary>
        /// NodeMask
        /// </summary>
        NodeBitmask[] NodeMask;
        
        /// <summary>
        /// mUsingExternalStorage
        /// </summary>
        bool mUsingExternalStorage;

        
   
        /// <summary>
        /// Read hook used instead of controller Memory when UsingExternalStorage is true; it is
        /// called with an address and a length and returns the bytes.
        /// </summary>
        public event Pridevex.ZWave.Events.GetExternalStorageBufferEventHandler GetExternalStorageBuffer;
        
        /// <summary>
        /// Write hook used when UsingExternalStorage is true, called with address, bytes and
        /// length; with no handler attached, a write changes only the in-memory state.
        /// </summary>
        public event Pridevex.ZWave.Events.PutExternalStorageBufferEventHandler PutExternalStorageBuffer;
     

        public void Load()
        {
            // New masks are built first so GetStoredMask has objects to fill; masks from an
            // earlier Load are replaced.
            NodeMask = new NodeBitmask[EEP_MAX_CLASSES];

            for (int i = 0; i < NodeMask.Length; i++)
            {
                NodeMask[i] = new NodeBitmask(EEP_BITMASK_LENGTH);
            }

            // The class table is read before the masks because only slots with a non-zero class
            // byte get their mask read.
            GetStoredClassTable();

            for (byte index = 0; index < storedClasses.Length; index++)
            {
                if (storedClasses[index] != 0)
                    GetStoredMask(index);
            }
        }

        /// <summary>
        /// Kept private so code outside the class must supply a controller and storage layout.
        /// </summary>
        private CommandClassesStore()
        {
        }

        /// <summary>
        /// Derives the storage layout from eepromStart and MaskMaxCount; storedClasses starts all
        /// zero, meaning every slot is empty, until Load reads the stored table.
        /// </summary>
        public CommandClassesStore(IController controller, bool useExternalStorage, uint eepromStart, uint MaskMaxCount)
        {
            EEPROM_START = eepromStart;
            EEP_MAX_CLASSES = MaskMaxCount;
            EEP_CLASS_START = EEPROM_START + EEP_MAX_CLASSES;
            storedClasses = new byte[EEP_MAX_CLASSES];
            mController = controller;
            mUsingExternalStorage = useExternalStorage;
        }

        /// <summary>
        /// Adds nodeId to the mask of cmdClass, claiming the first empty slot for a class not yet
        /// stored; returns false only when the class is absent and every slot is taken.
        /// </summary>
        public bool Store(byte nodeId, Byte cmdClass)
        {
            uint i = 0;
            uint index = EEP_MAX_CLASSES; /* Invalid */

            // One pass does two jobs: it remembers the first zero slot and stops at a slot already
            // holding cmdClass. Example: table {0x20, 0, 0x25} with cmdClass 0x25 stops at i = 2;
            // cmdClass 0x30 runs to the end, leaving i equal to EEP_MAX_CLASSES and index = 1.
            for (i = 0; i < EEP_MAX_CLASSES; i++)
            {
                /* Look for an empty spot */
                if (storedClasses[i] == 0 && index == EEP_MAX_CLASSES)
                {
                    index = i;
                }
                /* Is our class there*/
                if (storedClasses[i] == cmdClass)
                {
                    break;
                }

            }
            // i below the limit means the loop broke on a match, so the existing slot is reused
            // even if an empty slot came earlier.
            if (i < EEP_MAX_CLASSES)
            {
                /* Class already there. Just add us to the node mask */
                StoreNodeMaskByte(nodeId, (byte)i, true);
            }
            else
            {

                if (index < EEP_MAX_CLASSES)
                {
                    StoreClassIndex((byte)index, cmdClass);
                    // Clears the in-memory mask so the new class starts with only this node; only
                    // the one byte for nodeId is written back, not the whole cleared mask.
                    NodeMask[index].ZWaveNodeMaskClear();
                    StoreNodeMaskByte(nodeId, (byte)index, true);
                }
                else
                {
                    //There was no space left
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Sets a class-table slot in memory, then persists that single byte at EEPROM_START +
        /// index; a storage failure is printed to the console and the in-memory change stays.
        /// </summary>
        private void StoreClassIndex(byte index, Byte cmdClass)
        {
            storedClasses[index] = cmdClass;

            try
            {
                if (!UsingExternalStorage)
                {
                    mController.Memory.PutByte(EEPROM_START + index, cmdClass);
                }
                else
                {
                    if (PutExternalStorageBuffer != null)
                    {
                        PutExternalStorageBuffer(EEPROM_START + index, new Byte[] { cmdClass }, 1);
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

        }


        /// <summary>
        /// Sets or clears the node's bit in the slot's mask and writes only the byte holding that
        /// bit. Example: slot 2 and node 10 give offset EEP_CLASS_START + 58 and maskByteNo (10 -
        /// 1) &gt;&gt; 3 = 1, so the write goes to EEP_CLASS_START + 59. There is no try/catch
        /// here, so storage errors reach Store's caller.
        /// </summary>
        private void StoreNodeMaskByte(byte nodeId, byte index, bool val)
        {
            uint offset = (uint)(EEP_CLASS_START + index * EEP_BITMASK_LENGTH);
            uint maskByteNo = (uint)(((nodeId - 1)) >> 3);

            if (val)
            {
                NodeMask[index].ZWaveNodeMaskSetBit(nodeId);
            }
            else
            {
                NodeMask[index].ZWaveNodeMaskClearBit(nodeId);
            }

            // Read after the bit change, so the value written includes it.
            byte mask = NodeMask[index].Get(nodeId);

            if (!UsingExternalStorage)
            {
                mController.Memory.PutByte(offset + maskByteNo, mask);
            }
            else
            {
                if (PutExternalStorageBuffer != null)
                {
                    PutExternalStorageBuffer(offset + maskByteNo, new Byte[] { mask }, 1);
                }
            }

            return;
        }


        /// <summary>
        /// Reads one slot's full mask from the mask area into NodeMask[maskNo]; errors are printed
        /// to the console and Load goes on to the next slot.
        /// </summary>
        private void GetStoredMask(byte maskNo)
        {

            try
            {

                Byte[] bytes = null;
                if (!UsingExternalStorage)
                {
                    bytes = mController.Memory.GetBuffer(EEP_CLASS_START + maskNo * (uint)EEP_BITMASK_LENGTH, EEP_BITMASK_LENGTH);
                }
                else
                {
                    if (GetExternalStorageBuffer != null)
                    {
                        bytes = GetExternalStorageBuffer(EEP_CLASS_START + maskNo * (uint)EEP_BITMASK_LENGTH, EEP_BITMASK_LENGTH);
                    }
                }
                // Guards against a slot number beyond the masks Load created.
                if (NodeMask.Length > maskNo)
                {
                    NodeMask[maskNo].Store(bytes);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }


        }

        /// <summary>
        /// Reads the whole class table into storedClasses; the table is replaced only when the read
        /// returns exactly EEP_MAX_CLASSES bytes, and any exception leaves it as it was.
        /// </summary>
        private void GetStoredClassTable()
        {
            try
            {
                Byte[] bytes = null;
                if (!UsingExternalStorage)
                {
                    bytes = mController.Memory.GetBuffer(EEPROM_START, (byte)(EEP_MAX_CLASSES));
                }
                else
                {
                    if (GetExternalStorageBuffer != null)
                    {
                        bytes = GetExternalStorageBuffer(EEPROM_START, (byte)(EEP_MAX_CLASSES));
                    }
                }
                if (bytes.Length == storedClasses.Length)
                {
                    storedClasses = bytes;
                }

            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// result = cmdClasses (nodeId)
        /// </summary>
        /// <param name="nodeId">Specifies the node id</param>
        /// <returns></returns>
        public byte[] CmdClasses(byte nodeId)
        {
            // Gathers into a full-size scratch array first, since the number of matches is known
            // only after every slot is checked.
            byte[] result = new byte[EEP_MAX_CLASSES];
            int index = 0;
            for (uint i = 0; i < EEP_MAX_CLASSES; i++)
            {
                if (storedClasses[i] != 0)
                {
                    if (NodeMask[i].ZWaveNodeMaskNodeIn(nodeId))
                    {
                        result[index++] = storedClasses[i];
                    }
                }
            }
            // Copies the first index matches into an exact-size array; for example slots {0x25, 0,
            // 0x26} with the node in both masks give {0x25, 0x26}, and no match gives an empty
            // array rather than null.
            if (index != 0)
            {
                byte[] callers = new byte[index];

                while (index > 0)
                {
                    callers[index - 1] = result[index - 1];
                    index--;
                }

                return callers;
            }
            return new byte[0];
        }

        /// <summary>
        /// result = lookup (nodeId, cmdClass)
        /// </summary>
        /// <param name="nodeId">Specifies the node id</param>
        /// <param name="cmdClass">Specifies the Command Class</param>
        /// <returns></returns>
        public bool IsSupported(byte nodeId, Byte cmdClass)
        {
            // Maps the class to its slot; 0xff is the not-found marker CmdClassToIndex returns.
            byte index = CmdClassToIndex(cmdClass);

            if (index == (byte)0xff)
            {
                return false;
            }
            return (NodeMask[index].ZWaveNodeMaskNodeIn(nodeId));

        }

        /// <summary>
        /// operator_Exclamation (cmdClass)
        /// </summary>
        /// <param name="cmdClass"></param>
        /// <returns></returns>
        private byte CmdClassToIndex(byte cmdClass)
        {
            // Linear search of the class table for the first slot holding cmdClass; running off
            // the end turns the index into 0xff.
            byte index = 0;

            for (index = 0; index < EEP_MAX_CLASSES; index++)
            {
                if (cmdClass == storedClasses[index])
                {
                    break;
                }
            }
            if (index == EEP_MAX_CLASSES)
            {
                index = 0xff;
            }
            return index;
        }


        /// <summary>
        /// ZWaveCommandclassStoreClear
        /// </summary>
        public void ClearEEPROMData()
        {

            // Masks exist only after Load; without them only the class table is cleared.
            if (NodeMask != null)
            {

                // Each mask is zeroed in memory and all EEP_BITMASK_LENGTH bytes are written back,
                // so old bits do not come back on the next Load.
                for (int i = 0; i < EEP_MAX_CLASSES; i++)
                {
                    NodeMask[i].ZWaveNodeMaskClear();

                    if (!UsingExternalStorage)
                    {
                        mController.Memory.PutBuffer(EEP_CLASS_START + (uint)(i * EEP_BITMASK_LENGTH), NodeMask[i].Get(), EEP_BITMASK_LENGTH);
                    }
                    else
                    {
                        if (PutExternalStorageBuffer != null)
                        {
                            PutExternalStorageBuffer(EEP_CLASS_START + (uint)(i * EEP_BITMASK_LENGTH), NodeMask[i].Get(), EEP_BITMASK_LENGTH);
                        }
                    }
                }
            }
            // A fresh array is all zero, so writing it marks every slot empty in storage, matching
            // the cleared storedClasses.
            byte[] classTable = new byte[EEP_MAX_CLASSES];
            Array.Clear(storedClasses, 0, storedClasses.Length);

            if (!UsingExternalStorage)
            {
                mController.Memory.PutBuffer(EEPROM_START, classTable, EEP_MAX_CLASSES);
            }
            else
            {
                if (PutExternalStorageBuffer != null)
                {
                    PutExternalStorageBuffer(EEPROM_START, classTable, EEP_MAX_CLASSES);
                }
            }

        }


        /// <summary>
        /// UsingExternalStorage 
        /// </summary>
        public bool UsingExternalStorage
        {
            get
            {
                return this.mUsingExternalStorage;
            }
        }


        /// <summary>
        /// Loads from the controller's Memory whatever storage is configured, then restores the
        /// UsingExternalStorage setting.
        /// </summary>
        public void LoadAllFromDeviceMemory()
        {
            bool isUsingExternalStorage = UsingExternalStorage;
            // Load's helpers test UsingExternalStorage, so the flag itself is switched for the
            // length of the call.
            mUsingExternalStorage = false;

            Load();

            mUsingExternalStorage = isUsingExternalStorage;
        }


        /// <summary>
        /// this method is for dealing with extrenal storage provider bugs
        /// </summary>
        public void StoreAllToDeviceMemory()
        {
            // Copies the whole in-memory state to the controller's Memory: every class slot, empty
            // ones written as zero, then every full mask; clearing the flag makes StoreClassIndex
            // write to Memory.
            bool isUsingExternalStorage = UsingExternalStorage;
            mUsingExternalStorage = false;

            for (byte index = 0; index < storedClasses.Length; index++)
            {
                StoreClassIndex(index, storedClasses[index]);
            }

            for (int i = 0; i < EEP_MAX_CLASSES; i++)
            {
                // Mask writes call Memory directly rather than checking the flag, and a failure
                // here propagates to the caller.
                mController.Memory.PutBuffer(EEP_CLASS_START + (uint)(i * EEP_BITMASK_LENGTH), NodeMask[i].Get(), EEP_BITMASK_LENGTH);
            }

            mUsingExternalStorage = isUsingExternalStorage;
        }

        #endregion
    }
}
