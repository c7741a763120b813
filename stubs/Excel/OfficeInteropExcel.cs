// Stand-in for the Microsoft.Office.Interop.Excel members that SYMELOR.Support calls (Excel itself
// is a Windows program). Workbooks live in memory on the Aspose.Cells stand-in and are read and
// saved through NPOI; there is no Excel window, so Visible changes nothing.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        readonly Aspose.Cells.Cells cells;
        internal Range(Aspose.Cells.Cells cells) { this.cells = cells; }

        /// <summary>1-based row and column; a leading apostrophe only marks text, as in Excel.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return cells[(int)RowIndex - 1, (int)ColumnIndex - 1].Value; }
            set
            {
                if (value is string s && s.StartsWith("'")) value = s.Substring(1);
                cells[(int)RowIndex - 1, (int)ColumnIndex - 1].PutValue(value);
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(Aspose.Cells.Worksheet sheet) { Cells = new Range(sheet.Cells); }
        public Range Cells { get; }
    }

    public class Sheets
    {
        readonly Aspose.Cells.Workbook book;
        internal Sheets(Aspose.Cells.Workbook book) { this.book = book; }
        /// <summary>1-based index.</summary>
        public object this[object Index] { get { return new Worksheet(book.Worksheets[(int)Index - 1]); } }
    }

    public class Workbook
    {
        internal readonly Aspose.Cells.Workbook Book;
        readonly string path;
        internal Workbook(string path)
        {
            this.path = path;
            Book = path == null ? new Aspose.Cells.Workbook() : new Aspose.Cells.Workbook(path);
        }
        public Sheets Sheets { get { return new Sheets(Book); } }
        public void Save() { Book.Save(path); }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();
        public Workbook Add(object Template) { Items.Add(new Workbook(null)); return Items[Items.Count - 1]; }
        public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Items.Add(new Workbook((string)Filename));
            return Items[Items.Count - 1];
        }
    }

    public interface Application
    {
        Workbooks Workbooks { get; }
        Application Application { get; }
        Workbook ActiveWorkbook { get; }
        Range Cells { get; }
        bool Visible { get; set; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public Application Application { get { return this; } }
        public Workbook ActiveWorkbook { get { return Workbooks.Items.Count == 0 ? null : Workbooks.Items[Workbooks.Items.Count - 1]; } }
        public Range Cells { get { return new Worksheet(ActiveWorkbook.Book.Worksheets[0]).Cells; } }
        public bool Visible { get; set; }
        public void Quit() { Workbooks.Items.Clear(); }
    }
}
