using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.SecurityCustomHAL.UI
{
    /// <summary>
    /// Security test schema: the role, the test case (a delay or an invalid value of one step of
    /// the key exchange or nonce handshake) and its value; the handlers live in
    /// SecurityTestSchemaFormActions.
    /// </summary>
    public partial class SecurityTestSchemaForm : DockContent
    {
        public SecurityTestSchemaForm()
        {
            InitializeComponent();
        }
    }
}
