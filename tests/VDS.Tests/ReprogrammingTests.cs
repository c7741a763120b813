using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simulator;
using VDS.Forms;
using VDS.Pages.Reprogramming;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// F3, program ECU: the reprogramming page over Reprogramming's ReprogramManager, the vehicle identified
    /// and scanned from the main window as DiagnosisTests does (BP12: its EMS is reprogrammable,
    /// data/Reprogramming/BP12), the flash files in the ELC package (../VDSCommon/ELC/ELC.T5) and the
    /// flash answered from BP12.ecu (EMS_13000692). Run under xvfb-run.
    /// </summary>
    public class ReprogrammingTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
        }

        private static void Click(Control button)
        {
            ((Button)button).PerformClick();
        }

        /// <summary>Lets the window handle what the page's threads hand it, until done (at most 10 seconds).</summary>
        private static void Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Answers each dialog as a user would while the action runs: the first button that answers yes, or the file dialog with file.</summary>
        private static List<string> Answering(Action action, string file = null)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Visible && b.Modal).ToList())
                {
                    seen.Add(string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text)) + (box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box)));
                    CommonDialog dialog = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(x => x.GetValue(box)).OfType<CommonDialog>().FirstOrDefault();
                    if (dialog is FolderBrowserDialog)
                    {
                        Field<Button>(dialog, "okButton").PerformClick();
                        typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, file);
                    }
                    else if (dialog != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                    else if (box is MyMessageBox1)
                    {
                        ((MyMessageBox1)box).buttonConfirm.PerformClick();
                    }
                    else
                    {
                        box.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return seen;
        }

        /// <summary>F3, program ECU on the identified and scanned BP12; the EMS row is clicked and its reprogramming begun.</summary>
        private static ReprogrammingPage OpenOnTheEms()
        {
            // The shipped file, which ProgrammingWindow's vehicle data (other test classes) overwrites.
            File.Copy(Path.Combine(Environment.CurrentDirectory, "..", "..", "..", "..", "VDS", "data", "Reprogramming", "BP12", "ReprogrammingFramework.xml"),
                Path.Combine(VDSCore.VdsExeDirectory, "Data", "Reprogramming", "BP12", "ReprogrammingFramework.xml"), true);
            new DiagnosisTests().ScansTheIdentifiedVehicleFromTheMainWindow();
            VDSForm f = VDSCenter.VDSForm;
            // The scan's end gives the units back.
            for (DateTime end = DateTime.Now.AddSeconds(10); !f.vdsButtonClearAllDTCs.Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
            }
            Click(f.myButtonProgramAndCode);
            Click(f.myButtonProgramECU);
            Assert.Equal("_programECU", Field<TabControl>(f, "myTabControlProgramming").SelectedTab.Name);
            ReprogrammingPage page = Field<ReprogrammingPage>(f, "reprogrammingPage1");
            Assert.Equal("EMS", page.myTableECU.getItems().Single().getText(1));
            int header = Field<bool>(page.myTableECU, "myShowHeader") ? page.myTableECU.GetRowHeights()[0] : 0;
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page.myTableECU, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, header + 5, 0) });
            Click(Field<Control>(page, "btnImport"));
            return page;
        }

        /// <summary>
        /// The import of a refresh licence (.Pro) unpacks the ELC package and then decodes the
        /// licence (Security.RefreshLicenceDecode, in force: a file not made by the licence issuer is
        /// refused). Behind it, as an accepted licence leaves the page: the licence's assembly picks
        /// the package's files, Start asks for the conditions, Reprogramming flashes the EMS through the
        /// simulator, the unit is reset and its DTCs cleared, and the page ends on BP12's EMS finish.
        /// </summary>
        [Fact]
        public void FlashesTheEmsFromTheElcPackagesFile()
        {
            ReprogrammingPage page = OpenOnTheEms();
            string elc = Path.Combine(VDSCore.VdsExeDirectory, "..", "VDSCommon", "ELC", "bin", "EMS_13000692.hex");
            File.Delete(elc);
            string licence = Path.Combine(Path.GetTempPath(), "EMS.Pro");
            File.WriteAllText(licence, "<Accredit><VIN>" + ProgrammingWindow.Vin + "</VIN></Accredit>");
            // Mono's file dialog opens on the last folder it used, else the Desktop, and answers Open with a
            // message box when that folder is missing (as on a fresh machine), which the dialog's Open then waits on.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            Control import = Field<Control>(page, "btnImport");
            Assert.Equal(VDS.Dico.VdsString.GetVdsString(863), import.Text);
            // The licence's decoding refuses the file: its message, and the page stays on the import.
            Assert.Contains(Answering(() => Click(import), licence), d => d.EndsWith("out of bounds for the array or count is greater than the number of elements from index to the end of the source collection."));
            Assert.True(File.Exists(elc));
            Assert.False(Field<Control>(page, "btnStart").Enabled);
            Assert.Equal("tabPage1", Field<TabControl>(page, "myTabControl1").SelectedTab.Name);

            // Behind the licence: its assembly (1025800101) and the package's file for it.
            VDS.Units.file hex = new VDS.Units.file { filename = "EMS_13000692.hex" };
            hex.AssignAttribute_FileType("software");
            VDSCenter.AssemblyColl["EMS#1025800#"] = new ECUAssembly { AssemblyNumber = "1025800101", Range = "A0", AssemblyFiles = new[] { hex } };
            object[] args = { new List<string>(), new List<string>(), new List<string>(), "1025800", "1025800101" };
            Assert.True((bool)typeof(ReprogrammingPage).GetMethod("GetProgramFileFromELC2", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args));
            typeof(ReprogrammingPage).GetField("m_strFilePaths", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, ((List<string>)args[0]).Single());
            ReprogrammingPage.PartNumber = "1025800101";
            VDSCore.MiddleWare.GALBERAEnableStorageFrame();
            VDSCore.MiddleWare.GalberaMW.GALBERAClearFrame(0);

            string[] frames = StartsTheFlash(page);
            Assert.Contains("Tx: [EMS_13000692] 36000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F", frames);
            Assert.Contains("Tx: [EMS_11025800] 1101", frames);
        }

        /// <summary>
        /// Start: the conditions confirmed, the flash's end and the ignition cycle acknowledged; the
        /// page ends on BP12's EMS finish, which Continue leaves. The frames sent since the store was cleared.
        /// </summary>
        private static string[] StartsTheFlash(ReprogrammingPage page)
        {
            List<string> dialogs = Answering(() =>
            {
                Click(Field<Control>(page, "btnStart"));
                while (VDSCore.ListThread.Exists(t => t.IsAlive))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            });
            Assert.Equal(3, dialogs.Count);
            Assert.Equal(VDS.Dico.VdsString.GetVdsString(2083), Field<Label>(page, "label3").Text);
            Assert.Equal(100, Field<ProgressBar>(page, "progressBar1").Value);
            string[] frames = VDSCore.MiddleWare.GalberaMW.GALBERAGetFrame(0).frames.Select(x => x.frame).ToArray();
            Assert.Contains("Tx: [EMS_13000692] 3401800000000020", frames);
            // Continue (enabled once the flash's thread has ended) goes back to the page's start and gives the main buttons back.
            Control next = Field<Control>(page, "btnImport");
            Pump(() => next.Enabled);
            Click(next);
            Pump(() => VDSCenter.VDSForm.myButtonVehIdentify.Enabled);
            Assert.True(VDSCenter.VDSForm.myButtonVehIdentify.Enabled);
            return frames;
        }

        /// <summary>
        /// Search: the EMS's hardware and network numbers are read by name (HardwareVersionNumber,
        /// VolcanoNumber: the middleware stand-in reads them with BP12.ecu's entries of those names),
        /// and Data/Reprogramming/VehicleReportFile.xml's assembly for BP12's VIN, the EMS, its
        /// hardware number and its features (LHD) picks the ELC package's file; the info page shows
        /// the numbers, and Start flashes the EMS through Reprogramming and the simulator.
        /// </summary>
        [Fact]
        public void SearchFindsTheEmsFileWhichStartFlashes()
        {
            ReprogrammingPage page = OpenOnTheEms();
            // The search reads the report file beside the program: under the test host, the runner's folder.
            string data = Path.Combine(Application.StartupPath, "Data", "Reprogramming");
            Directory.CreateDirectory(data);
            File.Copy(Path.Combine(VDSCore.VdsExeDirectory, "Data", "Reprogramming", "VehicleReportFile.xml"), Path.Combine(data, "VehicleReportFile.xml"), true);
            VDSCore.MiddleWare.GALBERAEnableStorageFrame();
            VDSCore.MiddleWare.GalberaMW.GALBERAClearFrame(0);
            Assert.Empty(Answering(() => Click(Field<Control>(page, "btnSearch"))));
            // The search's thread hands the info page to the window.
            TabControl tabs = Field<TabControl>(page, "myTabControl1");
            Pump(() => tabs.SelectedTab.Name == "tabPageInfo");
            Assert.Equal("tabPageInfo", tabs.SelectedTab.Name);
            Assert.Equal(new[] { "1025800", "1025803" }, new[] { "m_strHardwareNumber", "m_strNetworkNumber" }.Select(n => Field<string>(page, n)).ToArray());
            Assert.Equal(Path.GetFullPath(Path.Combine(VDSCore.VdsExeDirectory, "..", "VDSCommon", "ELC", "bin", "EMS_13000692.hex")), Field<string>(page, "m_strFilePaths"));
            Assert.True(Field<Control>(page, "btnStart").Enabled);
            Assert.Contains("Tx: [EMS_11025800] 22F191", StartsTheFlash(page));
        }

        /// <summary>
        /// F3, program ECU on an MPU vehicle (one that MPUConfig.xml lists) opens the MPU page: its
        /// TBOX is chosen, the folder of the update files imported and the update started. The files
        /// are served over HTTP on this machine (MPUHostIP, MPUHttpPort) before the MPU is told where
        /// to fetch them; that request needs the device, which the middleware stand-in does not have
        /// (cable not connected), so the test fetches them as the MPU would and then ends the page's
        /// wait as a failure report from the MPU does.
        /// </summary>
        [Fact]
        public void MpuUpdateServesItsFilesOverHttp()
        {
            VDSForm window = MainWindowStartTests.Form(typeof(DiagnosisTests), show: true);
            Field<Dictionary<string, string>>(window, "MPUVehicles")["EP21"] = "EP21";
            Vehicle vehicle = new Vehicle { InternalModel = "BP12", ActualModel = "EP21", DisplayModel = "BP12" };
            Family tbox = new Family("TBOX", System.Drawing.Point.Empty, System.Drawing.Size.Empty, System.Drawing.Size.Empty);
            tbox.ActionEcu = new VDS.Units.ECU { Name = "TBOX_11080604", Family = tbox };
            vehicle.Pro2FamilysDic["DOIP"] = new List<Family> { tbox };
            // The vehicle opened and scanned, as ProgrammingWindow.Open has it (this window is shown, so its pages fill).
            VDSCenter.Vehicle = vehicle;
            VDSCenter.OpenVehicle = true;
            vehicle.Scaned = true;
            Click(window.myButtonProgramAndCode);
            Click(window.myButtonProgramECU);
            Field<Dictionary<string, string>>(window, "MPUVehicles").Remove("EP21");
            Assert.Equal("_MPU", Field<TabControl>(window, "myTabControlProgramming").SelectedTab.Name);

            VDS.Pages.MPU.MPU page = Field<VDS.Pages.MPU.MPU>(window, "mpu1");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page.myTableECU, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Control start = Field<Control>(page, "btnStart");
            Click(start);
            string folder = Path.Combine(Path.GetTempPath(), "mpu");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "mpu_update.51"), new byte[] { 1, 2, 3, 4, 5 });
            Assert.Contains(Answering(() => Click(Field<Control>(page, "btnSearch")), folder), d => d.EndsWith("导入刷新文件成功请进行刷新"));
            Assert.True(start.Enabled);

            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            VDS.Pages.MPU.MPUPPFControl.HttpPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Click(start);
            VDS.Pages.MPU.MPUPPFControl control = Field<VDS.Pages.MPU.MPUPPFControl>(page, "mPUPPFControl");
            for (DateTime end = DateTime.Now.AddSeconds(10); control.HttpServerClass == null && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
            }
            VDS.Pages.MPU.MPUFileInfo info = control.MPUFileListInfo.Single();
            string url = "http://127.0.0.1:" + VDS.Pages.MPU.MPUPPFControl.HttpPort + "/";
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                // The MPU posts its task (the last two characters: its id in hex) and gets the packages.
                string packages = client.UploadString(url, "task1A");
                Assert.Contains("\"ModuleID\": \"51\"", packages);
                Assert.Contains(url + "mpu_update.51", packages);
                Assert.Equal(26, info.TaskId);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, client.DownloadData(url + "mpu_update.51"));
                Assert.Equal(100, info.Process);
                // Each file's answer is finished with its status, so a second fetch is answered too.
                System.Net.HttpWebRequest again = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url + "mpu_update.51");
                again.Timeout = 5000;
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)again.GetResponse())
                {
                    Assert.Equal("do well", response.StatusDescription);
                }
            }

            // The worker's texts reach the start button, and its message boxes show, on the window's thread.
            VDSCore.MainForm = window; // as Program.Main sets it
            System.Threading.Thread ui = System.Threading.Thread.CurrentThread;
            bool offThread = false;
            start.TextChanged += (s, e) => offThread |= System.Threading.Thread.CurrentThread != ui;
            Timer boxes = new Timer { Interval = 50 };
            boxes.Tick += (s, e) => offThread |= Application.OpenForms.OfType<VDS.Forms.MyMessageBox2>().Any(b => b.InvokeRequired);
            boxes.Start();
            VDS.Pages.MPU.MPU.failed = true;
            Answering(() =>
            {
                while (VDSCore.ListThread.Exists(t => t.IsAlive))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            });
            boxes.Stop();
            Assert.Equal("失败", start.Text);
            Assert.False(offThread);
            Click(Field<Control>(page, "btnExit"));
            Assert.False(VDS.Pages.MPU.MPU.failed);
        }

        /// <summary>
        /// Behind the licence, its assembly number picks the files (GetProgramFileFromELC2): those of
        /// the package's assembly with that number, as software, network and data files of
        /// ../VDSCommon/ELC/bin; files of another type are left out, and another number finds none.
        /// </summary>
        [Fact]
        public void TheLicencesAssemblyPicksThePackagesFiles()
        {
            VDSCenter.AssemblyColl.Clear();
            VDSCenter.AssemblyColl["EMS#1025800#"] = new ECUAssembly { AssemblyNumber = "1025800102", AssemblyFiles = new[] { "n.bin:network", "d.bin:data", "x.bin:calibration", "s.hex:software" }.Select(x =>
            {
                VDS.Units.file file = new VDS.Units.file { filename = x.Split(':')[0] };
                file.AssignAttribute_FileType(x.Split(':')[1]);
                return file;
            }).ToArray() };
            MethodInfo pick = typeof(ReprogrammingPage).GetMethod("GetProgramFileFromELC2", BindingFlags.NonPublic | BindingFlags.Instance);
            ReprogrammingPage page = new ReprogrammingPage();
            object[] args = { new List<string>(), new List<string>(), new List<string>(), "1025800", "1025800102" };
            Assert.True((bool)pick.Invoke(page, args));
            string bin = Path.GetFullPath(Path.Combine(VDSCore.VdsExeDirectory, "..", "VDSCommon", "ELC", "bin")) + Path.DirectorySeparatorChar;
            Assert.Equal(new[] { bin + "s.hex", bin + "n.bin", bin + "d.bin" }, args.Take(3).SelectMany(x => (List<string>)x).ToArray());
            Assert.False((bool)pick.Invoke(page, new object[] { new List<string>(), new List<string>(), new List<string>(), "1025800", "1025800101" }));
        }

        /// <summary>
        /// The feature condition a flash file is matched by (matchTheFeature_And): "LHD/RHD" holds
        /// only where the feature key sets one of them (byte 1 masked F0: 10 LHD, 20 RHD).
        /// </summary>
        [Fact]
        public void AFeatureAlternativeHoldsOnlyWhereTheKeySetsOneOfIt()
        {
            System.Xml.XmlDocument fcf = new System.Xml.XmlDocument();
            fcf.LoadXml("<FeatureConversionFile><FeatureKey><FeatureGroup index='1' mask='F0' featureType='value'><Feature keyword='LHD' mask='10' /><Feature keyword='RHD' mask='20' /></FeatureGroup></FeatureKey></FeatureConversionFile>");
            MethodInfo match = typeof(ReprogrammingPage).GetMethod("matchTheFeature_And", BindingFlags.NonPublic | BindingFlags.Instance);
            ReprogrammingPage page = new ReprogrammingPage();
            Assert.True((bool)match.Invoke(page, new object[] { fcf, "LHD/RHD", "2000" }));
            Assert.False((bool)match.Invoke(page, new object[] { fcf, "LHD/RHD", "3000" }));
        }

        /// <summary>
        /// Reprogramming's flash of an engine unit that does not answer its programming session (BP12's
        /// ECM_1085_EMS_10001000; BP12.ecu has no such unit) ends in a failed status, never reaching
        /// the transfer, and the vehicle is opened again for the page.
        /// </summary>
        [Fact]
        public void AFlashOfAnUnansweringUnitEndsInAFailedStatus()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(Environment.CurrentDirectory, "..", "Diagnostic", "Simulation Script") + Path.DirectorySeparatorChar);
            string hex = Path.Combine(Path.GetTempPath(), "ECM.hex");
            File.WriteAllText(hex, ":0400000001020304F2\r\n:00000001FF\r\n");
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Reprogramming.ReprogramManager manager = new Reprogramming.ReprogramManager();
            Assert.True(manager.Initialize("BP12", new GALBERADownloadConf { strFamily = "ECM", strVariant = "1085_EMS_10001000", strFilePath = hex, strRawdataFilePath = Path.Combine(Path.GetTempPath(), "ECM.log") }));
            manager.StartDownload();
            for (DateTime end = DateTime.Now.AddSeconds(10); manager.AtDownloading() && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            {
            }
            Reprogramming.DownloadStatusOutput status = new Reprogramming.DownloadStatusOutput();
            manager.GetDownloadStatus(ref status);
            Assert.Equal(161, status.error_code);
            Assert.Equal("HEXA[1085] failed", status.description);
            Assert.Equal(0, VDSCore.MiddleWare.SAICECUBeginTransaction("EMS", "EMS_11025800").galberaResult);
            // An unknown unit has no download class.
            Assert.False(new Reprogramming.ReprogramManager().Initialize("BP12", new GALBERADownloadConf { strFamily = "ECM", strVariant = "NONE", strFilePath = hex }));
        }

        /// <summary>A group (FK byte 0 masked F0 equal 10) of the EMS being flashed and the BCM, whose part number should be bcmPart.</summary>
        private static Vehicle VehicleWithGroup(string bcmPart)
        {
            FlashGroup group = new FlashGroup { GroupID = "1", FKIndexStr = "0", FKMaskStr = "F0", FKEqualStr = "10" };
            FlashGroupFamily ems = new FlashGroupFamily { FamilyName = "EMS" };
            ems.ECUs.Add(new FlashGroupECU { ECUName = "EMS_11025800", HardwareNumbers = new List<string> { "HW1" } });
            FlashGroupFamily bcm = new FlashGroupFamily { FamilyName = "BCM" };
            bcm.ECUs.Add(new FlashGroupECU { ECUName = "BCM_11000200", PartReq = "22F191", PartRes = "62F191", PartIndex = "3", PartLength = "7", PartNumber = bcmPart });
            group.Familys.Add(ems);
            group.Familys.Add(bcm);
            Vehicle vehicle = new Vehicle();
            vehicle.FlashGroups.Add(group);
            return vehicle;
        }

        /// <summary>
        /// F3, program ECU opens the reprogramming page; its search checks the forced flash of the
        /// selected ECU's group (Vehicle.CheckFlash) with the feature key read from the vehicle.
        /// </summary>
        [Fact]
        public void ForcesTheGroupsFlashWhereAnotherEcuAnswersAnotherPartNumber()
        {
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonProgramECU);
            Assert.Equal("_programECU", ProgrammingWindow.Field<System.Windows.Forms.TabControl>(form, "myTabControlProgramming").SelectedTab.Name);
            MiddleWare mw = VDSCore.MiddleWare;
            try
            {
                Vehicle vehicle = VehicleWithGroup("1000201");
                Assert.True(vehicle.CheckFlash("EMS", "EMS_11025800", "HW1", "15AA"));
                MasterFlashGroup current = vehicle.CurrentMasterFlashGroup;
                Assert.Equal("EMS_11025800", current.MasterFlashGroupECU.ECUName);
                Assert.Equal("1000200", current.FlashGroupECUs[1].ReadPartNumber);

                // Once the forced flash has begun, the next ECU of the group is flashed in it.
                current.haveBeginFlash = true;
                Assert.True(vehicle.CheckFlash("BCM", "BCM_11000200", "", "15AA"));
                Assert.Same(current, vehicle.CurrentMasterFlashGroup);
                Assert.Equal("BCM", current.CurrentFlashGroupECU.FamilyName);

                // Same part number, FK outside the group's condition, or another hardware: no forced flash.
                Assert.False(VehicleWithGroup("1000200").CheckFlash("EMS", "EMS_11025800", "HW1", "15AA"));
                Assert.False(VehicleWithGroup("1000201").CheckFlash("EMS", "EMS_11025800", "HW1", "25AA"));
                Assert.False(VehicleWithGroup("1000201").CheckFlash("EMS", "EMS_11025800", "HW2", "15AA"));
            }
            finally
            {
                mw.GALBERACloseVehicle();
            }
        }
    }
}
