using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Simulator;
using VDS.Dico;
using VDS.Pages_Shortcut;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The key match page's read, on a BP12 answered by 054's script BP12.ecu (BCM_11000200:
    /// keys 1, 2 and 5 paired, key 2 in use and activated).
    /// </summary>
    public class KeyMatchTests
    {
        static KeyMatchTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static void OpenVehicle(string internalModel, string processFlow = "")
        {
            Vehicle vehicle = new Vehicle { InternalModel = internalModel };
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
            VDSCenter.Vehicle = vehicle;
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
        }

        [Fact]
        public void ReadsThePairedKeysAndTheKeyInUse()
        {
            OpenVehicle("IS12_18T");
            using (KeyMatch page = new KeyMatch())
            {
                page.KeyRead();
            }
            List<string> states = (List<string>)typeof(KeyMatch).GetField("stateListForAP11", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string key = "#" + VdsString.GetVdsString(269);
            Assert.Equal(new List<string>
            {
                "1" + key + "," + VdsString.GetVdsString(271) + "/--/--",
                "2" + key + "," + VdsString.GetVdsString(271) + "/" + VdsString.GetVdsString(272) + "/" + VdsString.GetVdsString(294),
                "3" + key + ",--/--/--",
                "4" + key + ",--/--/--",
                "5" + key + "," + VdsString.GetVdsString(271) + "/--/--",
            }, states);
        }

        /// <summary>The reads of the models whose flows follow another model's: key 2 in use and activated, key 3 unpaired.</summary>
        [Theory]
        [InlineData("IP21MCE", "", "_stateListForIP21MCE")]
        [InlineData("IP22EU", "", "_stateListForIP22EU")]
        [InlineData("RX5", "FlowA", "stateListForFlowA")]
        public void ReadsTheKeyInUseOfEachModel(string internalModel, string processFlow, string stateList)
        {
            OpenVehicle(internalModel, processFlow);
            List<string> states;
            using (KeyMatch page = new KeyMatch())
            {
                page.KeyRead();
                states = (List<string>)typeof(KeyMatch).GetField(stateList, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).GetValue(page);
            }
            string key = "#" + VdsString.GetVdsString(269);
            Assert.Equal("2" + key + "," + VdsString.GetVdsString(271) + "/" + VdsString.GetVdsString(272) + "/" + VdsString.GetVdsString(294), states[1]);
            Assert.Equal("3" + key + ",--/--/--", states[2]);
        }

        private static object Field(KeyMatch page, string name)
        {
            return typeof(KeyMatch).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        /// <summary>Behind the authorisation (the PIN that it hands on): AP11's add routine completes with status 00.</summary>
        [Fact]
        public void AddsAKeyWithTheAuthorisedPin()
        {
            OpenVehicle("AP11");
            using (KeyMatch page = new KeyMatch())
            {
                Assert.True(page.KeyStart());
                typeof(KeyMatch).GetField("PINForAP11", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, "1234");
                object[] args = { 0 };
                Assert.True((bool)typeof(KeyMatch).GetMethod("_AddKeyForAP11", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args));
                Assert.Equal(0, args[0]);
                Assert.Equal("00", Field(page, "causeForAP11"));
            }
        }

        /// <summary>BP13's delete sends the key's routine and reads its result: key 5 deleted.</summary>
        [Fact]
        public void DeletesTheKeysThatAreNotKept()
        {
            OpenVehicle("BP13");
            using (KeyMatch page = new KeyMatch())
            {
                Assert.True(page.KeyStart());
                typeof(KeyMatch).GetField("toDeleteKeysForBP12", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new List<string> { "5" });
                object[] args = { false, -1, -1 };
                typeof(KeyMatch).GetMethod("_deleteKeysForBP12", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args);
                Assert.Equal(new object[] { true, 0, 0 }, args);
                Assert.Equal("00", Field(page, "causeForBP12"));
            }
        }
    }
}
