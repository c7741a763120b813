using System.Windows.Forms;

namespace VDS
{
    /// <summary>
    /// The report's preview: its print button closes the preview with OK, and the caller prints.
    /// </summary>
    public class MyPrintPreviewDialog : PrintPreviewDialog
    {
        public MyPrintPreviewDialog()
        {
            Button print = new Button { Text = "Print", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(print);
            AcceptButton = print;
        }
    }
}
