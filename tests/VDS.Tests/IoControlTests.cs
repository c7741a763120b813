using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Simulator;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Pages;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The diagnosis group's IO control, OBD and CAN tool, driven from the main window on the BP12 that
    /// the Simulator project answers from BP12.ecu: identified semi-automatically from F1, scanned from F2, a unit opened
    /// from the scan map. Run under xvfb-run.
    /// </summary>
    [Collection("vehicle")]
    public class IoControlTests
    {
        static IoControlTests()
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

        /// <summary>Answers each open dialog of type T with act while action runs.</summary>
        private static void Answering<T>(Action<T> act, Action action) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<T>().ToList().ForEach(act);
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }

        /// <summary>The main window, the BP12 identified semi-automatically from F1 (and scanned from F2: scan).</summary>
        private static VDSForm Identify(bool scan = false)
        {
            VDSForm f = MainWindowStartTests.Form(typeof(IoControlTests), show: true);
            VDSCore.MainForm = f; // as Program.Main sets it: the workers' message boxes show over it
            MainWindowStartTests.IdentifyTheVehicle(f, scan);
            return f;
        }

        /// <summary>The identified BP12 scanned from F2; the family's unit opened from its tile on the scan map.</summary>
        private static VDSForm OpenUnit(string family)
        {
            VDSForm f = Identify(true);
            Answering<VDS.Forms.EcuSelectForm>(box => box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick(),
                () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(VehicleScanPage.familyList[family], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
            Assert.Equal(family, VDSCenter.Vehicle.OperationFamily.Name);
            return f;
        }

        [Fact]
        public void RunsAndEndsAnIoControlFromTheMainWindow()
        {
            VDSForm f = OpenUnit("BCM");
            Click(f, "myButtonIOC");
            TreeView tree = (TreeView)f.ioControlPage1.Controls.Find("treeView", true).Single();
            Assert.Equal(new[] { "Lamp" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            tree.SelectedNode = tree.Nodes[0];
            Click(f, "vdsButtonIOConfirm");
            Click(f, "vdsButtonIOStart");
            // Open runs the control (2FD0010301), Close hands the output back (2FD00100).
            Pump(() => f.vdsButtonIOOpen.Enabled);
            Assert.Equal(new[] { "On", "Off" }, new[] { f.vdsButtonIOOpen.Text, f.vdsButtonIOClose.Text }); // the buttons a user finds
            Click(f, "vdsButtonIOOpen");
            Pump(() => f.vdsButtonIOClose.Enabled);
            Assert.True(f.vdsButtonIOClose.Enabled && !f.vdsButtonIOOpen.Enabled);
            Click(f, "vdsButtonIOClose");
            Pump(() => f.vdsButtonIOOpen.Enabled);
            Assert.True(f.vdsButtonIOOpen.Enabled && !f.vdsButtonIOClose.Enabled);
            Click(f, "vdsButtonIOStart");
            Pump(() => !VDSCore.StrongLogManager.DoIOcontrol);
        }

        [Fact]
        public void AControlTheUnitRefusesIsReportedAndItsRunEnds()
        {
            VDSForm f = OpenUnit("BCM");
            VDS.Units.ECU bcm = VDSCenter.Vehicle.OperationFamily.ActionEcu;
            bcm.IoControls.Add(new VDS.Units.IOControl { Name = "2FD0020301", ShowLabel = "Horn", Ecu = bcm }); // BP12.ecu has no reply to it
            Click(f, "myButtonIOC");
            TreeView tree = (TreeView)f.ioControlPage1.Controls.Find("treeView", true).Single();
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Horn");
            Click(f, "vdsButtonIOConfirm");
            Click(f, "vdsButtonIOStart");
            Pump(() => f.vdsButtonIOOpen.Enabled);
            int reported = 0;
            Answering<VDS.Forms.MyMessageBox2>(box => { reported++; box.Close(); }, () =>
            {
                Click(f, "vdsButtonIOOpen");
                Pump(() => reported > 0 && f.vdsButtonIOStart.Text == VdsString.GetVdsString(205));
            });
            Assert.Equal(1, reported);
            Assert.Equal(VdsString.GetVdsString(205), f.vdsButtonIOStart.Text);
            Assert.False(f.vdsButtonIOOpen.Enabled || f.vdsButtonIOClose.Enabled);
        }

        [Fact]
        public void AControlWhoseTransactionCannotBeginIsReportedAndItsRunEnds()
        {
            VDSForm f = OpenUnit("BCM");
            Click(f, "myButtonIOC");
            TreeView tree = (TreeView)f.ioControlPage1.Controls.Find("treeView", true).Single();
            tree.SelectedNode = tree.Nodes[0];
            Click(f, "vdsButtonIOConfirm");
            VDSCore.MiddleWare.GALBERACloseVehicle(); // the vehicle is gone: the begin fails
            int reported = 0;
            Answering<VDS.Forms.MyMessageBox2>(box => { reported++; box.Close(); }, () =>
            {
                Click(f, "vdsButtonIOStart");
                Pump(() => reported > 0 && f.vdsButtonIOStart.Text == VdsString.GetVdsString(205));
            });
            Assert.Equal(1, reported);
            Assert.Equal(VdsString.GetVdsString(205), f.vdsButtonIOStart.Text);
            Assert.True(f.vdsButtonIOConfirm.Enabled);
        }

        [Fact]
        public void AUnitWithoutObdShowsNoFreezeFrame()
        {
            VDSForm f = OpenUnit("BCM");
            ClickHidden(f.myButtonOBD);
            MyTable table = f.Controls.Find("tpOBD", true).Single().Controls.OfType<OBDInfoPage>().Single().myTableOBD;
            Assert.Equal(new[] { "", "BCM" }, table.getItems().Select(i => i.getText(0)).ToArray());
            Assert.Equal("N/A", table.getItems()[1].getText(1));
        }

        /// <summary>Clicks a button of the window whose Click the designer wires though it keeps it hidden.</summary>
        private static void ClickHidden(Control button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ReadsTheObdFreezeFrameFromTheMainWindow()
        {
            VDSForm f = OpenUnit("EMS");
            // The OBD button (hidden by the designer) shows the OBD tab and reads the opened unit's freeze frame.
            ClickHidden(f.myButtonOBD);
            TabPage tab = (TabPage)f.Controls.Find("tpOBD", true).Single();
            Assert.Same(tab, ((TabControl)tab.Parent).SelectedTab);
            MyTable table = tab.Controls.OfType<OBDInfoPage>().Single().myTableOBD;
            string[][] rows = table.getItems().Select(i => new[] { i.getText(0), i.getText(1) }).ToArray();
            Assert.Contains(new[] { "EMS", "P0123" }, rows);
            Assert.Contains(new[] { "Engine speed", "750" }, rows);
        }

        [Fact]
        public void DecodesAndSendsCanSignalsFromTheMainWindow()
        {
            // The tool reads its dbc files and labels beside the program: under the test host, the runner's folder.
            string data = Path.Combine(Application.StartupPath, "Data", "NetMessage");
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "NetMessage")))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
            }
            VDSForm f = Identify();
            Click(f, "myButtonDiag");
            // The tool's button (hidden by the designer, enabled for an IP24's MBB and CSM) shows the tool's tab.
            ClickHidden(f.myButtonMBBCSM);
            MyTable all = (MyTable)f.Controls.Find("myTableAllParameter", true).Single(IsIn<MBBCSMNetMessage>);
            Pump(() => all.getItems().Count == 5);
            Assert.Equal(new[] { "092 csm_rtc_month", "092 csm_rtc_day_of_month", "092 csm_rtc_hour", "092 csm_rtc_min", "092 csm_rtc_sec" },
                all.getItems().Select(i => i.getText(0)).ToArray());
            // The clock's signals are shown and read (the simulation's frame 00000092 0202...); the climate-off
            // request asked for is sent meanwhile as frame 8A.
            all.SelectedIndexs.AddRange(new[] { 0, 1 });
            Click(f, "vbnAddDisplay");
            ComboBox off = (ComboBox)f.Controls.Find("cbo_CloseHCS", true).Single();
            Assert.Equal(new[] { "No", "Yes" }, off.Items.Cast<object>().Select(off.GetItemText).ToArray());
            off.SelectedIndex = 1;
            MyTable display = (MyTable)f.Controls.Find("myTableDisplay", true).Single(IsIn<MBBCSMNetMessage>);
            StringWriter sent = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(sent);
            try
            {
                Answering<VDS.Forms.VDIChoose>(box => box.AcceptButton.PerformClick(), () => Click(f, "vbnReadNetSignalStart"));
                // The request goes out at each send interval while the tool runs.
                Pump(() => display.getItems().Skip(1).All(i => i.getText(1) == "2") && Regex.Matches(sent.ToString(), "0000008A0000000000080000").Count > 1);
                Click(f, "vbnReadNetSignalStop");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal(new[] { "2", "2" }, display.getItems().Skip(1).Select(i => i.getText(1)).ToArray());
            Assert.True(Regex.Matches(sent.ToString(), "0000008A0000000000080000").Count > 1);
        }

        private static bool IsIn<T>(Control c)
        {
            for (Control p = c.Parent; p != null; p = p.Parent)
            {
                if (p is T)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
