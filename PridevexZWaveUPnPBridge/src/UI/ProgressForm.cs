/*
 * Shows a wait dialog and, once it is visible, runs ProgressDelegate with
 * ProgressDelegateParameters on a background thread. The caller sets those properties before
 * showing the form and reads Result or ProgressException after it closes. The worker stores its
 * outcome and then asks the UI thread to close the form. Cancel only disables itself and raises
 * OnCancel; stopping the work is left to that event's handlers.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Modal progress window. When shown it runs ProgressDelegate with its parameters on a worker
    /// thread, keeps the return value in Result (or the thrown exception in ProgressException) and
    /// closes itself when the delegate returns. Cancel raises OnCancel.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label labelProgressInfo;
        private ProgressBar progressBar;
        private Button buttonCancel;

        public event EventHandler OnCancel;

        public Delegate ProgressDelegate { get; set; }
        public object[] ProgressDelegateParameters { get; set; }
        public string ProgressInfo { get; set; }
        public bool CanCancel { get; set; }
        public byte CommandType { get; set; }
        public Exception ProgressException { get; private set; }
        public object Result { get; private set; }

        public ProgressForm()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            labelProgressInfo.Text = ProgressInfo;
            buttonCancel.Enabled = CanCancel;
            // Both are cleared on each showing, so nothing from an earlier run is left behind.
            Result = null;
            ProgressException = null;
            Thread worker = new Thread(Run);
            // As a background thread, it does not keep the process alive if the application exits
            // while the work runs.
            worker.IsBackground = true;
            worker.Start();
        }

        private void Run()
        {
            try
            {
                // DynamicInvoke wraps the target's exceptions in TargetInvocationException, and
                // the first catch unwraps them; a null ProgressDelegate throws
                // NullReferenceException, which the second catch stores.
                Result = ProgressDelegate.DynamicInvoke(ProgressDelegateParameters);
            }
            catch (TargetInvocationException exception)
            {
                ProgressException = exception.InnerException;
            }
            catch (Exception exception)
            {
                ProgressException = exception;
            }

            // Close must run on the UI thread, so it is queued with BeginInvoke; this runs after
            // success and after failure alike.
            BeginInvoke(new MethodInvoker(Close));
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Disabled after one click, so OnCancel is raised at most once per showing.
            buttonCancel.Enabled = false;
            if (OnCancel != null)
            {
                OnCancel(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.labelProgressInfo = new Label();
            this.progressBar = new ProgressBar();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelProgressInfo.Location = new System.Drawing.Point(12, 9);
            this.labelProgressInfo.Size = new System.Drawing.Size(300, 20);
            this.progressBar.Location = new System.Drawing.Point(12, 32);
            this.progressBar.Size = new System.Drawing.Size(300, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.buttonCancel.Location = new System.Drawing.Point(237, 60);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(324, 95);
            this.ControlBox = false;
            this.Controls.Add(this.labelProgressInfo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
