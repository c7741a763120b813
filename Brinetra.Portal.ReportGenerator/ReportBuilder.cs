using System.Data;
using System.Drawing;

namespace Brinetra.Portal.ReportGenerator
{
    /// <summary>
    /// Adds text, tables and boxes to a ReportDocument, one after the other.
    /// </summary>
    public class ReportBuilder
    {
        private readonly ReportDocument _document;

        /// <summary>Border pen of the tables added from now on; null for none.</summary>
        public Pen DefaultTablePen = new Pen(Color.Black, 1);

        /// <summary>The table added last, that AddColumn adds to.</summary>
        public SectionTable Table;

        /// <summary>The column added last.</summary>
        public ReportDataColumn CurrentColumn;

        public Direction Direction = Direction.Vertical;

        /// <summary>The section added last.</summary>
        public Section CurrentSection;

        public ReportBuilder(ReportDocument document)
        {
            _document = document;
        }

        public void StartLinearLayout(Direction direction)
        {
            Direction = direction;
            _document.Sections.Clear();
        }

        /// <summary>
        /// Ends the layout; the document then prints what was added.
        /// </summary>
        public void FinishLinearLayout()
        {
            Table = null;
            CurrentColumn = null;
        }

        public void AddSection(Section section)
        {
            _document.Sections.Add(section);
            CurrentSection = section;
        }

        /// <summary>Starts the report's layers (a watermark box, then the text); they are stacked top-down.</summary>
        public void StartLayeredLayout()
        {
            StartLinearLayout(Direction.Vertical);
        }

        public void FinishLayeredLayout()
        {
            FinishLinearLayout();
        }

        /// <summary>Starts the text of the layer; its sections follow the ones already added, top-down in one column.</summary>
        public void StartColumnLayout(int columns, float spacing)
        {
            Direction = Direction.Vertical;
        }

        public void FinishColumnLayout()
        {
        }

        /// <summary>A line over the whole width, drawn with the pen.</summary>
        public SectionLine AddHorizontalLine(Pen pen)
        {
            SectionLine line = new SectionLine(pen);
            AddSection(line);
            return line;
        }

        /// <summary>Text printed at the foot of every page.</summary>
        public void AddPageFooter(string text, HorizontalAlignment alignment)
        {
            _document.Footer = text;
            _document.FooterAlignment = alignment;
        }

        public SectionTable AddTable(DataView dataSource, bool repeatHeaderRow)
        {
            return AddTable(dataSource, repeatHeaderRow, 100);
        }

        /// <summary>Adds the column of the table's data named columnName.</summary>
        public ReportDataColumn AddColumn(string columnName, string headerText, float width, bool sizeWidthToHeader, bool sizeWidthToContents)
        {
            return AddColumn(Table.DataSource.Table.Columns[columnName], headerText, width, sizeWidthToHeader, sizeWidthToContents);
        }

        public SectionText AddText(string text)
        {
            return AddText(text, TextStyle.Normal);
        }

        public SectionText AddText(string text, TextStyle style)
        {
            SectionText section = new SectionText(text, style);
            AddSection(section);
            return section;
        }

        public SectionTable AddTable(DataView dataSource, bool repeatHeaderRow, float percentWidth)
        {
            Table = new SectionTable(dataSource);
            Table.RepeatHeaderRow = repeatHeaderRow;
            Table.PercentWidth = percentWidth;
            Table.Pen = DefaultTablePen;
            AddSection(Table);
            return Table;
        }

        public ReportDataColumn AddColumn(DataColumn dataColumn, string headerText, float width, bool sizeWidthToHeader, bool sizeWidthToContents)
        {
            return AddColumn(dataColumn, headerText, width, sizeWidthToHeader, sizeWidthToContents, HorizontalAlignment.Left);
        }

        public ReportDataColumn AddColumn(DataColumn dataColumn, string headerText, float width, bool sizeWidthToHeader, bool sizeWidthToContents, HorizontalAlignment alignment)
        {
            CurrentColumn = new ReportDataColumn();
            CurrentColumn.DataColumn = dataColumn;
            CurrentColumn.HeaderText = headerText;
            CurrentColumn.Width = width;
            CurrentColumn.SizeWidthToHeader = sizeWidthToHeader;
            CurrentColumn.SizeWidthToContents = sizeWidthToContents;
            CurrentColumn.HorizontalAlignment = alignment;
            Table.Columns.Add(CurrentColumn);
            return CurrentColumn;
        }
    }
}
