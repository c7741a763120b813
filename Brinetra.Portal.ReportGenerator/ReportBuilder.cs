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
