/*
 * Hosts a media renderer view control that fills a dockable window. It passes the child's labels,
 * playback buttons, rescan button and renderer list through as read-only properties, so outside
 * code can subscribe to events and set text without reaching into the child control. Each property
 * returns the child's live control, so it is usable only after the constructor's
 * InitializeComponent call.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Views;
using Pridevex.Framework.UI;
using Pridevex.Framework.UI.Controls;
using System.Drawing;
using Pridevex.ZWave.UPnPBridge.Classes;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.UPnPBridge.UI {
	public class UPnPRendererCPForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView {
        private System.ComponentModel.IContainer components;
		
        private UPnPMediaRendererViewControl uPnPMediaRendererView;		
		
        public UPnPRendererCPForm() : base() {
			InitializeComponent(); 
		}

		 public Label LabelStateText {
            get { return uPnPMediaRendererView.LabelStateText; }
        }

        public Label LabelStatusText {
            get { return uPnPMediaRendererView.LabelStatusText; }
        }

        public Label LabelTitleText {
            get { return uPnPMediaRendererView.LabelTitleText; }
        }

        public Button ButtonReScan {
            get { return uPnPMediaRendererView.ButtonReScan; }
        }

        public Button ButtonPlay {
            get { return uPnPMediaRendererView.ButtonPlay; }
        }

        public Button ButtonPause {
            get { return uPnPMediaRendererView.ButtonPause; }
        }

        public Button ButtonStop {
            get { return uPnPMediaRendererView.ButtonStop; }
        }

        public Button ButtonPrev {
            get { return uPnPMediaRendererView.ButtonPrev; }
        }

        public Button ButtonNext {
            get { return uPnPMediaRendererView.ButtonNext; }
        }

        public Pridevex.Framework.UI.Controls.ListDataView ListViewUPnPMediaRenderer {
            get { return uPnPMediaRendererView.ListViewUPnPMediaRenderer; }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, not on a finalizer
        /// call; the base call then releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the view is docked to fill the 313 by 262 client area, and the
        /// same caption is set as both the window text and the tab text.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPnPRendererCPForm));
            this.uPnPMediaRendererView = new global::Pridevex.Framework.UI.Views.UPnPMediaRendererViewControl();
            this.SuspendLayout();
            // 
            // uPnPMediaRendererView
            // 
            this.uPnPMediaRendererView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.uPnPMediaRendererView.Location = new System.Drawing.Point(0, 0);
            this.uPnPMediaRendererView.Margin = new global::System.Windows.Forms.Padding(2);
            this.uPnPMediaRendererView.Name = "uPnPMediaRendererView";
            this.uPnPMediaRendererView.Size = new global::System.Drawing.Size(313, 262);
            this.uPnPMediaRendererView.TabIndex = 0;
            // 
            // UPnPRendererCPForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 262);
            this.Controls.Add(this.uPnPMediaRendererView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new global::System.Windows.Forms.Padding(2);
            this.Name = "UPnPRendererCPForm";
            this.TabText = "UPnP Renderer CP";
            this.Text = "UPnP Renderer CP";
            this.ResumeLayout(false);

        }
    }
}
