using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Keeps the log lines and shows them in the log window. Lines are kept while the window is
    /// closed and shown when it opens again.
    /// </summary>
    public class LogFormActions
    {
        /// <summary>
        /// One line of the log.
        /// </summary>
        public class LogItem
        {
            public string Message { get; set; }
        }

        private ControllerManager mControllerManager;
        private BindingList<LogItem> mMessages = new BindingList<LogItem>();

        public LogFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        /// <summary>
        /// Appends a line. It may be called from any thread; the list is changed on the main
        /// window's thread.
        /// </summary>
        public void WriteMessage(string message)
        {
            MainForm mainForm = mControllerManager.MainForm;
            if (mainForm != null && mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new Action<string>(WriteMessage), message);
            }
            else
            {
                mMessages.Add(new LogItem { Message = message });
            }
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            LogForm form = (LogForm)sender;
            if (form.LogView.DataSource != null) return;
            // Column 0 is the direction marker that LogViewControl's Copy writes as IN/OUT.
            form.LogView.ItemColumns.Add(new ItemColumn(" ", new string[] { "Message" },
                delegate(List<object> dataObjects) { return ""; }, null, 20));
            form.LogView.ItemColumns.Add(new ItemColumn("Message", new string[] { "Message" },
                delegate(List<object> dataObjects) { return (string)dataObjects[0]; }, null, true));
            form.LogView.AutoScrollItems = true;
            form.LogView.DataSource = mMessages;
        }

        /// <summary>
        /// Closing by the user only hides the window, so the one log window and its lines stay.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((LogForm)sender).Hide();
            }
        }
    }
}
