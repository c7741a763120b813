using System;
using System.IO;
using System.Reflection;
using GALBERA.VDS.Bussiness.Active;
using Simulator;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The program's centre (VDSCenter) and the ECU unit as the pages use them; the ECU through the
    /// middleware with the `simulation` setting, answered from Simulator's shipped script BP12.ecu.
    /// </summary>
    public class VDSCenterTests
    {
        static VDSCenterTests()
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

        /// <summary>The configuration write's merge: the current value's bits outside the mask, and the data's.</summary>
        private static string Merge(string current, string mask, string data)
        {
            string notMask = VDSCenter.HexSec2Opposite(VDSCore.HexStr2Sec(mask));
            string kept = VDSCenter.SecAndSec(current, VDSCenter.HexStr2Sixteen(notMask));
            return VDSCenter.HexStr2Sixteen(VDSCenter.HexSecAddSec(VDSCore.HexStr2Sec(kept), VDSCore.HexStr2Sec(data)));
        }

        [Fact]
        public void MergesAConfigurationValueUnderItsMask()
        {
            Assert.Equal("A3", Merge("A5", "0F", "03"));
            Assert.Equal("12F4", Merge("1234", "00FF", "00F4"));
            // Leading zeros are lost; the caller pads the value back to its size.
            Assert.Equal("5", Merge("05", "F0", "00"));
        }

        [Fact]
        public void ConvertsBetweenTextAndHexBytes()
        {
            Assert.Equal("4C534A", VDSCenter.HexASCIIStr2Sixteen("LSJ"));
            Assert.Equal("4c534a", VDSCenter.Str2Hex("LSJ"));
            Assert.Equal("LSJ", VDSCenter.HexSext2ASCII("4C534A"));
            Assert.Equal(26, VDSCenter.HexStr2Dec("1A"));
        }

        [Fact]
        public void WidensTextButKeepsItsControlCharacters()
        {
            string wide = FontHelper.ToFullBC("VIN 1\r\n2\t");
            Assert.Equal("\uFF36\uFF29\uFF2E\u3000\uFF11\r\n\uFF12\t", wide);
            Assert.Equal("VIN 1\r\n2\t", wide.ToDepartBC());
        }

        [Fact]
        public void ReadsBase32InjectorDigits()
        {
            Assert.Equal(31, VDSCenter.get32To10("v"));
            Assert.Equal(-1, VDSCenter.get32To10("W"));
            Assert.Equal("V", VDSCenter.get10To32(31));
        }

        [Fact]
        public void NoActivatedAccountIsNotValid()
        {
            Assert.False(File.Exists(ActiveInterface.AccountFile));
            Assert.Null(VDSCenter.CurrentActiveAccount());
            Assert.False(VDSCenter.CheckCurrentAccountVaild());
        }

        [Fact]
        public void UnlocksAnEcuWithItsSecurityProperty()
        {
            MiddleWare mw = VDSCore.MiddleWare;
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Assert.Equal(0, mw.SAICECUBeginTransaction("BCM", "BCM_11000200").galberaResult);
            ECU ecu = new ECU { Name = "BCM_11000200", Family = new NamedFamily("BCM") };
            SecurityProperty sp = new SecurityProperty { Name = "DTC", Logic = true, SeedLength = 4, ReqSeed = "2701", SendKey = "2702", AlgorithmNum = 3 };
            ecu.SecurityAccess.Properties.Add(sp);
            // Known by its name only and not registered yet: refused, also after the retries.
            Assert.False(ecu.SetSeedKey(new SecurityProperty { Name = "DTC" }, 2, 10));
            ecu.SetSecurityProperty();
            Assert.True(ecu.SetSeedKey(sp));
            Assert.True(ecu.SetSeedKey("DTC"));
            Assert.False(ecu.SetSeedKey("IOC"));
            mw.SAICECUEndTransaction("BCM", "BCM_11000200");
            mw.GALBERACloseVehicle();
        }
    }
}
