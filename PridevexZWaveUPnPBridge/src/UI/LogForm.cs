/*
 * Hosts one log view that fills the window and exposes it through the read-only LogView property,
 * so callers can write to it while the field stays private.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Views;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Log" window hosting the log view.
    /// </summary>
    public class LogForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        private LogViewControl logView;

        public LogForm()
        {
            InitializeComponent();
        }

        public LogViewControl LogView
        {
            get { return logView; }
        }

        private void InitializeComponent()
        {
            this.logView = new LogViewControl();
            this.SuspendLayout();
            this.logView.Dock = DockStyle.Fill;
            this.logView.Name = "logView";
            this.ClientSize = new System.Drawing.Size(500, 250);
            this.Controls.Add(this.logView);
            this.Name = "LogForm";
            this.TabText = "Log";
            this.Text = "Log";
            this.ResumeLayout(false);
        }
    }
}
