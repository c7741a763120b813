using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EventBus;
using SYRINEX.Commons;
using SYRINEX.PrintUtils;
using Xunit;

public class ReportTests
{
    static ReportTests()
    {
        Mediator.Subscribe(EventStrings.SYRINEX_System_GetUser, x => "tester");
        Mediator.Subscribe(EventStrings.SYRINEX_System_GetWorkshop, x => "W1");
        Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetString, key => "[" + key + "]");
        Mediator.Subscribe(EventStrings.DataServiceVehicleInformation, args =>
        {
            ((object[])args)[0] = new System.Collections.Generic.Dictionary<string, string> { { "VehicleFeatureCode", "K19A 2019" } };
            return 0;
        });
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_GetProjectResource, key => Vehicle);
    }

    static CommonEvent.Vehicle Vehicle;

    static void Preview(CommomReport report)
    {
        EventHandler close = (s, e) => { foreach (var f in Application.OpenForms.OfType<PrintPreviewDialog>().ToList()) f.Close(); };
        Application.Idle += close;
        try { report.PrintPreview(); }
        finally { Application.Idle -= close; }
    }

    static int Pages(PrintDocument document)
    {
        var preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        return preview.GetPreviewPageInfo().Length;
    }

    static DataTable Log(int rows)
    {
        var dt = new DataTable();
        dt.Columns.Add("timeCol");
        dt.Columns.Add("timeTxt");
        for (int i = 0; i < rows; i++)
            dt.Rows.Add("10:00:" + i.ToString("00"), "step " + i + " done");
        return dt;
    }

    [Fact]
    public void FunctionReportPreviewsTitleAndLogOnPages()
    {
        var report = new FunctionReport("ReadVin") { DtLog = Log(3) };
        Preview(report);
        Assert.Equal("ReadVin", report.ReportDocument.DocumentName);
        Assert.Equal(1, Pages(report.ReportDocument));
    }

    [Fact]
    public void LongLogTableBreaksOverPages()
    {
        var report = new FunctionReport("ReadVin") { DtLog = Log(200) };
        Preview(report);
        int pages = Pages(report.ReportDocument);
        Assert.True(pages >= 3, "pages " + pages);
    }

    [Fact]
    public void EcuInfoReportTablesOnlyEcusCommunicatingNormally()
    {
        Vehicle = new CommonEvent.Vehicle { Vin = "LSVAB1234" };
        var normal = new CommonEvent.Ecu { Name = "BCM" };
        for (int i = 0; i < 120; i++)
            normal.Logistics.Add(new CommonEvent.Signal { Name = "S" + i, RefName = "S" + i, Value = "1", DBValue = "1", SignalStatu = CommonEvent.MatchStatu.MatchStatu_IsMath });
        var quiet = new CommonEvent.Ecu { Name = "EMS", Communication_Statu = CommonEvent.CommunicationStatu.CommunicationStatu_Error };
        for (int i = 0; i < 120; i++)
            quiet.Logistics.Add(new CommonEvent.Signal { Name = "S" + i });
        Vehicle.EcuList.Add(quiet);
        var report = new EcuInfoReport("Vehicle") { DtVehicleBaseInfo = new DataTable() };
        foreach (string column in new[] { "VIN", "ODOmeter", "Platform", "Style" })
            report.DtVehicleBaseInfo.Columns.Add(column);
        report.DtVehicleBaseInfo.Rows.Add("LSVAB1234", "100", "P1", "S1");
        Preview(report);
        int onePage = Pages(report.ReportDocument);
        Vehicle.EcuList.Add(normal);
        Preview(report);
        Assert.Equal(1, onePage);
        Assert.True(Pages(report.ReportDocument) >= 3);
    }
}
