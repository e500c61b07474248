using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.SerialPortApplication;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Entry point of an application to the Z-Wave modules on serial ports: Init with the library
    /// the application works with, then open the module on a port.
    /// </summary>
    public class ZWaveManager
    {
        private ApplicationLayer mApplicationLayer;

        /// <param name="libraryMode">Library the modules must run (Bridge for the bridge
        /// application; None takes any)</param>
        /// <param name="useExternalCommandClassesStorage">Controllers keep the per-node command
        /// classes in the application's storage (the stores' Get/PutExternalStorageBuffer events)
        /// rather than in the module's memory</param>
        public void Init(LibraryModes libraryMode, bool useExternalCommandClassesStorage)
        {
            Close();
            mApplicationLayer = new ApplicationLayer(libraryMode, useExternalCommandClassesStorage);
        }

        public ApplicationLayer ApplicationLayer
        {
            get { return mApplicationLayer; }
        }

        /// <summary>The device on the port: a controller, or a slave when it runs a slave library.</summary>
        public Device OpenDevice(string portName)
        {
            if (mApplicationLayer == null)
            {
                Init(LibraryModes.None, false);
            }
            return mApplicationLayer.CreateDevice(portName);
        }

        /// <summary>
        /// The controller on the port, open and read. Throws when nothing answers or the module is
        /// not a controller.
        /// </summary>
        public IBridgeController OpenController(string portName)
        {
            Device device = OpenDevice(portName);
            IBridgeController controller = device as IBridgeController;
            if (controller == null)
            {
                throw new ApplicationLayerException("The module on " + portName + " is not a controller");
            }
            return controller;
        }

        /// <summary>Closes every port opened.</summary>
        public void Close()
        {
            if (mApplicationLayer != null)
            {
                mApplicationLayer.Close();
            }
        }
    }
}
