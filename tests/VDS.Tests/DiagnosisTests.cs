using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GALBERA.DataTypes;
using Simulator;
using VDS;
using VDS.Ctrls;
using VDS.Pages;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The diagnosis pages' jobs through the program's own classes, the vehicle answered
    /// by the Simulator project from BP12.ecu (BCM_11000200: 2 DTCs with a freeze frame; EMS_11025800:
    /// live data, OBD freeze frame). Run under xvfb-run. The vehicle's operation family is set on
    /// its field, as its setter also enables the main window's buttons.
    /// </summary>
    [Collection("vehicle")]
    public class DiagnosisTests
    {
        static DiagnosisTests()
        {
            UseTheSimulatedVehicle();
        }

        /// <summary>The simulator's script and the OBD configuration as the program finds them beside it (static: the classes that drive the window share it).</summary>
        internal static void UseTheSimulatedVehicle()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(Environment.CurrentDirectory, "..", "Diagnostic", "Simulation Script") + Path.DirectorySeparatorChar);
            // OBDConfiguration.xml is read beside the executable: under the test host, the copy in the test's output folder.
            typeof(GALBERA.VDS.Bussiness.OBD.OBDECU).GetField("_ConfigurationFilePath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OBDConfiguration.xml"));
        }

        /// <summary>The simulator answers from another of Simulator's scripts; the action returned puts the one it had back.</summary>
        internal static Action UseTheScript(string name)
        {
            BackgroundSimulatorVds simulator = BackgroundSimulatorVds.Instance;
            simulator.GetQuestion("", "", "");
            FieldInfo script = typeof(BackgroundSimulatorVds).GetField("m_scriptPath", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo load = typeof(BackgroundSimulatorVds).GetMethod("LoadScriptFile", BindingFlags.NonPublic | BindingFlags.Instance);
            string before = (string)script.GetValue(simulator);
            script.SetValue(simulator, Path.Combine(Environment.CurrentDirectory, "..", "..", "..", "..", "Simulator", "Simulation Script", name));
            load.Invoke(simulator, null);
            return () =>
            {
                script.SetValue(simulator, before);
                load.Invoke(simulator, null);
            };
        }

        /// <summary>A BP12 with the BCM and EMS families, the one named in operation; the vehicle opened.</summary>
        private static Family OpenVehicle(string operation)
        {
            MainWindow();
            Vehicle vehicle = new Vehicle { VIN = "LSGW153E7DS123456", InternalModel = "BP12" };
            Family result = null;
            foreach (var f in new[] { new { Name = "BCM", Ecu = "BCM_11000200" }, new { Name = "EMS", Ecu = "EMS_11025800" } })
            {
                Family family = new Family(f.Name, f.Name, "CAN", new Point(0, 0), new Size(800, 500), new Size(60, 30));
                VDS.Units.ECU ecu = new VDS.Units.ECU { Name = f.Ecu, Family = family };
                ScreenP screen = new ScreenP("ECU_All_Parameters");
                screen.addDataParameter(Factory.CreateParameter("F40C", "Engine speed", "rpm"));
                ecu.Screens[screen.Name] = screen;
                ScreenP id = new ScreenP("ECU_ID_Information");
                id.addDataParameter(Factory.CreateParameter("F190", "VIN", ""));
                ecu.Screens[id.Name] = id;
                family.EcuList.Add(ecu);
                family.ActionEcu = ecu;
                vehicle.Pro2FamilysDic.GetOrAdd("CAN", p => new List<Family>()).Add(family);
                if (f.Name == operation)
                {
                    result = family;
                }
            }
            typeof(Vehicle).GetField("operationFamily", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vehicle, result);
            VDSCenter.Vehicle = vehicle;
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Assert.Equal(0, VDSCore.MiddleWare.SAICECUBeginTransaction(result.Name, result.ActionEcu.Name).galberaResult);
            return result;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>The main window as MainWindowStartTests builds it (one window in the test host).</summary>
        private static VDSForm MainWindow()
        {
            return MainWindowStartTests.Form(typeof(DiagnosisTests), show: true);
        }

        private static void Click(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true).Single()).PerformClick();
        }

        [Fact]
        public void IdentifiesTheVehicleSemiAutomaticallyFromTheMainWindow()
        {
            VDSForm f = MainWindow();
            // A vehicle another test opened is closed first, as the window's close-vehicle menu does; the result is confirmed.
            MainWindowStartTests.IdentifyTheVehicle(f, false);

            Assert.Equal("LSGW153E7DS123456", VDSCenter.Vehicle.VIN);
            Assert.Equal("BP12", VDSCenter.Vehicle.InternalModel);
            Assert.Equal(IdentifyType.Auto, VDSCenter.Vehicle.IdentifyType);
            Assert.Equal(123, VDSCenter.Vehicle.Mileage);
            Assert.Equal(new[] { "BCM", "EMS" }, VDSCenter.Vehicle.Familys.Select(x => x.Name).ToArray());
            Assert.True(VDSCenter.OpenVehicle);
            Assert.True(f.myButtonDiag.Enabled);
        }

        [Fact]
        public void ScansTheIdentifiedVehicleFromTheMainWindow()
        {
            IdentifiesTheVehicleSemiAutomaticallyFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            Click(f, "myButtonDiag");
            Click(f, "myButtonVehicleScan");
            Click(f, "vdsButtonStartScan");
            // The units' tiles on the map show their DTC counts.
            Pump(() => VehicleScanPage.familyList["EMS"].Status == "0" && VDSCenter.Vehicle.Scaned);
            Assert.Equal(new[] { "2", "0" }, new[] { "BCM", "EMS" }.Select(n => VehicleScanPage.familyList[n].Status).ToArray());
        }

        [Fact]
        public void ScanEndsWhenTheDeviceIsPulledAndRunsAgainOnceItIsBack()
        {
            ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            // The VCI is pulled as a scan starts: the units send no result, and the device removal
            // waits for the scan's thread to end.
            Action scanWithoutTheDevice = () =>
            {
                VDSCore.DeviceStatus = false;
                try
                {
                    ScanToItsEnd(f);
                }
                finally
                {
                    VDSCore.DeviceStatus = true;
                }
            };
            scanWithoutTheDevice();
            // Back: a scan runs on the vehicle still open (the removal resets it for a valid
            // account only), and after the removal's reset, on the vehicle identified again.
            ScanToItsEnd(f);
            scanWithoutTheDevice();
            ScansTheIdentifiedVehicleFromTheMainWindow();
        }

        /// <summary>Start Scan clicked once it is enabled; the scan's thread has ended.</summary>
        private static void ScanToItsEnd(VDSForm f)
        {
            Pump(() => f.vdsButtonStartScan.Enabled);
            int started = VDSCore.ListThread.Count;
            Click(f, "vdsButtonStartScan");
            Thread scan = VDSCore.ListThread[started];
            Pump(() => !scan.IsAlive);
            Assert.False(scan.IsAlive);
        }

        /// <summary>The BCM opened from its tile on the scan map, after a scan, as a user picks it.</summary>
        private VDSForm OpenTheBcmOnTheScanMap()
        {
            ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            Pump(() => f.vdsButtonClearAllDTCs.Enabled); // the scan's end gives the units back
            // The BCM's tile is clicked; of its units that reported DTCs, the one offered is taken.
            System.Windows.Forms.Timer pick = new System.Windows.Forms.Timer { Interval = 300 };
            pick.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.OfType<VDS.Forms.EcuSelectForm>().ToList())
                {
                    box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                }
            };
            pick.Start();
            MouseClick(VehicleScanPage.familyList["BCM"], 5);
            pick.Stop();
            Assert.Equal("BCM_11000200", VDSCenter.Vehicle.OperationFamily.ActionEcu.Name);
            return f;
        }

        /// <summary>A left click sent to the button's window as the mouse gives it; the exception it reports to Application.ThreadException.</summary>
        private static Exception ClickWithTheMouse(Button button)
        {
            Exception reported = null;
            ThreadExceptionEventHandler report = (sender, e) => reported = e.Exception;
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo send = xplatUI.GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            Application.ThreadException += report;
            foreach (int message in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP at (5, 5)
            {
                send.Invoke(null, new object[] { button.Handle, Enum.ToObject(msg, message), (IntPtr)1, (IntPtr)(5 | 5 << 16) });
            }
            Application.ThreadException -= report;
            return reported;
        }

        /// <summary>A left click at (5, y) on the control, as its handler (OnClick or OnMouseClick) gets it.</summary>
        private static void MouseClick(Control control, int y, string handler = "OnClick")
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0) });
        }

        [Fact]
        public void ReadsTheDtcsOfAUnitOpenedOnTheScanMapTheirFreezeFrameAndClearsThem()
        {
            VDSForm f = OpenTheBcmOnTheScanMap();
            DTCPage page = (DTCPage)f.Controls.Find("dtcPage1", true).Single();
            Click(f, "myButtonDTC");
            // Clicked with the mouse: after the read, the handler builds the HDR request from the signed-in account; with
            // sign-in refused here there is none, and that step throws. The exception is reported to Application.ThreadException
            // (where Program.Main shows it in the standard dialog) and the window goes on.
            Exception reported = ClickWithTheMouse((Button)f.Controls.Find("vdsButtonReadDTC", true).Single());
            Assert.IsType<NullReferenceException>(reported);
            Assert.Contains("InitGardetraInfomation", reported.StackTrace);
            Pump(() => page.myTableDTC.getItems().Count > 2);
            Assert.Equal(new[] { "P0123", "U0100" }, page.myTableDTC.getItems().Select(i => i.getText(0)).Where(c => c != "").ToArray());
            Assert.Equal(3, page.myTableDTC.GetColumnWidths().Count(w => w > 0)); // code, status, description side by side
            Assert.False(f.vdsButtonReadFreezeFrame.Enabled);

            // P0123's row, under the header row, is clicked: its freeze frame can be read.
            int[] rows = page.myTableDTC.GetRowHeights();
            MouseClick(page.myTableDTC, page.myTableDTC.DisplayRectangle.Y + rows[0] + rows[1] / 2, "OnMouseClick");
            Assert.True(f.vdsButtonReadFreezeFrame.Enabled);
            Click(f, "vdsButtonReadFreezeFrame");
            // Under its header row, the parameter with its value; the read is logged as a success.
            Assert.Equal(new[] { VDS.Dico.VdsString.GetVdsString(93), "F40D" }, page.myTableFF.getItems().Select(i => i.getText(0)).ToArray());
            Assert.Equal("32", page.myTableFF.getItem(1).getText(1));
            Assert.Equal(3, page.myTableFF.GetColumnWidths().Count(w => w > 0));
            Assert.True(VDSCore.StrongLogManager.Log_Read);

            // The unit confirms the clear; the DTCs are read again (the script answers as before),
            // which drops the freeze frame shown and the pick.
            Click(f, "vdsButtonClearDTC");
            Assert.Empty(page.myTableFF.getItems());
            Assert.False(f.vdsButtonReadFreezeFrame.Enabled);
            Assert.Equal(2, VDSCenter.Vehicle.OperationFamily.ActionEcu.DtcInfoArray.Length);
        }

        [Fact]
        public void ReadsTheEcuInformationOfAUnitOpenedOnTheScanMap()
        {
            VDSForm f = OpenTheBcmOnTheScanMap();
            Click(f, "myButtonECUInfo");
            Click(f, "myButton6");
            // Behind the unit's security access (ECUINF) the screen's parameters are read.
            Assert.Equal(new[] { "  VIN=  LSGW153E7DS123456", "  Hardware number=  1000200" },
                f.ecuInfoPage1.vdsTable1.Table.getItems().Select(i => i.getText(0) + "=" + i.getText(1)).ToArray());
        }

        [Fact]
        public void ShowsNoEcuInformationOfAUnitWithoutItsSecurityAccess()
        {
            ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            Pump(() => f.vdsButtonClearAllDTCs.Enabled);
            MouseClick(VehicleScanPage.familyList["EMS"], 5);
            Assert.Equal("EMS", VDSCenter.Vehicle.OperationFamily.Name);
            Click(f, "myButtonECUInfo");
            Click(f, "myButton6");
            // The EMS's definition gives it no ECUINF access: the read stops before its VIN (which
            // the unit answers) is asked.
            Assert.Equal(new[] { "  VIN=" }, f.ecuInfoPage1.vdsTable1.Table.getItems().Select(i => i.getText(0) + "=" + i.getText(1)).ToArray());
        }

        [Fact]
        public void PrintsTheScanReportFromTheMainWindow()
        {
            ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            Pump(() => f.vdsButtonScanReport.Enabled);
            // The preview opens on the report made; its Print button, on top where it lies, prints
            // it to the default printer (cups-pdf, which writes the job to ~/PDF).
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            int sections = -1;
            bool onTop = false;
            System.Windows.Forms.Timer print = new System.Windows.Forms.Timer { Interval = 300 };
            print.Tick += (s, e) =>
            {
                foreach (MyPrintPreviewDialog preview in Application.OpenForms.OfType<MyPrintPreviewDialog>().ToList())
                {
                    sections = ((System.Collections.ICollection)preview.Document.GetType().GetField("Sections", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(preview.Document)).Count;
                    Button button = preview.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK);
                    onTop = preview.GetChildAtPoint(new Point(button.Left + button.Width / 2, button.Top + button.Height / 2)) == button;
                    button.PerformClick();
                }
            };
            print.Start();
            Click(f, "vdsButtonScanReport");
            print.Stop();
            Assert.True(sections > 0);
            Assert.True(onTop);
            string printed = null;
            for (int i = 0; i < 100 && printed == null; i++)
            {
                Thread.Sleep(200);
                printed = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(p => File.GetLastWriteTime(p) >= start) : null;
            }
            Assert.NotNull(printed);
            Thread.Sleep(1000);
            // The units the scan reached, with their ECU information (the BCM's hardware number), DTCs and freeze frames.
            Func<string, string> pdftotext = options => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", options + " \"" + printed + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            Assert.Matches(@"1000200[\s\S]*P0123[\s\S]*U0100[\s\S]*F40D\s+32", pdftotext(""));
            // Each page ends on the footer, in the same place and size on the second (the freeze frames) as on the first.
            string[] footers = Regex.Split(pdftotext("-bbox"), "<page ").Skip(1).Select(page => Regex.Matches(page, "<word (.*?)>").Cast<Match>().Last().Groups[1].Value).ToArray();
            Assert.True(footers.Length > 1);
            Assert.All(footers, footer => Assert.Equal(footers[0], footer));
            var report = (VDS.PDIReports.VDSScanReport)typeof(VehicleScanPage).GetField("MG3rpt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.vehicleScanPage_Total1.vehicleScanPage1);
            Assert.Equal("LSGW153E7DS123456", report.ReportData.Vin);
            Assert.Equal(new[] { "BCM", "EMS" }, report.ReportData.ECUDatas.Select(e => e.Name).ToArray());
        }

        [Fact]
        public void ClearsAllDtcsFromTheScanPage()
        {
            ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            Pump(() => f.vdsButtonClearAllDTCs.Enabled);
            int[] scanned = VDSCenter.Vehicle.Familys.Select(x => x.Status).ToArray();
            System.Windows.Forms.Timer confirm = new System.Windows.Forms.Timer { Interval = 300 };
            confirm.Tick += (s, e) => Application.OpenForms.OfType<VDS.Forms.MyMessageBox1>().ToList().ForEach(b => b.buttonConfirm.PerformClick());
            confirm.Start();
            Click(f, "vdsButtonClearAllDTCs");
            confirm.Stop();
            // Each unit is cleared (the BCM confirms, the EMS refuses) and read again: the script
            // answers the BCM's read as before.
            Pump(() => VDSCenter.Vehicle.Familys.All(x => x.BackupStatus != 0 && x.Status != 1) && f.Enabled);
            Assert.Equal(scanned, VDSCenter.Vehicle.Familys.Select(x => x.BackupStatus).ToArray());
            Assert.Equal(new[] { "2", "0" }, new[] { "BCM", "EMS" }.Select(n => VehicleScanPage.familyList[n].Status).ToArray());
        }

        [Fact]
        public void SendsNoClearToAUnitWhoseTransactionCannotBegin()
        {
            Family bcm = OpenVehicle("BCM");
            MiddleWare mw = VDSCore.MiddleWare;
            FieldInfo open = typeof(MiddleWare).GetField("openVehicle", BindingFlags.NonPublic | BindingFlags.Instance);
            object vehicle = open.GetValue(mw);
            mw.GALBERAEnableStorageFrame();
            mw.GalberaMW.GALBERAClearFrame(0);
            // The vehicle is gone when the BCM's transaction is begun; the failure is told and confirmed.
            open.SetValue(mw, null);
            System.Windows.Forms.Timer confirm = new System.Windows.Forms.Timer { Interval = 300 };
            confirm.Tick += (s, e) => Application.OpenForms.OfType<VDS.Forms.MyMessageBox2>().ToList().ForEach(b => b.buttonConfirm.PerformClick());
            confirm.Start();
            try
            {
                Assert.Equal(-1, VDSCenter.Vehicle.ClearSingleDTC(bcm));
            }
            finally
            {
                confirm.Stop();
                open.SetValue(mw, vehicle);
            }
            Assert.DoesNotContain(mw.GalberaMW.GALBERAGetFrame(0).frames, x => x.frame.EndsWith("14FFFFFF"));
        }

        [Fact]
        public void ReadsTheEcuInformationForTheScanReport()
        {
            Family bcm = OpenVehicle("BCM");
            typeof(VehicleScanPage).GetMethod("getEcuInfo2", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { bcm });
            Assert.Equal("LSGW153E7DS123456", VehicleScanPage.ECUInfoTable["BCM"].Rows[0]["SoftwareNo"]);
        }

        [Fact]
        public void ReadsTheVinAndFeatureKeyFromTheIdentificationVehiclesUnits()
        {
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("AutoIdent_Veh", 1).galberaResult);
            HexPlatInfo.HexBPVin();
            HexPlatInfo.HexBPFK();
            Assert.Equal("LSGW153E7DS123456", HexPlatInfo.VinList.Single(v => v.Key == "EMS").Value);
            Assert.Equal("0102030405060708090A0B0C0D0E0F1011121314", HexPlatInfo.FKList.Single(v => v.Key == "EMS").Value);
            Assert.True(VDS.Units.Vehicle.checkVIN("LSGW153E7DS123456"));
            Assert.False(VDS.Units.Vehicle.checkVIN("LSGW153E7DS12345*"));
        }

        [Fact]
        public void ScanTableCountsTheDtcsReadFromEachFamily()
        {
            OpenVehicle("BCM");
            new DTCPage().readDTC();
            VehicleScanPage1 table = new VehicleScanPage1();
            table.FillTableHeader();
            table.FillTableItems();
            table.RefreshDTCCount();
            Assert.EndsWith("2", table.vdsTable1.labelDTCCount.Text);
        }
    }
}
