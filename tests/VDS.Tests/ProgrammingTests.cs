using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VDS.Units;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using VDS.Pages.MPU;
using VDS.ProgramAndCode;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The main window as MainWindowStartTests builds it (behind the licence agreement, accepted as a
    /// user would), with a vehicle opened on the simulator's BP12 script and scanned, so that its
    /// programming-and-coding button (F3) is on. Every class of the programming side shares it.
    /// </summary>
    internal static class ProgrammingWindow
    {
        public const string Vin = "LSGW153E7DS123456";

        /// <summary>
        /// The simulator's script; the vehicle data of BP12 is the program's own (Dataset/MG BP12, as the
        /// identification names it); the key-match and replaceable units are the shipped Data/Reprogramming/BP12's.
        /// </summary>
        static ProgrammingWindow()
        {
            typeof(Simulator.BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
            // The program's folder as the program sees it, ending with a separator (the test host's has none).
            ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain)).ApplicationBase = VDSCore.VdsExeDirectory;
        }

        /// <summary>Lets the flows the page started on their threads end, handling what they hand to the window meanwhile.</summary>
        public static void WaitForFlows()
        {
            while (VDSCore.ListThread.Exists(t => t.IsAlive))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static VDSForm Form(bool fresh = false)
        {
            return MainWindowStartTests.Form(typeof(ProgrammingWindow), fresh);
        }

        /// <summary>
        /// The vehicle as a user opens it on the shown window (as Program.Main shows it): F1, semi-automatic
        /// identification (BP12 answered by the simulator), F2, the vehicle scan, then F3.
        /// </summary>
        public static VDSForm Identify()
        {
            VDSForm f = MainWindowStartTests.Form(typeof(ProgrammingWindow), show: true);
            VDSCore.MainForm = f;
            VDSCenter.Read_type = string.Empty; // as at the program's start (another test's read stays in it)
            MainWindowStartTests.IdentifyTheVehicle(f, true);
            Press(f, "myButtonProgramAndCode");
            return f;
        }

        /// <summary>Presses the window's button as a user would (nothing happens when it is off).</summary>
        public static void Press(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>Presses the button; each dialog it opens meanwhile is answered by the button answer gives, or closed. Returns the dialogs' types.</summary>
        public static List<string> Answer(Control form, string name, Func<Form, Button> answer)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(o => o.Modal && o.Visible && !(o is VDS.Forms.MyMessageBox3) && o.GetType().Name != "AutomaticIdentifyForm").ToList())
                {
                    shown.Add(open.GetType().Name);
                    Button button = answer(open);
                    if (button != null)
                    {
                        button.PerformClick();
                    }
                    else
                    {
                        open.Close();
                    }
                }
            };
            timer.Start();
            Press(form, name);
            timer.Stop();
            return shown;
        }

        /// <summary>A click as the user's: the control's own Click handlers (the window is not shown in the test host).</summary>
        public static void Click(Control button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
        }

        /// <summary>Opens the vehicle (its units answered from BP12.ecu), marks it scanned and clicks F3 and then the group's button.</summary>
        public static VDSForm Open(Vehicle vehicle, Func<VDSForm, Control> groupButton)
        {
            VDSForm form = Form();
            VDSCore.MainForm = null; // the window is not the program's: dialogs show on the thread that opens them
            VDSCenter.Vehicle = vehicle;
            VDSCore.VehicleBase = vehicle;
            new Dataset(vehicle.DisplayModel, vehicle.InternalModel);
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            VDSCenter.OpenVehicle = true;
            vehicle.Scaned = true;
            Assert.True(form.myButtonProgramAndCode.Enabled);
            Click(form.myButtonProgramAndCode);
            Click(groupButton(form));
            return form;
        }

        /// <summary>A vehicle whose BCM (BCM_11000200) holds the key-match data, named as the identification names it.</summary>
        public static Vehicle WithBcm(string internalModel, string processFlow = "")
        {
            Vehicle vehicle = new Vehicle { InternalModel = internalModel, ActualModel = internalModel, DisplayModel = "MG " + internalModel };
            Family bcm = new Family("BCM", Point.Empty, Size.Empty, Size.Empty);
            bcm.ActionEcu = new ECU { Name = "BCM_11000200", Family = bcm };
            bcm.ProgrammingInfo.ECUKeyMatchInfo = new ECUKeyMatchInfo
            {
                ECUName = "BCM_11000200",
                KeyNumbers = 5,
                ProcessFlow = processFlow,
                SecurityProperty = new SecurityProperty { Name = "BCM_KEY", SeedLength = 4, ReqSeed = "2701", SendKey = "2702" }
            };
            bcm.ActionEcu.Parameter = "F191";
            bcm.ActionEcu.HardwareNumber = "1000200";
            Family ems = new Family("EMS", Point.Empty, Size.Empty, Size.Empty);
            ems.ActionEcu = new ECU { Name = "EMS_11025800", Family = ems, Parameter = "F191", HardwareNumber = "1025800" };
            // Replaceable units: bit 0 of the state byte (22C001) is set in a learnt unit (BP12.ecu: a new BCM, the fitted EMS).
            bcm.ProgrammingInfo.ECUReplaceInfos = new List<ECUReplaceInfo> { Replace("BCM_11000200", false) };
            ems.ProgrammingInfo.ECUReplaceInfos = new List<ECUReplaceInfo> { Replace("EMS_11025800", true) };
            vehicle.Pro2FamilysDic["UDS"] = new List<Family> { bcm, ems };
            return vehicle;
        }

        private static ECUReplaceInfo Replace(string ecuName, bool learntWhenSet)
        {
            return new ECUReplaceInfo
            {
                ECUName = ecuName,
                HardwareNumber = new HashSet<string>(),
                SecurityProperty = new SecurityProperty { Name = "ECUR", Logic = true, SeedLength = 4, ReqSeed = "2701", SendKey = "2702" },
                ECUCheckState = new ECUCheckState { Logic = true, Req = "22C001", Res = "62C001", Index = 3, Mask = 1, New = learntWhenSet }
            };
        }
    }

    /// <summary>
    /// The programming side of the main program: configuration (feature key to features, the
    /// units' VIN and key judged), the MPU update's file server, and the key, remote and
    /// replacement flows up to their authorisation checks.
    /// </summary>
    public class ProgrammingTests
    {
        /// <summary>Brinetra.GALBERA.SMCS's sample dataset (750), where Data/PathConfig.xml names the dataset folder.</summary>
        private static void UseSampleDataset()
        {
            string source = Path.Combine(Environment.CurrentDirectory, "..", "..", "..", "Brinetra.GALBERA.SMCS.Tests", "Data", "750");
            string target = Path.Combine(VDSCore.VdsExeDirectory, "Dataset", "750");
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
        }

        [Fact]
        public void DecodesAFeatureKeyIntoTheVehiclesFeatures()
        {
            UseSampleDataset();
            // 05: left-hand drive and sunroof; 0002: automatic gearbox.
            FeatureKeyParser parser = new FeatureKeyParser("050002", "750");
            Assert.Equal("LHD", parser.FeatureDictionary["001"]);
            Assert.Equal("SUNROOF", parser.FeatureDictionary["010"]);
            Assert.Equal("AUTOMATIC", parser.FeatureDictionary["021"]);
            Assert.False(parser.FeatureDictionary.ContainsKey("011"));
        }

        [Fact]
        public void WritesEachCodedUnitsBlocksForAFeatureKey()
        {
            UseSampleDataset();
            CBrinetraSAICSMCSWrapper smcs = CBrinetraSAICSMCSWrapper.Instance();
            smcs.SMCSSetup(Path.Combine(VDSCore.VdsExeDirectory, "Dataset", "750") + "\\");
            smcs.CreateConfigFromKey("050002", "LSJA0000000000001", "tempConfig.xml");
            System.Xml.XmlDocument config = new System.Xml.XmlDocument();
            config.Load(Path.Combine(VDSCore.VdsExeDirectory, "tempConfig.xml"));
            System.Xml.XmlNode gearbox = config.SelectSingleNode("/VehicleConfigData/ECU[@Name='BCM']/DataBlock[@BlockNo='DE00']");
            Assert.Equal("0200", gearbox.Attributes["DataBytes"].Value);
            Assert.Equal("0300", gearbox.Attributes["Mask"].Value);
            Assert.Equal("true", gearbox.Attributes["ReadFirst"].Value);
            Assert.Equal("04", config.SelectSingleNode("/VehicleConfigData/ECU[@Name='BCM']/DataBlock[@BlockNo='DE01']").Attributes["DataBytes"].Value);
            Assert.Equal("F190", config.SelectSingleNode("/VehicleConfigData/ECU[@Name='BCM']/Vin").Attributes["BlockNo"].Value);
        }

        /// <summary>
        /// F1, F2, F3, configuration, Read: the units' VIN and feature key are read and judged ("a1": all
        /// agree). The page then stops at the key-list check (VDSCenter._keyList, which nothing fills) with
        /// its message: update and save stay off, the window is free again. Personalization stays off for
        /// every vehicle (F3 turns it off).
        /// </summary>
        [Fact]
        public void ReadsTheVehiclesConfigurationFromItsUnits()
        {
            VDSForm form = ProgrammingWindow.Identify();
            Assert.False(form.myButtonPersionalization.Enabled);
            ProgrammingWindow.Press(form, "myButtonConfiguration");
            List<string> shown = ProgrammingWindow.Answer(form, "btnConfigureRead", open => null);
            Assert.Equal(new[] { "MyMessageBox7" }, shown);
            Assert.Equal("a1", VDSCenter.Read_type);
            Assert.Equal(ProgrammingWindow.Vin, VDSCenter.Temp_Vin_List["BCM"]);
            Assert.False(ProgrammingWindow.Field<Control>(form, "btnConfigureUpdate").Enabled);
            Assert.False(ProgrammingWindow.Field<Control>(form, "btnConfigureSave").Enabled);
            Assert.True(form.btnConfigureRead.Enabled && form.Enabled);
        }

        /// <summary>
        /// F3, configuration, Import: the file chosen is decoded by the authorisation (in force), which
        /// refuses one it did not issue: the program says so and the table is left. What runs behind it
        /// fills the table from the file's key and VIN.
        /// </summary>
        [Fact]
        public void ImportsAConfigurationOnlyThroughItsAuthorisation()
        {
            VDSForm form = ProgrammingWindow.Identify();
            ProgrammingWindow.Press(form, "myButtonConfiguration");
            string file = Path.Combine(Path.GetTempPath(), ProgrammingWindow.Vin + "_1_R.con");
            File.WriteAllText(file, "<Accredit><Decrypt>2</Decrypt><FeatureKey>050002</FeatureKey><VIN>" + ProgrammingWindow.Vin + "</VIN></Accredit>");
            List<string> shown = ProgrammingWindow.Answer(form, "btnConfigureImport", open =>
            {
                (open as VDS.Forms.ImportMessageBox)?.Choose(file);
                return null;
            });
            Assert.Equal(new[] { "ImportMessageBox", "MyMessageBox2" }, shown);
            TextBox key = form.configurationPage1.myTableTable.Controls.OfType<TextBox>().Single(t => t.Name == "txtFK");
            Assert.Equal(string.Empty, key.Text);
            Assert.False(ProgrammingWindow.Field<Control>(form, "btnConfigureSave").Enabled);

            VDS.ProgramAndCode2.ConfigurationPublic.FillConfigurationTableByFKNew(form.configurationPage1.myTableTable, VDSCenter.Vehicle.DisplayModel, "050002", ProgrammingWindow.Vin);
            TextBox vin = form.configurationPage1.myTableTable.Controls.OfType<TextBox>().Single(t => t.Name == "txtVin");
            Assert.Equal(new[] { "050002", ProgrammingWindow.Vin }, new[] { key.Text, vin.Text });
            key.Text = vin.Text = string.Empty; // the window shared with the other tests as it was

        }

        /// <summary>
        /// F3, configuration, Save after a read (the save button's own handler: the read stops at the
        /// key-list check): the key in the table is coded by the configuration library (Brinetra.GALBERA.SMCS, its FIT
        /// file under SMCSFITFile) into the unit's blocks, which are written where they differ.
        /// </summary>
        [Fact]
        public void SavesTheConfigurationToTheVehiclesUnits()
        {
            Vehicle vehicle = ProgrammingWindow.WithBcm("BP12");
            // The save scans the family again for its unit (read with the RTD access).
            ECU bcm = vehicle.Pro2FamilysDic["UDS"][0].ActionEcu;
            bcm.SecurityAccess.Properties.Add(new SecurityProperty { Name = "RTD", SeedLength = 4, ReqSeed = "2701", SendKey = "2702" });
            bcm.HardwareNumberList.Add(bcm.HardwareNumber);
            vehicle.Pro2FamilysDic["UDS"][0].EcuList.Add(bcm);
            VDSForm form = ProgrammingWindow.Open(vehicle, f => f.myButtonConfiguration);
            List<string> shown = new List<string>();
            Timer close = new Timer { Interval = 300 };
            close.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && !(f is LicenseForm) && !(f is VDS.Forms.MyMessageBox3) && f.GetType() != typeof(Form)).ToList())
                {
                    shown.Add(open.GetType().Name);
                    open.Close();
                }
            };
            close.Start();
            // The scan page's family buttons, which a scan lays out, show the unit's state.
            object families = typeof(VDS.Pages.VehicleScanPage).GetProperty("FamilyList").GetValue(ProgrammingWindow.Field<object>(ProgrammingWindow.Field<object>(form, "vehicleScanPage_Total1"), "vehicleScanPage1"));
            foreach (string family in new[] { "BCM", "EMS" })
            {
                families.GetType().GetProperty("Item").SetValue(families, Activator.CreateInstance(families.GetType().GetGenericArguments()[1]), new object[] { family });
            }
            ProgrammingWindow.Click(form.btnConfigureRead);
            Assert.Equal("a1", VDSCenter.Read_type);
            // The key typed into the table's key box (which the page lays out when it is shown).
            TextBox key = form.configurationPage1.myTableTable.Controls.OfType<TextBox>().FirstOrDefault(t => t.Name == "txtFK");
            if (key == null)
            {
                form.configurationPage1.myTableTable.Controls.Add(key = new TextBox { Name = "txtFK" });
            }
            key.Text = "050002".PadRight(40, '0'); // the dataset's 20-byte key
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(form, "btnConfigureSave"));
            ProgrammingWindow.WaitForFlows();
            close.Stop();
            object save = typeof(VDSForm).Assembly.GetType("VDS.ProgramAndCode.SaveConfig").GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            System.Xml.XmlDocument result = ProgrammingWindow.Field<System.Xml.XmlDocument>(save, "xmlResult");
            Assert.Contains("WriteResultForm", shown);
            // DE00 (read first, FF00 kept): 05 00 with the gearbox field (0300) set to automatic (0200); DE01 already holds the sunroof.
            Assert.Equal("2EDE000600", result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE00']/WriteStatus").Attributes["writeReq"].Value);
            Assert.Null(result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE01']/WriteStatus"));
        }

        /// <summary>
        /// F3, configuration, Update after a read: the editor opens on the vehicle's features and,
        /// confirmed, the modification request (the chosen key, the VIN) is exported to the folder
        /// chosen, encoded for the authorisation that the program asks for it.
        /// </summary>
        [Fact]
        public void ExportsTheModifiedConfigurationAsARequest()
        {
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonConfiguration);
            string folder = Path.Combine(Path.GetTempPath(), "h37-modify");
            Directory.CreateDirectory(folder);
            foreach (string old in Directory.GetFiles(folder))
            {
                File.Delete(old);
            }
            List<string> shown = new List<string>();
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && !(f is LicenseForm)).ToList())
                {
                    shown.Add(open.GetType().Name);
                    if (open is VDSUI.Forms.Main)
                    {
                        ((VDSUI.Forms.Main)open).Confirm();
                    }
                    else if (open is VDS.Forms.ExportMessageBox)
                    {
                        ((VDS.Forms.ExportMessageBox)open).Choose(folder, "sunroof");
                    }
                    else
                    {
                        open.Close();
                    }
                }
            };
            answer.Start();
            ProgrammingWindow.Click(form.btnConfigureRead);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(form, "btnConfigureUpdate"));
            answer.Stop();
            Assert.Contains("Main", shown);
            string request = Assert.Single(Directory.GetFiles(folder));
            Assert.EndsWith("_R.con", request);
            Assert.NotEmpty(File.ReadAllBytes(request));
        }

        /// <summary>
        /// The ECU replacement's configuration write, which runs behind its authorisation: the
        /// named family's unit (the BCM taken, no rescan) gets the key's blocks where they differ.
        /// The simulated unit keeps its block (22DE00 answers 0500), so the check read after the
        /// write disagrees and the write is reported failed.
        /// </summary>
        [Fact]
        public void ReplacementWritesTheConfigurationToTheNamedUnit()
        {
            ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonReplaceECU);
            System.Xml.XmlDocument result;
            Assert.False(ConfigurationManage.GetWriteFeatureKeyAndVIN("MG BP12", "BCM", "050002".PadRight(40, '0'), string.Empty, out result));
            Assert.Equal("2EDE000600", result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE00']/WriteStatus").Attributes["writeReq"].Value);
            Assert.Null(result.SelectSingleNode("/Vehicle/ECU[@name='BCM']/Configure/DataBlock[@blockNo='DE01']/WriteStatus"));
        }

        [Fact]
        public void ReadsNoConfigurationWithoutAnyUnitsVin()
        {
            string vin, fk;
            Dictionary<string, string> fks, vins;
            Assert.Equal("D", ReadConfig.Instance().Readconfig("XX99", out vin, out fk, out fks, out vins));
            Assert.Equal("D", VDSCenter.Read_type);
            Assert.Equal(string.Empty, vin);
            Assert.Empty(ConfigAndCode.Instance().GetVinForConfigure(vins));
        }

        [Fact]
        public void ReadsItsSettingsFromTheProgramsIniFile()
        {
            Assert.Equal("00,FF", ReadNULLconfig.Instance().GetConfig("FKNULL", "VINConfiguration"));
            Assert.False(Convert.ToBoolean(ReadNULLconfig.Instance().GetConfig("skip", "SKIPFlash")));
            Assert.Equal(string.Empty, ReadNULLconfig.Instance().GetConfig("NOSUCHKEY", "RTD"));
        }
    }
}
