using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Pages;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The remote-key page's add and disable flows write "09", the slot and the key's codes, and
    /// count the write as done only when the slot read back (A0 reply) equals what was written.
    /// </summary>
    public class RemoteTests
    {
        /// <summary>
        /// F3, remote match on a BP11 (the model F1 identifies here, BP12, has no remote match: its
        /// button stays off), in the shown window, whose page takes the BCM and turns the buttons for
        /// BP11 on; then Read.
        /// </summary>
        private static RemotePage OpenAndRead()
        {
            IdentifiedVehicle.Window();
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP11"), f => f.myButtonTelecontrollerMatch);
            Assert.Equal("_telecontrolMatch", ProgrammingWindow.Field<TabControl>(form, "myTabControlProgramming").SelectedTab.Name);
            RemotePage page = ProgrammingWindow.Field<RemotePage>(form, "remotePage");
            Assert.True(ProgrammingWindow.Field<Control>(page, "VdsBtn_Read_Read").Enabled);
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "VdsBtn_Read_Read"));
            return page;
        }

        private static void Click(RemotePage page, string button)
        {
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, button));
        }

        private static string Shown(RemotePage page)
        {
            return ProgrammingWindow.Field<TabControl>(page, "mtc_Remote").SelectedTab.Name;
        }

        /// <summary>
        /// Read unlocks the BCM (0E seed, 64 key) and reads the five slots of BP12.ecu's BCM into the
        /// table: slot 1 in use, slot 2 disabled, the rest free.
        /// </summary>
        [Fact]
        public void ReadsTheRemoteKeysOfEachSlot()
        {
            RemotePage page = OpenAndRead();
            List<TableItem> rows = ProgrammingWindow.Field<MyTable>(page, "myTable_Reader").getItems();
            Assert.Equal(6, rows.Count);
            Assert.Equal(new[] { "33556677889900AA", "222222", "111111" }, new[] { rows[1].getText(1), rows[1].getText(2), rows[1].getText(3) });
            Assert.Equal("44556677889900BB", rows[2].getText(1));
            Assert.Equal("--", rows[3].getText(4));
            List<string> states = new List<string>();
            foreach (object remote in ProgrammingWindow.Field<System.Collections.IList>(page, "_remotes"))
            {
                states.Add(remote.GetType().GetProperty("State").GetValue(remote).ToString());
            }
            Assert.Equal(new[] { "Enabled", "Diabled", "New", "New", "New" }, states);
        }

        /// <summary>
        /// Add: the welcome page, then the slots are read and the add page offered (a slot is free);
        /// a key whose barcodes are those of slot 1 is already stored: the flow ends on its
        /// success text (2610) with nothing written.
        /// </summary>
        [Fact]
        public void AddingAKeyAlreadyStoredEndsWithoutWriting()
        {
            RemotePage page = OpenAndRead();
            Click(page, "VdsBtn_Read_Add");
            Assert.Equal("tabPage_GenericWelcome", Shown(page));
            Click(page, "VdsBtn_GenericWelcome_Next");
            Assert.Equal("tabPage_Add", Shown(page));
            ProgrammingWindow.Field<Control>(page, "tb_FirstBar").Text = "X11111122222233";
            ProgrammingWindow.Field<Control>(page, "tb_SecondBar").Text = "556677889900AA";
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "VdsBtn_Add_Next"));
            Assert.Equal("tabPage_GenericEnd", Shown(page));
            Assert.Equal(VDS.Dico.VdsString.GetVdsString(2610), ProgrammingWindow.Field<Control>(page, "lb_GenericEnd_End").Text);
            Click(page, "VdsBtn_GenericEnd_Complete");
        }

        /// <summary>
        /// Disable, lost keys (text 2591, a key of the radio list): the key presented (6969: slot 1's
        /// code) is kept; no other slot is in use, so nothing is left to disable and the flow ends on
        /// success (2600).
        /// </summary>
        [Fact]
        public void DisablingLostKeysKeepsTheKeyPresented()
        {
            RemotePage page = OpenAndRead();
            Click(page, "VdsBtn_Read_Disable");
            Assert.Equal("tabPage_GenericRadioSelect", Shown(page));
            RadioButton lost = null;
            foreach (Control control in ProgrammingWindow.Field<Control>(page, "mtlp_GenericRadioSelectMain").Controls)
            {
                if (control.Text == VDS.Dico.VdsString.GetVdsString(2591))
                {
                    lost = (RadioButton)control;
                }
            }
            lost.Checked = true;
            Click(page, "VdsBtn_GenericRadioSelect_Next");
            Assert.Equal("tabPage_GenericNext", Shown(page));
            // "Present another key?": no.
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                foreach (Form open in new List<Form>(System.Linq.Enumerable.OfType<VDS.Forms.MyMessageBox1>(Application.OpenForms)))
                {
                    open.Close();
                }
            };
            answer.Start();
            Click(page, "VdsBtn_GenericNext_Next");
            answer.Stop();
            Assert.Equal("tabPage_GenericEnd", Shown(page));
            Assert.Equal(string.Format(VDS.Dico.VdsString.GetVdsString(2600), VDS.Dico.VdsString.GetVdsString(567)), ProgrammingWindow.Field<Control>(page, "lb_GenericEnd_End").Text);
            Click(page, "VdsBtn_GenericEnd_Complete");
        }

        private const string FirstBar = "X1111112222223344";
        private const string SecondBar = "556677889900AAB";

        [Fact]
        public void AddedKeysWriteIsWhatItsSlotReadsBack()
        {
            string message;
            RemoteModel scanned;
            Assert.True(RemoteModel.GetInstance(FirstBar.Substring(0, 16), SecondBar, true, out message, out scanned));
            string write = "09" + string.Format("{0:X2}", 2) + scanned.Commandtxt;
            Assert.Equal("090233556677889900AA22222211111101", write);

            RemoteModel readBack;
            Assert.True(RemoteModel.GetInstance("A0" + write.Remove(0, 4), out message, out readBack));
            Assert.True(readBack.Enable);
            Assert.False(readBack.IsNotUsed);
            Assert.True(readBack.Equals(FirstBar.Substring(0, 16), SecondBar));
        }

        [Fact]
        public void DisabledSlotReadsBackDisabledAndAnEmptySlotIsFree()
        {
            string message;
            RemoteModel slot;
            Assert.True(RemoteModel.GetInstance("A033556677889900AA22222211111100", out message, out slot));
            Assert.False(slot.Enable);
            Assert.True(RemoteModel.GetInstance("A0FFFFFFFFFFFFFFFFFFFFFFFFFFFF00", out message, out slot));
            Assert.True(slot.IsNotUsed);
            Assert.False(RemoteModel.GetInstance("A0XYZ", out message, out slot));
        }
    }
}
