namespace Pridevex.ZWave.SecurityCustomHAL.UI
{
    public partial class SecurityTestSchemaForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.DisableAllTimersCheckBox = new System.Windows.Forms.CheckBox();
            this.roleGroupBox = new System.Windows.Forms.GroupBox();
            this.IncludedNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.IncludingControllerRadioButton = new System.Windows.Forms.RadioButton();
            this.testCaseGroupBox = new System.Windows.Forms.GroupBox();
            this.DelayKeySetRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayKeySetUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayKeyVerifyRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayKeyVerifyUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelaySchemeGetRadioButton = new System.Windows.Forms.RadioButton();
            this.DelaySchemeGetUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelaySchemeReportRadioButton = new System.Windows.Forms.RadioButton();
            this.DelaySchemeReportUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelaySchemeReportASIRadioButton = new System.Windows.Forms.RadioButton();
            this.DelaySchemeReportASIUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelaySchemeInheritRadioButton = new System.Windows.Forms.RadioButton();
            this.DelaySchemeInheritUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayNonceGetICRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayNonceGetICUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayNonceReportICRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayNonceReportICUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayNonceGetINRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayNonceGetINUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayNonceReportINRadioButton = new System.Windows.Forms.RadioButton();
            this.DelayNonceReportINUpDown = new System.Windows.Forms.NumericUpDown();
            this.InvalidNKSRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidNKSTextBox = new System.Windows.Forms.TextBox();
            this.InvalidMACNKSRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidMACNKSTextBox = new System.Windows.Forms.TextBox();
            this.InvalidNonceNKSRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidNonceNKSTextBox = new System.Windows.Forms.TextBox();
            this.InvalidNKVRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidNKVTextBox = new System.Windows.Forms.TextBox();
            this.InvalidMACNKVRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidMACNKVTextBox = new System.Windows.Forms.TextBox();
            this.InvalidNonceNKVRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidNonceNKVTextBox = new System.Windows.Forms.TextBox();
            this.InvalidSchemeGetRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidSchemeGetTextBox = new System.Windows.Forms.TextBox();
            this.InvalidSchemeReportRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidSchemeReportTextBox = new System.Windows.Forms.TextBox();
            this.InvalidSchemeInheritRadioButton = new System.Windows.Forms.RadioButton();
            this.InvalidSchemeInheritTextBox = new System.Windows.Forms.TextBox();
            this.roleGroupBox.SuspendLayout();
            this.testCaseGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DelayKeySetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayKeyVerifyUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeGetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeReportUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeReportASIUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeInheritUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceGetICUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceReportICUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceGetINUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceReportINUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.Location = new System.Drawing.Point(12, 12);
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.Size = new System.Drawing.Size(160, 24);
            this.EnableCheckBox.TabIndex = 0;
            this.EnableCheckBox.Text = "Enable security test";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // DisableAllTimersCheckBox
            // 
            this.DisableAllTimersCheckBox.Location = new System.Drawing.Point(190, 12);
            this.DisableAllTimersCheckBox.Name = "DisableAllTimersCheckBox";
            this.DisableAllTimersCheckBox.Size = new System.Drawing.Size(160, 24);
            this.DisableAllTimersCheckBox.TabIndex = 1;
            this.DisableAllTimersCheckBox.Text = "Disable all timers";
            this.DisableAllTimersCheckBox.UseVisualStyleBackColor = true;
            // 
            // roleGroupBox
            // 
            this.roleGroupBox.Controls.Add(this.IncludedNodeRadioButton);
            this.roleGroupBox.Controls.Add(this.IncludingControllerRadioButton);
            this.roleGroupBox.Location = new System.Drawing.Point(12, 42);
            this.roleGroupBox.Name = "roleGroupBox";
            this.roleGroupBox.Size = new System.Drawing.Size(400, 50);
            this.roleGroupBox.TabIndex = 2;
            this.roleGroupBox.Text = "Role";
            // 
            // IncludedNodeRadioButton
            // 
            this.IncludedNodeRadioButton.Location = new System.Drawing.Point(10, 20);
            this.IncludedNodeRadioButton.Name = "IncludedNodeRadioButton";
            this.IncludedNodeRadioButton.Size = new System.Drawing.Size(170, 24);
            this.IncludedNodeRadioButton.TabIndex = 3;
            this.IncludedNodeRadioButton.Text = "Included Node";
            this.IncludedNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // IncludingControllerRadioButton
            // 
            this.IncludingControllerRadioButton.Location = new System.Drawing.Point(190, 20);
            this.IncludingControllerRadioButton.Name = "IncludingControllerRadioButton";
            this.IncludingControllerRadioButton.Size = new System.Drawing.Size(170, 24);
            this.IncludingControllerRadioButton.TabIndex = 4;
            this.IncludingControllerRadioButton.Text = "Including Controller";
            this.IncludingControllerRadioButton.UseVisualStyleBackColor = true;
            // 
            // testCaseGroupBox
            // 
            this.testCaseGroupBox.Controls.Add(this.DelayKeySetRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayKeySetUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelayKeyVerifyRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayKeyVerifyUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeGetRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeGetUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeReportRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeReportUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeReportASIRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeReportASIUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeInheritRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelaySchemeInheritUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceGetICRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceGetICUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceReportICRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceReportICUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceGetINRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceGetINUpDown);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceReportINRadioButton);
            this.testCaseGroupBox.Controls.Add(this.DelayNonceReportINUpDown);
            this.testCaseGroupBox.Controls.Add(this.InvalidNKSRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidNKSTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidMACNKSRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidMACNKSTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidNonceNKSRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidNonceNKSTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidNKVRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidNKVTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidMACNKVRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidMACNKVTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidNonceNKVRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidNonceNKVTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeGetRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeGetTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeReportRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeReportTextBox);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeInheritRadioButton);
            this.testCaseGroupBox.Controls.Add(this.InvalidSchemeInheritTextBox);
            this.testCaseGroupBox.Location = new System.Drawing.Point(12, 98);
            this.testCaseGroupBox.Name = "testCaseGroupBox";
            this.testCaseGroupBox.Size = new System.Drawing.Size(400, 522);
            this.testCaseGroupBox.TabIndex = 5;
            this.testCaseGroupBox.Text = "Test case";
            // 
            // DelayKeySetRadioButton
            // 
            this.DelayKeySetRadioButton.Location = new System.Drawing.Point(10, 20);
            this.DelayKeySetRadioButton.Name = "DelayKeySetRadioButton";
            this.DelayKeySetRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayKeySetRadioButton.TabIndex = 6;
            this.DelayKeySetRadioButton.Text = "Delay Network Key Set";
            this.DelayKeySetRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayKeySetUpDown
            // 
            this.DelayKeySetUpDown.Location = new System.Drawing.Point(250, 22);
            this.DelayKeySetUpDown.Name = "DelayKeySetUpDown";
            this.DelayKeySetUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayKeySetUpDown.TabIndex = 7;
            this.DelayKeySetUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelayKeyVerifyRadioButton
            // 
            this.DelayKeyVerifyRadioButton.Location = new System.Drawing.Point(10, 46);
            this.DelayKeyVerifyRadioButton.Name = "DelayKeyVerifyRadioButton";
            this.DelayKeyVerifyRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayKeyVerifyRadioButton.TabIndex = 8;
            this.DelayKeyVerifyRadioButton.Text = "Delay Network Key Verify";
            this.DelayKeyVerifyRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayKeyVerifyUpDown
            // 
            this.DelayKeyVerifyUpDown.Location = new System.Drawing.Point(250, 48);
            this.DelayKeyVerifyUpDown.Name = "DelayKeyVerifyUpDown";
            this.DelayKeyVerifyUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayKeyVerifyUpDown.TabIndex = 9;
            this.DelayKeyVerifyUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelaySchemeGetRadioButton
            // 
            this.DelaySchemeGetRadioButton.Location = new System.Drawing.Point(10, 72);
            this.DelaySchemeGetRadioButton.Name = "DelaySchemeGetRadioButton";
            this.DelaySchemeGetRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelaySchemeGetRadioButton.TabIndex = 10;
            this.DelaySchemeGetRadioButton.Text = "Delay Scheme Get";
            this.DelaySchemeGetRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelaySchemeGetUpDown
            // 
            this.DelaySchemeGetUpDown.Location = new System.Drawing.Point(250, 74);
            this.DelaySchemeGetUpDown.Name = "DelaySchemeGetUpDown";
            this.DelaySchemeGetUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelaySchemeGetUpDown.TabIndex = 11;
            this.DelaySchemeGetUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelaySchemeReportRadioButton
            // 
            this.DelaySchemeReportRadioButton.Location = new System.Drawing.Point(10, 98);
            this.DelaySchemeReportRadioButton.Name = "DelaySchemeReportRadioButton";
            this.DelaySchemeReportRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelaySchemeReportRadioButton.TabIndex = 12;
            this.DelaySchemeReportRadioButton.Text = "Delay Scheme Report";
            this.DelaySchemeReportRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelaySchemeReportUpDown
            // 
            this.DelaySchemeReportUpDown.Location = new System.Drawing.Point(250, 100);
            this.DelaySchemeReportUpDown.Name = "DelaySchemeReportUpDown";
            this.DelaySchemeReportUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelaySchemeReportUpDown.TabIndex = 13;
            this.DelaySchemeReportUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelaySchemeReportASIRadioButton
            // 
            this.DelaySchemeReportASIRadioButton.Location = new System.Drawing.Point(10, 124);
            this.DelaySchemeReportASIRadioButton.Name = "DelaySchemeReportASIRadioButton";
            this.DelaySchemeReportASIRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelaySchemeReportASIRadioButton.TabIndex = 14;
            this.DelaySchemeReportASIRadioButton.Text = "Delay Scheme Report (ASI)";
            this.DelaySchemeReportASIRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelaySchemeReportASIUpDown
            // 
            this.DelaySchemeReportASIUpDown.Location = new System.Drawing.Point(250, 126);
            this.DelaySchemeReportASIUpDown.Name = "DelaySchemeReportASIUpDown";
            this.DelaySchemeReportASIUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelaySchemeReportASIUpDown.TabIndex = 15;
            this.DelaySchemeReportASIUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelaySchemeInheritRadioButton
            // 
            this.DelaySchemeInheritRadioButton.Location = new System.Drawing.Point(10, 150);
            this.DelaySchemeInheritRadioButton.Name = "DelaySchemeInheritRadioButton";
            this.DelaySchemeInheritRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelaySchemeInheritRadioButton.TabIndex = 16;
            this.DelaySchemeInheritRadioButton.Text = "Delay Scheme Inherit";
            this.DelaySchemeInheritRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelaySchemeInheritUpDown
            // 
            this.DelaySchemeInheritUpDown.Location = new System.Drawing.Point(250, 152);
            this.DelaySchemeInheritUpDown.Name = "DelaySchemeInheritUpDown";
            this.DelaySchemeInheritUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelaySchemeInheritUpDown.TabIndex = 17;
            this.DelaySchemeInheritUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelayNonceGetICRadioButton
            // 
            this.DelayNonceGetICRadioButton.Location = new System.Drawing.Point(10, 176);
            this.DelayNonceGetICRadioButton.Name = "DelayNonceGetICRadioButton";
            this.DelayNonceGetICRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayNonceGetICRadioButton.TabIndex = 18;
            this.DelayNonceGetICRadioButton.Text = "Delay Nonce Get (IC)";
            this.DelayNonceGetICRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayNonceGetICUpDown
            // 
            this.DelayNonceGetICUpDown.Location = new System.Drawing.Point(250, 178);
            this.DelayNonceGetICUpDown.Name = "DelayNonceGetICUpDown";
            this.DelayNonceGetICUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayNonceGetICUpDown.TabIndex = 19;
            this.DelayNonceGetICUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelayNonceReportICRadioButton
            // 
            this.DelayNonceReportICRadioButton.Location = new System.Drawing.Point(10, 202);
            this.DelayNonceReportICRadioButton.Name = "DelayNonceReportICRadioButton";
            this.DelayNonceReportICRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayNonceReportICRadioButton.TabIndex = 20;
            this.DelayNonceReportICRadioButton.Text = "Delay Nonce Report (IC)";
            this.DelayNonceReportICRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayNonceReportICUpDown
            // 
            this.DelayNonceReportICUpDown.Location = new System.Drawing.Point(250, 204);
            this.DelayNonceReportICUpDown.Name = "DelayNonceReportICUpDown";
            this.DelayNonceReportICUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayNonceReportICUpDown.TabIndex = 21;
            this.DelayNonceReportICUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelayNonceGetINRadioButton
            // 
            this.DelayNonceGetINRadioButton.Location = new System.Drawing.Point(10, 228);
            this.DelayNonceGetINRadioButton.Name = "DelayNonceGetINRadioButton";
            this.DelayNonceGetINRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayNonceGetINRadioButton.TabIndex = 22;
            this.DelayNonceGetINRadioButton.Text = "Delay Nonce Get (IN)";
            this.DelayNonceGetINRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayNonceGetINUpDown
            // 
            this.DelayNonceGetINUpDown.Location = new System.Drawing.Point(250, 230);
            this.DelayNonceGetINUpDown.Name = "DelayNonceGetINUpDown";
            this.DelayNonceGetINUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayNonceGetINUpDown.TabIndex = 23;
            this.DelayNonceGetINUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // DelayNonceReportINRadioButton
            // 
            this.DelayNonceReportINRadioButton.Location = new System.Drawing.Point(10, 254);
            this.DelayNonceReportINRadioButton.Name = "DelayNonceReportINRadioButton";
            this.DelayNonceReportINRadioButton.Size = new System.Drawing.Size(230, 24);
            this.DelayNonceReportINRadioButton.TabIndex = 24;
            this.DelayNonceReportINRadioButton.Text = "Delay Nonce Report (IN)";
            this.DelayNonceReportINRadioButton.UseVisualStyleBackColor = true;
            // 
            // DelayNonceReportINUpDown
            // 
            this.DelayNonceReportINUpDown.Location = new System.Drawing.Point(250, 256);
            this.DelayNonceReportINUpDown.Name = "DelayNonceReportINUpDown";
            this.DelayNonceReportINUpDown.Size = new System.Drawing.Size(140, 20);
            this.DelayNonceReportINUpDown.TabIndex = 25;
            this.DelayNonceReportINUpDown.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // InvalidNKSRadioButton
            // 
            this.InvalidNKSRadioButton.Location = new System.Drawing.Point(10, 280);
            this.InvalidNKSRadioButton.Name = "InvalidNKSRadioButton";
            this.InvalidNKSRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidNKSRadioButton.TabIndex = 26;
            this.InvalidNKSRadioButton.Text = "Invalid Network Key Set";
            this.InvalidNKSRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidNKSTextBox
            // 
            this.InvalidNKSTextBox.Location = new System.Drawing.Point(250, 282);
            this.InvalidNKSTextBox.Name = "InvalidNKSTextBox";
            this.InvalidNKSTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidNKSTextBox.TabIndex = 27;
            // 
            // InvalidMACNKSRadioButton
            // 
            this.InvalidMACNKSRadioButton.Location = new System.Drawing.Point(10, 306);
            this.InvalidMACNKSRadioButton.Name = "InvalidMACNKSRadioButton";
            this.InvalidMACNKSRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidMACNKSRadioButton.TabIndex = 28;
            this.InvalidMACNKSRadioButton.Text = "Invalid MAC in Key Set";
            this.InvalidMACNKSRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidMACNKSTextBox
            // 
            this.InvalidMACNKSTextBox.Location = new System.Drawing.Point(250, 308);
            this.InvalidMACNKSTextBox.Name = "InvalidMACNKSTextBox";
            this.InvalidMACNKSTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidMACNKSTextBox.TabIndex = 29;
            // 
            // InvalidNonceNKSRadioButton
            // 
            this.InvalidNonceNKSRadioButton.Location = new System.Drawing.Point(10, 332);
            this.InvalidNonceNKSRadioButton.Name = "InvalidNonceNKSRadioButton";
            this.InvalidNonceNKSRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidNonceNKSRadioButton.TabIndex = 30;
            this.InvalidNonceNKSRadioButton.Text = "Invalid Nonce in Key Set";
            this.InvalidNonceNKSRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidNonceNKSTextBox
            // 
            this.InvalidNonceNKSTextBox.Location = new System.Drawing.Point(250, 334);
            this.InvalidNonceNKSTextBox.Name = "InvalidNonceNKSTextBox";
            this.InvalidNonceNKSTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidNonceNKSTextBox.TabIndex = 31;
            // 
            // InvalidNKVRadioButton
            // 
            this.InvalidNKVRadioButton.Location = new System.Drawing.Point(10, 358);
            this.InvalidNKVRadioButton.Name = "InvalidNKVRadioButton";
            this.InvalidNKVRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidNKVRadioButton.TabIndex = 32;
            this.InvalidNKVRadioButton.Text = "Invalid Network Key Verify";
            this.InvalidNKVRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidNKVTextBox
            // 
            this.InvalidNKVTextBox.Location = new System.Drawing.Point(250, 360);
            this.InvalidNKVTextBox.Name = "InvalidNKVTextBox";
            this.InvalidNKVTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidNKVTextBox.TabIndex = 33;
            // 
            // InvalidMACNKVRadioButton
            // 
            this.InvalidMACNKVRadioButton.Location = new System.Drawing.Point(10, 384);
            this.InvalidMACNKVRadioButton.Name = "InvalidMACNKVRadioButton";
            this.InvalidMACNKVRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidMACNKVRadioButton.TabIndex = 34;
            this.InvalidMACNKVRadioButton.Text = "Invalid MAC in Key Verify";
            this.InvalidMACNKVRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidMACNKVTextBox
            // 
            this.InvalidMACNKVTextBox.Location = new System.Drawing.Point(250, 386);
            this.InvalidMACNKVTextBox.Name = "InvalidMACNKVTextBox";
            this.InvalidMACNKVTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidMACNKVTextBox.TabIndex = 35;
            // 
            // InvalidNonceNKVRadioButton
            // 
            this.InvalidNonceNKVRadioButton.Location = new System.Drawing.Point(10, 410);
            this.InvalidNonceNKVRadioButton.Name = "InvalidNonceNKVRadioButton";
            this.InvalidNonceNKVRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidNonceNKVRadioButton.TabIndex = 36;
            this.InvalidNonceNKVRadioButton.Text = "Invalid Nonce in Key Verify";
            this.InvalidNonceNKVRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidNonceNKVTextBox
            // 
            this.InvalidNonceNKVTextBox.Location = new System.Drawing.Point(250, 412);
            this.InvalidNonceNKVTextBox.Name = "InvalidNonceNKVTextBox";
            this.InvalidNonceNKVTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidNonceNKVTextBox.TabIndex = 37;
            // 
            // InvalidSchemeGetRadioButton
            // 
            this.InvalidSchemeGetRadioButton.Location = new System.Drawing.Point(10, 436);
            this.InvalidSchemeGetRadioButton.Name = "InvalidSchemeGetRadioButton";
            this.InvalidSchemeGetRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidSchemeGetRadioButton.TabIndex = 38;
            this.InvalidSchemeGetRadioButton.Text = "Invalid Scheme Get";
            this.InvalidSchemeGetRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidSchemeGetTextBox
            // 
            this.InvalidSchemeGetTextBox.Location = new System.Drawing.Point(250, 438);
            this.InvalidSchemeGetTextBox.Name = "InvalidSchemeGetTextBox";
            this.InvalidSchemeGetTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidSchemeGetTextBox.TabIndex = 39;
            // 
            // InvalidSchemeReportRadioButton
            // 
            this.InvalidSchemeReportRadioButton.Location = new System.Drawing.Point(10, 462);
            this.InvalidSchemeReportRadioButton.Name = "InvalidSchemeReportRadioButton";
            this.InvalidSchemeReportRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidSchemeReportRadioButton.TabIndex = 40;
            this.InvalidSchemeReportRadioButton.Text = "Invalid Scheme Report";
            this.InvalidSchemeReportRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidSchemeReportTextBox
            // 
            this.InvalidSchemeReportTextBox.Location = new System.Drawing.Point(250, 464);
            this.InvalidSchemeReportTextBox.Name = "InvalidSchemeReportTextBox";
            this.InvalidSchemeReportTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidSchemeReportTextBox.TabIndex = 41;
            // 
            // InvalidSchemeInheritRadioButton
            // 
            this.InvalidSchemeInheritRadioButton.Location = new System.Drawing.Point(10, 488);
            this.InvalidSchemeInheritRadioButton.Name = "InvalidSchemeInheritRadioButton";
            this.InvalidSchemeInheritRadioButton.Size = new System.Drawing.Size(230, 24);
            this.InvalidSchemeInheritRadioButton.TabIndex = 42;
            this.InvalidSchemeInheritRadioButton.Text = "Invalid Scheme Inherit";
            this.InvalidSchemeInheritRadioButton.UseVisualStyleBackColor = true;
            // 
            // InvalidSchemeInheritTextBox
            // 
            this.InvalidSchemeInheritTextBox.Location = new System.Drawing.Point(250, 490);
            this.InvalidSchemeInheritTextBox.Name = "InvalidSchemeInheritTextBox";
            this.InvalidSchemeInheritTextBox.Size = new System.Drawing.Size(140, 20);
            this.InvalidSchemeInheritTextBox.TabIndex = 43;
            // 
            // SecurityTestSchemaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(424, 632);
            this.Controls.Add(this.EnableCheckBox);
            this.Controls.Add(this.DisableAllTimersCheckBox);
            this.Controls.Add(this.roleGroupBox);
            this.Controls.Add(this.testCaseGroupBox);
            this.Name = "SecurityTestSchemaForm";
            this.Text = "Security Test Schema";
            this.roleGroupBox.ResumeLayout(false);
            this.testCaseGroupBox.ResumeLayout(false);
            this.testCaseGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DelayKeySetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayKeyVerifyUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeGetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeReportUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeReportASIUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelaySchemeInheritUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceGetICUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceReportICUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceGetINUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayNonceReportINUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.CheckBox EnableCheckBox;
        public System.Windows.Forms.CheckBox DisableAllTimersCheckBox;
        public System.Windows.Forms.GroupBox roleGroupBox;
        public System.Windows.Forms.RadioButton IncludedNodeRadioButton;
        public System.Windows.Forms.RadioButton IncludingControllerRadioButton;
        public System.Windows.Forms.GroupBox testCaseGroupBox;
        public System.Windows.Forms.RadioButton DelayKeySetRadioButton;
        public System.Windows.Forms.NumericUpDown DelayKeySetUpDown;
        public System.Windows.Forms.RadioButton DelayKeyVerifyRadioButton;
        public System.Windows.Forms.NumericUpDown DelayKeyVerifyUpDown;
        public System.Windows.Forms.RadioButton DelaySchemeGetRadioButton;
        public System.Windows.Forms.NumericUpDown DelaySchemeGetUpDown;
        public System.Windows.Forms.RadioButton DelaySchemeReportRadioButton;
        public System.Windows.Forms.NumericUpDown DelaySchemeReportUpDown;
        public System.Windows.Forms.RadioButton DelaySchemeReportASIRadioButton;
        public System.Windows.Forms.NumericUpDown DelaySchemeReportASIUpDown;
        public System.Windows.Forms.RadioButton DelaySchemeInheritRadioButton;
        public System.Windows.Forms.NumericUpDown DelaySchemeInheritUpDown;
        public System.Windows.Forms.RadioButton DelayNonceGetICRadioButton;
        public System.Windows.Forms.NumericUpDown DelayNonceGetICUpDown;
        public System.Windows.Forms.RadioButton DelayNonceReportICRadioButton;
        public System.Windows.Forms.NumericUpDown DelayNonceReportICUpDown;
        public System.Windows.Forms.RadioButton DelayNonceGetINRadioButton;
        public System.Windows.Forms.NumericUpDown DelayNonceGetINUpDown;
        public System.Windows.Forms.RadioButton DelayNonceReportINRadioButton;
        public System.Windows.Forms.NumericUpDown DelayNonceReportINUpDown;
        public System.Windows.Forms.RadioButton InvalidNKSRadioButton;
        public System.Windows.Forms.TextBox InvalidNKSTextBox;
        public System.Windows.Forms.RadioButton InvalidMACNKSRadioButton;
        public System.Windows.Forms.TextBox InvalidMACNKSTextBox;
        public System.Windows.Forms.RadioButton InvalidNonceNKSRadioButton;
        public System.Windows.Forms.TextBox InvalidNonceNKSTextBox;
        public System.Windows.Forms.RadioButton InvalidNKVRadioButton;
        public System.Windows.Forms.TextBox InvalidNKVTextBox;
        public System.Windows.Forms.RadioButton InvalidMACNKVRadioButton;
        public System.Windows.Forms.TextBox InvalidMACNKVTextBox;
        public System.Windows.Forms.RadioButton InvalidNonceNKVRadioButton;
        public System.Windows.Forms.TextBox InvalidNonceNKVTextBox;
        public System.Windows.Forms.RadioButton InvalidSchemeGetRadioButton;
        public System.Windows.Forms.TextBox InvalidSchemeGetTextBox;
        public System.Windows.Forms.RadioButton InvalidSchemeReportRadioButton;
        public System.Windows.Forms.TextBox InvalidSchemeReportTextBox;
        public System.Windows.Forms.RadioButton InvalidSchemeInheritRadioButton;
        public System.Windows.Forms.TextBox InvalidSchemeInheritTextBox;
    }
}
