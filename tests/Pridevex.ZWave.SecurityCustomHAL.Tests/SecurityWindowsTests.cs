using Pridevex.ZWave.SecurityCustomHAL;
using Pridevex.ZWave.SecurityCustomHAL.UI;
using Xunit;

namespace Pridevex.ZWave.SecurityCustomHAL.Tests
{
    public class SecurityWindowsTests
    {
        private static readonly byte[] NetworkKey = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F };

        [Fact]
        public void TestSchemaWindowKeepsItsSettingsAndPassesDisableAllTimers()
        {
            SecurityManager securityManager = new SecurityManager(null, null, NetworkKey, null);
            SecurityTestSchemaForm form = OpenTestSchema(securityManager);
            form.DisableAllTimersCheckBox.Checked = !form.DisableAllTimersCheckBox.Checked;
            Assert.Equal(form.DisableAllTimersCheckBox.Checked, securityManager.DisableAllTimers);
            form.DelaySchemeReportRadioButton.Checked = true;
            form.DelaySchemeReportUpDown.Value = 1234;
            form.InvalidMACNKSTextBox.Text = "01 02 A0";
            form.Close();

            SecurityTestSchemaForm reopened = OpenTestSchema(securityManager);
            Assert.True(reopened.DelaySchemeReportRadioButton.Checked);
            Assert.Equal(1234, reopened.DelaySchemeReportUpDown.Value);
            Assert.Equal("0102A0", reopened.InvalidMACNKSTextBox.Text);
            Assert.Equal(form.DisableAllTimersCheckBox.Checked, reopened.DisableAllTimersCheckBox.Checked);
            reopened.Close();
        }

        [Fact]
        public void EncryptThenDecryptGivesThePayloadBack()
        {
            EncryptDecryptForm form = new EncryptDecryptForm();
            new EncryptDecryptFormDispatcher().Bind(form, new EncryptDecryptFormActions(form, new SecurityManager(null, null, NetworkKey, null)));
            form.Show();
            form.SenderNonceTextBox.Text = "01 02 03 04 05 06 07 08";
            form.ReceiverNonceTextBox.Text = "A1 A2 A3 A4 A5 A6 A7 A8";
            form.SourceNodeTextBox.Text = "1";
            form.DestinationNodeTextBox.Text = "5";
            form.PayloadTextBox.Text = "85 01 02 03 05";

            form.EncryptedButton.PerformClick();
            // Vector from python3 cryptography for this key, nonces and nodes.
            Assert.Equal("98 81 01 02 03 04 05 06 07 08 7E 62 2C 0C 06 FD A1 34 6C DD C5 F7 D3 EE 0E", form.EncryptedTextBox.Text);
            form.PayloadTextBox.Text = "";
            form.DecryptButton.PerformClick();
            Assert.Equal("85 01 02 03 05", form.PayloadTextBox.Text);

            form.DestinationNodeTextBox.Text = "6";
            form.DecryptButton.PerformClick();
            Assert.Contains("MAC", form.ResultLabel.Text);
            form.Close();
        }

        private static SecurityTestSchemaForm OpenTestSchema(SecurityManager securityManager)
        {
            SecurityTestSchemaForm form = new SecurityTestSchemaForm();
            new SecurityTestSchemaFormDispatcher().Bind(form, new SecurityTestSchemaFormActions(securityManager));
            form.Show();
            return form;
        }
    }
}
