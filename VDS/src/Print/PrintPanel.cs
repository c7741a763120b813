using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VDS.Print
{
    /// <summary>
    /// Prints what a page shows: the panel or window as it is drawn on screen, scaled to the page, through
    /// the print preview. The page settings chosen in SetPrintPage are kept for the next prints.
    /// </summary>
    public static class PrintPanel
    {
        private static PageSettings pageSettings = new PageSettings();

        /// <summary>Previews and prints the control's picture.</summary>
        public static void GetPanel(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings = pageSettings;
            document.PrintPage += (sender, e) =>
            {
                Rectangle bounds = e.MarginBounds;
                float scale = System.Math.Min(1f, System.Math.Min((float)bounds.Width / bitmap.Width, (float)bounds.Height / bitmap.Height));
                e.Graphics.DrawImage(bitmap, bounds.Left, bounds.Top, bitmap.Width * scale, bitmap.Height * scale);
            };
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.ShowDialog();
            }
            bitmap.Dispose();
        }

        /// <summary>Previews and prints the whole window.</summary>
        public static void GetForm(Form form)
        {
            GetPanel(form);
        }

        /// <summary>Lets the user choose paper, orientation and margins.</summary>
        public static void SetPrintPage()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.PageSettings = pageSettings;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    pageSettings = dialog.PageSettings;
                }
            }
        }
    }
}
