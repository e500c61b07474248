using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.SecurityCustomHAL.UI
{
    /// <summary>
    /// Encrypts a payload into a security message encapsulation, or decrypts one, with the key,
    /// nonces and node ids typed in (hex); the handlers live in EncryptDecryptFormActions.
    /// </summary>
    public partial class EncryptDecryptForm : DockContent
    {
        public EncryptDecryptForm()
        {
            InitializeComponent();
        }
    }
}
