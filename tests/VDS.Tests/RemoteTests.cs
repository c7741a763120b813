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
