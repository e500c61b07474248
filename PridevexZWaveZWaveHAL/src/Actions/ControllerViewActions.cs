/*
 * Runs firmware metadata queries and firmware updates for a Z-Wave node, plus a few controller
 * role and storage operations. A metadata request first asks the node for its firmware-update
 * command class version and waits up to three seconds for the Version report that
 * ProcessApplicationCommandHandler collects. It then sends the V2 or V3 metadata Get. An update
 * splits the image into fragments with GenerateOutput and sends a request. The node's Request
 * Report turns isFirmwareUpdateStarted on, after which each incoming Firmware Update Get is
 * answered with numbered, CRC-protected fragment frames until a Status Report raises completion.
 * Results, progress and errors leave through events, and the fragment list, version and flags are
 * instance state shared by all these paths.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.ZWaveXml.Generated;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    public class ControllerViewActions : ActionsHAL
    {
        public event EventHandler AfterReReadController;

        /// <summary>
        /// Raised from ProcessApplicationCommandHandler when a metadata report arrives and
        /// fwUpdateCmdClassVersion equals the V2 version. The V3 event below is raised for any
        /// other version.
        /// </summary>
        public event EventHandler<FirmwareMDGetEventArgs> FirmwareMetaDataGetActionCompleted;
        public event EventHandler<FirmwareMDGetV3EventArgs> FirmwareMetaDataGetV3ActionCompleted;
        /// <summary>
        /// Raised once per requested report number while fragments are served, with Minimum 0,
        /// Maximum the fragment count and Current the report number.
        /// </summary>
        public event EventHandler<FirmwareMDUpdateProgressChangedEventArgs> FirmwareMetaDataUpdateProgressChanged;
        /// <summary>
        /// Raised by a Status Report of either version, and by FirmwareMetaDataUpdateCancel when
        /// the node has not yet accepted the request.
        /// </summary>
        public event EventHandler<FirmwareMDUpdateCompletedEventArgs> FirmwareMetaDataUpdateCompleted;
        /// <summary>
        /// Raised only for Request Report statuses that set a message, which are the four
        /// recognised failure codes.
        /// </summary>
        public event EventHandler<FirmwareMetaDataErrorReceivedEventArgs> FirmwareMetaDataErrorReceived;

        /// <summary>
        /// Set by ProcessApplicationCommandHandler after it stores a Version Command Class Report
        /// in ACHEvents. FirmwareMetaDataGetActionInner resets it before sending and then waits on
        /// it.
        /// </summary>
        public AutoResetEvent ACHReceived = new AutoResetEvent(false);
        /// <summary>
        /// Version reports collected since the last metadata request; only the first entry is read.
        /// </summary>
        public List<DeviceAppCommandHandlerEventArgs> ACHEvents = new List<DeviceAppCommandHandlerEventArgs>();

        /// <summary>
        /// Fragment length in bytes used by GenerateOutput. It starts at 40, is replaced by a
        /// nonzero V3 fragment size, and keeps that value for later updates unless
        /// SetFirmwareFragmentSize changes it.
        /// </summary>
        protected int FIRMWARE_FRAGMENT_SIZE = 40;

        /// <summary>
        /// Selects how metadata and status reports are parsed. Each update action sets it, and so
        /// does the version reply in FirmwareMetaDataGetActionInner; otherwise it keeps its last
        /// value.
        /// </summary>
        private byte fwUpdateCmdClassVersion = COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.VERSION;
        /// <summary>
        /// Image fragments in order, where report number n is served from index n - 1. It stays
        /// null until an update action runs.
        /// </summary>
        private List<byte[]> firmwareData = null;
        /// <summary>
        /// Set only when the node accepts the request with status 0xFF and no cancel is pending. It
        /// decides whether incoming Get commands receive real fragments.
        /// </summary>
        private bool isFirmwareUpdateStarted = false;
        /// <summary>
        /// Set by cancel and cleared when a new update starts. While set, it keeps a later
        /// acceptance from starting the transfer.
        /// </summary>
        private bool isFirmwareUpdateCanceled = false;
        /// <summary>
        /// Last report number served. It is stored as short, so computed numbers above 32767 wrap
        /// negative and fail the greater-than-zero check.
        /// </summary>
        private short firmwareDataIndex = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entryPoint"></param>
        public ControllerViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }

        /// <summary>
        /// Hook called at the start of a V2 update, before the image is split, so an override can
        /// set FIRMWARE_FRAGMENT_SIZE for the node. It does nothing here, and the V3 path does not
        /// call it.
        /// </summary>
        protected virtual void SetFirmwareFragmentSize(byte nodeId)
        {
        }

        #region FirmwareMetaData
        /// <summary>
        /// Sends the metadata request at once when the node is listening, its command queue is
        /// overridden, or either tested Security bit is set. Otherwise it wraps the inner method in
        /// a QueueAction, hands that with the node id to AddQueueCommandCallback, and logs that it
        /// was queued. With no callback registered, a node in none of those states gets nothing.
        /// </summary>
        public void FirmwareMetaDataGetAction(IController controller, IDeviceInfo device)
        {
            if((device.IsListening || device.IsCommandQueueOverrided || (device.Security & 0x20) != 0)
                || (device.Security & 0x40) != 0)
            {
                FirmwareMetaDataGetActionInner(controller, device);
            }
            else
            {
                if (AddQueueCommandCallback != null)
                {
                    // The delegate and argument array let the queue call
                    // FirmwareMetaDataGetActionInner later with the same controller and device.
                    QueueAction queueAction = new QueueAction(new FirmwareMetaDataGetActionDelegate(this.FirmwareMetaDataGetActionInner), new object[] { controller, device }, "", false, 19, "Get Firmware MD Update Command Class Version", 0);
                    AddQueueCommandCallback.DynamicInvoke(new object[] { device.Id, queueAction });
                    mLogManager.LogMessage(String.Format("{0} added to command queue for Node {1}.", "Get Firmware MD Update Command Class Version", device.Id));
                }
            }
        }

        /// <summary>
        /// Runs synchronously. After sending the Version Command Class Get, it blocks the calling
        /// thread until a Version report is recorded or three seconds pass, then sends the metadata
        /// Get that matches the reported version.
        /// </summary>
        private void FirmwareMetaDataGetActionInner(IController controller, IDeviceInfo device)
        {
            //Get Firmware MD Update Command Class Version
            ACHEvents.Clear();
            // Clearing the list and resetting the event before sending keeps a reply to an earlier
            // request from being taken as this one's answer.
            ACHReceived.Reset();
            COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_GET cClassVersionGet = new COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_GET();
            cClassVersionGet.requestedCommandClass = COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.ID;
            SendCommand(controller, device.Id, cClassVersionGet, SubstituteModes.Undefined);

            //Receive Command...
            if (ACHEvents.Count == 0)
            {
                // The list is checked first because the report may already have arrived during
                // SendCommand, in which case the wait is skipped. The second argument exits the
                // synchronization context before waiting, and a timeout simply leaves the list
                // empty.
                ACHReceived.WaitOne(new TimeSpan(0, 0, 3), true);
            }

            //... and decide what version to use based on the reply
            if (ACHEvents.Count > 0)
            {
                // Only a two-byte report buffer is used, and its second byte is read as the
                // version. If that byte equals the V2 or V3 version constant, the matching Get is
                // sent; any other value is stored but sends nothing.
                if (ACHEvents[0].CommandBuffer.Length > 0 && ACHEvents[0].CommandBuffer.Length == 2)
                {
                    // Stored before the checks, so a version matching neither branch still changes
                    // how later metadata and status reports are parsed.
                    fwUpdateCmdClassVersion = ACHEvents[0].CommandBuffer[1];

                    //Issue the corresponding Firmware MD Get command
                    if (fwUpdateCmdClassVersion == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.VERSION)
                    {
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_GET firmwareMdGetCmd = new COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_GET();
                        SendCommand(controller, device.Id, firmwareMdGetCmd, SubstituteModes.Undefined);
                    }

                    if (fwUpdateCmdClassVersion == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.VERSION)
                    {
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_GET firmwareMdGetCmd = new COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_GET();
                        SendCommand(controller, device.Id, firmwareMdGetCmd, SubstituteModes.Undefined);
                    }
                }
            }
        }
        #endregion FirmwareMetaData

        #region FirmwareMetaDataUpdate V2
        /// <summary>
        /// Starts a V2 update. It resets the version and flags, splits the image using the current
        /// fragment size, and sends a Request Get carrying the manufacturer id, firmware id and
        /// checksum as big-endian byte pairs. Fragments are sent only later, when a Request Report
        /// accepts the request and Get commands arrive.
        /// </summary>
        public void FirmwareMetaDataUpdateAction(IController controller, IDeviceInfo device, byte[] fData, 
                                                 byte manufacturerIdMSB, byte manufacturerIdLSB, 
                                                 byte firmwareIdMSB, byte firmwareIdLSB,
                                                 byte firmwareCrcMSB, byte firmwareCrcLSB)
        {
            // Must run before GenerateOutput reads FIRMWARE_FRAGMENT_SIZE; the fragment size of 0
            // passed below keeps whatever value is set here.
            SetFirmwareFragmentSize(device.Id);
            fwUpdateCmdClassVersion = COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.VERSION;
            isFirmwareUpdateStarted = false;
            isFirmwareUpdateCanceled = false;

            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REQUEST_GET firmwareUpdateMdReq = new COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REQUEST_GET();
            firmwareUpdateMdReq.manufacturerId = new byte[] { manufacturerIdMSB, manufacturerIdLSB };
            firmwareUpdateMdReq.firmwareId = new byte[] { firmwareIdMSB, firmwareIdLSB };
            firmwareUpdateMdReq.checksum = new byte[] { firmwareCrcMSB, firmwareCrcLSB };

            // The fragment list is built before the request goes out, so it exists when the first
            // Get for this transfer is handled.
            firmwareData = GenerateOutput(fData, 0);
            SendDataWrapper(controller, device, firmwareUpdateMdReq, SubstituteModes.Undefined);
        }

        /// <summary>
        /// Marks the update cancelled. If the node has not yet accepted the request, completion is
        /// reported at once with status 0 and wait time 0. In every case the started flag is
        /// cleared, so further Get commands are answered with the empty last-frame reply instead of
        /// data.
        /// </summary>
        public void FirmwareMetaDataUpdateCancel()
        {
            this.isFirmwareUpdateCanceled = true;
            if (!this.isFirmwareUpdateStarted)
            {
                if (this.FirmwareMetaDataUpdateCompleted != null)
                {
                    this.FirmwareMetaDataUpdateCompleted(this, new FirmwareMDUpdateCompletedEventArgs(0, 0, "Cancelled by user."));
                }
            }
            isFirmwareUpdateStarted = false;
        }
        #endregion FirmwareMetaDataUpdate

        #region FirmwareMetaDataUpdate V3
        /// <summary>
        /// Starts a V3 update like the V2 action, but also sends the firmware target and the
        /// requested fragment size. That size is used to split the image as well.
        /// SetFirmwareFragmentSize is not called here.
        /// </summary>
        public void FirmwareMetaDataUpdateV3Action(IController controller, IDeviceInfo device, byte[] fData,
                                                   byte manufacturerIdMSB, byte manufacturerIdLSB,
                                                   byte firmwareIdMSB, byte firmwareIdLSB,
                                                   byte firmwareCrcMSB, byte firmwareCrcLSB,
                                                   byte firmwareTarget,
                                                   byte firmwareSizeMSB, byte firmwareSizeLSB)
        {
            fwUpdateCmdClassVersion = COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.VERSION;
            isFirmwareUpdateStarted = false;
            isFirmwareUpdateCanceled = false;
            
            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_UPDATE_MD_REQUEST_GET firmwareUpdateMdReq = new COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_UPDATE_MD_REQUEST_GET();
            firmwareUpdateMdReq.manufacturerId = new byte[] { manufacturerIdMSB, manufacturerIdLSB };
            firmwareUpdateMdReq.firmwareId = new byte[] { firmwareIdMSB, firmwareIdLSB };
            firmwareUpdateMdReq.checksum = new byte[] { firmwareCrcMSB, firmwareCrcLSB };
            firmwareUpdateMdReq.firmwareTarget = firmwareTarget;
            firmwareUpdateMdReq.fragmentSize = new byte[] { firmwareSizeMSB, firmwareSizeLSB };

            // The size is (MSB << 8) + LSB, so MSB 0x00 and LSB 0x28 give 40. A size of 0 leaves
            // FIRMWARE_FRAGMENT_SIZE unchanged.
            firmwareData = GenerateOutput(fData, (firmwareSizeMSB << 8) + firmwareSizeLSB);
            SendDataWrapper(controller, device, firmwareUpdateMdReq, SubstituteModes.Undefined);
        }
        #endregion
        
        #region FirmwareMetaDataUpdate Support Methods
        /// <summary>
        /// Splits data into consecutive fragments of FIRMWARE_FRAGMENT_SIZE bytes, with a shorter
        /// final fragment. With 100 bytes and size 40 it yields 40, 40 and 20; with 80 bytes it
        /// yields 40 and 40, the second via the final-fragment branch. Data no longer than the size
        /// is returned as one element holding the same array, so an empty array gives one empty
        /// fragment, and null data throws.
        /// </summary>
        private List<byte[]> GenerateOutput(byte[] data, int fragmentSize)
        {
            // A nonzero size overwrites the field for all later calls, not just this one.
            if(fragmentSize != 0)
                FIRMWARE_FRAGMENT_SIZE = fragmentSize;
            
            List<byte[]> fragmentList = new List<byte[]>();
            if (data.Length > FIRMWARE_FRAGMENT_SIZE)
            {
                for (int i = 0; i < data.Length; i += FIRMWARE_FRAGMENT_SIZE)
                {
                    byte[] fragment = new byte[FIRMWARE_FRAGMENT_SIZE];
                    // The strict comparison sends an exact-fit last block through the else branch,
                    // which copies the same number of bytes.
                    if (i < data.Length - FIRMWARE_FRAGMENT_SIZE)
                    {
                        Buffer.BlockCopy(data, i, fragment, 0, FIRMWARE_FRAGMENT_SIZE);
                    }
                    else
                    {
                        fragment = new byte[data.Length - i];
                        Buffer.BlockCopy(data, i, fragment, 0, fragment.Length);
                    }
                    fragmentList.Add(fragment);
                }
            }
            else
            {
                fragmentList.Add(data);
            }
            
            return fragmentList;
        }
        #endregion FirmwareMetaDataUpdate Support Methods

        /// <summary>
        /// Check if the response is a Firmware Update MD v2 command. If it is we will handle the response.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="args"></param>
        public override void ProcessApplicationCommandHandler(IController controller, DeviceAppCommandHandlerEventArgs args)
        {
            //Version Command Class...
            if (args.CommandClassKey == COMMAND_CLASS_VERSION.ID)
            {
                // Version reports are handed to FirmwareMetaDataGetActionInner through ACHEvents
                // and ACHReceived; other Version commands are ignored.
                if (args.CommandKey == COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_REPORT.ID)
                {
                    ACHEvents.Add(args);
                    ACHReceived.Set();
                }
            }
            else if (args.CommandClassKey == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.ID)
            {
                // Metadata reports are matched under the V2 class id. Which layout they are parsed
                // as depends on fwUpdateCmdClassVersion, and every non-V2 value takes the V3
                // layout. Nothing is parsed when the matching event has no subscribers.
                if (args.CommandKey == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_REPORT.ID)
                {
                    if (fwUpdateCmdClassVersion == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.VERSION)
                    {
                        if (this.FirmwareMetaDataGetActionCompleted != null)
                        {
                            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_REPORT firmwareMdReport = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_REPORT)args.GetCommandValue();
                            this.FirmwareMetaDataGetActionCompleted(this, new FirmwareMDGetEventArgs(firmwareMdReport.manufacturerId, firmwareMdReport.firmwareId, firmwareMdReport.checksum));
                        }
                    }
                    else
                    {
                        if (this.FirmwareMetaDataGetV3ActionCompleted != null)
                        {
                            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT firmwareMdReport = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT)args.GetCommandValue();
                            // The V3 report's first firmware id and checksum fill the base fields,
                            // and vg1 is passed as the list of further firmware target ids.
                            this.FirmwareMetaDataGetV3ActionCompleted(this, new FirmwareMDGetV3EventArgs(firmwareMdReport.manufacturerId, firmwareMdReport.firmware0Id, firmwareMdReport.firmware0Checksum, firmwareMdReport.firmwareUpgradable, firmwareMdReport.numberOfFirmwareTargets, firmwareMdReport.maxFragmentSize, firmwareMdReport.vg1));
                        }
                    }
                }
                else if (args.CommandKey == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET.ID)
                {
                    // Fragments are sent only while an accepted transfer has data. If the transfer
                    // is started but no fragment list exists, the Get is ignored, because the
                    // branch below requires the started flag to be false.
                    if (firmwareData != null && isFirmwareUpdateStarted == true)
                    {
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET fwUpdateGetCmd = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET)args.GetCommandValue();

                        // One Get can ask for several consecutive reports: the first number is
                        // reportNumber1 as the high byte plus reportNumber2, and i is added. For
                        // reportNumber1 0, reportNumber2 3 and numberOfReports 2, reports 3 and 4
                        // are sent from fragments at index 2 and 3.
                        for (byte i = 0; i < fwUpdateGetCmd.numberOfReports; i++)
                        {
                            firmwareDataIndex = (short)((fwUpdateGetCmd.properties1.reportNumber1 << 8) + fwUpdateGetCmd.reportNumber2 + i);

                            // Report numbers are 1-based. A number of 0, or one beyond the
                            // fragment count, sends nothing, but the progress event below still
                            // fires.
                            if (firmwareDataIndex > 0 && firmwareData.Count > firmwareDataIndex - 1)
                            {
                                // The fragment is copied so that inserting the header does not
                                // change the stored fragment.
                                List<Byte> fwUpdateFragment = new List<byte>(firmwareData[firmwareDataIndex - 1]);
                                fwUpdateFragment.Insert(0, COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.ID);
                                fwUpdateFragment.Insert(1, COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REPORT.ID);
                                
                                // The last-frame flag is bit 7 of the report number's high byte,
                                // set when the report number equals the fragment count. With 3
                                // fragments, reports 1 and 2 go out with high byte 0x00 and report
                                // 3 with 0x80.
                                if(firmwareData.Count > firmwareDataIndex)
                                {
                                    fwUpdateFragment.Insert(2, (byte)(firmwareDataIndex >> 8)); //More frames are pending
                                }
                                else
                                {
                                    fwUpdateFragment.Insert(2, (byte)((firmwareDataIndex >> 8) | 0x80)); //Set the last-frame bit
                                }
                                fwUpdateFragment.Insert(3, (byte)firmwareDataIndex);
                                
                                //Calculate CRC
                                short crc = CalcCrc16(fwUpdateFragment);
                                // The CRC covers the class id, command id, report number and data,
                                // and is appended high byte first. It must be computed before
                                // these two bytes are added.
                                fwUpdateFragment.Add((byte)(crc >> 8));
                                fwUpdateFragment.Add((byte)crc);
                                // The raw frame goes to the node that sent the Get.
                                SendCommand(controller, args.SourceNodeId, fwUpdateFragment.ToArray(), SubstituteModes.Undefined);
                            }

                            if (this.FirmwareMetaDataUpdateProgressChanged != null)
                            {
                                this.FirmwareMetaDataUpdateProgressChanged(this, new FirmwareMDUpdateProgressChangedEventArgs(0, firmwareData.Count, firmwareDataIndex));
                            }
                        }
                    }
                    else if (isFirmwareUpdateStarted == false)
                    {
                        // With no accepted transfer (never started, rejected or cancelled), the
                        // Get is answered with one frame marked as last. It echoes the requested
                        // report number and carries zero data bytes.
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET fwUpdateGetCmd = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET)args.GetCommandValue();
                        firmwareDataIndex = (short)((fwUpdateGetCmd.properties1.reportNumber1 << 8) + fwUpdateGetCmd.reportNumber2);
                        
                        // Eight zero bytes; the four header bytes are inserted before them and two
                        // CRC bytes are appended, giving a 14-byte frame.
                        List<Byte> fwUpdateFragment = new List<byte>(new byte[8]);
                        fwUpdateFragment.Insert(0, COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.ID);
                        fwUpdateFragment.Insert(1, COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REPORT.ID);
                        fwUpdateFragment.Insert(2, (byte)((firmwareDataIndex >> 8) | 0x80));
                        fwUpdateFragment.Insert(3, (byte)firmwareDataIndex);
                        short crc = CalcCrc16(fwUpdateFragment);
                        fwUpdateFragment.Add((byte)(crc >> 8));
                        fwUpdateFragment.Add((byte)crc);
                        SendCommand(controller, args.SourceNodeId, fwUpdateFragment.ToArray(), SubstituteModes.Undefined);
                    }
                }
                else if (args.CommandKey == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REQUEST_REPORT.ID)
                {
                    // A Request Report says whether the node accepts the update. Only status 0xFF
                    // starts the transfer, and only if no cancel has happened since the action was
                    // called.
                    COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REQUEST_REPORT fwUpdateReqReport = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_REQUEST_REPORT)args.GetCommandValue();
                    string message = "";
                    if (fwUpdateReqReport.status == 0xFF)
                    {
                        if (!this.isFirmwareUpdateCanceled)
                        {
                            isFirmwareUpdateStarted = true;
                        }
                        
                        mLogManager.LogMessage("Received status: Valid combination");
                    }
                    else if (fwUpdateReqReport.status == 0x00)
                    {
                        message = "Received status: Invalid combination";
                        mLogManager.LogOperationFailure(message);
                    }
                    else if (fwUpdateReqReport.status == 0x01)
                    {
                        message = "Received status: Requires authentication";
                        mLogManager.LogOperationFailure(message);
                    }
                    else if (fwUpdateReqReport.status == 0x02)
                    {
                        message = "Received status: The requested Fragment Size exceeds the Max Fragment Size";
                        mLogManager.LogOperationFailure(message);
                    }
                    else if (fwUpdateReqReport.status == 0x03)
                    {
                        message = "Received status: The firmware target is not upgradable";
                        mLogManager.LogOperationFailure(message);
                    }

                    // The error event fires only when one of the four failure statuses set a
                    // message. Acceptance and unrecognised statuses raise nothing.
                    if(this.FirmwareMetaDataErrorReceived != null && !String.IsNullOrEmpty(message))
                    {
                        this.FirmwareMetaDataErrorReceived(this, new FirmwareMetaDataErrorReceivedEventArgs(message));
                    }
                }
                else if (args.CommandKey == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_STATUS_REPORT.ID)
                {
                    // Status Reports are parsed as V2 or V3 according to fwUpdateCmdClassVersion;
                    // for any other value the report is dropped without an event. An unrecognised
                    // status still raises completion, with an empty message.
                    if (fwUpdateCmdClassVersion == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.VERSION)
                    {
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_STATUS_REPORT fwUpdateStatusReport = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_STATUS_REPORT)args.GetCommandValue();
                        string message = "";
                        if (fwUpdateStatusReport.status == 0xFF)
                        {
                            message = "Received status: Successfully";
                            mLogManager.LogMessage(message);
                        }
                        else if (fwUpdateStatusReport.status == 0x01)
                        {
                            message = "Received status: Unable to receive";
                            mLogManager.LogOperationFailure(message);
                        }
                        else if (fwUpdateStatusReport.status == 0x00)
                        {
                            message = "Received status: Unable to receive without checksum error";
                            mLogManager.LogOperationFailure(message);
                        }

                        if (this.FirmwareMetaDataUpdateCompleted != null)
                        {
                            // V2 reports carry no wait time, so 0 is passed.
                            this.FirmwareMetaDataUpdateCompleted(this, new FirmwareMDUpdateCompletedEventArgs(fwUpdateStatusReport.status, 0, message));
                        }
                    }
                    else if (fwUpdateCmdClassVersion == COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.VERSION)
                    {
                        COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_UPDATE_MD_STATUS_REPORT fwUpdateStatusReport = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_UPDATE_MD_STATUS_REPORT)args.GetCommandValue();
                        string message = "";
                        if (fwUpdateStatusReport.status == 0xFF)
                        {
                            message = "Received status: New image was succesfully stored to temporary NVM. The device will now start storing the ne image to the primary NVM. Then the device will restart itself.";
                            mLogManager.LogMessage(message);
                        }
                        else if (fwUpdateStatusReport.status == 0x00)
                        {
                            message = "Received status: Unable to receive without checksum error";
                            mLogManager.LogOperationFailure(message);
                        }
                        else if (fwUpdateStatusReport.status == 0x01)
                        {
                            message = "Received status: Unable to receive";
                            mLogManager.LogOperationFailure(message);
                        }
                        else if (fwUpdateStatusReport.status == 0xFE)
                        {
                            message = "Received status: New image was succesfully stored to temporary NVM. The device does not restart itself";
                            mLogManager.LogMessage(message);
                        }

                        int waitTime = 0;
                        // The wait time is a big-endian 16-bit value, used only when exactly two
                        // bytes are present; bytes 0x01 and 0x2C give 300. Otherwise 0 is
                        // reported.
                        if (fwUpdateStatusReport.waittime != null && fwUpdateStatusReport.waittime.Length == 2)
                        {
                            waitTime = ((fwUpdateStatusReport.waittime[0] << 8) + fwUpdateStatusReport.waittime[1]);
                        }
                        
                        if (this.FirmwareMetaDataUpdateCompleted != null)
                        {
                            this.FirmwareMetaDataUpdateCompleted(this, new FirmwareMDUpdateCompletedEventArgs(fwUpdateStatusReport.status, waitTime, message));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Computes a 16-bit CRC bit by bit, most significant bit first, starting from 0x1D0F with
        /// polynomial POLY. For each bit, the data bit is XORed with the CRC's top bit; the CRC
        /// shifts left and, when that XOR is 1, is XORed with the polynomial. Each cast to short
        /// truncates to 16 bits, and an empty list returns the starting value.
        /// </summary>
        public short CalcCrc16(List<Byte> data)
        {
            short crc = 0x1D0F;

            foreach (byte b in data)
            {
                for (byte mask = 0x80; mask > 0; mask >>= 1)
                {
                    // crc & 0x8000 reads bit 15. Widening the short with sign extension leaves bit
                    // 15 in place, so the test also holds for negative values.
                    byte xorFlag = (byte)(Convert.ToByte((b & mask) != 0) ^ Convert.ToByte((crc & 0x8000) != 0));
                    crc = (short)(crc << 1);
                    if (xorFlag > 0)
                    {
                        crc = (short)(crc ^ POLY);
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// Signature used to queue FirmwareMetaDataGetActionInner through QueueAction.
        /// </summary>
        private delegate void FirmwareMetaDataGetActionDelegate(IController controller, IDeviceInfo device);

        /// <summary>
        /// Function codes passed to EnableSUC: the basic SUC code for the SUC and NotInRole cases,
        /// and the node id server code for SIS.
        /// </summary>
        private const int ZW_SUC_FUNC_BASIC_SUC = 0x00;
        private const int ZW_SUC_FUNC_NODEID_SERVER = 0x01;

        private const short POLY = (short)0x1021; // CRC Poly

        /// <summary>
        /// Reopens the serial port if the connection is suspended, then loads command classes and
        /// then role types from device memory. Any exception, including one from reopening, goes to
        /// the exception manager and is not rethrown, so callers get no failure signal.
        /// </summary>
        public void LoadCClassesFromDeviceMemory(IController controller)
        {
            try
            {
                if(controller.ConnectionStatus == ConnectionStatuses.Suspended)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.CommandClassesStore.LoadAllFromDeviceMemory();
                controller.RoleTypesStore.LoadAllFromDeviceMemory();           
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Stores both collections to device memory, with the same reopen and exception handling as
        /// the load method.
        /// </summary>
        public void SaveCClassesToDeviceMemory(IController controller)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Suspended)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.CommandClassesStore.StoreAllToDeviceMemory();
                controller.RoleTypesStore.StoreAllToDeviceMemory();        
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Reopens a suspended connection and passes the SUC state and SUC/SIS selection unchanged
        /// to SetSelfAsSUC. Failures go to the exception manager.
        /// </summary>
        public void AssignNetworkRoleOptionAction(IController controller, bool sucState, byte select_SUC_or_SIS)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Suspended)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.SetSelfAsSUC(sucState, select_SUC_or_SIS);                
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Maps the role to EnableSUC. SIS enables with the node id server function, SUC enables
        /// with the basic function, and NotInRole disables with the basic function. Any other role
        /// value makes no call.
        /// </summary>
        public void EnableSucSisAction(IController controller, ControllerRoles controllerRole)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Suspended)
                {
                    controller.Open(controller.SerialPort);
                }

                switch (controllerRole)
                {
                    case ControllerRoles.SIS:
                        controller.EnableSUC(true, ZW_SUC_FUNC_NODEID_SERVER);
                        break;
                    case ControllerRoles.SUC:
                        controller.EnableSUC(true, ZW_SUC_FUNC_BASIC_SUC);
                        break;
                    case ControllerRoles.NotInRole:
                        controller.EnableSUC(false, ZW_SUC_FUNC_BASIC_SUC);
                        break;
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }
    }

    /// <summary>
    /// Carries a metadata report's manufacturer id, firmware id and checksum as byte arrays.
    /// </summary>
    public class FirmwareMDGetEventArgs : EventArgs
    {
        private byte[] mManufacturerId;
        public byte[] ManufacturerId
        {
            get { return mManufacturerId; }
            set { mManufacturerId = value; }
        }

        private byte[] mFirmwareId;
        public byte[] FirmwareId
        {
            get { return mFirmwareId; }
            set { mFirmwareId = value; }
        }

        private byte[] mChecksum;
        public byte[] Checksum
        {
            get { return mChecksum; }
            set { mChecksum = value; }
        }

        /// <summary>
        /// Packs each MSB/LSB pair into a two-byte array in big-endian order.
        /// </summary>
        public FirmwareMDGetEventArgs(byte manufacturerIdMSB, byte manufacturerIdLSB, byte firmwareIdMSB, byte firmwareIdLSB, byte checksumMSB, byte checksumLSB)
        {
            ManufacturerId = new byte[] { manufacturerIdMSB, manufacturerIdLSB };
            FirmwareId = new byte[] { firmwareIdMSB, firmwareIdLSB };
            Checksum = new byte[] { checksumMSB, checksumLSB };
        }

        /// <summary>
        /// Stores the given array references as they are, with no length check.
        /// </summary>
        public FirmwareMDGetEventArgs(byte[] manufacturerId, byte[] firmwareId, byte[] checksum)
        {
            ManufacturerId = manufacturerId;
            FirmwareId = firmwareId;
            Checksum = checksum;
        }
    }
            
    /// <summary>
    /// Carries the message for a rejected firmware update request.
    /// </summary>
    public class FirmwareMetaDataErrorReceivedEventArgs : EventArgs
    {
        public FirmwareMetaDataErrorReceivedEventArgs(String errorMessage)
        {
            this.Message = errorMessage;
        }
        
        public String Message
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Status is the node's status byte, or 0 on cancel. WaitTime is the V3 wait time, or 0 for V2
    /// and cancel. Message is the text logged for that status, and is empty for unrecognised codes.
    /// </summary>
    public class FirmwareMDUpdateCompletedEventArgs : EventArgs
    {
        public FirmwareMDUpdateCompletedEventArgs(byte status, int waitTime, string message)
        {
            this.Status = status;
            this.Message = message;
            this.WaitTime = waitTime;
        }

        public byte Status
        {
            get;
            set;
        }

        public String Message
        {
            get;
            set;
        }

        public int WaitTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This code passes 0, the fragment count, and the report number just handled.
    /// </summary>
    public class FirmwareMDUpdateProgressChangedEventArgs : EventArgs
    {
        public FirmwareMDUpdateProgressChangedEventArgs(int minimum, int maximum, int current)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
            this.Current = current;
        }

        public int Minimum
        {
            get;
            set;
        }

        public int Maximum
        {
            get;
            set;
        }

        public int Current
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds the V3 metadata fields: an upgradable flag, the number of targets, the maximum fragment
    /// size bytes, and the ids of the further firmware targets.
    /// </summary>
    public class FirmwareMDGetV3EventArgs : FirmwareMDGetEventArgs
    {
        private bool mFirmwareUpgradable;
        public bool FirmwareUpgradable
        {
            get { return mFirmwareUpgradable; }
            set { mFirmwareUpgradable = value; }
        }
        
        private byte mNumOfFirmwareTargets;
        public byte NumOfFirmwareTargets
        {
            get { return mNumOfFirmwareTargets; }
            set { mNumOfFirmwareTargets = value; }
        }

        private byte[] mMaxFragmentSize;
        public byte[] MaxFragmentSize
        {
            get { return mMaxFragmentSize; }
            set { mMaxFragmentSize = value; }
        }

        private List<byte[]> mFirmwareIds;
        public List<byte[]> FirmwareIds
        {
            get { return mFirmwareIds; }
            set { mFirmwareIds = value; }
        }

        public FirmwareMDGetV3EventArgs(byte manufacturerIdMSB, byte manufacturerIdLSB, byte firmwareIdMSB, byte firmwareIdLSB, byte checksumMSB, byte checksumLSB)
            : base(manufacturerIdMSB, manufacturerIdLSB, firmwareIdMSB, firmwareIdLSB, checksumMSB, checksumLSB)
        {
        }

        public FirmwareMDGetV3EventArgs(byte[] manufacturerId, byte[] firmwareId, byte[] checksum, byte firmwareUpgradable, byte numOfFirmwareTargets, byte[] maxFragmentSize, IList<COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT.TVG1> firmwareIds)
            : base(manufacturerId, firmwareId, checksum)
        {
            // Any nonzero byte counts as upgradable.
            this.FirmwareUpgradable = firmwareUpgradable == 0x00 ? false : true;
            this.NumOfFirmwareTargets = numOfFirmwareTargets;
            this.MaxFragmentSize = maxFragmentSize;
            // FirmwareIds stays null when the list is empty, and entries with a null id are
            // skipped, so its count can be lower than the list's. A null list throws.
            if (firmwareIds.Count > 0)
            {
                this.FirmwareIds = new List<byte[]>();
            }
            for (int i = 0; i < firmwareIds.Count; i++)
            {
                COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT.TVG1 firmware = firmwareIds[i];
                if (firmware.firmwareId != null)
                {
                    this.FirmwareIds.Add(firmware.firmwareId);
                }
            }
        }
    }

    /// <summary>
    /// Carries the device a node-related event refers to.
    /// </summary>
    public class NodeEventArgs : EventArgs
    {
        private IDeviceInfo mDevice;
        public IDeviceInfo Device
        {
            get { return mDevice; }
            set { mDevice = value; }
        }

        public NodeEventArgs(IDeviceInfo device)
        {
            this.mDevice = device;
        }
    }
}
