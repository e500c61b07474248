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
        /// Starts the bridge. An optional argument names the controller's port; it is stored as the
        /// last used device once a controller answers there.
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
                controllerManager.OpenController(args.Length > 0 ? args[0] : null);
                System.Windows.Forms.Application.ThreadException += (sender, e) => controllerManager.ExceptionManager.RegisterException(e.Exception);
                System.Windows.Forms.Application.Run(controllerManager.MainForm);
            }
        }
    }
}
