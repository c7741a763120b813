using System;
using System.Reflection;
using Simulator;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Core.Tests
{
    /// <summary>
    /// VDS.Core's GenericEcu over the middleware, answered by the Simulator project from the shipped script
    /// BP12.ecu (`simulation` set in App.config).
    /// </summary>
    public class GenericEcuTests
    {
        static GenericEcuTests()
        {
            // The test host's startup path is the SDK's; the program's is its own folder, which
            // is also the working folder that BackgroundSimulatorVds reads the script under.
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static GenericEcu Bcm()
        {
            return new GenericEcu(new MiddleWare())
            {
                VehicleName = "BP12",
                FamilyName = "BCM",
                Variant = "BCM_11000200",
                Security = new SecurityProperty { Name = "BCM_Level1", Logic = true, SeedLength = 4, ReqSeed = "2701", SendKey = "2702", AlgorithmNum = 3 }
            };
        }

        [Fact]
        public void RunsARoutineOnTheBcm()
        {
            GenericEcu bcm = Bcm();
            Assert.Equal(0, bcm.GALBERAOpenVehicle().galberaResult);
            Assert.True(bcm.Connect());
            string response;
            Assert.True(bcm.HexaExp("22F190", out response));
            Assert.Equal("62F1904C53475731353345374453313233343536", response);
            Assert.True(bcm.SecurityAccess(false));
            Assert.Equal(new[] { "P0123", "U0100" }, Array.ConvertAll(bcm.ReadDTC(false).vecArrayDTCInfo, d => d.dtcCode.code));
            Assert.Equal(0, bcm.ClearDTC());
            Assert.Equal("LSGW153E7DS123456", bcm.GALBERAReadParameter("F190").vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
            Assert.True(bcm.Disconnect());
            Assert.Equal(0, bcm.GALBERACloseVehicle().galberaResult);
        }

        [Fact]
        public void HexaExpTellsNegativeRepliesFromFailedCalls()
        {
            GenericEcu bcm = Bcm();
            bcm.GALBERAOpenVehicle();
            bcm.Connect();
            string response;
            Assert.False(bcm.HexaExp("22F1AA", out response));
            Assert.Equal("7F2231", response);
            Assert.Null(bcm.HexaExp("22F1AA", out response, true));
            Assert.Null(bcm.HexaExp("2EF1A0"));
            // Disconnecting twice: the transaction is gone.
            Assert.True(bcm.Disconnect());
            Assert.False(bcm.Disconnect());
        }

        [Fact]
        public void ConnectNeedsAnOpenedVehicle()
        {
            Assert.False(Bcm().Connect());
        }
    }
}
