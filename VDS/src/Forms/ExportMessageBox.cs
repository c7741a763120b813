using System.IO;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Asks for the folder to export the configuration file to and a remark. On confirm the
    /// ValueBox holds IsTrue, the remark as Value, the folder as FilePath and the file's name as
    /// FileName.
    /// </summary>
    public class ExportMessageBox : MessageBoxBase
    {
        private readonly ValueBox result;
        private readonly string fileName;
        private readonly TextBox textFolder;
        private readonly TextBox textRemark;

        public ExportMessageBox(ValueBox result, string fileName)
            : base(fileName)
        {
            this.result = result;
            this.fileName = fileName;
            result.IsTrue = false;
            textRemark = new TextBox { Dock = DockStyle.Bottom };
            textFolder = new TextBox { Dock = DockStyle.Bottom };
            Controls.Add(textRemark);
            Controls.Add(textFolder);
            textRemark.BringToFront();
            textFolder.BringToFront();
            labelMessage.SendToBack();
            AddButton("取消", (s, e) => Close());
            AddButton("确定", (s, e) => Choose(textFolder.Text, textRemark.Text));
            AddButton("...", (s, e) => Browse());
        }

        private void Browse()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>Takes the folder when it exists, and closes.</summary>
        public void Choose(string folder, string remark)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            result.FilePath = folder;
            result.FileName = fileName;
            result.Value = remark;
            result.IsTrue = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
