/*
 * Builds the controller window's controls in code: a toolbar, an info label, a group box with Load
 * and Save buttons, and a group box with three role radio buttons and an Assign button. Each
 * control is a public field so that other code can fill the label and attach handlers; this class
 * wires no events itself.
 */
using System.Windows.Forms;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Controller" window: controller details, network commands, the command classes
    /// table in device memory and the SUC/SIS role.
    /// </summary>
    public class ControllerForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public ToolStrip vcToolStrip;
        public ToolStripButton vcResetToolStripButton;
        public ToolStripButton vcStartLearnModeToolStripButton;
        public ToolStripButton vcRequestUpdateToolStripButton;
        public ToolStripButton vcCreateNewPrimaryToolStripButton;
        public ToolStripButton vcShiftToolStripButton;
        public Label vcControllerInfoLabel;
        public GroupBox vcCommandClassesGroupBox;
        public Button vcBtnLoadCClassesFromDeviceMemory;
        public Button vcBtnSaveCClassesToDeviceMemory;
        public GroupBox vcNetworkRoleGroupBox;
        public RadioButton vcSucRadioButton;
        public RadioButton vcSisRadioButton;
        public RadioButton vcNoneRadioButton;
        public Button vcCmdAssign;

        public ControllerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds everything inside one SuspendLayout/ResumeLayout pair, so layout runs once at the
        /// end; None starts checked, so a role is selected before the user picks one.
        /// </summary>
        private void InitializeComponent()
        {
            this.vcToolStrip = new ToolStrip();
            this.vcResetToolStripButton = new ToolStripButton("Reset");
            this.vcStartLearnModeToolStripButton = new ToolStripButton("Start Learn Mode");
            this.vcRequestUpdateToolStripButton = new ToolStripButton("Request Update");
            this.vcCreateNewPrimaryToolStripButton = new ToolStripButton("Create New Primary");
            this.vcShiftToolStripButton = new ToolStripButton("Shift");
            this.vcControllerInfoLabel = new Label();
            this.vcCommandClassesGroupBox = new GroupBox();
            this.vcBtnLoadCClassesFromDeviceMemory = new Button();
            this.vcBtnSaveCClassesToDeviceMemory = new Button();
            this.vcNetworkRoleGroupBox = new GroupBox();
            this.vcSucRadioButton = new RadioButton();
            this.vcSisRadioButton = new RadioButton();
            this.vcNoneRadioButton = new RadioButton();
            this.vcCmdAssign = new Button();
            this.SuspendLayout();
            // 
            // vcToolStrip
            // 
            this.vcToolStrip.Items.AddRange(new ToolStripItem[] {
                this.vcResetToolStripButton, this.vcStartLearnModeToolStripButton, this.vcRequestUpdateToolStripButton,
                this.vcCreateNewPrimaryToolStripButton, this.vcShiftToolStripButton });
            this.vcToolStrip.Name = "vcToolStrip";
            // 
            // vcControllerInfoLabel
            // 
            this.vcControllerInfoLabel.Location = new System.Drawing.Point(8, 32);
            this.vcControllerInfoLabel.Size = new System.Drawing.Size(380, 56);
            this.vcControllerInfoLabel.Name = "vcControllerInfoLabel";
            // 
            // vcCommandClassesGroupBox
            // 
            this.vcCommandClassesGroupBox.Text = "Command classes in device memory";
            this.vcCommandClassesGroupBox.Location = new System.Drawing.Point(8, 92);
            this.vcCommandClassesGroupBox.Size = new System.Drawing.Size(380, 56);
            this.vcBtnLoadCClassesFromDeviceMemory.Text = "Load";
            this.vcBtnLoadCClassesFromDeviceMemory.Location = new System.Drawing.Point(8, 22);
            this.vcBtnSaveCClassesToDeviceMemory.Text = "Save";
            this.vcBtnSaveCClassesToDeviceMemory.Location = new System.Drawing.Point(90, 22);
            this.vcCommandClassesGroupBox.Controls.Add(this.vcBtnLoadCClassesFromDeviceMemory);
            this.vcCommandClassesGroupBox.Controls.Add(this.vcBtnSaveCClassesToDeviceMemory);
            // 
            // vcNetworkRoleGroupBox
            // 
            this.vcNetworkRoleGroupBox.Text = "Network role";
            this.vcNetworkRoleGroupBox.Location = new System.Drawing.Point(8, 154);
            this.vcNetworkRoleGroupBox.Size = new System.Drawing.Size(380, 56);
            this.vcSucRadioButton.Text = "SUC";
            this.vcSucRadioButton.Location = new System.Drawing.Point(8, 22);
            this.vcSucRadioButton.Size = new System.Drawing.Size(60, 24);
            this.vcSisRadioButton.Text = "SIS";
            this.vcSisRadioButton.Location = new System.Drawing.Point(72, 22);
            this.vcSisRadioButton.Size = new System.Drawing.Size(60, 24);
            this.vcNoneRadioButton.Text = "None";
            this.vcNoneRadioButton.Location = new System.Drawing.Point(136, 22);
            this.vcNoneRadioButton.Size = new System.Drawing.Size(60, 24);
            this.vcNoneRadioButton.Checked = true;
            this.vcCmdAssign.Text = "Assign";
            this.vcCmdAssign.Location = new System.Drawing.Point(210, 22);
            this.vcNetworkRoleGroupBox.Controls.Add(this.vcSucRadioButton);
            this.vcNetworkRoleGroupBox.Controls.Add(this.vcSisRadioButton);
            this.vcNetworkRoleGroupBox.Controls.Add(this.vcNoneRadioButton);
            this.vcNetworkRoleGroupBox.Controls.Add(this.vcCmdAssign);
            // 
            // ControllerForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.vcNetworkRoleGroupBox);
            this.Controls.Add(this.vcCommandClassesGroupBox);
            this.Controls.Add(this.vcControllerInfoLabel);
            this.Controls.Add(this.vcToolStrip);
            this.Name = "ControllerForm";
            this.TabText = "Controller";
            this.Text = "Controller";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
