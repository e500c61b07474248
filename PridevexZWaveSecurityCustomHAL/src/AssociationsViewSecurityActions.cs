/*
 * Routes association set, remove, get and groupings-get requests through the security manager's
 * encrypted send whenever the custom command class store marks the association command class as
 * supported for the target node, and falls back to the inherited unencrypted behaviour otherwise.
 * Incoming security-encapsulated frames are decrypted, parsed back into command class values and
 * handed to the inherited handler, so secure replies are processed the same way as plain ones.
 * GetGroupingsInternal records in a shared flag whether the device was queried securely.
 * GetAssociationsInternal reads that flag instead of checking the node, so groupings must be
 * requested before associations for the path to match the device.
 */
using System.Collections.Generic;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave;

namespace Pridevex.ZWave.SecurityCustomHAL
{
	public class AssociationsViewSecurityActions
        :AssociationsViewActions
	{				
        /// <summary>
        /// Both helper properties cast the entry point given to the constructor to EntryPointHAL,
        /// so any other entry point type makes the cast throw when a secure path is first used.
        /// </summary>
        private SecurityManager SecurityManager
        {
            get
            {
                return ((EntryPointHAL)mEntryPointHAL).SecurityManager;
            }
        }

        private Devices.CommandClassesStore CustomCommandClassesStore
        {
            get
            {
                return ((EntryPointHAL)mEntryPointHAL).CustomCommandClassesStore;
            }
        }

        /// <summary>
        /// Written only by GetGroupingsInternal and read by GetAssociationsInternal; it stays false
        /// until a groupings request has run, so an associations get issued before any groupings
        /// get takes the inherited path.
        /// </summary>
        private bool isGetGroupingsCalledSecure = false;

        public AssociationsViewSecurityActions(ZWaveHAL.BaseEntryPointHAL entryPoint) : base(entryPoint)
		{
        }

        protected override void RemoveAssociationInternal(IController controller, IDeviceInfo selectedDevice, byte groupId, byte[] selectedDeviceIdInGroup)
        {
            if (IsSecurityCommandSupported(selectedDevice))
            {
                // The payload is the group id followed by the node ids to drop, e.g. group 1 with
                // nodes {2, 5} becomes the bytes 1, 2, 5 before FillCommand wraps them in
                // ASSOCIATION_REMOVE.
                List<byte> dataToSend = new List<byte>();
                dataToSend.Add(groupId);
                dataToSend.AddRange(selectedDeviceIdInGroup);
                // Every secure branch sets the state to SendDataSecure first and then sends with
                // acknowledge, explore and auto-route combined as flags.
                SecurityManager.CurrentState = States.SendDataSecure;
                SecurityManager.SendDataSecure(selectedDevice.Id, mXmlDataManager.FillCommand("COMMAND_CLASS_ASSOCIATION",
                                                                "ASSOCIATION_REMOVE", dataToSend.ToArray()), TransmitOptions.TransmitOptionAck
                                                                | TransmitOptions.TransmitOptionExplore | TransmitOptions.TransmitOptionAutoRoute);
            }
            else
            {
                base.RemoveAssociationInternal(controller, selectedDevice, groupId, selectedDeviceIdInGroup);
            }
        }
        protected override void CreateAssociationInternal(IController controller, IDeviceInfo selectedDevice, byte groupId, byte[] destDevices)
        {
            if (IsSecurityCommandSupported(selectedDevice))
            {
                // Built the same way as the remove payload: group id first, then each destination
                // node id in order.
                List<byte> dataToSend = new List<byte>();
                dataToSend.Add(groupId);
                dataToSend.AddRange(destDevices);
                SecurityManager.CurrentState = States.SendDataSecure;
                SecurityManager.SendDataSecure(selectedDevice.Id, mXmlDataManager.FillCommand("COMMAND_CLASS_ASSOCIATION",
                                                                "ASSOCIATION_SET", dataToSend.ToArray()), TransmitOptions.TransmitOptionAck
                                                                | TransmitOptions.TransmitOptionExplore | TransmitOptions.TransmitOptionAutoRoute);
            }
            else
            {
                 base.CreateAssociationInternal(controller, selectedDevice, groupId, destDevices);
            }
        }
        protected override void GetAssociationsInternal(IController controller, byte groupId, byte nodeId)
        {
            // Only a node id is passed here, not device info, so the secure decision reuses the
            // flag left by the last groupings request rather than querying the store again.
            if (isGetGroupingsCalledSecure)
            {
                List<byte> dataToSend = new List<byte>();
                dataToSend.Add(groupId);
                SecurityManager.CurrentState = States.SendDataSecure;
                SecurityManager.SendDataSecure(nodeId, mXmlDataManager.FillCommand("COMMAND_CLASS_ASSOCIATION",
                                                                "ASSOCIATION_GET", dataToSend.ToArray()), TransmitOptions.TransmitOptionAck
                                                                | TransmitOptions.TransmitOptionExplore | TransmitOptions.TransmitOptionAutoRoute);
            }
            else
            {
                base.GetAssociationsInternal(controller, groupId, nodeId);
            }
        }

        protected override void GetGroupingsInternal(IController controller, IDeviceInfo device)
        {
            if (IsSecurityCommandSupported(device))
            {
                isGetGroupingsCalledSecure = true;
                SecurityManager.CurrentState = States.SendDataSecure;
                // Groupings get carries no parameters, so null is passed as the command data.
                SecurityManager.SendDataSecure(device.Id, mXmlDataManager.FillCommand("COMMAND_CLASS_ASSOCIATION",
                                                                "ASSOCIATION_GROUPINGS_GET", null), TransmitOptions.TransmitOptionAck
                                                                | TransmitOptions.TransmitOptionExplore | TransmitOptions.TransmitOptionAutoRoute);
            }
            else
            {
                isGetGroupingsCalledSecure = false;
                base.GetGroupingsInternal(controller, device);
            }
        }

        private bool IsSecurityCommandSupported(IDeviceInfo device)
        {
            // Support is looked up per node id in the custom store under the key for the
            // association command class.
            return CustomCommandClassesStore.IsSupported(device.Id, mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_ASSOCIATION"));
        }

        public override void ProcessApplicationCommandHandler(IController controller, byte sourceNodeId, bool isBroadCast, CommandClassValue[] commandClassValues)
        {
            // The inherited handler always sees the raw values first, including the encapsulated
            // frame itself; decryption and a second dispatch follow only for encapsulation values.
            base.ProcessApplicationCommandHandler(controller, sourceNodeId, isBroadCast, commandClassValues);            
            foreach (CommandClassValue commandClassValue in commandClassValues)
            {
                if (commandClassValue.CommandValue.CommandDefinition.Name == "SECURITY_MESSAGE_ENCAPSULATION")
                {
                    byte[] decryptedMessage = null;
                    try
                    {
                        decryptedMessage = SecurityManager.DecryptPayload(commandClassValue.Data, sourceNodeId);
                    }
                    catch (SecurityException securityException)
                    {
                        // A failed decryption is only logged; decryptedMessage stays null, so that
                        // value is skipped and the loop goes on with the next one.
                        mLogManager.LogMessage(securityException.Message);
                    }
                    // Messages shorter than three bytes are ignored, so after the leading byte is
                    // removed at least two bytes reach the parser.
                    if ((decryptedMessage != null) && (decryptedMessage.Length >= 3))
                    {
                        CommandClassValue[] decryptedcommandClassValues = null;
                        List<byte> commandAppObject = new List<byte>(decryptedMessage);
                        commandAppObject.RemoveAt(0);//remove the CommandClass number
                        mXmlDataManager.ParseApplicationObject(commandAppObject.ToArray(), out decryptedcommandClassValues);//parse back to commandclassvalue
                        // Decrypted values re-enter the inherited handler, so secure association
                        // reports are processed by the same code as unencrypted ones.
                        base.ProcessApplicationCommandHandler(controller, sourceNodeId, isBroadCast, decryptedcommandClassValues);
                    }
                }
            }
        }

    }
}
