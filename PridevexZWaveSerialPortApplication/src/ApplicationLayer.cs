using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.Logging;
using Pridevex.ZWave.NetworkManagement;
using Pridevex.ZWave.SerialPortApplication.Devices;

namespace Pridevex.ZWave.SerialPortApplication
{
    /// <summary>
    /// Creates the device object for the module on a port from the library the module runs: a
    /// Controller for controller libraries, a Slave or ZensorNetRoutingSlave for slave libraries.
    /// </summary>
    public class ApplicationLayer
    {
        private readonly LibraryModes mLibraryMode;
        private readonly bool mUseExternalStorage;
        private readonly List<SessionLayer> mSessionLayers = new List<SessionLayer>();
        private readonly List<Controller> mControllers = new List<Controller>();

        /// <param name="libraryMode">Library the application expects; None takes any module</param>
        /// <param name="useExternalStorage">Controllers keep command classes and role types in
        /// the storage their stores' events give, not in the module's memory</param>
        public ApplicationLayer(LibraryModes libraryMode, bool useExternalStorage)
        {
            mLibraryMode = libraryMode;
            mUseExternalStorage = useExternalStorage;
        }

        public LibraryModes LibraryMode
        {
            get { return mLibraryMode; }
        }

        /// <summary>Every frame and ACK/NAK/CAN on the ports of the devices created (Serial API log).</summary>
        public event Action<LogPacket> PacketLogged;

        public static bool IsSlaveLibrary(LibraryModes library)
        {
            return library == LibraryModes.Slave || library == LibraryModes.EnhancedSlave || library == LibraryModes.RoutingSlave;
        }

        /// <summary>
        /// Opens the port, asks the module for its library and returns the matching device, read
        /// and ready. Throws ApplicationLayerException when no module answers or it runs another
        /// kind of library than LibraryMode.
        /// </summary>
        public Device CreateDevice(string portName)
        {
            SessionLayer sessionLayer = new SessionLayer();
            sessionLayer.FrameLayer.PacketLogged += delegate(LogPacket packet)
            {
                if (PacketLogged != null) PacketLogged(packet);
            };
            sessionLayer.Open(portName);
            try
            {
                byte[] version = sessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveGetVersion, new byte[0]);
                if (version == null || version.Length < 13)
                {
                    throw new ApplicationLayerException("No Z-Wave module answers on " + portName);
                }
                LibraryModes library = (LibraryModes)version[12];
                if (!IsExpected(library))
                {
                    throw new ApplicationLayerException(string.Format("The module on {0} runs the {1} library, {2} expected", portName, library, mLibraryMode));
                }

                Device device;
                if (library == LibraryModes.RoutingSlave)
                {
                    device = new ZensorNetRoutingSlave(sessionLayer);
                    device.GetVersion();
                }
                else if (IsSlaveLibrary(library))
                {
                    device = new Slave(sessionLayer);
                    device.GetVersion();
                }
                else
                {
                    Controller controller = new Controller(sessionLayer, mUseExternalStorage);
                    controller.Open(portName);
                    device = controller;
                    lock (mSessionLayers)
                    {
                        mControllers.Add(controller);
                    }
                }
                lock (mSessionLayers)
                {
                    mSessionLayers.Add(sessionLayer);
                }
                return device;
            }
            catch
            {
                sessionLayer.Close();
                throw;
            }
        }

        private bool IsExpected(LibraryModes library)
        {
            if (mLibraryMode == LibraryModes.None)
            {
                return true;
            }
            if (mLibraryMode == LibraryModes.Bridge)
            {
                return library == LibraryModes.Bridge;
            }
            return IsSlaveLibrary(library) == IsSlaveLibrary(mLibraryMode);
        }

        /// <summary>Closes the ports of every device created.</summary>
        public void Close()
        {
            lock (mSessionLayers)
            {
                // Closed through the controller, its connection status follows.
                foreach (Controller controller in mControllers)
                {
                    controller.Close();
                }
                mControllers.Clear();
                foreach (SessionLayer sessionLayer in mSessionLayers)
                {
                    sessionLayer.Close();
                }
                mSessionLayers.Clear();
            }
        }
    }
}
