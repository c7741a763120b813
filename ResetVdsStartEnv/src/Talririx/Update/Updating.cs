using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LauncherCommon;
using VDS.Utils;

namespace Talririx.Update
{
    /// <summary>
    /// Applies the extracted update steps in order of sub-version: each step's ACTI_DIAG_WORKSHOP
    /// folder is copied over the root folder, then its Update.exe is run there and awaited. The
    /// window shows the progress and closes itself when done; a failing step stops the update.
    /// </summary>
    public class Updating : Form
    {
        private string _rootFolder;
        private SortedList _updates;
        private NoInputTextBox txtProgress;

        public Updating(string rootFolder, SortedList updates, string updateVersion)
        {
            _rootFolder = rootFolder;
            _updates = updates;

            txtProgress = new NoInputTextBox();
            txtProgress.Multiline = true;
            txtProgress.ScrollBars = ScrollBars.Vertical;
            txtProgress.Dock = DockStyle.Fill;

            Text = "Updating to " + updateVersion;
            ClientSize = new Size(420, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(txtProgress);
            Shown += delegate { DoUpdating(); Close(); };
        }

        private void DoUpdating()
        {
            foreach (DictionaryEntry update in _updates)
            {
                string folder = update.Value.ToString();
                txtProgress.AppendText("Updating " + Path.GetFileName(folder) + " ...\r\n");
                Application.DoEvents();
                try
                {
                    DirFileOperation.CopyFiles(folder + @"\ACTI_DIAG_WORKSHOP", _rootFolder);
                    // Under Mono the started program's own folder is read from this path's separators.
                    ProcessStartInfo pi = new ProcessStartInfo((folder + @"\Update.exe").Replace('\\', Path.DirectorySeparatorChar));
                    pi.WorkingDirectory = _rootFolder;
                    using (Process p = Process.Start(pi))
                    {
                        p.WaitForExit();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Update " + Path.GetFileName(folder) + " failed:\r\n" + e.Message);
                    return;
                }
            }
        }
    }
}
