using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Simulator;
using VDS.Pages.PDI;
using VDS.Pages_Shortcut;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The shortcut routines as the pages run them, on a BP12 answered by 054's script BP12.ecu
    /// (BCM_11000200, EMS_11025800, IPK_11010300); the engines the pages create are internal, so
    /// they are created by name as the pages do.
    /// </summary>
    public class ShortcutTests
    {
        static ShortcutTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        private static void OpenBP12()
        {
            Vehicle vehicle = new Vehicle { InternalModel = "BP12" };
            List<Family> families = new List<Family>();
            foreach (string[] unit in new[] { new[] { "BCM", "BCM_11000200" }, new[] { "EMS", "EMS_11025800" }, new[] { "IPK", "IPK_11010300" } })
            {
                Family family = new Family(unit[0], Point.Empty, Size.Empty, Size.Empty);
                family.ActionEcu = new ECU { Name = unit[1], Family = family };
                families.Add(family);
            }
            vehicle.Pro2FamilysDic["UDS"] = families;
            VDSCenter.Vehicle = vehicle;
            Assert.Equal(0, VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1).galberaResult);
        }

        private static bool RunEngine(string engine, string routine, params object[] args)
        {
            Type type = typeof(Maintain).Assembly.GetType("VDS.Shortcut." + engine);
            return (bool)type.GetMethod(routine).Invoke(Activator.CreateInstance(type, true), args);
        }

        [Fact]
        public void PdiSwitchesTheBodyControllerToTransportMode()
        {
            OpenBP12();
            PDI pdi = new PDI();
            int code = (int)typeof(PDI).GetMethod("ChangeMode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pdi, new object[] { "02" });
            Assert.Equal((int)CommandResults.Success, code);
        }

        [Fact]
        public void MaintenanceResetsTheServiceReminder()
        {
            OpenBP12();
            Assert.True(new Maintain().ExecuteMaintain());
        }

        [Fact]
        public void LearningResetsTheEngineIdleAdaptation()
        {
            OpenBP12();
            object[] args = { null, "03" };
            Assert.True(RunEngine("ShortcutStudyReset_EMS", "Reset_EMSVehicle", args));
            Assert.Equal("", args[0]);
        }

        [Fact]
        public void OthersRunsTheClusterSelfCheck()
        {
            OpenBP12();
            object[] args = { "01", null };
            Assert.True(RunEngine("ShortcutElse", "SelfCheckVehicle", args));
            Assert.Equal("", args[1]);
        }
    }
}
