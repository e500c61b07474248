/*
 * Drives the plug-in's windows. The Security Test Schema window opens from the Tools menu entry
 * the plug-in injects into a host with a DockPanel. Its settings are written through to the shared
 * SecurityManager and to the plug-in's saved settings, so a window opened in a fresh host after a
 * reload shows them again. The Encrypt/Decrypt form is bound by its dispatcher to actions on a
 * separate SecurityManager, and is checked against a vector and against a MAC failure.
 */
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Pridevex.ZWave.SecurityCustomHAL;
using Pridevex.ZWave.SecurityCustomHAL.UI;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Pridevex.ZWave.SecurityCustomHAL.Tests
{
    public class SecurityWindowsTests : IClassFixture<SecureNodeFixture>
    {
        /// <summary>
        /// This key is separate from the fixture's network key and is used only by the standalone
        /// Encrypt/Decrypt form.
        /// </summary>
        private static readonly byte[] NetworkKey = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F };
        private readonly SecureNodeFixture mFixture;

        public SecurityWindowsTests(SecureNodeFixture fixture)
        {
            mFixture = fixture;
        }

        /// <summary>
        /// The window from the plug-in's Tools menu entry in a dock panel with the bridge's theme,
        /// still open when the host's window closes, and opened again in a new host.
        /// </summary>
        [Fact]
        public void TestSchemaWindowKeepsItsSettingsAndPassesDisableAllTimers()
        {
            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            DockPanel dockPanel = ShowHost(tools);
            SecurityManager securityManager = mFixture.EntryPoint.SecurityManager;
            SecurityTestSchemaForm form = OpenTestSchema(tools, dockPanel);
            // Toggling instead of setting a fixed value makes the test change the check box
            // whatever value earlier runs saved.
            form.DisableAllTimersCheckBox.Checked = !form.DisableAllTimersCheckBox.Checked;
            // The check box writes through to the SecurityManager at once.
            Assert.Equal(form.DisableAllTimersCheckBox.Checked, securityManager.DisableAllTimers);
            form.DelaySchemeReportRadioButton.Checked = true;
            form.DelaySchemeReportUpDown.Value = 1234;
            // The hex is entered with spaces; the reopened window shows it without them.
            form.InvalidMACNKSTextBox.Text = "01 02 A0";
            dockPanel.FindForm().Close();

            // Read back from what was saved, as after a restart.
            ((ApplicationSettingsBase)typeof(EntryPointHAL).Assembly.GetType("Pridevex.ZWave.SecurityCustomHAL.Properties.Settings").GetProperty("Default").GetValue(null, null)).Reload();
            // A new Tools item and a new host are needed because InjectUIControl adds the entry to
            // the item it is given.
            tools = new ToolStripMenuItem("Tools");
            dockPanel = ShowHost(tools);
            SecurityTestSchemaForm reopened = OpenTestSchema(tools, dockPanel);
            Assert.True(reopened.DelaySchemeReportRadioButton.Checked);
            Assert.Equal(1234, reopened.DelaySchemeReportUpDown.Value);
            Assert.Equal("0102A0", reopened.InvalidMACNKSTextBox.Text);
            Assert.Equal(form.DisableAllTimersCheckBox.Checked, reopened.DisableAllTimersCheckBox.Checked);
            dockPanel.FindForm().Close();
        }

        [Fact]
        public void EncryptThenDecryptGivesThePayloadBack()
        {
            EncryptDecryptForm form = new EncryptDecryptForm();
            // Bind connects the form's buttons to the actions, which use this manager's key.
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
            // The payload box is emptied so the decrypt click has to fill it again.
            form.PayloadTextBox.Text = "";
            form.DecryptButton.PerformClick();
            Assert.Equal("85 01 02 03 05", form.PayloadTextBox.Text);

            // Changing the destination node changes the MAC input, so verification fails and the
            // result label mentions the MAC.
            form.DestinationNodeTextBox.Text = "6";
            form.DecryptButton.PerformClick();
            Assert.Contains("MAC", form.ResultLabel.Text);
            form.Close();
        }

        private DockPanel ShowHost(ToolStripMenuItem tools)
        {
            Form host = new Form();
            // The DockPanel needs a theme before it is shown; the one from Stubs is used.
            DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow, Theme = new Stubs.PlainDockPanelTheme() };
            host.Controls.Add(dockPanel);
            host.Show();
            mFixture.EntryPoint.InjectUIControl(tools, dockPanel);
            return dockPanel;
        }

        private static SecurityTestSchemaForm OpenTestSchema(ToolStripMenuItem tools, DockPanel dockPanel)
        {
            // Single fails if the plug-in added the entry twice or not at all.
            tools.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Security Test Schema").PerformClick();
            // Contents belong to this dock panel only, so exactly one schema window is expected in
            // each new host.
            return dockPanel.Contents.OfType<SecurityTestSchemaForm>().Single();
        }
    }
}
