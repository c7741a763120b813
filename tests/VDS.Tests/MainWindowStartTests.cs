using System.Linq;
using System.Windows.Forms;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The main window as the program starts it (xvfb-run): built behind the licence agreement, which
    /// the test accepts as a user would; the main buttons F1 to F6; a running function locks the others.
    /// </summary>
    public class MainWindowStartTests
    {
        private static VDSForm form;

        /// <summary>Builds the window once; the licence agreement it shows is accepted.</summary>
        private static VDSForm Form()
        {
            if (form == null)
            {
                Timer accept = new Timer { Interval = 200 };
                accept.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is LicenseForm)
                        {
                            open.Controls.OfType<Button>().First(b => b.Name == "buttonAccept").PerformClick();
                        }
                    }
                };
                accept.Start();
                VDSCenter.Vehicle = null; // the program starts with no vehicle (other tests leave theirs)
                form = new VDSForm();
                accept.Stop();
            }
            return form;
        }

        [Fact]
        public void StartsWithTheVehicleIdentificationSelected()
        {
            VDSForm f = Form();
            Assert.Same(f, VDSCenter.VDSForm);
            Assert.True(f.myButtonVehIdentify.Selected);
            Assert.Equal(new[] { Keys.F1, Keys.F6 }, new[] { f.myButtonVehIdentify.ShortcutKey, f.myButtonHonywell.ShortcutKey });
        }

        [Fact]
        public void ARunningShortcutLocksTheOtherMainButtons()
        {
            VDSForm f = Form();
            bool diagnosis = f.myButtonDiag.Enabled;
            TabLogicJumpHelper.Instance.Shortcut(false);
            Assert.False(f.myButtonVehIdentify.Enabled);
            Assert.False(f.myButtonDiag.Enabled);
            TabLogicJumpHelper.Instance.Shortcut(true);
            // Each button gets back the state it had (the diagnosis stays off until a vehicle is identified).
            Assert.True(f.myButtonVehIdentify.Enabled);
            Assert.Equal(diagnosis, f.myButtonDiag.Enabled);
        }
    }
}
