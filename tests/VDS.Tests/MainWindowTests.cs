using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simulator;
using VDS.Forms;
using VDS.Login;
using VDS.Utils;
using Xunit;

// The tests share the one middleware and simulated vehicle: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VDS.Tests
{
    /// <summary>
    /// What the main window's jobs rest on: the VIN read by raw request through the simulator (Simulator's
    /// BP12.ecu), and the sign-in and OBD-protection dialogs that refuse here. Forms need an X display
    /// (xvfb-run).
    /// </summary>
    public class MainWindowTests
    {
        static MainWindowTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        [Fact]
        public void ReadsTheVinOfAnEcuAndKeepsItUnderTheFamilyPrefix()
        {
            MiddleWare mw = VDSCore.MiddleWare;
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
            Assert.Equal(0, mw.SAICECUBeginTransaction("BCM", "BCM_11000200").galberaResult);
            HexPlatInfo.VinList.Clear();
            Assert.True(HexPlatInfo.getVin("BCM", "BCM_11000200", "22F190"));
            Assert.Equal("LSGW153E7DS123456", HexPlatInfo.VinList["BCM"]);
            // A negative answer (7F) reads nothing.
            Assert.False(HexPlatInfo.getVin("BCM", "BCM_11000200", "22F1A0"));
            Assert.Single(HexPlatInfo.VinList);
            mw.SAICECUEndTransaction("BCM", "BCM_11000200");
            mw.GALBERACloseVehicle();
        }

        [Fact]
        public void SignInIsRefused()
        {
            using (LoginForm form = new LoginForm())
            {
                form.Show();
                foreach (TextBox box in form.Controls.OfType<TextBox>())
                {
                    box.Text = "user";
                }
                form.Controls.OfType<Button>().First(b => b.Text == "登录").PerformClick();
                Assert.Equal(string.Empty, LoginForm.workshopname);
                Assert.Contains(form.Controls.OfType<Label>(), l => l.Text.Contains("refused"));
            }
        }

        [Fact]
        public void AnObdProtectionCodeIsHandedBackAsRefused()
        {
            ValueBox values = new ValueBox();
            using (EUOBDProtectAuthorizeForm form = new EUOBDProtectAuthorizeForm(values, "LSGW153E7DS123456", "BP12", "BCM", "BCM_11000200"))
            {
                form.Show();
                form.Controls.OfType<TextBox>().Single().Text = "123456";
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
            }
            Assert.Equal("123456", values.Value);
        }
    }
}
