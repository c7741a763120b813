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
        static ProgrammingWindow()
        {
            typeof(Simulator.BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        public static VDSForm Form()
        {
            if (VDSCenter.VDSForm == null)
            {
                Timer accept = new Timer { Interval = 200 };
                accept.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is LicenseForm)
                        {
                            open.Controls.OfType<Button>().First(b => b.Name == "buttonAccept").PerformClick();
                        }
                    }
                };
                accept.Start();
                new VDSForm();
                accept.Stop();
            }
            return VDSCenter.VDSForm;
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
            VDSCenter.Vehicle = vehicle;
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            VDSCenter.OpenVehicle = true;
            vehicle.Scaned = true;
            Assert.True(form.myButtonProgramAndCode.Enabled);
            Click(form.myButtonProgramAndCode);
            Click(groupButton(form));
            return form;
        }

        /// <summary>A vehicle whose BCM (BCM_11000200) holds the key-match data.</summary>
        public static Vehicle WithBcm(string internalModel, string processFlow = "")
        {
            Vehicle vehicle = new Vehicle { InternalModel = internalModel, ActualModel = internalModel, DisplayModel = internalModel };
            Family bcm = new Family("BCM", Point.Empty, Size.Empty, Size.Empty);
            bcm.ActionEcu = new ECU { Name = "BCM_11000200", Family = bcm };
            bcm.ProgrammingInfo.ECUKeyMatchInfo = new ECUKeyMatchInfo
            {
                ECUName = "BCM_11000200",
                KeyNumbers = 5,
                ProcessFlow = processFlow,
                SecurityProperty = new SecurityProperty { Name = "BCM_KEY", SeedLength = 4, ReqSeed = "2701", SendKey = "2702" }
            };
            vehicle.Pro2FamilysDic["UDS"] = new List<Family> { bcm };
            return vehicle;
        }
    }

    /// <summary>
    /// The programming side of the main program: configuration (feature key to features, the
    /// units' VIN and key judged), the MPU update's file server, and the key, remote and
    /// replacement flows up to their authorisation checks.
    /// </summary>
    public class ProgrammingTests
    {
        /// <summary>043's sample dataset (750), where Data/PathConfig.xml names the dataset folder.</summary>
        private static void UseSampleDataset()
        {
            Directory.CreateDirectory(Path.Combine(VDSCore.VdsExeDirectory, "Data"));
            File.WriteAllText(Path.Combine(VDSCore.VdsExeDirectory, "Data", "PathConfig.xml"),
                "<Root><Dataset directory=\"Dataset/\" /><SMCS directory=\"Dataset/\" /></Root>");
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

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void MpuServesItsUpdateFilesOverHttp()
        {
            MPUPPFControl.LocalHostIP = IPAddress.Loopback;
            MPUPPFControl.HttpPort = FreePort();
            string file = Path.Combine(Path.GetTempPath(), "mpu_update.51");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });
            MPUFileInfo info = new MPUFileInfo { FilePath = file, Filename = "mpu_update.51", Port = MPUPPFControl.HttpPort, Process = -1 };
            HttpServerClass server = new HttpServerClass(new List<MPUFileInfo> { info });
            server.Start();
            string baseUrl = "http://127.0.0.1:" + MPUPPFControl.HttpPort + "/";
            using (WebClient client = new WebClient())
            {
                string packages = null;
                for (int i = 0; i < 50 && packages == null; i++)
                {
                    try
                    {
                        // The MPU posts its task; the last two characters are the task id in hex.
                        packages = client.UploadString(baseUrl, "task1A");
                    }
                    catch (WebException)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                Assert.Contains("\"ModuleID\": \"51\"", packages);
                Assert.Contains(baseUrl + "mpu_update.51", packages);
                Assert.Equal(26, info.TaskId);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, client.DownloadData(baseUrl + "mpu_update.51"));
                Assert.Equal(100, info.Process);
            }
        }
    }
}
