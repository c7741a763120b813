using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Honeywell;
using Honeywell.Common;
using Honeywell.Controls;
using Honeywell.DataContract;
using VdsResponse = VDSEmulator.DRConnector.VdsResponse;
using Honeywell.Services;
using Xunit;

// The fault case service stand-in (stubs/VdsWebServer, dr/) on a port of this machine, named by the
// Honeywell.config the wizard reads from the working folder.
public sealed class DrServer : IDisposable
{
    public readonly VdsWebServer.Server Server;

    public DrServer()
    {
        string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        File.WriteAllText("Honeywell.config", File.ReadAllText(Path.Combine(repo, "Honeywell", "Honeywell.config")).Replace("18080", "18191"));
        Server = new VdsWebServer.Server("http://127.0.0.1:18191/", Path.Combine(repo, "stubs", "VdsWebServer", "Data"));
        Server.Start();
        HoneywellConfig.setConfigGroup("EP21");
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

public class WizardTests : IClassFixture<DrServer>
{
    private static void WaitFor(Func<bool> done, int ms = 10000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Application.DoEvents();
        Assert.True(done());
    }

    private static IEnumerable<T> All<T>(Control root)
    {
        return root.Controls.Cast<Control>().SelectMany(c => All<T>(c).Concat(c is T t ? new[] { t } : new T[0]));
    }

    [Fact]
    public void FaultCaseIsOpenedTroubleshotAndClosedUnfixed()
    {
        using (var form = new Form { Width = 1300, Height = 700 })
        {
            var page = new HoneywellPage { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            form.Show();
            var model = new HoneywellModel
            {
                ServiceCenterName = "default", UserName = "tech", Vin = "LSJA0000000000001", VehicleType = "EP21",
                PriDTCFault = "P056200", DTCList = new List<string> { "P056200", "P056300" }, FaultList = new List<string> { "P056300" },
                Odo = 1200, ECUName = "BCM", ECUHdNum = "HW01"
            };
            page.Control.SetView(page);
            page.Control.SetModel(model);
            page.Control.ShowHoneywell(model);

            // The list shows the new case: header row plus one row, in state NEW.
            WaitFor(() => page.Wizard.CurrentPage is FaultConditionListPage && All<FaultConditionItem>(page.Wizard).Count() == 2);
            Assert.Equal(new List<string> { "P056300" }, model.DTCList);
            var row = All<FaultConditionItem>(page.Wizard).Single(i => i.Name == "ucFCItem_row_1");
            int id = (int)row.Id;
            Assert.Contains(All<Label>(row), l => l.Text == "P056200, P056300");

            // Summary, then start: the case is in progress and its rows can be changed.
            page.Wizard.GotoFCSummary(id);
            WaitFor(() => ((FaultConditionSummaryPage)page.Wizard.CurrentPage).FaultCondition != null);
            // The short list leaves out the untried action of low likelihood (30%).
            var caItem = All<FaultConditionCAItem>(page.Wizard.CurrentPage).Single();
            Assert.Contains(All<Label>(caItem), l => l.Text == "Charge or replace the battery");
            All<GMButton>(page.Wizard.CurrentPage).Single(b => b.Name == "btnStart").PerformClick();
            var action = (FaultConditionActionPage)page.Wizard.CurrentPage;
            WaitFor(() => action.FaultCondition != null && action.FaultCondition.StateName == "IN_PROGRESS");

            // A test result goes to the service and the page reloads with it.
            var testItem = All<FaultConditionTestItem>(action).Single();
            var combo = All<ComboBox>(testItem).Single();
            Assert.True(combo.Enabled);
            combo.SelectedIndex = 1;
            WaitFor(() => action.FaultCondition.Tests.Single().Value == 1);

            // Closed unfixed with a reason: the list shows it closed and unresolved.
            All<GMButton>(action).Single(b => b.Name == "btnClose").PerformClick();
            var close = (FaultConditionClosePage)page.Wizard.CurrentPage;
            All<GMButton>(close).Single(b => b.Name == "btnConfirm").PerformClick();
            WaitFor(() => page.Wizard.CurrentPage is FaultConditionListPage && All<FaultConditionItem>(page.Wizard).Count() == 2
                && All<Label>(page.Wizard.CurrentPage).Any(l => l.Name == "lState" && l.Text == "未解决"));
        }
    }

    [Fact]
    public void CaseWithUnknownPrimaryCodeIsRefused()
    {
        var service = new DRService(new ContextManager(new HoneywellModel { VehicleType = "EP21" }));
        var ex = Assert.Throws<Exception>(() => service.CreateFaultCondition("VIN2", "", "", "", "EP21", "", "", 0, "BCM", "HW01", "default",
            new List<string> { "P056200" }, "B1234"));
        Assert.Contains("Invalid DTC code", ex.Message);
        // Other unknown codes only come back as invalid symptoms of the new case.
        VdsResponse rsp = service.CreateFaultCondition("VIN2", "", "", "", "EP21", "", "", 0, "BCM", "HW01", "default",
            new List<string> { "B1234" }, "P056200");
        Assert.Equal(new List<string> { "B1234" }, rsp.InvalidSymptoms);
    }

    [Fact]
    public void VehicleTypeTakesTheNewestTemplateInUseAndAnUnknownTypeFails()
    {
        var context = new ContextManager(new HoneywellModel { VehicleType = "EP21" });
        new DRService(context);
        Assert.Equal(11, context.LDIId);
        var ex = Assert.Throws<Exception>(() => new DRService(new ContextManager(new HoneywellModel { VehicleType = "XX9" })));
        Assert.Equal("Cannot find ldi id for: XX9", ex.Message);
        // A service that no longer answers at all fails with its own connection error.
        DRService service = new DRService(context);
        string config = File.ReadAllText("Honeywell.config");
        File.WriteAllText("Honeywell.config", config.Replace("18191", "18192"));
        try
        {
            Assert.Throws<System.Net.WebException>(() => service.GetSymptoms());
        }
        finally
        {
            File.WriteAllText("Honeywell.config", config);
        }
    }

    [Fact]
    public void CorrectiveActionReportedFixedResolvesAndClosesTheCase()
    {
        var context = new ContextManager(new HoneywellModel { VehicleType = "EP21" });
        var service = new DRService(context);
        int id = service.CreateFaultCondition("VIN3", "", "", "", "EP21", "", "", 0, "BCM", "HW01", "default", new List<string>(), "U010000").VsrFcStatuses.Single().FcId;
        // Not in progress yet: the service refuses the report.
        Assert.Throws<Exception>(() => service.DoCorrectiveActionPerformed(id, 103, "PERFORMED"));
        service.DoTransition(id, FCSMTransition.Start, "");
        service.DoCorrectiveActionPerformed(id, 103, "PERFORMED");
        service.DoCorrectiveActionFixed(id, null, new CloseRequestFixed { Status = CorrectiveActionStatus.Performed, Rating = 5 });
        var fc = service.GetFaultConditionDetail(id);
        Assert.Equal("RESOLVED", fc.StateName);
        Assert.Equal((int)CorrectiveActionResult.Fixed, (int)fc.Cas.Single().Value);
        var list = service.GetFaultConditionList(VIN: "VIN3", screenHeight: 1080);
        Assert.Equal(1, list.Content.Single().Closed);
        Assert.Equal("Repair the CAN wiring to the ECM", list.Content.Single().CorrectiveActions.Single().CaName);
    }
}
