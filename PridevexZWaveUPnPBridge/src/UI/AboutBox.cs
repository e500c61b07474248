/*
 * Builds a fixed-size About dialog whose text is read by reflection from the running assembly:
 * product name, version number and company. The constructor creates the controls first and fills
 * the label afterwards, so labelInfo exists before its Text is set.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Shows the product name, version, company and description of this program.
    /// </summary>
    public class AboutBox : Form
    {
        private Label labelInfo;
        private Button buttonOk;

        public AboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            labelInfo.Text = string.Format("{0}\r\nVersion {1}\r\n{2}",
                AssemblyProduct,
                assembly.GetName().Version,
                ((AssemblyCompanyAttribute)assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company);
        }

        /// <summary>
        /// The product name of this assembly.
        /// </summary>
        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // With no product attribute this returns an empty string, and the window title is
                // then just "About ".
                return attributes.Length == 0 ? "" : ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Size = new System.Drawing.Size(300, 60);
            this.buttonOk.Text = "OK";
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(237, 80);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(324, 115);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + AssemblyProduct;
            this.ResumeLayout(false);
        }
    }
}
