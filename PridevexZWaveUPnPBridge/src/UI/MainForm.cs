/*
 * Builds the main window from a dock panel, a menu strip and a status strip. Each View entry
 * stores in its Tag the Type of the window it stands for, and this class sets no Click handler on
 * those entries. LabelCommandQueue is the only member meant for other threads: it sends its update
 * to the UI thread before touching the label.
 */
using System;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Main window: the dock panel that hosts the tool windows, the View menu that opens them, a
    /// Tools menu for plug-in entries and a status bar with the command queue count.
    /// </summary>
    public class MainForm : Form, IView
    {
        public DockPanel DockPanelMain;
        public MenuStrip MenuStripMain;
        public ToolStripMenuItem ViewToolStripMenuItem;
        public ToolStripMenuItem ToolsToolStripMenuItem;
        public ToolStripMenuItem HelpToolStripMenuItem;
        public ToolStripMenuItem AboutToolStripMenuItem;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel labelCommandQueueCaption;
        private ToolStripStatusLabel labelCommandQueue;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Count of queued commands in the status bar. It may be set from any thread.
        /// </summary>
        public string LabelCommandQueue
        {
            set
            {
                // BeginInvoke queues the update on the UI thread and returns without waiting, so a
                // worker thread is not blocked; the text changes once the message loop runs it.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(delegate { labelCommandQueue.Text = value; }));
                }
                else
                {
                    labelCommandQueue.Text = value;
                }
            }
        }

        /// <summary>
        /// Adds one View menu entry that opens the window of the given type.
        /// </summary>
        private void AddViewItem(string text, Type formType)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            // For example, the "L&og" entry carries typeof(LogForm); the & marks the access key.
            item.Tag = formType;
            ViewToolStripMenuItem.DropDownItems.Add(item);
        }

        /// <summary>
        /// DockPanelMain is added before the strips, so it sits at the front of the z-order and
        /// docks last, filling only the space the menu and status strip leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.DockPanelMain = new DockPanel();
            this.MenuStripMain = new MenuStrip();
            this.ViewToolStripMenuItem = new ToolStripMenuItem("&View");
            this.ToolsToolStripMenuItem = new ToolStripMenuItem("&Tools");
            this.HelpToolStripMenuItem = new ToolStripMenuItem("&Help");
            this.AboutToolStripMenuItem = new ToolStripMenuItem("&About...");
            this.statusStrip = new StatusStrip();
            this.labelCommandQueueCaption = new ToolStripStatusLabel("Command queue:");
            this.labelCommandQueue = new ToolStripStatusLabel("0");
            this.SuspendLayout();
            // 
            // DockPanelMain
            // 
            this.DockPanelMain.Dock = DockStyle.Fill;
            this.DockPanelMain.DocumentStyle = DocumentStyle.DockingWindow;
            this.DockPanelMain.Theme = new Stubs.PlainDockPanelTheme();
            this.DockPanelMain.Name = "DockPanelMain";
            // 
            // MenuStripMain
            // 
            AddViewItem("&Controller", typeof(ControllerForm));
            AddViewItem("&Nodes", typeof(NodeForm));
            AddViewItem("Command C&lasses", typeof(CommandClassForm));
            AddViewItem("&Associations", typeof(AssociationsForm));
            AddViewItem("UPnP &Binary Light CP", typeof(UPnPBinaryLightCPForm));
            AddViewItem("Bri&dged UPnP Devices", typeof(BridgedUPnPDevicesForm));
            AddViewItem("UPnP Device &Scanner", typeof(UPnPDeviceScannerForm));
            AddViewItem("UPnP &Renderer CP", typeof(UPnPRendererCPForm));
            AddViewItem("L&og", typeof(LogForm));
            this.HelpToolStripMenuItem.DropDownItems.Add(this.AboutToolStripMenuItem);
            this.MenuStripMain.Items.AddRange(new ToolStripItem[] { this.ViewToolStripMenuItem, this.ToolsToolStripMenuItem, this.HelpToolStripMenuItem });
            this.MenuStripMain.Name = "MenuStripMain";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.labelCommandQueueCaption, this.labelCommandQueue });
            this.statusStrip.Name = "statusStrip";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.DockPanelMain);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.MenuStripMain);
            this.MainMenuStrip = this.MenuStripMain;
            this.Name = "MainForm";
            this.Text = AboutBox.AssemblyProduct;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
