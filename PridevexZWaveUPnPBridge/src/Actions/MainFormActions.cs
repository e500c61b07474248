using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the main window: size, state and dock layout from and to the settings, the View
    /// menu and the about box.
    /// </summary>
    public class MainFormActions
    {
        private ControllerManager mControllerManager;

        public MainFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            MainForm form = (MainForm)sender;
            SettingsWrapper settings = mControllerManager.ApplicationSettings;
            form.Size = new Size(settings.FormWidth, settings.FormHeight);
            form.WindowState = settings.FormState == FormWindowState.Minimized ? FormWindowState.Normal : settings.FormState;

            // The layouts are UTF-16 documents, so they are read as UTF-16 with its byte order mark.
            string layout = String.IsNullOrWhiteSpace(settings.UserLayout) ? settings.DefaultLayout : settings.UserLayout;
            byte[] bytes = Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(layout)).ToArray();
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                form.DockPanelMain.LoadFromXml(stream, GetContentFromPersistString);
            }
        }

        /// <summary>
        /// Maps a persist string (the window's type name) to the single instance ControllerManager
        /// keeps of that window; unknown names are left out of the layout.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            Type type = typeof(MainForm).Assembly.GetType(persistString);
            if (type == null)
            {
                return null;
            }

            mControllerManager.ShowView(type, false);
            return (IDockContent)typeof(ControllerManager).GetProperty(type.Name).GetValue(mControllerManager, null);
        }

        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            MainForm form = (MainForm)sender;
            SettingsWrapper settings = mControllerManager.ApplicationSettings;
            using (MemoryStream stream = new MemoryStream())
            {
                form.DockPanelMain.SaveAsXml(stream, Encoding.Unicode);
                settings.UserLayout = Encoding.Unicode.GetString(stream.ToArray()).TrimStart('\uFEFF');
            }

            if (form.WindowState == FormWindowState.Normal)
            {
                settings.FormWidth = form.Width;
                settings.FormHeight = form.Height;
            }

            settings.FormState = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
            settings.CommandClassesStore = mControllerManager.DocumentModel.ExternalCommandClassesStorage;
            settings.Save();
        }

        public void OnShowViewClick(object sender, EventArgs e)
        {
            mControllerManager.ShowView((Type)((ToolStripItem)sender).Tag, true);
        }

        public void OnAboutClick(object sender, EventArgs e)
        {
            using (AboutBox aboutBox = new AboutBox())
            {
                aboutBox.ShowDialog(mControllerManager.MainForm);
            }
        }
    }
}
