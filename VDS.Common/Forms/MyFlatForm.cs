using System.Drawing;
using System.Windows.Forms;

namespace VDS
{
    /// <summary>
    /// Shows a dialog over the program's window, which is dimmed by a half-transparent layer
    /// while the dialog is open.
    /// </summary>
    public static class MyFlatForm
    {
        /// <summary>Shows the form modally over the dimmed main window; returns when it closes.</summary>
        public static void showTransparentForm(Form form)
        {
            Form owner = MainWindow(form);
            if (owner == null)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog();
                return;
            }
            using (Form layer = CreateLayer(owner))
            {
                layer.Show(owner);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(layer);
                layer.Close();
            }
        }

        /// <summary>
        /// Shows the form modally without dimming the main window; returns when it is hidden or
        /// closed (a worker's progress form hides itself when its work is done, a worker's
        /// message waits for the user).
        /// </summary>
        public static void showTransparentFormNlock(Form form)
        {
            Form owner = MainWindow(form);
            if (owner != null && owner.InvokeRequired)
            {
                // From a worker: shown on the main window's thread, the worker waiting for it.
                owner.Invoke(new MethodInvoker(() => showTransparentFormNlock(form)));
                return;
            }
            form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            if (owner == null)
            {
                form.ShowDialog();
            }
            else
            {
                form.ShowDialog(owner);
                // A dialog ended by hiding it leaves its owner disabled under Mono.
                owner.Enabled = true;
            }
        }

        /// <summary>
        /// The program's main window (VDSCore.MainForm, the one BaseFormDev) while it is shown: under Mono a
        /// form of another thread (the start-up form, whose thread is aborted) stays in the open forms.
        /// </summary>
        private static Form MainWindow(Form form)
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open != form && open.Visible && open is Common.Forms.BaseFormDev)
                {
                    return open;
                }
            }
            return null;
        }

        private static Form CreateLayer(Form owner)
        {
            return new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Bounds = owner.Bounds,
                BackColor = Color.Black,
                Opacity = 0.5
            };
        }
    }
}
