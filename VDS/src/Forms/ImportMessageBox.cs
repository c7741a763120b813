using System;
using System.IO;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Asks for the file to import (a configuration or authorisation file named
    /// "&lt;VIN&gt;_&lt;time&gt;_R.con"). The ValueBox's Value tells whether one was chosen;
    /// tempFullFileName is its path and fileVIN the VIN its name begins with.
    /// </summary>
    public class ImportMessageBox : MessageBoxBase
    {
        public string fileVIN = string.Empty;
        public string tempFullFileName = string.Empty;
        private readonly ValueBox result;
        private readonly TextBox textFile;

        public ImportMessageBox(ValueBox result)
            : base(string.Empty)
        {
            this.result = result;
            result.Value = false;
            textFile = new TextBox { Dock = DockStyle.Bottom };
            Controls.Add(textFile);
            textFile.BringToFront();
            labelMessage.SendToBack();
            AddButton("取消", (s, e) => Close());
            AddButton("确定", (s, e) => Choose(textFile.Text));
            AddButton("...", (s, e) => Browse());
        }

        private void Browse()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>Takes the file when it exists, and closes.</summary>
        public void Choose(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            tempFullFileName = fileName;
            fileVIN = Path.GetFileNameWithoutExtension(fileName).Split('_')[0];
            result.Value = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
