// Stand-in for the Aspose.Cells members that SYMELOR.Support calls (the real library needs a paid
// licence). Sheets are held in memory and read from / written to .xls or .xlsx files through NPOI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum BackgroundType { None, Solid }

    public class Style
    {
        public Color ForegroundColor { get; set; }
        public BackgroundType Pattern { get; set; }
    }

    public class Cell
    {
        public object Value { get; private set; }
        internal Style Style = new Style();
        public void PutValue(object value) { Value = value; }
        public Style GetStyle() { return new Style { ForegroundColor = Style.ForegroundColor, Pattern = Style.Pattern }; }
    }

    public class Rows
    {
        readonly Cells cells;
        internal Rows(Cells cells) { this.cells = cells; }
        public int Count { get { int n = 0; foreach (var k in cells.Items.Keys) n = Math.Max(n, k.Item1 + 1); return n; } }
    }

    public class Range
    {
        readonly Cells cells; readonly int row, col, rows, cols;
        internal Range(Cells cells, int row, int col, int rows, int cols) { this.cells = cells; this.row = row; this.col = col; this.rows = rows; this.cols = cols; }
        public void SetStyle(Style style)
        {
            for (int r = row; r < row + rows; r++)
                for (int c = col; c < col + cols; c++)
                    cells[r, c].Style = new Style { ForegroundColor = style.ForegroundColor, Pattern = style.Pattern };
        }
    }

    public class Cells
    {
        internal readonly SortedDictionary<Tuple<int, int>, Cell> Items = new SortedDictionary<Tuple<int, int>, Cell>();
        public Cell this[int row, int column]
        {
            get
            {
                var key = Tuple.Create(row, column);
                if (!Items.TryGetValue(key, out Cell cell)) Items[key] = cell = new Cell();
                return cell;
            }
        }
        public Rows Rows { get { return new Rows(this); } }
        public void Clear() { Items.Clear(); }
        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns) { return new Range(this, firstRow, firstColumn, totalRows, totalColumns); }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Cells Cells { get; } = new Cells();
        internal bool AutoFit;
        internal int[] Freeze;
        public void AutoFitColumns() { AutoFit = true; }
        public void FreezePanes(int row, int column, int freezedRows, int freezedColumns) { Freeze = new[] { row, column, freezedRows, freezedColumns }; }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet this[string name] { get { return Find(s => s.Name == name); } }
        public int Add(string name) { Add(new Worksheet { Name = name }); return Count - 1; }
        public void RemoveAt(string name) { RemoveAll(s => s.Name == name); }
    }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public Workbook() { Worksheets.Add("Sheet1"); }

        public Workbook(string file)
        {
            IWorkbook book;
            using (var fs = File.OpenRead(file)) book = WorkbookFactory.Create(fs);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                ISheet src = book.GetSheetAt(i);
                var sheet = new Worksheet { Name = src.SheetName };
                Worksheets.Add(sheet);
                for (int r = src.FirstRowNum; r <= src.LastRowNum; r++)
                {
                    IRow row = src.GetRow(r);
                    if (row == null) continue;
                    foreach (ICell c in row.Cells)
                    {
                        object v = c.CellType == CellType.Numeric ? c.NumericCellValue
                                 : c.CellType == CellType.Boolean ? (object)c.BooleanCellValue : c.ToString();
                        sheet.Cells[r, c.ColumnIndex].PutValue(v);
                    }
                }
            }
        }

        /// <summary>Writes .xls for that extension, else .xlsx.</summary>
        public void Save(string file)
        {
            IWorkbook book = file.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var fills = new Dictionary<Color, ICellStyle>();
            foreach (Worksheet ws in Worksheets)
            {
                ISheet sheet = book.CreateSheet(ws.Name);
                int maxCol = -1;
                foreach (var item in ws.Cells.Items)
                {
                    IRow row = sheet.GetRow(item.Key.Item1) ?? sheet.CreateRow(item.Key.Item1);
                    ICell cell = row.CreateCell(item.Key.Item2);
                    maxCol = Math.Max(maxCol, item.Key.Item2);
                    object v = item.Value.Value;
                    if (v is double || v is int || v is float || v is decimal || v is long) cell.SetCellValue(Convert.ToDouble(v));
                    else if (v is bool b) cell.SetCellValue(b);
                    else if (v != null && v != DBNull.Value) cell.SetCellValue(v.ToString());
                    Style st = item.Value.Style;
                    if (st.Pattern == BackgroundType.Solid)
                    {
                        if (!fills.TryGetValue(st.ForegroundColor, out ICellStyle cs))
                        {
                            cs = book.CreateCellStyle();
                            cs.FillPattern = FillPattern.SolidForeground;
                            if (cs is XSSFCellStyle xs) xs.SetFillForegroundColor(new XSSFColor(new[] { st.ForegroundColor.R, st.ForegroundColor.G, st.ForegroundColor.B }));
                            else cs.FillForegroundColor = ((HSSFWorkbook)book).GetCustomPalette().FindSimilarColor(st.ForegroundColor.R, st.ForegroundColor.G, st.ForegroundColor.B).Indexed;
                            fills[st.ForegroundColor] = cs;
                        }
                        cell.CellStyle = cs;
                    }
                }
                if (ws.Freeze != null) sheet.CreateFreezePane(ws.Freeze[1], ws.Freeze[0], ws.Freeze[3], ws.Freeze[2]);
                if (ws.AutoFit) for (int c = 0; c <= maxCol; c++) sheet.SetColumnWidth(c, AutoWidth(ws, c));
            }
            using (var fs = File.Create(file)) book.Write(fs);
        }

        // Column width in 1/256 characters from the longest text in the column.
        static int AutoWidth(Worksheet ws, int col)
        {
            int len = 4;
            foreach (var item in ws.Cells.Items)
                if (item.Key.Item2 == col && item.Value.Value != null) len = Math.Max(len, item.Value.Value.ToString().Length + 2);
            return Math.Min(len, 255) * 256;
        }
    }
}
