using System.Drawing;

namespace Brinetra.Portal.ReportGenerator
{
    /// <summary>
    /// Font and alignment of a piece of report text. A style made from another one takes every
    /// value it does not set itself from that parent, so changing a shared style (Normal,
    /// TableHeader, TableRow) changes all styles made from it.
    /// </summary>
    public class TextStyle
    {
        public static readonly TextStyle Normal = new TextStyle(null);
        public static readonly TextStyle TableHeader = new TextStyle(Normal);
        public static readonly TextStyle TableRow = new TextStyle(Normal);
        public static readonly TextStyle Heading1 = new TextStyle(Normal);
        public static readonly TextStyle Heading2 = new TextStyle(Normal);
        public static readonly TextStyle BoldStyle = new TextStyle(Normal);

        private readonly TextStyle _parent;
        private string _fontFamily;
        private float? _size;
        private bool? _bold;
        private bool? _italic;
        private StringAlignment? _alignment;
        private Brush _brush;
        private Brush _backgroundBrush;
        private float? _marginNear;
        private float? _marginFar;
        private float? _marginTop;
        private float? _marginBottom;

        static TextStyle()
        {
            ResetStyles();
        }

        public TextStyle(TextStyle parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Puts the shared styles back to their defaults: Normal is 10 pt Arial, left aligned,
        /// black on no background, without margins; the table header is bold.
        /// </summary>
        public static void ResetStyles()
        {
            foreach (TextStyle style in new[] { Normal, TableHeader, TableRow, Heading1, Heading2, BoldStyle })
            {
                style._brush = null;
                style._backgroundBrush = null;
                style._marginNear = style._marginFar = style._marginTop = style._marginBottom = null;
                style._fontFamily = null;
                style._size = null;
                style._bold = null;
                style._italic = null;
                style._alignment = null;
            }
            Normal._fontFamily = "Arial";
            Normal._size = 10;
            Normal._bold = false;
            Normal._italic = false;
            Normal._alignment = StringAlignment.Near;
            Normal._brush = Brushes.Black;
            Normal._marginNear = Normal._marginFar = Normal._marginTop = Normal._marginBottom = 0;
            TableHeader._bold = true;
            BoldStyle._bold = true;
        }

        public string FontFamily
        {
            get { return _fontFamily ?? _parent.FontFamily; }
            set { _fontFamily = value; }
        }

        public float Size
        {
            get { return _size ?? _parent.Size; }
            set { _size = value; }
        }

        public bool Bold
        {
            get { return _bold ?? _parent.Bold; }
            set { _bold = value; }
        }

        public bool Italic
        {
            get { return _italic ?? _parent.Italic; }
            set { _italic = value; }
        }

        public StringAlignment StringAlignment
        {
            get { return _alignment ?? _parent.StringAlignment; }
            set { _alignment = value; }
        }

        /// <summary>The brush of the text.</summary>
        public Brush Brush
        {
            get { return _brush ?? _parent.Brush; }
            set { _brush = value; }
        }

        /// <summary>The fill of a table cell in this style; null for none.</summary>
        public Brush BackgroundBrush
        {
            get { return _backgroundBrush ?? (_parent == null ? null : _parent.BackgroundBrush); }
            set { _backgroundBrush = value; }
        }

        /// <summary>Space in document units between a table cell's sides and its text.</summary>
        /// <summary>Sets the four margins at once.</summary>
        public float Margins
        {
            set { MarginNear = MarginFar = MarginTop = MarginBottom = value; }
        }

        public float MarginNear
        {
            get { return _marginNear ?? _parent.MarginNear; }
            set { _marginNear = value; }
        }

        public float MarginFar
        {
            get { return _marginFar ?? _parent.MarginFar; }
            set { _marginFar = value; }
        }

        public float MarginTop
        {
            get { return _marginTop ?? _parent.MarginTop; }
            set { _marginTop = value; }
        }

        public float MarginBottom
        {
            get { return _marginBottom ?? _parent.MarginBottom; }
            set { _marginBottom = value; }
        }

        public void SetFromFont(Font font)
        {
            FontFamily = font.FontFamily.Name;
            Size = font.SizeInPoints;
            Bold = font.Bold;
            Italic = font.Italic;
        }

        public Font GetFont()
        {
            FontStyle style = (Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular);
            return new Font(FontFamily, Size, style, GraphicsUnit.Point);
        }

        /// <summary>
        /// The font sized in document units, for drawing on the page scaled to DocumentUnit.
        /// </summary>
        internal Font GetPageFont(float unitsPerInch)
        {
            using (Font font = GetFont())
                return new Font(font.FontFamily, Size / 72 * unitsPerInch, font.Style, GraphicsUnit.World);
        }

        internal StringFormat GetFormat()
        {
            return new StringFormat { Alignment = StringAlignment, FormatFlags = StringFormatFlags.NoClip };
        }
    }
}
