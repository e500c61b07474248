namespace Pridevex.ZWave.SecurityCustomHAL.UI
{
    public partial class EncryptDecryptForm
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
            this.networkKeyLabel = new System.Windows.Forms.Label();
            this.NetworkKeyTextBox = new System.Windows.Forms.TextBox();
            this.senderNonceLabel = new System.Windows.Forms.Label();
            this.SenderNonceTextBox = new System.Windows.Forms.TextBox();
            this.receiverNonceLabel = new System.Windows.Forms.Label();
            this.ReceiverNonceTextBox = new System.Windows.Forms.TextBox();
            this.sourceNodeLabel = new System.Windows.Forms.Label();
            this.SourceNodeTextBox = new System.Windows.Forms.TextBox();
            this.destinationNodeLabel = new System.Windows.Forms.Label();
            this.DestinationNodeTextBox = new System.Windows.Forms.TextBox();
            this.payloadLabel = new System.Windows.Forms.Label();
            this.PayloadTextBox = new System.Windows.Forms.TextBox();
            this.encryptedLabel = new System.Windows.Forms.Label();
            this.EncryptedTextBox = new System.Windows.Forms.TextBox();
            this.EncryptedButton = new System.Windows.Forms.Button();
            this.DecryptButton = new System.Windows.Forms.Button();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // networkKeyLabel
            // 
            this.networkKeyLabel.Location = new System.Drawing.Point(12, 15);
            this.networkKeyLabel.Name = "networkKeyLabel";
            this.networkKeyLabel.Size = new System.Drawing.Size(100, 20);
            this.networkKeyLabel.TabIndex = 0;
            this.networkKeyLabel.Text = "Network key";
            // 
            // NetworkKeyTextBox
            // 
            this.NetworkKeyTextBox.Location = new System.Drawing.Point(118, 12);
            this.NetworkKeyTextBox.Name = "NetworkKeyTextBox";
            this.NetworkKeyTextBox.Size = new System.Drawing.Size(430, 20);
            this.NetworkKeyTextBox.TabIndex = 1;
            // 
            // senderNonceLabel
            // 
            this.senderNonceLabel.Location = new System.Drawing.Point(12, 43);
            this.senderNonceLabel.Name = "senderNonceLabel";
            this.senderNonceLabel.Size = new System.Drawing.Size(100, 20);
            this.senderNonceLabel.TabIndex = 2;
            this.senderNonceLabel.Text = "Sender nonce";
            // 
            // SenderNonceTextBox
            // 
            this.SenderNonceTextBox.Location = new System.Drawing.Point(118, 40);
            this.SenderNonceTextBox.Name = "SenderNonceTextBox";
            this.SenderNonceTextBox.Size = new System.Drawing.Size(430, 20);
            this.SenderNonceTextBox.TabIndex = 3;
            // 
            // receiverNonceLabel
            // 
            this.receiverNonceLabel.Location = new System.Drawing.Point(12, 71);
            this.receiverNonceLabel.Name = "receiverNonceLabel";
            this.receiverNonceLabel.Size = new System.Drawing.Size(100, 20);
            this.receiverNonceLabel.TabIndex = 4;
            this.receiverNonceLabel.Text = "Receiver nonce";
            // 
            // ReceiverNonceTextBox
            // 
            this.ReceiverNonceTextBox.Location = new System.Drawing.Point(118, 68);
            this.ReceiverNonceTextBox.Name = "ReceiverNonceTextBox";
            this.ReceiverNonceTextBox.Size = new System.Drawing.Size(430, 20);
            this.ReceiverNonceTextBox.TabIndex = 5;
            // 
            // sourceNodeLabel
            // 
            this.sourceNodeLabel.Location = new System.Drawing.Point(12, 99);
            this.sourceNodeLabel.Name = "sourceNodeLabel";
            this.sourceNodeLabel.Size = new System.Drawing.Size(100, 20);
            this.sourceNodeLabel.TabIndex = 6;
            this.sourceNodeLabel.Text = "Source node";
            // 
            // SourceNodeTextBox
            // 
            this.SourceNodeTextBox.Location = new System.Drawing.Point(118, 96);
            this.SourceNodeTextBox.Name = "SourceNodeTextBox";
            this.SourceNodeTextBox.Size = new System.Drawing.Size(430, 20);
            this.SourceNodeTextBox.TabIndex = 7;
            // 
            // destinationNodeLabel
            // 
            this.destinationNodeLabel.Location = new System.Drawing.Point(12, 127);
            this.destinationNodeLabel.Name = "destinationNodeLabel";
            this.destinationNodeLabel.Size = new System.Drawing.Size(100, 20);
            this.destinationNodeLabel.TabIndex = 8;
            this.destinationNodeLabel.Text = "Destination node";
            // 
            // DestinationNodeTextBox
            // 
            this.DestinationNodeTextBox.Location = new System.Drawing.Point(118, 124);
            this.DestinationNodeTextBox.Name = "DestinationNodeTextBox";
            this.DestinationNodeTextBox.Size = new System.Drawing.Size(430, 20);
            this.DestinationNodeTextBox.TabIndex = 9;
            // 
            // payloadLabel
            // 
            this.payloadLabel.Location = new System.Drawing.Point(12, 155);
            this.payloadLabel.Name = "payloadLabel";
            this.payloadLabel.Size = new System.Drawing.Size(100, 20);
            this.payloadLabel.TabIndex = 10;
            this.payloadLabel.Text = "Payload";
            // 
            // PayloadTextBox
            // 
            this.PayloadTextBox.Location = new System.Drawing.Point(118, 152);
            this.PayloadTextBox.Name = "PayloadTextBox";
            this.PayloadTextBox.Size = new System.Drawing.Size(430, 20);
            this.PayloadTextBox.TabIndex = 11;
            // 
            // encryptedLabel
            // 
            this.encryptedLabel.Location = new System.Drawing.Point(12, 183);
            this.encryptedLabel.Name = "encryptedLabel";
            this.encryptedLabel.Size = new System.Drawing.Size(100, 20);
            this.encryptedLabel.TabIndex = 12;
            this.encryptedLabel.Text = "Encapsulated";
            // 
            // EncryptedTextBox
            // 
            this.EncryptedTextBox.Location = new System.Drawing.Point(118, 180);
            this.EncryptedTextBox.Name = "EncryptedTextBox";
            this.EncryptedTextBox.Size = new System.Drawing.Size(430, 20);
            this.EncryptedTextBox.TabIndex = 13;
            this.EncryptedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // EncryptedButton
            // 
            this.EncryptedButton.Location = new System.Drawing.Point(118, 208);
            this.EncryptedButton.Name = "EncryptedButton";
            this.EncryptedButton.Size = new System.Drawing.Size(100, 23);
            this.EncryptedButton.TabIndex = 14;
            this.EncryptedButton.Text = "Encrypt";
            this.EncryptedButton.UseVisualStyleBackColor = true;
            // 
            // DecryptButton
            // 
            this.DecryptButton.Location = new System.Drawing.Point(228, 208);
            this.DecryptButton.Name = "DecryptButton";
            this.DecryptButton.Size = new System.Drawing.Size(100, 23);
            this.DecryptButton.TabIndex = 15;
            this.DecryptButton.Text = "Decrypt";
            this.DecryptButton.UseVisualStyleBackColor = true;
            // 
            // ResultLabel
            // 
            this.ResultLabel.Location = new System.Drawing.Point(338, 213);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new System.Drawing.Size(210, 20);
            this.ResultLabel.TabIndex = 16;
            this.ResultLabel.Text = "";
            // 
            // EncryptDecryptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 243);
            this.Controls.Add(this.networkKeyLabel);
            this.Controls.Add(this.NetworkKeyTextBox);
            this.Controls.Add(this.senderNonceLabel);
            this.Controls.Add(this.SenderNonceTextBox);
            this.Controls.Add(this.receiverNonceLabel);
            this.Controls.Add(this.ReceiverNonceTextBox);
            this.Controls.Add(this.sourceNodeLabel);
            this.Controls.Add(this.SourceNodeTextBox);
            this.Controls.Add(this.destinationNodeLabel);
            this.Controls.Add(this.DestinationNodeTextBox);
            this.Controls.Add(this.payloadLabel);
            this.Controls.Add(this.PayloadTextBox);
            this.Controls.Add(this.encryptedLabel);
            this.Controls.Add(this.EncryptedTextBox);
            this.Controls.Add(this.EncryptedButton);
            this.Controls.Add(this.DecryptButton);
            this.Controls.Add(this.ResultLabel);
            this.Name = "EncryptDecryptForm";
            this.Text = "Encrypt/Decrypt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label networkKeyLabel;
        public System.Windows.Forms.TextBox NetworkKeyTextBox;
        private System.Windows.Forms.Label senderNonceLabel;
        public System.Windows.Forms.TextBox SenderNonceTextBox;
        private System.Windows.Forms.Label receiverNonceLabel;
        public System.Windows.Forms.TextBox ReceiverNonceTextBox;
        private System.Windows.Forms.Label sourceNodeLabel;
        public System.Windows.Forms.TextBox SourceNodeTextBox;
        private System.Windows.Forms.Label destinationNodeLabel;
        public System.Windows.Forms.TextBox DestinationNodeTextBox;
        private System.Windows.Forms.Label payloadLabel;
        public System.Windows.Forms.TextBox PayloadTextBox;
        private System.Windows.Forms.Label encryptedLabel;
        public System.Windows.Forms.TextBox EncryptedTextBox;
        public System.Windows.Forms.Button EncryptedButton;
        public System.Windows.Forms.Button DecryptButton;
        public System.Windows.Forms.Label ResultLabel;
    }
}
