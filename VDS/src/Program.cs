using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS
{
    static class Program
    {
        /// <summary>Shows the start-up form until the main window is shown (VDSForm_Shown aborts it).</summary>
        public static Thread threadStartForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono posts every thread's callbacks (a BackgroundWorker's progress and completion) to one control, made by the
            // first thread that asks: made here, not on the start-up form's thread, which VDSForm_Shown aborts.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            threadStartForm = new Thread(() => Application.Run(new Form
            {
                Text = "VDS",
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(600, 450),
                ShowInTaskbar = false,
                Controls = { new Label { Text = "VDS", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft YaHei", 36F) } }
            }));
            threadStartForm.IsBackground = true;
            threadStartForm.SetApartmentState(ApartmentState.STA);
            threadStartForm.Start();
            VDSForm form = new VDSForm();
            VDSCore.MainForm = form;
            // An exception that leaves a UI event handler is shown as .NET shows it: Continue goes on, Quit ends the program.
            // The start-up form's thread, which VDSForm_Shown aborts, reaches this handler with its abort, which is no fault.
            Application.ThreadException += (sender, e) =>
            {
                if (!(e.Exception is ThreadAbortException) && new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                {
                    Environment.Exit(0);
                }
            };
            Application.Run(form);
        }
    }
}
