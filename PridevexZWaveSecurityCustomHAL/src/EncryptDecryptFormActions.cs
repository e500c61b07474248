/*
 * Handles the encrypt/decrypt window's two buttons by reading hex from its text boxes, checking
 * each key or nonce for its exact byte count and passing them with the node ids to
 * SecurityManager's static routines. The result goes back into a text box as hex. Each handler
 * catches every exception and shows its message in the result label, so bad input stays in the
 * window.
 */
using System;
using Pridevex.ZWave.SecurityCustomHAL.UI;

using Framework = Pridevex.Framework;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// Handlers of the encrypt/decrypt window: a payload becomes a SECURITY_MESSAGE_ENCAPSULATION
    /// (98 81 ...) under the key and nonces given, and such a frame is checked and decrypted back.
    /// </summary>
    public class EncryptDecryptFormActions
    {
        private EncryptDecryptForm mForm;

        public EncryptDecryptFormActions(EncryptDecryptForm form, SecurityManager securityManager)
        {
            mForm = form;
            // The key box is prefilled only when a manager with a key exists; otherwise the user
            // must type the 16 bytes.
            if (securityManager != null && securityManager.NetworkKey != null)
            {
                mForm.NetworkKeyTextBox.Text = Framework.Tools.GetHex(securityManager.NetworkKey);
            }
        }

        public void OnEncryptedButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The key must be 16 bytes and each nonce 8, while the payload may be any length;
                // node ids are parsed from their own boxes.
                byte[] frame = SecurityManager.EncapsulateMessage(Get(mForm.NetworkKeyTextBox, 16), Framework.Tools.FromHexString(mForm.PayloadTextBox.Text),
                    Get(mForm.SenderNonceTextBox, 8), Get(mForm.ReceiverNonceTextBox, 8),
                    Framework.Tools.GetByte(mForm.SourceNodeTextBox.Text), Framework.Tools.GetByte(mForm.DestinationNodeTextBox.Text));
                mForm.EncryptedTextBox.Text = Framework.Tools.GetHex(frame);
                mForm.ResultLabel.Text = "Encrypted";
            }
            catch (Exception ex)
            {
                mForm.ResultLabel.Text = ex.Message;
            }
        }

        public void OnDecryptButtonClick(object sender, EventArgs e)
        {
            try
            {
                byte[] frame = Framework.Tools.FromHexString(mForm.EncryptedTextBox.Text);
                // The header is checked before it is stripped, so the copy below never gets a
                // negative length.
                if (frame.Length < 2 || frame[0] != SecurityManager.COMMAND_CLASS_SECURITY || frame[1] != SecurityManager.SECURITY_MESSAGE_ENCAPSULATION)
                    throw new SecurityException("Not a security message encapsulation");
                byte[] encapsulated = new byte[frame.Length - 2];
                Array.Copy(frame, 2, encapsulated, 0, encapsulated.Length);
                // Decryption takes only the receiver nonce; the sender nonce box plays no part
                // here.
                byte[] message = SecurityManager.DecryptMessage(Get(mForm.NetworkKeyTextBox, 16), encapsulated, Get(mForm.ReceiverNonceTextBox, 8),
                    Framework.Tools.GetByte(mForm.SourceNodeTextBox.Text), Framework.Tools.GetByte(mForm.DestinationNodeTextBox.Text));
                // The first decrypted byte is the sequence header.
                byte[] payload = new byte[message.Length - 1];
                Array.Copy(message, 1, payload, 0, payload.Length);
                mForm.PayloadTextBox.Text = Framework.Tools.GetHex(payload);
                mForm.ResultLabel.Text = "Decrypted, MAC valid";
            }
            catch (Exception ex)
            {
                mForm.ResultLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// Parses hex and demands an exact byte count; the error names the box without "TextBox",
        /// so a box named NetworkKeyTextBox with 15 bytes gives "NetworkKey needs 16 bytes".
        /// </summary>
        private static byte[] Get(System.Windows.Forms.TextBox textBox, int length)
        {
            byte[] value = Framework.Tools.FromHexString(textBox.Text);
            if (value.Length != length)
                throw new FormatException(string.Format("{0} needs {1} bytes", textBox.Name.Replace("TextBox", ""), length));
            return value;
        }
    }
}
