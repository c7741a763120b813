using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Pages_Shortcut;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The key match page as the main window opens it (F3, then its key match button), on a BCM
    /// answered by Simulator's script BP12.ecu (BCM_11000200: keys 1, 2 and 5 paired, key 2 in use and
    /// activated): BP12's jobs on the vehicle identified from F1, the other models' reads on a vehicle set.
    /// </summary>
    public class KeyMatchTests
    {
        private static KeyMatch Page(string internalModel, string processFlow = "")
        {
            return Page(ProgrammingWindow.WithBcm(internalModel, processFlow));
        }

        private static KeyMatch Page(Vehicle vehicle)
        {
            return Shown(ProgrammingWindow.Open(vehicle, f => f.myButtonKeyMatch));
        }

        /// <summary>The page of the BP12 identified and scanned from the main window (F1, F2), opened from F3.</summary>
        private static KeyMatch Identified()
        {
            return Shown(IdentifiedVehicle.Open(f => f.myButtonKeyMatch));
        }

        private static KeyMatch Shown(VDSForm form)
        {
            Assert.Equal("_keyMatch", ProgrammingWindow.Field<TabControl>(form, "myTabControlProgramming").SelectedTab.Name);
            return ProgrammingWindow.Field<KeyMatch>(form, "keyMatch1");
        }

        private static string Paired(int key, bool inUse)
        {
            string paired = key + "#" + VdsString.GetVdsString(269) + "," + VdsString.GetVdsString(271) + "/";
            return paired + (inUse ? VdsString.GetVdsString(272) + "/" : "--/--");
        }

        [Fact]
        public void ReadsThePairedKeysAndTheKeyInUse()
        {
            KeyMatch page = Identified();
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "btnKeyRead"));
            List<string> states = ProgrammingWindow.Field<List<string>>(page, "_stateListForBP12");
            Assert.Equal(8, states.Count);
            Assert.Equal(Paired(1, false), states[0]);
            Assert.StartsWith(Paired(2, true), states[1]);
            Assert.Equal("3#" + VdsString.GetVdsString(269) + ",--/--/--", states[2]);
            Assert.Equal(Paired(5, false), states[4]);
            // Each row shows the key and its state side by side.
            Assert.Equal(2, ProgrammingWindow.Field<TableLayoutPanel>(page, "myTableTable").GetColumnWidths().Count(w => w > 0));
        }

        /// <summary>The reads of the models whose flows run another model's over their own fields.</summary>
        [Theory]
        [InlineData("IS12_18T", "", "stateListForAP11")]
        [InlineData("IP21MCE", "", "_stateListForIP21MCE")]
        [InlineData("IP22EU", "", "_stateListForIP22EU")]
        [InlineData("RX5", "FlowA", "stateListForFlowA")]
        public void ReadsTheKeyInUseOfEachModel(string internalModel, string processFlow, string stateList)
        {
            KeyMatch page = Page(internalModel, processFlow);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "btnKeyRead"));
            List<string> states = ProgrammingWindow.Field<List<string>>(page, stateList);
            Assert.Equal(Paired(2, true) + VdsString.GetVdsString(294), states[1]);
            Assert.Equal("3#" + VdsString.GetVdsString(269) + ",--/--/--", states[2]);
            // The model whose flow ran keeps its own fields.
            Assert.Empty(ProgrammingWindow.Field<List<string>>(page, "_oldKeysForZP11"));
        }

        /// <summary>
        /// Add, Next: the page reads the vehicle's configuration (the BCM's VIN and feature key) and
        /// stops at the authorisation, showing the VIN and the apply code to send for it.
        /// </summary>
        [Fact]
        public void AddsAKeyUpToTheAuthorisation()
        {
            KeyMatch page = Identified();
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "btnKeyAdd"));
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonAddKeyNext"));
            IdentifiedVehicle.Settle();
            Assert.Equal("tabPageAddKey3", ProgrammingWindow.Field<TabControl>(page, "myTabControl3").SelectedTab.Name);
            Assert.Equal(ProgrammingWindow.Vin, ProgrammingWindow.Field<Control>(page, "lblVin").Text);
            Assert.Equal(40, ProgrammingWindow.Field<Control>(page, "txtApplyCodes").Text.Length);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonAddKeyExit"));
        }

        /// <summary>Behind the authorisation (the PIN that it hands on): AP12's add routine, which AP11 runs, completes with status 00.</summary>
        [Fact]
        public void AddsAKeyWithTheAuthorisedPin()
        {
            KeyMatch page = Page("AP12");
            Assert.True(page.KeyStart());
            typeof(KeyMatch).GetField("PINForAP12", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, "1234");
            object[] args = { 0 };
            Assert.True((bool)typeof(KeyMatch).GetMethod("_AddKeyForAP12", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args));
            Assert.Equal(0, args[0]);
            Assert.Equal("00", ProgrammingWindow.Field<string>(page, "causeForAP12"));
        }

        /// <summary>
        /// Delete on a BP12: the key in use (2) is presented and kept, no further key is, the
        /// ignition is cycled, and the paired keys not kept (1 and 5) are deleted.
        /// </summary>
        [Fact]
        public void DeletesThePairedKeysThatAreNotPresented()
        {
            KeyMatch page = Identified();
            int boxes = 0;
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (VDS.Forms.MyMessageBox1 box in Application.OpenForms.OfType<VDS.Forms.MyMessageBox1>().ToList())
                {
                    // The first key is kept (confirm); asked for another, the user has none (cancel).
                    (boxes++ == 0 ? box.buttonConfirm : box.buttonCancel).PerformClick();
                }
                foreach (VDS.Forms.MyMessageBox2 box in Application.OpenForms.OfType<VDS.Forms.MyMessageBox2>().ToList())
                {
                    box.Close();
                }
            };
            answer.Start();
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "btnKeyDisable"));
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonDeleteNext"));
            IdentifiedVehicle.Settle();
            Assert.Equal("tabPageDelete3", ProgrammingWindow.Field<TabControl>(page, "myTabControl2").SelectedTab.Name);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonDeleteNext"));
            IdentifiedVehicle.Settle();
            answer.Stop();
            Assert.Equal("tabPageDeleteSuccess", ProgrammingWindow.Field<TabControl>(page, "myTabControl2").SelectedTab.Name);
            Assert.Equal(new List<string> { "1", "5" }, ProgrammingWindow.Field<List<string>>(page, "toDeleteKeysForBP12"));
            Assert.True(ProgrammingWindow.Field<bool>(page, "g_delSuccessForBP12"));
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonDeleteNext"));
        }

        /// <summary>
        /// Delete on a BCM whose key-in-use read names no key (BP12.ecu's BCM_11000204): no key is
        /// kept, so the delete stops there and deletes none of the paired keys.
        /// </summary>
        [Fact]
        public void DeletesNoKeyWhenTheKeyInUseIsNotRead()
        {
            Vehicle vehicle = ProgrammingWindow.WithBcm("BP12");
            vehicle["BCM"].ActionEcu.Name = "BCM_11000204";
            KeyMatch page = Page(vehicle);
            foreach (string list in new[] { "toDeleteKeysForBP12", "g_SaveListForBP12" })
            {
                typeof(KeyMatch).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new List<string>());
            }
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // Asked for another key, the user has none; a message is acknowledged.
                foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f is VDS.Forms.MyMessageBox1 || f is VDS.Forms.MyMessageBox2).ToList())
                {
                    if (box is VDS.Forms.MyMessageBox1) ((VDS.Forms.MyMessageBox1)box).buttonCancel.PerformClick(); else box.Close();
                }
            };
            answer.Start();
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "btnKeyDisable"));
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "vdsButtonDeleteNext"));
            IdentifiedVehicle.Settle();
            answer.Stop();
            Assert.Empty(ProgrammingWindow.Field<List<string>>(page, "toDeleteKeysForBP12"));
            Assert.DoesNotContain("", ProgrammingWindow.Field<List<string>>(page, "g_SaveListForBP12"));
        }

        /// <summary>BP13's delete (IP21 MCE's over BP12's fields) sends the key's routine and reads its result: key 5 deleted.</summary>
        [Fact]
        public void DeletesTheKeysThatAreNotKept()
        {
            KeyMatch page = Page("BP13");
            Assert.True(page.KeyStart());
            typeof(KeyMatch).GetField("toDeleteKeysForBP12", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new List<string> { "5" });
            object[] args = { false, -1, -1 };
            typeof(KeyMatch).GetMethod("_deleteKeysForBP12", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args);
            Assert.Equal(new object[] { true, 0, 0 }, args);
            Assert.Equal("00", ProgrammingWindow.Field<string>(page, "causeForBP12"));
            Assert.Equal("", ProgrammingWindow.Field<string>(page, "causeForIP21MCE"));
        }
    }
}
