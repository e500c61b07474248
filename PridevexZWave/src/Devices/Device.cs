using System;
using System.Diagnostics;
using System.Text;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.NetworkManagement;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A Z-Wave module on the serial API, reached through its session layer: version, the
    /// functions the module reports as supported, and the functions every library has.
    /// </summary>
    public class Device
    {
        private const byte FuncIdGetCapabilities = (byte)CommandTypes.CmdSerialApiGetCapabilities;
        private const byte FuncIdGetVersion = (byte)CommandTypes.CmdZWaveGetVersion;
        private const byte FuncIdSetLearnMode = (byte)CommandTypes.CmdZWaveSetLearnMode;
        private const byte FuncIdSetDefault = (byte)CommandTypes.CmdZWaveSetDefault;

        private readonly ISessionLayer mSessionLayer;
        private VersionInfo mVersion;
        private byte[] mSupportedFunctions;
        private ushort mManufacturerId;

        protected Device(ISessionLayer sessionLayer)
        {
            mSessionLayer = sessionLayer;
            mSessionLayer.ResponseReceived += OnSessionLayerResponseReceived;
        }

        protected ISessionLayer SessionLayer
        {
            get { return mSessionLayer; }
        }

        public VersionInfo Version
        {
            get { return mVersion; }
        }

        public ushort ManufacturerId
        {
            get { return mManufacturerId; }
        }

        /// <summary>
        /// Reads library and protocol version (ZW_GET_VERSION) and the application version with
        /// the supported functions (SERIAL_API_GET_CAPABILITIES).
        /// </summary>
        public VersionInfo GetVersion()
        {
            LogTopSession();
            byte[] version = Request(FuncIdGetVersion, new byte[0]);
            if (version.Length < 13)
            {
                throw new InvalidResponseSerialApiException();
            }
            VersionInfo info = new VersionInfo();
            // "Z-Wave 4.05\0": the text ends at the first zero byte, the library type follows the 12 bytes.
            string text = Encoding.ASCII.GetString(version, 0, 12);
            int end = text.IndexOf('\0');
            info.Version = end < 0 ? text : text.Substring(0, end);
            info.Library = (LibraryModes)version[12];
            string[] numbers = info.Version.Substring(info.Version.LastIndexOf(' ') + 1).Split('.');
            byte number;
            if (numbers.Length == 2 && byte.TryParse(numbers[0], out number))
            {
                info.ZWaveProtocolVersion = number;
                if (byte.TryParse(numbers[1], out number))
                {
                    info.ZWaveProtocolSubVersion = number;
                }
            }

            byte[] capabilities = GetCapabilities();
            info.ZWaveApplicationVersion = capabilities[0];
            info.ZWaveApplicationSubVersion = capabilities[1];
            mVersion = info;
            return info;
        }

        /// <summary>
        /// SERIAL_API_GET_CAPABILITIES: application version, manufacturer, product and the bitmask
        /// of supported functions (bit n-1 for function id n).
        /// </summary>
        public byte[] GetCapabilities()
        {
            byte[] capabilities = Request(FuncIdGetCapabilities, new byte[0]);
            if (capabilities.Length < 8)
            {
                throw new InvalidResponseSerialApiException();
            }
            mManufacturerId = (ushort)((capabilities[2] << 8) | capabilities[3]);
            mSupportedFunctions = new byte[capabilities.Length - 8];
            Array.Copy(capabilities, 8, mSupportedFunctions, 0, mSupportedFunctions.Length);
            return capabilities;
        }

        /// <summary>
        /// Enters (true) or leaves learn mode. Returns the first status the module reports.
        /// </summary>
        public virtual LearnMode SetLearnMode(bool learnMode)
        {
            LogTopSession();
            LearnMode status = LearnMode.NotSet;
            if (IsSupportedSerialApiCommand(FuncIdSetLearnMode, false))
            {
                byte[] param = new byte[] { (byte)(learnMode ? 1 : 0), SessionLayer.SequenceNumber };
                if (learnMode)
                {
                    byte[] callback = SessionLayer.ExecuteRequest(FuncIdSetLearnMode, param);
                    if (callback != null && callback.Length > 1)
                    {
                        status = (LearnMode)callback[1];
                    }
                }
                else
                {
                    SessionLayer.ExecuteNonRequest(FuncIdSetLearnMode, param);
                    status = LearnMode.Disabled;
                }
            }
            return status;
        }

        /// <summary>
        /// Resets the module to its factory default; returns when the module reports it is done.
        /// </summary>
        public virtual void SetDefault()
        {
            LogTopSession();
            if (IsSupportedSerialApiCommand(FuncIdSetDefault, false))
            {
                Request(FuncIdSetDefault, new byte[] { SessionLayer.SequenceNumber });
            }
        }

        /// <summary>
        /// Executes a request and returns the answer; RequestTimeoutException when none came.
        /// </summary>
        protected byte[] Request(byte funcId, byte[] param)
        {
            byte[] answer = SessionLayer.ExecuteRequest(funcId, param);
            if (answer == null)
            {
                throw new RequestTimeoutException(string.Format("{0}: no answer to function 0x{1:X2}", GetType().Name, funcId));
            }
            return answer;
        }

        /// <summary>
        /// True when the module reported the function as supported (the capabilities are read
        /// first if not known yet). When not supported: false if isSilent, else
        /// NotSupportedCommandSerialApiException.
        /// </summary>
        protected bool IsSupportedSerialApiCommand(byte funcId, bool isSilent)
        {
            if (mSupportedFunctions == null)
            {
                GetCapabilities();
            }
            int bit = funcId - 1;
            bool isSupported = bit >= 0 && bit / 8 < mSupportedFunctions.Length
                && (mSupportedFunctions[bit / 8] & (1 << (bit % 8))) != 0;
            if (!isSupported && !isSilent)
            {
                throw new NotSupportedCommandSerialApiException();
            }
            return isSupported;
        }

        /// <summary>
        /// Writes the device operation being started (the calling method) to the trace log.
        /// </summary>
        protected void LogTopSession()
        {
            StackFrame caller = new StackFrame(1);
            Trace.WriteLine(string.Format("{0:HH:mm:ss.fff} {1}.{2}", DateTime.Now, GetType().Name, caller.GetMethod().Name));
        }

        private void OnSessionLayerResponseReceived(object sender, ResponseReceivedEventArgs args)
        {
            OnSessionLayerResponseReceivedCustomActions(args);
        }

        /// <summary>
        /// Called for every response frame the module sends.
        /// </summary>
        protected virtual void OnSessionLayerResponseReceivedCustomActions(ResponseReceivedEventArgs args)
        {
        }
    }
}
