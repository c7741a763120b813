using System.Collections.Generic;
using System.Reflection;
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
        /// F3, remote match on a BP11: Read unlocks the BCM (0E seed, 64 key) and reads the five
        /// slots of BP12.ecu's BCM into the table: slot 1 in use, slot 2 disabled, the rest free.
        /// </summary>
        [Fact]
        public void ReadsTheRemoteKeysOfEachSlot()
        {
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP11"), f => f.myButtonTelecontrollerMatch);
            Assert.Equal("_telecontrolMatch", ProgrammingWindow.Field<TabControl>(form, "myTabControlProgramming").SelectedTab.Name);
            RemotePage page = ProgrammingWindow.Field<RemotePage>(form, "remotePage");
            // What showing the page does: the BCM is taken and the buttons for BP11 come on.
            typeof(RemotePage).GetMethod("mtc_Remote_VisibleChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, System.EventArgs.Empty });
            ProgrammingWindow.Click(ProgrammingWindow.Field<Control>(page, "VdsBtn_Read_Read"));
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
