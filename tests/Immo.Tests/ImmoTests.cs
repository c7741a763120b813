using System;
using System.Linq;
using System.Reflection;
using Immo;
using Simulator;
using VDS.Utils;
using Xunit;

namespace Immo.Tests
{
    /// <summary>
    /// The immobiliser pairing as the replace-ECU page runs it (ImmoManager on the vehicle's
    /// internal model, then GALBERAImmoSync), over VDSCore.MiddleWare answered by the simulation
    /// script BP12.ecu (`simulation` in App.config).
    /// </summary>
    public class ImmoTests
    {
        static ImmoTests()
        {
            // The test host's startup path is the SDK's: the chooser is pointed at the script folder.
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static GALBERAImmoECUConf Unit(string family, string name)
        {
            return new GALBERAImmoECUConf
            {
                FamilyTar = family, NameTar = name, PINTar = "1234", VINTar = "LSGW153E7DS123456", FKTar = "FK",
                SAConf = new ECUSAConf { strSeedCommand = "2701", strKeyCommand = "2702", iSeedLength = 4, iAlgrithmNumber = 3 }
            };
        }

        private static GALBERAResult Sync(ImmoType type, string bcm = "BCM_11000200", string ems = "EMS_11025800", bool open = true)
        {
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (open)
            {
                Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
            }
            ImmoManager manager = new ImmoManager();
            Assert.True(manager.Initialize("BP12"));
            GALBERAImmoSyncConf conf = new GALBERAImmoSyncConf { BCM = Unit("BCM", bcm), EMS = Unit("EMS", ems), ImmoValue = type };
            GALBERAResult result = manager.GALBERAImmoSync(conf);
            // Every flow ends both transactions, whatever its outcome.
            Assert.NotEqual(0, VDSCore.MiddleWare.SAICECUEndTransaction("BCM", bcm).galberaResult);
            Assert.NotEqual(0, VDSCore.MiddleWare.SAICECUEndTransaction("EMS", ems).galberaResult);
            return result;
        }

        [Theory]
        [InlineData(ImmoType.BNEN, "3101AE061234")]
        [InlineData(ImmoType.BNEO, "3101AE071234")]
        [InlineData(ImmoType.BOEN, "3101AE061234")]
        public void PairsBcmAndEms(ImmoType type, string emsRoutine)
        {
            VDSCore.MiddleWare.GALBERAEnableStorageFrame();
            VDSCore.MiddleWare.GalberaMW.GALBERAClearFrame(0);
            GALBERAResult result = Sync(type);
            Assert.Equal(0, result.galberaResult);
            Assert.Equal("Routine successfully completed", result.message);
            string[] frames = VDSCore.MiddleWare.GalberaMW.GALBERAGetFrame(0).frames.Select(f => f.frame).ToArray();
            Assert.Contains("Tx: [EMS_11025800] " + emsRoutine, frames);
            if (type == ImmoType.BNEN)
            {
                // A new BCM gets a new cipher key: 16 characters, digits and letters in turn.
                Assert.Contains(frames, f => System.Text.RegularExpressions.Regex.IsMatch(f, "^Tx: \\[BCM_11000200\\] 2ECF12([0-9][A-F]){8}$"));
            }
        }

        [Fact]
        public void ReportsTheFailingStep()
        {
            // A BCM routine that ends with a status of its table: that status and its text.
            GALBERAResult routine = Sync(ImmoType.BOEN, bcm: "BCM_11000201");
            Assert.Equal(2, routine.galberaResult);
            Assert.Equal("1949", routine.message);
            // An EMS that does not answer: the step's code.
            GALBERAResult silent = Sync(ImmoType.BNEN, ems: "EMS_11025801");
            Assert.Equal(42, silent.galberaResult);
            Assert.Equal("EMS: write PIN failed", silent.message);
            // EMS_13000692 takes the BP1x flow, whose requests this BCM does not answer.
            GALBERAResult bp1x = Sync(ImmoType.BNEN, ems: "EMS_13000692");
            Assert.Equal(0xA2, bp1x.galberaResult);
            Assert.Equal("GIM: writing PIN failed", bp1x.message);
            // No vehicle open: the BCM transaction is refused and nothing is sent.
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_vehicleNotOpen, Sync(ImmoType.BNEO, open: false).galberaResult);
        }

        [Fact]
        public void LoadsOnlyKnownVehicles()
        {
            Assert.False(new ImmoManager().Initialize("XX99"));
            Assert.False(new ImmoManager().Initialize("bp12"));
        }
    }
}
