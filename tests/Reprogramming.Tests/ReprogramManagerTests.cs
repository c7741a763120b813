using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Reprogramming;
using Simulator;
using Xunit;

namespace Reprogramming.Tests
{
    /// <summary>
    /// Downloads through ReprogramManager as the reprogramming page does, over VDSCore.MiddleWare
    /// answered by the simulation script EP11.ecu; flash.s19 (S-records) and flash.hex (Intel HEX)
    /// hold the same two blocks (0x10000, 40 bytes; 0x20000, 8 bytes); flash2.hex one more (0x30000, 4 bytes).
    /// </summary>
    public class ReprogramManagerTests
    {
        static ReprogramManagerTests()
        {
            // The test host's startup path is the SDK's: the chooser is pointed at the script folder.
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static GALBERADownloadConf Conf(string family, string variant, string files)
        {
            return new GALBERADownloadConf { strFamily = family, strVariant = variant, strFilePath = files, strPartNumber = "1234567801", strRawdataFilePath = Path.GetTempFileName() };
        }

        /// <summary>Starts the download and polls its status until it ends (error or above 100).</summary>
        private static DownloadStatusOutput Download(string family, string variant, string file = "flash.s19", string vehicle = "EP11")
        {
            ReprogramManager manager = new ReprogramManager();
            Assert.True(manager.Initialize(vehicle, Conf(family, variant, Path.GetFullPath(file) + "@#$@#$PN:1234")));
            Assert.Equal(1, manager.StartDownload());
            DownloadStatusOutput status = default(DownloadStatusOutput);
            for (int i = 0; i < 300 && status.error_code == 0 && status.propotion <= 100; i++)
            {
                Thread.Sleep(100);
                manager.GetDownloadStatus(ref status);
            }
            Assert.Equal(1, manager.CancelDownload());
            return status;
        }

        [Theory]
        [InlineData("flash.s19")]
        [InlineData("flash.hex")]
        public void FlashesAHexFileWithStatusTo101(string file)
        {
            DownloadStatusOutput status = Download("VCU_1002", "VCU_11005000_PG1002", file);
            Assert.Equal(0, status.error_code);
            Assert.Equal(101, status.propotion);
            Assert.Equal("Congratulations! All transferring succeed", status.description);
        }

        [Fact]
        public void SteeringLockErasesEachFileAndChecksTheSpanOfAll()
        {
            // two files: the second path is taken relative to the test folder
            DownloadStatusOutput status = Download("ESC_1002", "ESCL_11002100", "flash.hex@#$flash2.hex", "IP22EU");
            Assert.Equal(0, status.error_code);
            Assert.Equal(101, status.propotion);
        }

        [Fact]
        public void InitializeRefusesAnUnknownEcuClassOrNoFile()
        {
            Assert.False(new ReprogramManager().Initialize("EP11", Conf("VCU_1002", "VCU_99999999", "flash.s19")));
            Assert.False(new ReprogramManager().Initialize("EP11", Conf("VCU_1002", "VCU_11005000_PG1002", "@#$PN:1234")));
        }

        [Fact]
        public void RefusedDownloadRequestEndsWithTheEcuReason()
        {
            DownloadStatusOutput status = Download("PMU_1002", "PMU_11004600_PG1002");
            // 6: ProgKeyCode.eXO_ProgCode_ErrInvalidHexFile, the code of the download request step.
            Assert.Equal(6, status.error_code);
            Assert.Equal("Unknown download service request error", status.description);
            Assert.Equal(0, status.propotion);
        }

        [Fact]
        public void RefusedEraseEndsTheDownload()
        {
            DownloadStatusOutput status = Download("EMS", "EMS_11025800", vehicle: "MG3SW");
            Assert.Equal(-1, status.error_code);
            Assert.Equal("clear memory failed", status.description);
        }

        [Fact]
        public void RefusedKeyEndsTheDownload()
        {
            DownloadStatusOutput status = Download("GW_1002", "GW_11004400_PG1002");
            Assert.NotEqual(0, status.error_code);
            Assert.Equal("Validate seed key failed!", status.description);
        }
    }
}
