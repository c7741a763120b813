using System;
using System.Reflection;
using Simulator;
using VDS.Utils;
using Xunit;

namespace VDS.Utils.Tests
{
    /// <summary>
    /// The middleware with the `simulation` setting (App.config), answered by the Simulator project from
    /// the shipped script BP12.ecu (BCM_11000200 and EMS_11025800).
    /// </summary>
    public class MiddleWareTests
    {
        static MiddleWareTests()
        {
            // The program starts in its own folder, where the startup path and the working folder
            // agree; the test host's startup path is the SDK's, so the chooser is pointed at the same
            // script folder as BackgroundSimulatorVds.
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static MiddleWare OpenBcm(MiddleWare mw = null)
        {
            mw = mw ?? new MiddleWare();
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Assert.Equal(0, mw.SAICECUBeginTransaction("BCM", "BCM_11000200").galberaResult);
            return mw;
        }

        [Fact]
        public void SendsAHexRequestToAnOpenedVehicle()
        {
            MiddleWare mw = OpenBcm(VDSCore.MiddleWare);
            GALBERAHexaResult r = mw.GALBERAHexa("BCM", "BCM_11000200", "10 03", false);
            Assert.Equal(0, r.galberaResult);
            Assert.Equal("5003003201F4", r.hexaString);
            // The dynamic reply copies the routine number of the request.
            Assert.Equal("7103700700", mw.GALBERAHexa("BCM", "BCM_11000200", "31037007").hexaString);
            Assert.Equal(0, mw.SAICECUEndTransaction("BCM", "BCM_11000200").galberaResult);
            // The CAN monitor takes the interface and gives the vehicle back.
            mw.CloseVehicleForCanMonitor();
            Assert.NotEqual(0, mw.SAICECUBeginTransaction("BCM", "BCM_11000200").galberaResult);
            mw.CloseCanMonitorDeviceOpenVehicle();
            Assert.Equal(0, mw.SAICECUBeginTransaction("BCM", "BCM_11000200").galberaResult);
            Assert.Equal(0, mw.GALBERACloseVehicle().galberaResult);
        }

        [Fact]
        public void ReadsAndClearsDtcs()
        {
            MiddleWare mw = OpenBcm();
            GALBERAReadDTCResult dtcs = mw.GALBERAReadDTC("BCM", "BCM_11000200");
            Assert.Equal(0, dtcs.galberaResult);
            Assert.Equal(new[] { "P0123", "U0100" }, Array.ConvertAll(dtcs.vecArrayDTCInfo, d => d.dtcCode.code));
            Assert.Equal("09", dtcs.vecArrayDTCInfo[0].vecArrayDTCStatus[0].raw);
            GALBERAReadSnapshotResult frame = mw.GALBERAReadSnapshot("BCM", "BCM_11000200", dtcs.vecArrayDTCInfo[0].dtcRange, dtcs.vecArrayDTCInfo[0].dtcCode.raw);
            Assert.Equal("F40D", frame.vecArraySnapshotParam[0].id);
            Assert.Equal("32", frame.vecArraySnapshotParam[0].value);
            Assert.Equal(0, mw.GALBERAClearDTC("BCM", "BCM_11000200", "dtc").galberaResult);
            Assert.Equal(0, mw.GALBERAClearALLDTC().galberaResult);
            // An ECU without DTCs gives an empty list; one that refuses the clear, an error.
            Assert.Empty(mw.GALBERAReadDTC("EMS", "EMS_11025800").vecArrayDTCInfo);
            GALBERAResult refused = mw.GALBERAClearDTC("EMS", "EMS_11025800", "dtc");
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse, refused.galberaResult);
        }

        [Fact]
        public void ReadsParameters()
        {
            MiddleWare mw = OpenBcm();
            GALBERAReadParameterResult vin = mw.GALBERAReadParameter("BCM", "BCM_11000200", "F190");
            Assert.Equal(0, vin.galberaResult);
            Assert.Equal("LSGW153E7DS123456", vin.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
            // A DID the ECU refuses.
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse, mw.GALBERAReadParameter("BCM", "BCM_11000200", "F18C").galberaResult);
            // A name is read with the request of the unit's script entry of that name (the EMS's
            // HardwareVersionNumber: 22F191); a name that none of the unit's entries has is not defined.
            Assert.Equal(0, mw.SAICECUBeginTransaction("EMS", "EMS_11025800").galberaResult);
            Assert.Equal("1025800", mw.GALBERAReadParameter("EMS", "EMS_11025800", "HardwareVersionNumber").vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined, mw.GALBERAReadParameter("BCM", "BCM_11000200", "HardwareVersionNumber").galberaResult);
        }

        [Fact]
        public void NegativeAndMissingRepliesAreErrorsWhereAsked()
        {
            MiddleWare mw = OpenBcm();
            GALBERAHexaResult negative = mw.GALBERAHexa("BCM", "BCM_11000200", "22F1AA", false);
            Assert.Equal(0, negative.galberaResult);
            Assert.Equal("7F2231", negative.hexaString);
            Assert.Equal((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse, mw.GALBERAHexa("BCM", "BCM_11000200", "22F1AA", true).galberaResult);
            // A request that the script does not answer: no response (118).
            GALBERAHexaResult silent = mw.GALBERAHexa("BCM", "BCM_11000200", "2EF1A0");
            Assert.Equal(118, silent.galberaResult);
            Assert.Equal("", silent.hexaString);
            // Ending a transaction twice: the second finds none (120).
            Assert.Equal(0, mw.SAICECUEndTransaction("BCM", "BCM_11000200").galberaResult);
            Assert.Equal(120, mw.SAICECUEndTransaction("BCM", "BCM_11000200").galberaResult);
        }

        [Fact]
        public void SecurityAccessNeedsItsSettings()
        {
            MiddleWare mw = OpenBcm();
            mw.GALBERAEnableStorageFrame();
            Assert.NotEqual(0, mw.SAICSKValidate("BCM", "BCM_11000200", "zhb").galberaResult);
            Assert.Equal(0, mw.GALBERASetSKVConf("BCM", "BCM_11000200", "zhb", 0x2ECDB585u, 4, "2701", "2702", 3).galberaResult);
            Assert.Equal(0, mw.SAICSKValidate("BCM", "BCM_11000200", "zhb").galberaResult);
            Assert.Contains(mw.GalberaMW.GALBERAGetFrame(0).frames, f => f.frame == "Tx: [BCM_11000200] 2702" + MWStub.GalberaMW.SeedKey("11223344", 0x2ECDB585u, 4, 3));
            // A seed of zeros: already unlocked, no key sent.
            mw.SAICECUBeginTransaction("EMS", "EMS_11025800");
            mw.GALBERASetSKVConf("EMS", "EMS_11025800", "zhb", true, 0x2ECDB585u, 4, "2701", "2702", 3);
            Assert.Equal(0, mw.SAICSKValidate("EMS", "EMS_11025800", "zhb").galberaResult);
        }

        [Fact]
        public void CheckResponseCompletelyTellsPositiveFromNegative()
        {
            int result = 0, error;
            CheckResponse.CheckResponseCompletely(ref result, out error, 0x27, "31037008", "7103700800");
            Assert.Equal(0, result);
            Assert.Equal(0, error);
            CheckResponse.CheckResponseCompletely(ref result, out error, 0x27, "31037008", "7F3122");
            Assert.NotEqual(0, result);
            Assert.Equal(0x27, error);
            result = 118;
            CheckResponse.CheckResponseCompletely(ref result, out error, 2, "1003", "");
            Assert.Equal(118, result);
            Assert.Equal(2, error);
        }
    }
}
