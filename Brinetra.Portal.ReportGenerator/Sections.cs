using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Brinetra.Portal.ReportGenerator
{
    public enum Direction
    {
        Vertical,
        Horizontal
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        // the names the scan report gives them
        left = Left,
        center = Center,
        right = Right
    }

    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// One horizontal band of a page: the document stacks bands top-down and starts a new page
    /// when the next band does not fit.
    /// </summary>
    internal abstract class Band
    {
        private static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>Units of the document per inch, set by the document before layout.</summary>
        internal static float Scale = 100;

        /// <summary>
        /// Height of wrapped text in document units, measured in pixels (the same on every
        /// runtime) and converted.
        /// </summary>
        internal static float TextHeight(string text, Font font, float width)
        {
            float dpi = Measure.DpiY;
            int pixels = (int)Math.Max(1, width / Scale * dpi);
            return Measure.MeasureString(text.Length == 0 ? " " : text, font, pixels).Height / dpi * Scale;
        }

        internal abstract float Height(Graphics g, float width);
        internal abstract void Draw(Graphics g, float x, float y, float width);
        /// <summary>Bands to draw first when this band opens a new page (a table's header).</summary>
        internal virtual Band PageHeader { get { return null; } }
    }

    /// <summary>
    /// A part of the report. Sections break into bands when the document is laid out.
    /// </summary>
    public abstract class Section
    {
        public HorizontalAlignment HorizontalAlignment = HorizontalAlignment.Left;
        public VerticalAlignment VerticalAlignment = VerticalAlignment.Top;
        /// <summary>False where a table keeps its columns' widths instead of filling the line.</summary>
        public bool UseFullWidth = true;

        internal abstract IEnumerable<Band> Bands();

        internal static float Offset(HorizontalAlignment alignment, float available, float width)
        {
            if (alignment == HorizontalAlignment.Center)
                return Math.Max(0, (available - width) / 2);
            if (alignment == HorizontalAlignment.Right)
                return Math.Max(0, available - width);
            return 0;
        }
    }

    /// <summary>
    /// Text over the whole width, wrapped, in one style.
    /// </summary>
    public class SectionText : Section
    {
        public string Text;
        public TextStyle TextStyle;

        public SectionText(string text, TextStyle style)
        {
            Text = text;
            TextStyle = style;
        }

        internal override IEnumerable<Band> Bands()
        {
            yield return new TextBand(this);
        }

        private class TextBand : Band
        {
            private readonly SectionText _text;

            internal TextBand(SectionText text)
            {
                _text = text;
            }

            internal override float Height(Graphics g, float width)
            {
                using (Font font = _text.TextStyle.GetFont())
                    return TextHeight(_text.Text, font, width);
            }

            internal override void Draw(Graphics g, float x, float y, float width)
            {
                using (Font font = _text.TextStyle.GetPageFont(Scale))
                    g.DrawString(_text.Text, font, _text.TextStyle.Brush, new RectangleF(x, y, width, Height(g, width)), _text.TextStyle.GetFormat());
            }
        }
    }

    /// <summary>
    /// An image drawn to fill the box that holds it.
    /// </summary>
    public class SectionImage : Section
    {
        public Image Image;
        /// <summary>How transparent the image is drawn, 0 (opaque) to 100.</summary>
        public int Transparency;

        public SectionImage(Image image)
        {
            Image = image;
        }

        internal override IEnumerable<Band> Bands()
        {
            yield break;
        }
    }

    /// <summary>
    /// A box of a given size (document units), aligned on the line, holding images.
    /// </summary>
    public class SectionBox : Section
    {
        public float Width;
        public float Height;
        /// <summary>Where more than 0, the box's width in percent of the line (else Width).</summary>
        public float WidthPercent;
        private readonly List<Section> _sections = new List<Section>();

        public void AddSection(Section section)
        {
            _sections.Add(section);
        }

        internal override IEnumerable<Band> Bands()
        {
            yield return new BoxBand(this);
        }

        private class BoxBand : Band
        {
            private readonly SectionBox _box;

            internal BoxBand(SectionBox box)
            {
                _box = box;
            }

            internal override float Height(Graphics g, float width)
            {
                return _box.Height;
            }

            internal override void Draw(Graphics g, float x, float y, float width)
            {
                float boxWidth = _box.WidthPercent > 0 ? width * _box.WidthPercent / 100 : _box.Width;
                float left = x + Offset(_box.HorizontalAlignment, width, boxWidth);
                foreach (Section section in _box._sections)
                {
                    SectionImage image = section as SectionImage;
                    if (image == null)
                        continue;
                    using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
                    {
                        System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix { Matrix33 = 1 - image.Transparency / 100f };
                        attributes.SetColorMatrix(matrix);
                        g.DrawImage(image.Image, new Rectangle((int)left, (int)y, (int)boxWidth, (int)_box.Height), 0, 0, image.Image.Width, image.Image.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
        }
    }

    /// <summary>A line over the whole width.</summary>
    public class SectionLine : Section
    {
        public Pen Pen;

        public SectionLine(Pen pen)
        {
            Pen = pen;
        }

        internal override IEnumerable<Band> Bands()
        {
            yield return new LineBand(this);
        }

        private class LineBand : Band
        {
            private readonly SectionLine _line;

            internal LineBand(SectionLine line)
            {
                _line = line;
            }

            internal override float Height(Graphics g, float width)
            {
                return _line.Pen.Width;
            }

            internal override void Draw(Graphics g, float x, float y, float width)
            {
                g.DrawLine(_line.Pen, x, y + _line.Pen.Width / 2, x + width, y + _line.Pen.Width / 2);
            }
        }
    }

    /// <summary>
    /// A column of a table: the data column shown, its header and width (document units).
    /// </summary>
    public class ReportDataColumn
    {
        public DataColumn DataColumn;
        public string HeaderText;
        public float Width;
        public bool SizeWidthToHeader;
        public bool SizeWidthToContents;
        public HorizontalAlignment HorizontalAlignment = HorizontalAlignment.Left;
        public TextStyle HeaderTextStyle = new TextStyle(TextStyle.TableHeader);
        public TextStyle DetailRowTextStyle = new TextStyle(TextStyle.TableRow);
    }

    /// <summary>
    /// A table over the rows of a DataView, one band a row. The header row opens the table and,
    /// when RepeatHeaderRow is set, every page the table goes on to; SuppressHeaderRow hides it.
    /// </summary>
    public class SectionTable : Section
    {
        public DataView DataSource;
        public bool RepeatHeaderRow;
        public bool SuppressHeaderRow;
        public float PercentWidth = 100;
        public Pen Pen;
        public readonly List<ReportDataColumn> Columns = new List<ReportDataColumn>();

        public SectionTable(DataView dataSource)
        {
            DataSource = dataSource;
        }

        internal override IEnumerable<Band> Bands()
        {
            RowBand header = new RowBand(this, null);
            if (!SuppressHeaderRow)
                yield return header;
            foreach (DataRowView row in DataSource)
                yield return new RowBand(this, row) { Header = SuppressHeaderRow || !RepeatHeaderRow ? null : header };
        }

        /// <summary>
        /// Column widths, scaled down when they need more than PercentWidth of the page.
        /// </summary>
        internal float[] Widths(float pageWidth)
        {
            float total = 0;
            foreach (ReportDataColumn column in Columns)
                total += column.Width;
            float available = pageWidth * PercentWidth / 100;
            float scale = total > available && total > 0 ? available / total : 1;
            float[] widths = new float[Columns.Count];
            for (int i = 0; i < widths.Length; i++)
                widths[i] = Columns[i].Width * scale;
            return widths;
        }

        private class RowBand : Band
        {
            private readonly SectionTable _table;
            private readonly DataRowView _row;
            internal Band Header;

            internal RowBand(SectionTable table, DataRowView row)
            {
                _table = table;
                _row = row;
            }

            internal override Band PageHeader { get { return Header; } }

            private string Text(int i)
            {
                ReportDataColumn column = _table.Columns[i];
                if (_row == null)
                    return column.HeaderText;
                return Convert.ToString(_row[column.DataColumn.ColumnName]);
            }

            private TextStyle Style(int i)
            {
                return _row == null ? _table.Columns[i].HeaderTextStyle : _table.Columns[i].DetailRowTextStyle;
            }

            internal override float Height(Graphics g, float width)
            {
                float[] widths = _table.Widths(width);
                float height = 0;
                for (int i = 0; i < widths.Length; i++)
                {
                    TextStyle style = Style(i);
                    using (Font font = style.GetFont())
                        height = Math.Max(height, TextHeight(Text(i), font, Math.Max(1, widths[i] - style.MarginNear - style.MarginFar)) + style.MarginTop + style.MarginBottom);
                }
                return height;
            }

            internal override void Draw(Graphics g, float x, float y, float width)
            {
                float[] widths = _table.Widths(width);
                float height = Height(g, width);
                float left = x;
                for (int i = 0; i < widths.Length; i++)
                {
                    RectangleF cell = new RectangleF(left, y, widths[i], height);
                    TextStyle style = Style(i);
                    if (style.BackgroundBrush != null)
                        g.FillRectangle(style.BackgroundBrush, cell);
                    RectangleF text = RectangleF.FromLTRB(cell.Left + style.MarginNear, cell.Top + style.MarginTop, cell.Right - style.MarginFar, cell.Bottom - style.MarginBottom);
                    StringFormat format = style.GetFormat();
                    if (_row != null)
                        format.Alignment = (StringAlignment)_table.Columns[i].HorizontalAlignment;
                    using (Font font = style.GetPageFont(Scale))
                        g.DrawString(Text(i), font, style.Brush, text, format);
                    if (_table.Pen != null)
                        g.DrawRectangle(_table.Pen, cell.X, cell.Y, cell.Width, cell.Height);
                    left += widths[i];
                }
            }
        }
    }
}
