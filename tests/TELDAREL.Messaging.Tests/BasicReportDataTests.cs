using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Brinetra.Portal.ReportGenerator;
using TELDAREL.Messaging.DataFormats.Reports;
using Xunit;

public class BasicReportDataTests
{
    [Fact]
    public void ReportDataSetsTheStylesThatTheTablesArePrintedIn()
    {
        var table = new DataTable();
        table.Columns.Add("Name");
        table.Rows.Add("VIN");
        var document = new ReportDocument { DocumentUnit = GraphicsUnit.Document };
        var builder = new ReportBuilder(document);
        builder.AddTable(table.DefaultView, false, 100);
        builder.AddColumn(table.Columns[0], "Item", 600, false, false);
        TextStyle.TableHeader.BackgroundBrush = Brushes.Red;

        var data = new BasicReportData();

        Assert.Same(Brushes.Blue, builder.CurrentColumn.HeaderTextStyle.BackgroundBrush);
        Assert.Equal(30, builder.CurrentColumn.DetailRowTextStyle.MarginNear);
        var preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        using (var page = new Bitmap(preview.GetPreviewPageInfo()[0].Image))
        {
            // the header cell, filled blue, starts at the page's margin (1 inch at 100 dpi)
            Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(102, 102).ToArgb());
        }
    }
}
