using System.Drawing.Printing;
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
            print.BringToFront(); // over the preview control, which Mono's dialog sizes to the whole client area below its toolbar
            AcceptButton = print;
        }

        /// <summary>
        /// Mono's preview control leaves its preview controller on the document (and may still paint a preview of it
        /// once closed): the document is taken from it, and the caller's print goes to the printer again.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            PrintDocument document = Document;
            Document = null;
            document.PrintController = new StandardPrintController();
        }
    }
}
