/*
 * Builds a list of binary lights with Scan and Toggle buttons below it and exposes all three
 * through read-only properties; the form attaches no handlers of its own.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "UPnP Binary Light CP" window: the BinaryLight devices found by the last scan and
    /// a button that switches the selected one.
    /// </summary>
    public class UPnPBinaryLightCPForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        private ListDataView listViewBinaryLights;
        private Button buttonScan;
        private Button buttonToggle;

        public UPnPBinaryLightCPForm()
        {
            InitializeComponent();
        }

        public ListDataView ListViewBinaryLights
        {
            get { return listViewBinaryLights; }
        }

        public Button ButtonScan
        {
            get { return buttonScan; }
        }

        public Button ButtonToggle
        {
            get { return buttonToggle; }
        }

        /// <summary>
        /// With single selection, Toggle has at most one light to act on; the anchors let the list
        /// grow with the window while the buttons stay at the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewBinaryLights = new ListDataView();
            this.buttonScan = new Button();
            this.buttonToggle = new Button();
            this.SuspendLayout();
            // 
            // listViewBinaryLights
            // 
            this.listViewBinaryLights.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewBinaryLights.Location = new System.Drawing.Point(3, 3);
            this.listViewBinaryLights.Size = new System.Drawing.Size(394, 215);
            this.listViewBinaryLights.View = View.Details;
            this.listViewBinaryLights.FullRowSelect = true;
            this.listViewBinaryLights.MultiSelect = false;
            this.listViewBinaryLights.HideSelection = false;
            this.listViewBinaryLights.Name = "listViewBinaryLights";
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonScan.Location = new System.Drawing.Point(3, 224);
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Text = "Scan";
            // 
            // buttonToggle
            // 
            this.buttonToggle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonToggle.Location = new System.Drawing.Point(84, 224);
            this.buttonToggle.Size = new System.Drawing.Size(75, 23);
            this.buttonToggle.Name = "buttonToggle";
            this.buttonToggle.Text = "Toggle";
            // 
            // UPnPBinaryLightCPForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Controls.Add(this.listViewBinaryLights);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.buttonToggle);
            this.Name = "UPnPBinaryLightCPForm";
            this.TabText = "UPnP Binary Light CP";
            this.Text = "UPnP Binary Light CP";
            this.ResumeLayout(false);
        }
    }
}
