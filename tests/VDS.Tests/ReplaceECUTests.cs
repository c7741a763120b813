using System.Reflection;
using System.Windows.Forms;
using VDS.Pages_New;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The ECU replacement page as the main window opens it (F3, then its replace button), on the
    /// BCM and EMS of 054's script BP12.ecu (a new BCM, the fitted EMS).
    /// </summary>
    public class ReplaceECUTests
    {
        /// <summary>
        /// BCM and EMS chosen, Next: both units' hardware numbers and, behind their security
        /// access, their immobiliser state bytes are read; the page offers the new-BCM flow.
        /// </summary>
        [Fact]
        public void ReadsBothUnitsStatesAndOffersTheNewUnitsFlow()
        {
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonReplaceECU);
            ReplaceECU page = ProgrammingWindow.Field<ReplaceECU>(form, "replaceECU1");
            // What showing the page does: the list of the units that can be replaced.
            typeof(ReplaceECU).GetMethod("myTableECU_VisibleChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, System.EventArgs.Empty });
            VDS.Ctrls.MyTable units = ProgrammingWindow.Field<VDS.Ctrls.MyTable>(page, "myTableECU");
            Assert.Equal("BCM", ((Family)units.getItem(0).RefObject).Name);
            units.SelectedIndex = 0;
            typeof(ReplaceECU).GetMethod("myTableECU_RowSelectedRaiser", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { 0 });
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonReplaceECU"));
            Assert.Equal("tabPageBCMandEMS", ProgrammingWindow.Field<TabControl>(page, "myTabControlMain").SelectedTab.Name);

            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEBNext"));
            ProgrammingWindow.WaitForFlows();
            Assert.True(ProgrammingWindow.Field<bool>(page, "bcmNew"));
            Assert.False(ProgrammingWindow.Field<bool>(page, "emsNew"));
            Assert.Equal("tabPageEBOne", ProgrammingWindow.Field<TabControl>(page, "myTabControlMain").SelectedTab.Name);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEBExit"));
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
            ProgrammingWindow.Form();
            MiddleWare mw = VDSCore.MiddleWare;
            Assert.Equal(0, mw.GALBERAOpenVehicle("BP12", 1).galberaResult);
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
    }
}
