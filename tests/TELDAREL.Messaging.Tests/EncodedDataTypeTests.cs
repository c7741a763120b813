using TELDAREL.Messaging.DataFormats;
using Xunit;

namespace TELDAREL.Messaging.Tests
{
    public class EncodedDataTypeTests
    {
        [Fact]
        public void PartNumberDecodesItsAsciiAndBcdSections()
        {
            PartNumDataType partNumber = new PartNumDataType();
            partNumber.RawData = new byte[] { 0x41, 0x42, 0x43, 0x12, 0x34, 0x56 };

            string text;
            Assert.False(partNumber.GetDecodedString(out text).ErrorOccurred);
            Assert.Equal("ABC123456", text);
        }
    }
}
