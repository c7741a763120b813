using System;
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
