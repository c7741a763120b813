using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VDS.Forms;
using VDS.Pages_New;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The main window shown as Program.Main shows it, its vehicle identified from F1 (semi-automatic,
    /// as DiagnosisTests does: BP12, answered by Simulator's BP12.ecu) and scanned from F2, which loads its
    /// programming data; then F3 and the group's button. BP12's dataset is installed under the display
    /// model's name, as the vehicle data installs it, with a feature key type of the 20 bytes its BCM holds.
    /// </summary>
    internal static class IdentifiedVehicle
    {
        /// <summary>The programming side's window, shown, over BP12's programming data as the program ships it.</summary>
        public static VDSForm Window()
        {
            ProgrammingWindow.Form();
            return MainWindowStartTests.Form(typeof(ProgrammingWindow), show: true);
        }

        public static VDSForm Open(Func<VDSForm, Control> groupButton)
        {
            VDSForm f = Window();
            if (VDSCenter.Vehicle == null || VDSCenter.Vehicle.IdentifyType != IdentifyType.Auto || !VDSCenter.Vehicle.Scaned)
            {
                MainWindowStartTests.IdentifyTheVehicle(f, true);
            }
            f.myButtonProgramAndCode.PerformClick();
            ((Button)groupButton(f)).PerformClick();
            return f;
        }

        /// <summary>The flows ended, and what they handed to the shown window (BeginInvoke) done.</summary>
        public static void Settle()
        {
            ProgrammingWindow.WaitForFlows();
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static void Click(Control owner, string name)
        {
            ((Button)owner.Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>Runs the action, each dialog of the type that it opens answered with the button the answer picks.</summary>
        public static void Answering<T>(Action action, Func<T, Button> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (T box in Application.OpenForms.OfType<T>().Where(o => o.Visible).ToList())
                {
                    answer(box).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }
    }

    /// <summary>
    /// The ECU replacement page as the main window opens it (F3, then its replace button), on the
    /// BCM and EMS of Simulator's script BP12.ecu (a new BCM, the fitted EMS).
    /// </summary>
    public class ReplaceECUTests
    {
        private static T Call<T>(ReplaceECU page, string method, object[] args)
        {
            return (T)typeof(ReplaceECU).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(page, args);
        }

        private static ReplaceECU ChooseTheBcm(VDSForm form)
        {
            ReplaceECU page = ProgrammingWindow.Field<ReplaceECU>(form, "replaceECU1");
            VDS.Ctrls.MyTable units = ProgrammingWindow.Field<VDS.Ctrls.MyTable>(page, "myTableECU");
            Assert.Equal("BCM", ((Family)units.getItem(0).RefObject).Name);
            // The user's click on the unit's row picks it and enables the replace button.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(units, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
            Assert.Equal(0, units.SelectedIndex);
            Assert.True(ProgrammingWindow.Field<Control>(page, "vdsButtonReplaceECU").Enabled);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonReplaceECU"));
            Assert.Equal("tabPageBCMandEMS", ProgrammingWindow.Field<TabControl>(page, "myTabControlMain").SelectedTab.Name);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEBNext"));
            IdentifiedVehicle.Settle();
            return page;
        }

        /// <summary>
        /// From the identified vehicle: BCM chosen, Next: both units' states read, the new-BCM flow
        /// offered; Next: the configuration read and written to the new BCM; the simulated unit keeps
        /// its block (22DE00 answers 0500), so the check read disagrees and the flow stops with the
        /// write's failure before the authorisation. Behind it, with the PIN
        /// the authorisation hands on: the immobiliser sync (BCM new, EMS fitted) and the key teaching.
        /// </summary>
        [Fact]
        public void ReplacesTheBcmFromTheMainWindow()
        {
            ReplaceECU page = ChooseTheBcm(IdentifiedVehicle.Open(f => f.myButtonReplaceECU));
            Assert.True(ProgrammingWindow.Field<bool>(page, "bcmNew"));
            Assert.False(ProgrammingWindow.Field<bool>(page, "emsNew"));
            Assert.Equal("tabPageEBOne", ProgrammingWindow.Field<TabControl>(page, "myTabControlMain").SelectedTab.Name);
            IdentifiedVehicle.Answering<MyMessageBox2>(() =>
            {
                ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEorBNext"));
                IdentifiedVehicle.Settle();
            }, box => box.buttonConfirm);
            Assert.Equal("tabPageEorB5", ProgrammingWindow.Field<TabControl>(page, "myTabControlEorB").SelectedTab.Name);
            Assert.Equal(VDS.Dico.VdsString.GetVdsString(1323) + VDS.Dico.VdsString.GetVdsString(1052), ProgrammingWindow.Field<Control>(page, "lblEorBTip5").Text);
            // The feature key's gearbox block, merged into what the BCM held, was written.
            Assert.Equal("6EDE00", ProgrammingWindow.Field<System.Xml.XmlDocument>(page, "doc").SelectSingleNode("//DataBlock[@blockNo='DE00']/WriteStatus/@writeRes").Value);

            object[] sync = { ProgrammingWindow.Field<Family>(page, "emsFamily"), ProgrammingWindow.Field<Family>(page, "bcmFamily"), ProgrammingWindow.Field<ECU>(page, "emsECU"), ProgrammingWindow.Field<ECU>(page, "bcmECU"), "1234", ImmoType.BcmNewEmsOld, false, -1 };
            Assert.True(Call<bool>(page, "ImmoStep", sync));
            Assert.Equal(0, sync[7]);
            object[] keys = { sync[1], sync[3], "1234", -1 };
            // One key taught; asked for another, the user has none.
            IdentifiedVehicle.Answering<MyMessageBox1>(() => Assert.True(Call<bool>(page, "AddKeyLoop", keys)), box => box.buttonCancel);
            Assert.Equal(0, keys[3]);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEorBExit"));
        }

        /// <summary>
        /// Which units are new: a BCM whose learnt bit is not set; an EMS by the same rule when its
        /// state says "new when set", else reversed. Both new: the flow for two new units is offered;
        /// neither: the user is told and the page goes back to the list.
        /// </summary>
        [Theory]
        [InlineData(1, false, true, "tabPageEBOne")]
        [InlineData(0, true, false, "tabPageMain")]
        public void ChoosesTheFlowFromBothUnitsStates(int bcmMask, bool emsNewWhenSet, bool bothNew, string shown)
        {
            Vehicle vehicle = ProgrammingWindow.WithBcm("BP12");
            vehicle["BCM"].ProgrammingInfo.ECUReplaceInfos[0].ECUCheckState.Mask = bcmMask;
            vehicle["EMS"].ProgrammingInfo.ECUReplaceInfos[0].ECUCheckState.New = emsNewWhenSet;
            ReplaceECU page = null;
            IdentifiedVehicle.Window();
            IdentifiedVehicle.Answering<MyMessageBox2>(() => page = ChooseTheBcm(ProgrammingWindow.Open(vehicle, f => f.myButtonReplaceECU)), box => box.buttonConfirm);
            Assert.Equal(bothNew, ProgrammingWindow.Field<bool>(page, "bcmNew"));
            Assert.Equal(bothNew, ProgrammingWindow.Field<bool>(page, "emsNew"));
            Assert.Equal(shown, ProgrammingWindow.Field<TabControl>(page, "myTabControlMain").SelectedTab.Name);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonEorBExit"));
        }

        /// <summary>
        /// A key-add routine that ends with a status other than 00 (BP12.ecu's BCM_11000203: 02): the
        /// teaching stops, the status's text shown (GetErrorMsg), and the caller told to go back.
        /// </summary>
        [Fact]
        public void StopsTeachingKeysOnTheRoutinesStatus()
        {
            IdentifiedVehicle.Window();
            ReplaceECU page = ProgrammingWindow.Field<ReplaceECU>(ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonReplaceECU), "replaceECU1");
            Family bcm = new Family("BCM", Point.Empty, Size.Empty, Size.Empty);
            bcm.ActionEcu = new ECU { Name = "BCM_11000203", Family = bcm };
            object[] keys = { bcm, bcm.ActionEcu, "1234", -1 };
            string shown = null;
            IdentifiedVehicle.Answering<MyMessageBox2>(() => Assert.False(Call<bool>(page, "AddKeyLoop", keys)), box =>
            {
                shown = box.Controls.OfType<Label>().First().Text;
                return ((MyMessageBox2)box).buttonConfirm;
            });
            Assert.Equal(3, keys[3]);
            MethodInfo text = typeof(ReplaceECU).GetMethod("GetErrorMsg", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(text.Invoke(null, new object[] { "02" }), shown);
            Assert.NotEqual(text.Invoke(null, new object[] { "01" }), shown);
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
