namespace Pridevex.Framework.UI.Views
{
   partial class LogViewControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "wer",
            "12:12:12.223",
            "01 02 33 44 05 66"}, -1);
         System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("adsf");
         this.mainToolStrip = new System.Windows.Forms.ToolStrip();
         this.btnCopy = new System.Windows.Forms.ToolStripButton();
         this.btnClear = new System.Windows.Forms.ToolStripButton();
         this.btnRemove = new System.Windows.Forms.ToolStripButton();
         this.logView = new Pridevex.Framework.UI.Controls.ListDataView();
         this.direction = new System.Windows.Forms.ColumnHeader();
         this.time = new System.Windows.Forms.ColumnHeader();
         this.data = new System.Windows.Forms.ColumnHeader();
         this.mainToolStrip.SuspendLayout();
         this.SuspendLayout();
         // 
         // mainToolStrip
         // 
         this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnClear,
            this.btnRemove});
         this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
         this.mainToolStrip.Name = "mainToolStrip";
         this.mainToolStrip.Size = new System.Drawing.Size(651, 25);
         this.mainToolStrip.TabIndex = 1;
         this.mainToolStrip.Text = "toolStrip1";
         // 
         // btnCopy
         // 
         this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnCopy.Image = global::Pridevex.Framework.UI.Properties.Resources.Copy;
         this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnCopy.Name = "btnCopy";
         this.btnCopy.Size = new System.Drawing.Size(23, 22);
         this.btnCopy.Text = "Copy";
         this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
         // 
         // btnClear
         // 
         this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnClear.Image = global::Pridevex.Framework.UI.Properties.Resources.Clear;
         this.btnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnClear.Name = "btnClear";
         this.btnClear.Size = new System.Drawing.Size(23, 22);
         this.btnClear.Text = "Clear";
         this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
         // 
         // btnRemove
         // 
         this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnRemove.Image = global::Pridevex.Framework.UI.Properties.Resources.delete;
         this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnRemove.Name = "btnRemove";
         this.btnRemove.Size = new System.Drawing.Size(23, 22);
         this.btnRemove.Text = "Remove selected items";
         this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
         // 
         // logView
         // 
         this.logView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.logView.AutoScrollItems = false;
         this.logView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.direction,
            this.time,
            this.data});
         this.logView.DataSource = null;
         this.logView.FullRowSelect = true;
         this.logView.HideSelection = false;
         this.logView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
         this.logView.Location = new System.Drawing.Point(0, 28);
         this.logView.Name = "logView";
         this.logView.Size = new System.Drawing.Size(651, 400);
         this.logView.TabIndex = 0;
         this.logView.UseCompatibleStateImageBehavior = false;
         this.logView.View = System.Windows.Forms.View.Details;
         this.logView.Resize += new System.EventHandler(this.listView1_Resize);
         // 
         // direction
         // 
         this.direction.Text = " ";
         this.direction.Width = 32;
         // 
         // time
         // 
         this.time.Text = "Time";
         this.time.Width = 102;
         // 
         // data
         // 
         this.data.Text = "Data";
         this.data.Width = 448;
         // 
         // LogViewControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.logView);
         this.Controls.Add(this.mainToolStrip);
         this.Name = "LogViewControl";
         this.Size = new System.Drawing.Size(651, 428);
         this.mainToolStrip.ResumeLayout(false);
         this.mainToolStrip.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private Pridevex.Framework.UI.Controls.ListDataView logView;
      private System.Windows.Forms.ToolStrip mainToolStrip;
      private System.Windows.Forms.ToolStripButton btnClear;
      private System.Windows.Forms.ToolStripButton btnCopy;
      private System.Windows.Forms.ColumnHeader direction;
      private System.Windows.Forms.ColumnHeader time;
      private System.Windows.Forms.ColumnHeader data;
      private System.Windows.Forms.ToolStripButton btnRemove;
   }
}
