using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Entitys;
using PrisaTia.Entitys.VDS_ZNZD_01;
using PrisaTia.Entitys.VDS_ZZLB_01;
using PrisaTia.View.Dialog;
using PrisaTia.Views;
using PrisaTia.Views.BaseView;
using Xunit;

// The guided repair service stand-in (stubs/VdsWebServer, gardetra/) on a port of this machine,
// named by the PrisaTia.config beside the assembly.
public sealed class GardetraServer : IDisposable
{
    // Where AppConfig reads it: the application base and the file name joined as they are.
    public static readonly string Config = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PrisaTia.config";
    public readonly VdsWebServer.Server Server;

    public GardetraServer()
    {
        string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        File.WriteAllText(Config, File.ReadAllText(Path.Combine(repo, "PrisaTia", "PrisaTia.config")).Replace("18080", "18192"));
        Server = new VdsWebServer.Server("http://127.0.0.1:18192/", Path.Combine(repo, "stubs", "VdsWebServer", "Data"));
        Server.Start();
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

public class GuidedRepairTests : IClassFixture<GardetraServer>
{
    public GuidedRepairTests()
    {
        // As the main window's InitGardetraInfomation sets it.
        VdsInfoBindingData.vdsInfomation = new VDS_INFOMATION
        {
            TaskNo = "", Vin = "LSJA0000000000001", Model = "EP21", ECU = "BCM", ECU_NAME = "BCM", BM = "HW01", LanguageType = "ch",
            LogonCredentials = "session", salerName = "dealer", userName = "tech", snwUrl = "http://127.0.0.1:18192/snw", hdrUrl = "http://127.0.0.1:18192/hdr"
        };
    }

    private static IEnumerable<T> All<T>(Control root)
    {
        return root.Controls.Cast<Control>().SelectMany(c => All<T>(c).Concat(c is T t ? new[] { t } : new T[0]));
    }

    /// <summary>
    /// Runs the action on the dialog that the next modal call opens, once it is shown.
    /// </summary>
    private static void OnDialog<T>(Action<T> action) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form != null)
            {
                timer.Stop();
                timer.Dispose();
                action(form);
            }
        };
        timer.Start();
    }

    private static List<string> Column(DataGridView grid, string column)
    {
        return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();
    }

    private static void Answer(MaintenanceControlPage page, string grid, string guid, string answer)
    {
        var dgv = All<DataGridView>(page).Single(g => g.Name == grid);
        dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["GUID"].Value.ToString() == guid).Cells[1];
        var values = All<ComboBox>(page).Single(c => c.Name == "cbValue");
        values.SelectedItem = values.Items.Cast<operation>().Single(o => o.description == answer);
        All<Button>(page).Single(b => b.Name == "btnConfirm").PerformClick();
    }

    [Fact]
    public void FaultsAreChosenDiagnosedAndARepairNotFixedIsRuledOut()
    {
        // The fault selection dialog as the main window opens it.
        var baseForm = new GardetraBaseForm("Faults", new GardetraBaseTitle("Faults", 600), 600, 400);
        var faultSelect = new FaultSelectPage(baseForm, new DevExpress.XtraSplashScreen.SplashScreenManager(null, null, true, true));
        Assert.False(MainFauliListBindingData.isInterfaceErr);
        baseForm.InitUserControl(faultSelect);
        OnDialog<GardetraBaseForm>(f =>
        {
            var list = All<CheckedListBox>(f).Single();
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            All<Button>(f).Single(b => b.Name == "btnOk").PerformClick();
        });
        baseForm.ShowDialog();
        DataTable chosen = MainFauliListBindingData.gardetraMainFaultDataTable;
        Assert.Equal(new[] { "P056200", "P056300" }, chosen.Rows.Cast<DataRow>().Select(r => r["symptomCode"].ToString()));

        // Two faults: the main one is chosen (the main window copies the names into symptomCode).
        MainFauliListBindingData.mainFaultDataTable = chosen.Clone();
        foreach (DataRow row in chosen.Rows)
        {
            MainFauliListBindingData.mainFaultDataTable.Rows.Add(new[] { row.ItemArray[1] });
        }
        var selectForm = new GardetraBaseForm("Main fault", new GardetraBaseTitle("Main fault", 600), 600, 400);
        selectForm.InitUserControl(new MainFaultSelectPage(selectForm));
        OnDialog<GardetraBaseForm>(f =>
        {
            All<CheckedListBox>(f).Single().SetItemChecked(1, true);
            All<ComboBox>(f).Single().SelectedIndex = 0;
            All<Button>(f).Single(b => b.Name == "btnOk").PerformClick();
        });
        selectForm.ShowDialog();
        Assert.True(MainFauliListBindingData.isCloseDiag);
        Assert.Equal("P056200,P056300", MainFauliListBindingData.DiagnosisList);
        Assert.Equal("P056200", MainFauliListBindingData.MainDiagnosis);

        // Task, then the repair page with the service's proposal.
        Assert.True(CommonFactory.actionLogicMgr.VDS_RWDH_01());
        using (var form = new Form { Width = 1000, Height = 700 })
        {
            var page = new MaintenanceControlPage { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            form.Show();
            MaintenanceControlPage.tempOperations.Clear();
            page.InitDataSource(MainFauliListBindingData.DiagnosisList, MainFauliListBindingData.MainDiagnosis);
            var repairs = All<DataGridView>(page).Single(g => g.Name == "dgvRepair");
            Assert.Equal(new[] { "Charge or replace the battery", "Replace the generator" }, Column(repairs, "caDescription"));

            // The generator replaced without fixing the fault: it is ruled out; nothing new is
            // confirmed, so the technician is told.
            bool told = false;
            OnDialog<MsgForm>(f => { told = true; f.Close(); });
            Answer(page, "dgvRepair", "G-CA-GEN-01", "已执行，未修复");
            Assert.True(told);
            Assert.Equal(new[] { "Charge or replace the battery" }, Column(repairs, "caDescription"));
            Assert.Equal("已执行，未修复", MaintenanceControlPage.tempOperations.Single().description);

            // The battery charged fixes it: ending the diagnosis is offered.
            bool offered = false;
            OnDialog<MsgForm>(f => f.Close());
            OnDialog<CloseMessageForm>(f => { offered = true; f.Close(); });
            Answer(page, "dgvRepair", "G-CA-BAT-01", "已执行，已修复");
            Assert.True(offered);
            Assert.Equal(2, MaintenanceControlPage.tempOperations.Count);
        }
    }

    [Fact]
    public void InitialDiagnosisKeepsTheTwoHighestStepsAndAnAnswerOnlyAddsRows()
    {
        Assert.True(CommonFactory.actionLogicMgr.VDS_RWDH_01());
        CommonFactory.actionLogicMgr.VDS_ZNZD_01("P056200", "P056200");
        DataTable steps = GardetraMainPageBindingData.recommendedList;
        // Two tests and two repairs are proposed: the two highest steps are the tests.
        Assert.Equal(new[] { "G-TC-BAT-01", "G-TC-GEN-01" }, steps.Rows.Cast<DataRow>().Select(r => r["GUID"].ToString()));
        Assert.Equal(new[] { "未执行", "已执行，已修复", "已执行，未修复" },
            GardetraMainPageBindingData.comboxListValue["G-CA-BAT-01"].Select(o => o.description));

        // A confirming test result is news (no message); the rows shown stay as they were and the
        // repairs now proposed are added with their state.
        bool told = false;
        OnDialog<MsgForm>(f => { told = true; f.Close(); });
        var answer = GardetraMainPageBindingData.comboxListValue["G-TC-BAT-01"].Single(o => o.description == "Below 12.4 V");
        CommonFactory.actionLogicMgr.VDS_ZNZD_02(answer.GUID, new List<operation> { answer });
        Application.DoEvents();
        Assert.False(told);
        Assert.Equal(new[] { "G-TC-BAT-01", "G-TC-GEN-01", "G-CA-BAT-01", "G-CA-GEN-01" }, steps.Rows.Cast<DataRow>().Select(r => r["GUID"].ToString()));
        Assert.Equal("未执行", steps.Rows[2]["valueMember"].ToString());
        Assert.Equal(70.0, (double)GardetraMainPageBindingData.repairOperationList.Rows[0]["probability"]);
    }

    [Fact]
    public void RepairDetailsFillTheDetailTables()
    {
        VdsInfoBindingData.featureCodeList = new List<string> { "F1", "F2" };
        Assert.True(CommonFactory.actionLogicMgr.VDS_MXYM_01("G-CA-BAT-01", null));
        Assert.Equal("Battery 60Ah", DetailListBindingData.partList.Rows[0]["partName"].ToString());
        // The chosen conclusion's text is what the step shows.
        Assert.Equal("Battery charged", DetailListBindingData.inspectionStepList.Rows[0]["displayMember"].ToString());
        Assert.Equal("circuit/charging.svg", DetailListBindingData.circuitDiagramUrls[1].urls.Single());
        Assert.Equal(1, DetailListBindingData.toolList.Rows.Count);
        Assert.NotNull(DetailListBindingData.toolList.Rows[0]["imgSource"] as System.Drawing.Image);
    }

    [Fact]
    public void UnreachableServiceIsReportedAndLeavesNoTask()
    {
        string config = GardetraServer.Config;
        string text = File.ReadAllText(config);
        try
        {
            File.WriteAllText(config, text.Replace("18192", "18193"));
            OnDialog<MsgForm>(f => f.Close());
            Assert.False(CommonFactory.actionLogicMgr.VDS_RWDH_01());
            Assert.True(MainFauliListBindingData.isInterfaceErr);
            Assert.Equal(string.Empty, VdsInfoBindingData.vdsInfomation.TaskNo);
        }
        finally
        {
            File.WriteAllText(config, text);
        }
    }
}
