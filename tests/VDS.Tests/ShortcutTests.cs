using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simulator;
using VDS.Core;
using VDS.Ctrls;
using VDS.Forms;
using VDS.LogComponent;
using VDS.Pages;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// Run under xvfb-run. The shortcut routines (F4) as a user runs them in the main window, built
    /// behind the licence agreement as MainWindowStartTests builds it, on a BP12 answered by Simulator's
    /// script BP12.ecu. The vehicle is set, and its log opened, as the identification does; the scan page (F2) draws
    /// its units, and F4 is enabled as a scan of a vehicle with shortcut programming enables it.
    /// </summary>
    public abstract class ShortcutWindow<TClass>
    {
        private static VDSForm form;

        static ShortcutWindow()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        /// <summary>
        /// The main window with a BP12 (BCM bcm, EMS, IPK, SAS; abs: its ABS/DSC unit) identified and drawn,
        /// on the shortcut pages; routines: its shortcut routines loaded (as its scan loads them), else
        /// none; model: another internal model on the same units.
        /// </summary>
        protected static VDSForm Open(string bcm, bool routines = false, string model = "BP12", string abs = null)
        {
            if (form == null)
            {
                form = MainWindowStartTests.Form(typeof(TClass), show: true);
            }
            Vehicle vehicle = new Vehicle { VIN = "LSGW153E7DS123456", InternalModel = model, DisplayModel = "MG " + model };
            foreach (string[] unit in new[] { new[] { "BCM", bcm }, new[] { "EMS", "EMS_11025800" }, new[] { "IPK", "IPK_11010300" }, new[] { "SAS", "SAS_11000100" }, new[] { "ABS/DSC", abs } })
            {
                if (unit[1] == null)
                {
                    continue;
                }
                Family family = new Family(unit[0], Point.Empty, Size.Empty, Size.Empty);
                family.ActionEcu = new ECU { Name = unit[1], Family = family };
                family.EcuList.Add(family.ActionEcu);
                vehicle.Pro2FamilysDic.GetOrAdd("UDS", p => new System.Collections.Generic.List<Family>()).Add(family);
            }
            VDSCenter.Vehicle = vehicle;
            new Dataset(vehicle.DisplayModel, model);
            // The identification opens the vehicle's log (here in a folder without dots: the log's
            // block file is named from the path up to its first dot).
            Header header = HeaderFactory.CreateHeader();
            header.Date = DateTime.Now;
            VDSCore.StrongLogManager.CreateXMLLog(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vds-shortcut-tests") + ".xml", header);
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            VehicleScanPage.familyList.Clear();
            RoutineFactory.IsShortcutInited = false;
            RoutineFactory.LoadConfig(routines ? vehicle.InternalModel : null);
            form.myButtonDiag.Enabled = true;
            Click(form.myButtonDiag);
            form.myButtonShortCut.Enabled = true;
            Click(form.myButtonShortCut);
            return form;
        }

        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Clicks as a user does (a long button is pressed before it is clicked) and lets the window catch up.</summary>
        protected static void Click(Control c)
        {
            if (c is LongButton)
            {
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            }
            ((Button)c).PerformClick();
            for (int i = 0; i < 50; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Once a dialog of type T is open, does what a user would do with it.</summary>
        protected static void Answer<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T open = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (open != null)
                {
                    timer.Stop();
                    act(open);
                }
            };
            timer.Start();
        }

        protected static void Confirm()
        {
            Answer<MyMessageBox1>(f => f.buttonConfirm.PerformClick());
        }

        protected static string Tab(object page, string tabControl)
        {
            return Field<TabControl>(page, tabControl).SelectedTab.Name;
        }

    }

    /// <summary>The four shortcut pages of a vehicle without shortcut routines of its own (no Shortcut/&lt;model&gt;/Config.xml loaded).</summary>
    public class ShortcutTests : ShortcutWindow<ShortcutTests>
    {
        [Fact]
        public void PdiSwitchesThePowerModeClearsTheFaultsAndResetsTheServiceReminder()
        {
            VDSForm f = Open("BCM_11000202");
            Click(f.myButtonPDI);
            object pdi = Field<object>(f, "pdi1");

            // Power mode: the body controller reports mode 11, the first mode offered is 01.
            Click(Field<Control>(pdi, "btnPowerMode"));
            Click(Field<Control>(pdi, "btnNext"));
            Assert.Equal("11", Field<Control>(pdi, "labelCurrentMode").Tag);
            RadioButton first = Field<RadioButton>(pdi, "radioButton1");
            Assert.Equal("01", first.Tag);
            first.Checked = true;
            Confirm();
            Click(Field<Control>(pdi, "btnPowerNext"));
            Assert.Equal("tabPagePower2", Tab(pdi, "tabControlPower"));
            Click(Field<Control>(pdi, "btnPowerNext"));

            // Fault codes cleared; the codes left are shown.
            Click(Field<Control>(pdi, "btnDTC"));
            Click(Field<Control>(pdi, "btnNext"));
            int left = -1;
            Confirm();
            Answer<ViewDTCListForm>(v => { left = v.Controls.OfType<ListView>().First().Items.Count; v.Controls.OfType<Button>().First().PerformClick(); });
            Click(Field<Control>(pdi, "btnDTCNext"));
            Assert.Equal(0, left);
            Assert.Equal(0, Field<int>(pdi, "m_iRemoveDTC"));

            // Service reminder reset on the cluster.
            Click(f.myButtonShortCut);
            Click(Field<Control>(pdi, "btnMaintain"));
            Click(Field<Control>(pdi, "btnNext"));
            Confirm();
            Click(Field<Control>(pdi, "btnMaintainNext"));
            Assert.Equal("tabPageMaintain2", Tab(pdi, "tabControlMaintain"));
            Click(Field<Control>(pdi, "btnMaintainNext"));
        }

        [Fact]
        public void PdiLeavesTheFaultsWhenTheBodyControllerIsNotReady()
        {
            // BCM_11000200 answers 22D001 with 01: its high nibble is not 3.
            VDSForm f = Open("BCM_11000200");
            Click(f.myButtonPDI);
            object pdi = Field<object>(f, "pdi1");
            Click(Field<Control>(pdi, "btnDTC"));
            Click(Field<Control>(pdi, "btnNext"));
            string told = null;
            Confirm();
            Answer<MyMessageBox2>(m => { told = m.Controls.OfType<Label>().First().Text; m.buttonConfirm.PerformClick(); });
            Click(Field<Control>(pdi, "btnDTCNext"));
            Assert.Equal(VDS.Dico.VdsString.GetVdsString(1262), told);
            Assert.Equal("tabPageStartup", Tab(pdi, "tabControlPDI"));
        }

        [Fact]
        public void MaintenanceResetsTheServiceReminder()
        {
            VDSForm f = Open("BCM_11000200");
            Click(f.myButtonMaintain);
            object maintain = Field<object>(f, "maintain1");
            Click(Field<Control>(maintain, "longButton1"));
            Click(Field<Control>(maintain, "vdsMainNext"));
            Confirm();
            Click(Field<Control>(maintain, "vdsButtonOK"));
            Assert.True(Field<bool>(maintain, "resultStatus"));
            Assert.Equal("tabPage4", Tab(maintain, "myTabControl2"));
        }

        [Fact]
        public void MaintenanceOffersTheResetAgainAfterAVehicleWithoutIt()
        {
            // IS12_18T's page has no reset; the next vehicle's page offers it again.
            VDSForm f = Open("BCM_11000200", model: "IS12_18T");
            Click(f.myButtonMaintain);
            object maintain = Field<object>(f, "maintain1");
            Assert.False(Field<Control>(maintain, "longButton1").Visible);
            f = Open("BCM_11000200");
            Click(f.myButtonMaintain);
            Assert.True(Field<Control>(maintain, "longButton1").Visible);
        }

        [Fact]
        public void LearningZeroesTheSteeringAngleSensor()
        {
            VDSForm f = Open("BCM_11000200");
            Click(f.myButtonStudyvalueAdjust);
            object study = Field<object>(f, "studyAdjust1");
            // BP12's page lists its configured routines (Shortcut/BP12/Panels.xml).
            Control sasZero = (Control)Field<IDictionary>(Field<object>(study, "invoker"), "dButtonGroup")[0];
            Assert.Equal("SAS zero", sasZero.Text);
            Click(sasZero);
            Click(Field<Control>(study, "vdsButtonNextMain"));
            Assert.Equal("Set the wheels straight ahead, then press Next.", Field<Control>(study, "lbBPPZeroLearnStart").Text);
            Confirm();
            Click(Field<Control>(study, "btnBPPZeroLearnNext"));
            Assert.Equal("tabPageBPPZeroLearnSuccess", Tab(study, "myTCBPPZeroLearn"));
        }

        [Fact]
        public void LearningKeepsItsConfiguredButtonInItsRowWhenShownAgain()
        {
            // ZP11EU's page adds its configured SAS zero (Shortcut/ZP11EU/Panels.xml) after its
            // own rows each time it is shown; shown again, the button stays in its row.
            VDSForm f = Open("BCM_11000202", model: "ZP11EU");
            Click(f.myButtonStudyvalueAdjust);
            object study = Field<object>(f, "studyAdjust1");
            TableLayoutPanel panel = Field<TableLayoutPanel>(study, "myTableLayoutPanel3");
            int row = panel.GetRow((Control)Field<IDictionary>(Field<object>(study, "invoker"), "dButtonGroup")[0]);
            Click(f.myButtonElse);
            Click(f.myButtonStudyvalueAdjust);
            Control sasZero = (Control)Field<IDictionary>(Field<object>(study, "invoker"), "dButtonGroup")[0];
            Assert.Equal(row, panel.GetRow(sasZero));
            Click(sasZero);
            Click(Field<Control>(study, "vdsButtonNextMain"));
            Confirm();
            Click(Field<Control>(study, "btnBPPZeroLearnNext"));
            Assert.Equal("tabPageBPPZeroLearnSuccess", Tab(study, "myTCBPPZeroLearn"));
        }

        [Fact]
        public void ImuCalibrationsThatEndCalibratedSucceed()
        {
            // Run as the learning page runs a configured routine; BP12.ecu's EMS_11025801 ends both calibrated.
            Open("BCM_11000200");
            VDSCenter.Vehicle["EMS"].ActionEcu.Name = "EMS_11025801";
            SecurityProperty sp = new SecurityProperty { Name = "IMU", Logic = true, SeedLength = 4, ReqSeed = "2701", SendKey = "2702", AlgorithmNum = 1 };
            foreach (string routine in new[] { "EMS_IMU", "SCS_IMU" })
            {
                PanelMessage panel = new PanelMessage { BackProcessName = routine, FamilyName = "EMS", SecurityData = sp };
                Assert.True(new VDS.Shortcut.ShortCutInvoker().RunBackProcess(panel, new System.Text.StringBuilder()), routine);
            }
        }

        [Fact]
        public void TboxActivationReportsTheStatusItEndsWith()
        {
            // BP12.ecu's T-Box ends with status 02; texts 4245 (status 00) and 4247 (bit 1) named as in a dictionary.
            Open("BCM_11000200");
            AddUnit("TBOX", "TBOX_11000100");
            Named(4245u, 4247u);
            System.Text.StringBuilder told = new System.Text.StringBuilder();
            PanelMessage panel = new PanelMessage { BackProcessName = "TBOXActivate", FamilyName = "TBOX", SecurityData = new SecurityProperty { Name = "TBOX", Logic = true, SeedLength = 4, ReqSeed = "2701", SendKey = "2702", AlgorithmNum = 1 } };
            Assert.False(new VDS.Shortcut.ShortCutInvoker().RunBackProcess(panel, told));
            Assert.EndsWith("#4247", told.ToString());
        }

        [Fact]
        public void AnHcuResetThatStaysRunningFailsAndEndsItsTransaction()
        {
            // BP12.ecu's HCU_11000100 answers the BP13 reset's routine E002 with "running" (00) for ever.
            Open("BCM_11000200", model: "BP13");
            AddUnit("HCU", "HCU_11000100");
            object reset = Activator.CreateInstance(typeof(VDSForm).Assembly.GetType("VDS.Shortcut.ShortcutStudyReset_HCU"), true);
            object[] args = { "01", null };
            System.Threading.Tasks.Task<object> run = System.Threading.Tasks.Task.Run(() => reset.GetType().GetMethod("Reset_HCUVehicle").Invoke(reset, args));
            Assert.True(run.Wait(30000));
            Assert.False((bool)run.Result);
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_noTransaction, VDSCore.MiddleWare.SAICECUEndTransaction("HCU", "HCU_11000100").galberaResult);
        }

        [Fact]
        public void AnOffboardChargerCircuitCheckThatEndsCompletedReportsSuccess()
        {
            // BP12.ecu's BMS_11000100 ends the check (routine AE12) with state 03; text 1743 (its success page's) named as in a dictionary.
            Open("BCM_11000200");
            AddUnit("BMS", "BMS_11000100");
            Named(1743u);
            object shortcut = Activator.CreateInstance(typeof(VDSForm).Assembly.GetType("VDS.Shortcut.ShortcutElse"), true);
            object[] args = { null };
            Assert.True((bool)shortcut.GetType().GetMethod("OffboardChargerCircuit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shortcut, args));
            Assert.Equal("#1743", args[0]);
        }

        /// <summary>A unit of the opened vehicle beside the scanned ones, on UDS.</summary>
        private static void AddUnit(string family, string ecu)
        {
            Family unit = new Family(family, Point.Empty, Size.Empty, Size.Empty);
            unit.ActionEcu = new ECU { Name = ecu, Family = unit };
            VDSCenter.Vehicle.Pro2FamilysDic["UDS"].Add(unit);
        }

        /// <summary>Texts named "#id" as in a dictionary.</summary>
        private static void Named(params uint[] ids)
        {
            object cache = typeof(VDS.Dico.VdsString).GetField("m_VdsDicCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (uint id in ids)
            {
                cache.GetType().GetMethod("Add").Invoke(cache, new object[] { id, "#" + id });
            }
        }

        /// <summary>Others → Self-check → Next → its second item → Next; gives the page it ends on.</summary>
        private static string RunTheClusterSelfCheck(VDSForm f)
        {
            Click(f.myButtonElse);
            object others = Field<object>(f, "others1");
            Click(Field<Control>(others, "btnSelfCheck"));
            Click(Field<Control>(others, "vdsButtonNextMain"));
            Field<RadioButton>(others, "radioButton2").Checked = true;
            Click(Field<Control>(others, "vdsButtonSelfCheckNext"));
            return Tab(others, "myTabControl2");
        }

        [Fact]
        public void OthersRunsTheClusterSelfCheck()
        {
            VDSForm f = Open("BCM_11000200");
            Assert.Equal("tabPageSelfCheck2", RunTheClusterSelfCheck(f));
        }

        [Fact]
        public void OthersReportsAClusterSelfCheckThatNeverEndsAsFailed()
        {
            // BP13's page offers the self-check (BP12's procedure); BP12.ecu's IPK_11010301 answers "running"
            // for the whole 10 s poll, then acknowledges the stop.
            VDSForm f = Open("BCM_11000200", model: "BP13");
            VDSCenter.Vehicle["IPK"].ActionEcu.Name = "IPK_11010301";
            f.myButtonElse.Enabled = true; // as after the job another test leaves open
            Assert.Equal("tabPageSelfCheck3", RunTheClusterSelfCheck(f));
        }

        [Fact]
        public void PdiPrintsItsReportToTheDefaultPrinter()
        {
            // ZP11EU's PDI page adds its configured report button (Shortcut/ZP11EU/Panels.xml);
            // the default printer (cups-pdf) writes the job to ~/PDF. The report reads ZP11EU's
            // cluster IPK_11015200 (ZP11EU.ecu): odometer 12345 (Odo_D_Value) in kilometres (22C1CD); and the
            // VIN and feature key that its EMS answers (F190, F1A8), read as its dataset (Dataset/MG ZP11EU) says.
            string folder = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            Action useBp12 = DiagnosisTests.UseTheScript("ZP11EU.ecu");
            object pdi;
            try
            {
                pdi = PrintReport("BCM_11000202");
            }
            finally
            {
                useBp12();
            }
            Assert.Equal("tabPageMaintain2", Tab(pdi, "tabControlMaintain"));
            string report = null;
            for (int i = 0; i < 100 && report == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                report = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, "*.pdf").FirstOrDefault(p => System.IO.File.GetLastWriteTime(p) >= start) : null;
            }
            Assert.NotNull(report);
            System.Threading.Thread.Sleep(1000);
            var text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + report + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string printed = text.StandardOutput.ReadToEnd();
            Assert.Contains("12345 KM", printed);
            Assert.Contains(": LSGZC53E7DS123456", printed);
            Assert.Contains(": 0102030405060708090A0B0C0D0E0F1011121314", printed);
        }

        [Fact]
        public void PdiPrintsNothingWhenTheBodyControllerRefusesItsKey()
        {
            // BCM_11000201 answers no seed request: the security access fails before any report.
            object pdi = PrintReport("BCM_11000201");
            Assert.Equal("tabPageMaintain3", Tab(pdi, "tabControlMaintain"));
        }

        private static object PrintReport(string bcm)
        {
            VDSForm f = Open(bcm, model: "ZP11EU");
            Click(f.myButtonPDI);
            object pdi = Field<object>(f, "pdi1");
            Click(Field<Control>(pdi, "tableLayoutPanel2").Controls.Find("btnPDIprint", false).Single());
            Click(Field<Control>(pdi, "btnNext"));
            Assert.Equal("tabPageMaintain", Tab(pdi, "tabControlPDI"));
            Confirm();
            Click(Field<Control>(pdi, "btnMaintainNext"));
            return pdi;
        }

        [Fact]
        public void FluidFillingChecksTheAbsHardwareVersion()
        {
            // BP12's bleeding starts on its ABS/DSC unit; the unit's stored hardware version
            // (parameter HardwareVersionNumber, read by name) must match its hardware number
            // (22F191), then its pump wear is read and its security access made.
            VDSForm f = Open("BCM_11000200", abs: "ABS_11000100");
            Click(f.myButtonElse);
            object others = Field<object>(f, "others1");
            Click(Field<Control>(others, "btnLiquidAndGas"));
            Click(Field<Control>(others, "vdsButtonNextMain"));
            Click(Field<Control>(others, "vdsButtonABSNext"));
            Assert.Equal("tabPageABS2", Tab(others, "myTabControl4"));
            Click(Field<Control>(others, "vdsButtonABSNext"));
            Assert.Equal("tabPageABS3", Tab(others, "myTabControl4"));
        }

        [Fact]
        public void AFailedBeginForAnotherUnitLeavesTheOpenSessionToTheClear()
        {
            MiddleWare mw = VDSCore.MiddleWare;
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Type type = typeof(VDSForm).Assembly.GetType("VDS.Shortcut.CCommunicationState");
            object state = Activator.CreateInstance(type, true);
            type.GetMethod("SAICECUBeginTransaction", new[] { typeof(string), typeof(string) }).Invoke(state, new object[] { "BCM", "BCM_11000200" });
            // The vehicle is gone when the EMS's begin is made, which fails and is ended as asked.
            typeof(MiddleWare).GetField("openVehicle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mw, null);
            GALBERAResult begin = (GALBERAResult)type.GetMethod("SAICECUBeginTransaction", new[] { typeof(string), typeof(string), typeof(bool), typeof(bool) }).Invoke(state, new object[] { "EMS", "EMS_11025800", false, true });
            Assert.NotEqual(0, begin.galberaResult);
            GALBERAResult cleared = (GALBERAResult)type.GetMethod("ClearCommunication").Invoke(state, null);
            Assert.Equal(0, cleared?.galberaResult);
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_noTransaction, mw.SAICECUEndTransaction("BCM", "BCM_11000200").galberaResult);
        }
    }

    /// <summary>
    /// The shortcut pages of a vehicle with shortcut routines (VDS.Core's ShortcutView, which the main
    /// window puts in place of the four pages when RoutineFactory.IsSupportShortcut): its own window,
    /// as the swap is made once.
    /// </summary>
    public class ShortcutViewTests : ShortcutWindow<ShortcutViewTests>
    {
        [Fact]
        public void SteppingThroughAMaintenanceRoutine()
        {
            VDSForm f = Open("BCM_11000200", true);
            Click(f.myButtonMaintain);
            Control view = Field<Control>(f, "newMaintain");
            Assert.Same(Field<Control>(f, "myTableLayoutPanel2"), view.Parent);
            LongButton routine = Field<Control>(view, "tablePanel_Functions").Controls.OfType<LongButton>().Single();
            Assert.Equal("BCM routine result", routine.Text);
            Click(routine);
            Click(Field<Control>(view, "btn_Start"));
            Label info = Field<Label>(view, "label_Info");
            Assert.StartsWith("Switch the ignition on", info.Text);
            Click(Field<Control>(view, "btn_Next"));
            Assert.Equal("5003003201F4", info.Text);
            Confirm();
            Click(Field<Control>(view, "btn_Next"));
            Assert.Equal("Confirmed", info.Text);
            Click(Field<Control>(view, "btn_Next"));
            Assert.Equal("7103020300", info.Text);
            Click(Field<Control>(view, "btn_Next"));
            Click(Field<Control>(view, "btn_Next"));
            Assert.Equal("tabPage_Functions", Field<TabControl>(view, "tab_Shortcut").SelectedTab.Name);
        }
    }
}
