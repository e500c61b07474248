using System;
using System.Windows.Forms;
using Pridevex.Framework.Application;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge
{
    static class Program
    {
        /// <summary>
        /// Starts the bridge. An optional argument names the controller's port and is stored as the
        /// last used device.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            using (ControllerManager controllerManager = new ControllerManager())
            {
                controllerManager.MainForm = new MainForm();
                controllerManager.Initialize(ApplicationMode.Gui);
                if (args.Length > 0)
                {
                    controllerManager.ApplicationSettings.LastUsedDevice = args[0];
                }

                controllerManager.OpenController();
                System.Windows.Forms.Application.Run(controllerManager.MainForm);
            }
        }
    }
}
