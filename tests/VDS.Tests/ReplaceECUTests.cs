using System;
using System.Reflection;
using Simulator;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The ECU replacement page's reads of the fitted unit (ECU.ReadCurrentHardware / Verify),
    /// through the middleware answered from 054's script BP12.ecu.
    /// </summary>
    public class ReplaceECUTests
    {
        static ReplaceECUTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private class NamedFamily : FamilyBase
        {
            public NamedFamily(string familyName)
            {
                name = familyName;
            }
        }

        [Fact]
        public void ReadsAndVerifiesTheFittedUnitsHardwareNumber()
        {
            MiddleWare mw = VDSCore.MiddleWare;
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
            try
            {
                ECU ecu = new ECU { Name = "BCM_11000200", Family = new NamedFamily("BCM"), Parameter = "F191", HardwareNumber = "1000200" };
                int needToMainFrom;
                Assert.Equal("1000200", ecu.ReadCurrentHardware(out needToMainFrom));
                Assert.Equal(0, needToMainFrom);
                Assert.True(ecu.Verify());
                // Another unit's number, or a parameter the unit refuses, does not verify.
                ecu.HardwareNumber = "1000300";
                Assert.False(ecu.Verify());
                ecu.Parameter = "F1A0";
                Assert.Equal("", ecu.ReadCurrentHardware(out needToMainFrom));
                Assert.Equal(1, needToMainFrom);
            }
            finally
            {
                mw.GALBERACloseVehicle();
            }
        }
    }
}
