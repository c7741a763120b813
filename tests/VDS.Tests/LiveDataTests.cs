using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Simulator;
using VDS.Ctrls;
using VDS.Pages;
using VDS.RTDComponent;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// Live data and the data management from the main window: the vehicle identified
    /// semi-automatically from F1, its EMS (EMS_11025800, engine speed F40C = 3000 in BP12.ecu)
    /// opened on F2's scan map; F2's live data read and recorded; F5's replay of a recording, its
    /// animation replay and log export pages. Run under xvfb-run.
    /// </summary>
    [Collection("vehicle")]
    public class LiveDataTests
    {
        static LiveDataTests()
        {
            DiagnosisTests.UseTheSimulatedVehicle();
        }

        private static void Pump(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static void Click(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>Clicks the control as a user would (its protected OnClick / OnMouseClick).</summary>
        private static void UserClick(Control control, string method, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0) });
        }

        private static void ClickRow(MyTable table, int row)
        {
            UserClick(table, "OnMouseClick", table.DisplayRectangle.Y + row * table.MyRowHeight + 5);
        }

        /// <summary>Answers each dialog of type T that opens while the action runs.</summary>
        private static void Answering<T>(Action<T> answer, Action action) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<T>().Where(d => d.Visible).ToList().ForEach(answer);
            timer.Start();
            action();
            timer.Stop();
        }

        private static IEnumerable<string> Shown(Control c)
        {
            return c.Controls.OfType<Control>().SelectMany(x => new[] { x.Text }.Concat(x is MyTable ? ((MyTable)x).getItems().Select(i => i.getText(1)) : new string[0]).Concat(Shown(x)));
        }

        /// <summary>The main window, the vehicle identified from F1 and scanned from F2, the EMS opened from its tile.</summary>
        private static VDSForm OpenTheEms()
        {
            VDSForm f = MainWindowStartTests.Form(typeof(LiveDataTests), show: true);
            if (VDSCenter.OpenVehicle && VDSCenter.Vehicle.OperationFamily != null && VDSCenter.Vehicle.OperationFamily.Name == "EMS")
            {
                return f;
            }
            MainWindowStartTests.IdentifyTheVehicle(f, true);
            UserClick(VehicleScanPage.familyList["EMS"], "OnClick", 5);
            Assert.Equal("EMS_11025800", VDSCenter.Vehicle.OperationFamily.ActionEcu.Name);
            return f;
        }

        /// <summary>F2's live data: engine speed picked, read, recorded with a description, stopped.</summary>
        private static string RecordLiveData(VDSForm f)
        {
            Click(f, "myButtonDiag");
            Click(f, "myButtonRealtimeDisplay");
            RealTimeDisplayPage page = f.realTimeDisplayPage_Total1.realTimeDisplayPage1;
            Assert.Equal(new[] { "Engine speed", "Vehicle speed" }, page.myTableAllParameter.getItems().Select(i => i.getText(1)).ToArray());
            Assert.NotEqual(0, page.myTableAllParameter.Width);
            ClickRow(page.myTableAllParameter, 0);
            Assert.Equal(new[] { "F40C" }, page.Temp_LstTableitem.Keys.ToArray());
            Click(f, "vdsButtonRealtimeDisplaySS");
            // The curve's scale shows the value read (0x0BB8 rpm).
            Pump(() => Shown(page.rtdControl).Contains("3000"));
            Assert.Contains("3000", Shown(page.rtdControl));
            Click(f, "myButton27");
            Pump(() => false, 1);
            Answering<VDS.Forms.DescriptionForm>(d => { d.Controls.OfType<TextBox>().Single().Text = "idle"; d.AcceptButton.PerformClick(); }, () => Click(f, "vdsButtonRealtimeDisplaySS"));
            Assert.False(page.RealtimeDisplay);
            return Directory.GetFiles(VDSCenter.RealtimeDisplayDirectory, "LSGW153E7DS123456_*.xml").OrderBy(n => n).Last();
        }

        [Fact]
        public void ReadsAndRecordsLiveDataFromTheMainWindow()
        {
            string file = RecordLiveData(OpenTheEms());
            XElement recorded = XDocument.Load(file).Root;
            Assert.Equal("idle", (string)recorded.Element("Header").Attribute("Description"));
            XElement item = recorded.Element("Parameter").Elements("DataItem").First();
            Assert.Equal(new[] { "F40C", "3000", "3000" }, new[] { (string)recorded.Element("Parameter").Attribute("Name"), (string)item.Attribute("Value"), (string)item.Attribute("DispValue") });
        }
    
        /// <summary>A recording of engine speed (800, then 990 rpm) in the recordings' folder, as RTDRecorder writes it.</summary>
        private static void Recording(string name, string description)
        {
            Directory.CreateDirectory(VDSCenter.RealtimeDisplayDirectory);
            long t = DateTime.Now.Ticks;
            new XElement("RTDRecorder", new XElement("Header", new XAttribute("Description", description)),
                new XElement("Parameter", new XAttribute("Name", "F40C"), new XAttribute("ShowName", "Engine speed"), new XAttribute("Unit", "rpm"),
                    new XElement("DataItem", new XAttribute("Time", t), new XAttribute("Value", "800"), new XAttribute("DispValue", "800")),
                    new XElement("DataItem", new XAttribute("Time", t + 1000000), new XAttribute("Value", "990"), new XAttribute("DispValue", "990"))))
                .Save(VDSCenter.RealtimeDisplayDirectory + name + ".xml");
        }

        /// <summary>F5's live-data replay list, searched for the VIN.</summary>
        private static RealtimeReplayPage ReplayList(string vin)
        {
            VDSForm f = MainWindowStartTests.Form(typeof(LiveDataTests), show: true);
            Click(f, "myButtonDataManager");
            Click(f, "myButtonRealtimeDataReplay");
            f.realtimeReplayPage1.Controls.Find("txtVin", true).Single().Text = vin;
            return f.realtimeReplayPage1;
        }

        [Fact]
        public void ReplaysARecordingFromTheDataManager()
        {
            Recording("REPLAY1_2024-01-02_10-20-30", "idle");
            RealtimeReplayPage list = ReplayList("replay1");
            Control header = list.Controls.Find("myTableLayoutPanel2", true).Single();
            Assert.Equal(new[] { "VIN", "Date and Time", "Description" }, header.Controls.Cast<Control>().OrderBy(l => l.Left).Select(l => l.Text).ToArray());
            Assert.Equal(new[] { "REPLAY1", "2024-01-02 10:20:30", "idle" }, list.myTable1.getItem(0).getText());
            ClickRow(list.myTable1, 0);
            Click(list, "btnReplay");
            RTDDataReplayPage replay = list.RtdDataReplayPage;
            Pump(() => Shown(replay).Contains("990"));
            Assert.Contains("990", Shown(replay));
            Assert.False(list.tableLayoutPanel3.Visible);
            // Back to the list.
            replay.Controls.OfType<Button>().Single(b => b.Text == "<<").PerformClick();
            Assert.True(list.tableLayoutPanel3.Visible);
        }

        [Fact]
        public void OpensTheAnimationReplayAndLogExportPages()
        {
            VDSForm f = MainWindowStartTests.Form(typeof(LiveDataTests), show: true);
            f.VDSReset();
            Click(f, "myButtonDataManager");
            TabControl pages = (TabControl)f.Controls.Find("myTabControlDataManagement", true).Single();
            Click(f, "myButtonVedioReplay");
            Assert.IsType<CartoonReplayPage>(pages.SelectedTab.Controls[0].Controls[0]);
            Click(f, "myButtonLogfileOutput");
            Assert.IsType<LogFileExportPage>(pages.SelectedTab.Controls[0].Controls[0]);
        }
    
        [Fact]
        public void SearchesAndDropsPicksAndAReadNotRecordedLeavesNoFile()
        {
            VDSForm f = OpenTheEms();
            Click(f, "myButtonDiag");
            Click(f, "myButtonRealtimeDisplay");
            RealTimeDisplayPage page = f.realTimeDisplayPage_Total1.realTimeDisplayPage1;
            TextBox search = page.vdsTitleBarWithSearch1.Controls.Find("textBox1", true).OfType<TextBox>().Single();
            search.Text = "VEHICLE";
            Assert.Equal(new[] { "Vehicle speed" }, page.myTableAllParameter.getItems().Select(i => i.getText(1)).ToArray());
            search.Text = "";
            ClickRow(page.myTableAllParameter, 0);
            ClickRow(page.myTableAllParameter, 0);
            Assert.Empty(page.Temp_LstTableitem);
            Assert.False(f.vdsButtonRealtimeDisplaySS.Enabled);
            ClickRow(page.myTableAllParameter, 0);
            int files = Directory.GetFiles(VDSCenter.RealtimeDisplayDirectory).Length;
            Click(f, "vdsButtonRealtimeDisplaySS");
            Pump(() => Shown(page.rtdControl).Contains("3000"));
            Click(f, "vdsButtonRealtimeDisplaySS");
            Assert.Equal(files, Directory.GetFiles(VDSCenter.RealtimeDisplayDirectory).Length);
            // Stopped: the button starts again.
            Assert.Equal("Start", f.vdsButtonRealtimeDisplaySS.Text);
        }

        [Fact]
        public void TheReplayListTakesOnlyVinDateTimeNamesAndDeletesTheChosenRecording()
        {
            Recording("REPLAY2_2024-01-03_08-00-00", "cold");
            Recording("REPLAY2_2024-01-03", "no time");
            RealtimeReplayPage list = ReplayList("replay2");
            Assert.Equal(new[] { "REPLAY2" }, list.myTable1.getItems().Select(i => i.getText(0)).ToArray());
            ClickRow(list.myTable1, 0);
            Answering<VDS.Forms.MyMessageBox1>(b => b.buttonConfirm.PerformClick(), () => Click(list, "btnDelete"));
            Assert.False(File.Exists(VDSCenter.RealtimeDisplayDirectory + "REPLAY2_2024-01-03_08-00-00.xml"));
            Assert.Empty(list.myTable1.getItems());
        }
    }
}
