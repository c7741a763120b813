using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Brinetra.Portal.ReportGenerator
{
    /// <summary>
    /// A print document of sections stacked top-down inside the margins, in DocumentUnit units,
    /// broken into pages where the next band does not fit.
    /// </summary>
    public class ReportDocument : PrintDocument
    {
        public GraphicsUnit DocumentUnit = GraphicsUnit.Display;
        /// <summary>Start again from the first page after each print or preview.</summary>
        public bool ResetAfterPrint = true;
        /// <summary>The pen of thin table lines.</summary>
        public Pen ThinPen = new Pen(Color.Black, 1);
        /// <summary>Text printed at the foot of every page, where set.</summary>
        public string Footer;
        public HorizontalAlignment FooterAlignment = HorizontalAlignment.Left;

        internal readonly List<Section> Sections = new List<Section>();
        private List<Band> _bands;
        private int _next;

        /// <summary>
        /// DocumentUnit units per inch; page sizes (hundredths of an inch) times GetScale() / 100
        /// are in DocumentUnit.
        /// </summary>
        public float GetScale()
        {
            switch (DocumentUnit)
            {
                case GraphicsUnit.Document: return 300;
                case GraphicsUnit.Inch: return 1;
                case GraphicsUnit.Millimeter: return 25.4f;
                case GraphicsUnit.Point: return 72;
                default: return 100;
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (_bands == null || ResetAfterPrint)
            {
                _bands = new List<Band>();
                foreach (Section section in Sections)
                    _bands.AddRange(section.Bands());
                _next = 0;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            // Mono's printer hands every page the same graphics: the unit and scale set here end with the page.
            GraphicsState state = g.Save();
            // Drawn in 1/100 inch (the preview's page image) or points (the printer) scaled to DocumentUnit: on
            // Mono's printer graphics Display units are 1/100 inch for lines and fills but points for text and
            // images, while points are points for all of them.
            bool points = !PrintController.IsPreview;
            g.PageUnit = points ? GraphicsUnit.Point : GraphicsUnit.Display;
            g.ScaleTransform((points ? 72 : 100) / GetScale(), (points ? 72 : 100) / GetScale());
            Band.Scale = GetScale();
            float scale = GetScale() / 100;
            RectangleF area = new RectangleF(e.MarginBounds.X * scale, e.MarginBounds.Y * scale, e.MarginBounds.Width * scale, e.MarginBounds.Height * scale);
            if (OriginAtMargins)
                area.Location = PointF.Empty;
            float y = area.Top;
            bool first = true;
            while (_next < _bands.Count)
            {
                Band band = _bands[_next];
                float height = band.Height(g, area.Width);
                Band header = first ? band.PageHeader : null;
                float headerHeight = header == null ? 0 : header.Height(g, area.Width);
                if (!first && y + height > area.Bottom)
                    break;
                if (header != null)
                {
                    header.Draw(g, area.Left, y, area.Width);
                    y += headerHeight;
                }
                band.Draw(g, area.Left, y, area.Width);
                y += height;
                first = false;
                _next++;
            }
            if (!string.IsNullOrEmpty(Footer))
            {
                using (Font font = TextStyle.Normal.GetPageFont(Band.Scale))
                {
                    SizeF size = g.MeasureString(Footer, font);
                    g.DrawString(Footer, font, Brushes.Black, area.Left + Section.Offset(FooterAlignment, area.Width, size.Width), area.Bottom);
                }
            }
            g.Restore(state);
            e.HasMorePages = _next < _bands.Count;
        }
    }
}
