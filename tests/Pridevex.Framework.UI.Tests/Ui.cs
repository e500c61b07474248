using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono keeps one message queue per thread; the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pridevex.Framework.UI.Tests
{
    /// <summary>Runs a test body on an STA thread with a shown host form (under Xvfb).</summary>
    internal static class Ui
    {
        public static void Run(Action<Form> body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (Form form = new Form { Width = 800, Height = 600 })
                    {
                        form.Show();
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                        body(form);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Posts to the test's form. Mono's WindowsFormsSynchronizationContext posts to the first
        /// thread that made one, which has ended by the next test.
        /// </summary>
        private class FormContext : SynchronizationContext
        {
            private readonly Form mForm;

            public FormContext(Form form)
            {
                mForm = form;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                mForm.BeginInvoke(d, state);
            }
        }

        /// <summary>
        /// Runs action, answering the modal prompt it opens with answer; returns the prompt's text
        /// (null when no prompt came up).
        /// </summary>
        public static string Answering(DialogResult answer, Action action)
        {
            string prompt = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null)
                    {
                        timer.Stop();
                        prompt = string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)) + " " + dialog.Text;
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return prompt;
        }

        /// <summary>The toolbar button a view names in its designer code.</summary>
        public static ToolStripButton Button(Control view, string name)
        {
            ToolStrip strip = view.Controls.OfType<ToolStrip>().Single();
            return (ToolStripButton)strip.Items[name];
        }
    }
}
