using System;
using TELDAREL.Messaging.DataFormats;
using Xunit;

namespace TELDAREL.Messaging.Tests
{
    public class DateDataTypeTests
    {
        [Fact]
        public void TwoDigitYearDateTakesItsCenturyFromTheBaseYear()
        {
            DateDataType date = new DateDataType("Date", DateDataType.DataLayout.YYMMDD, 0xF199);
            date.RawData = new byte[] { 0x11, 0x02, 0x22 };

            Assert.Equal(new DateTime(2011, 2, 22), date.GetSystemFormattedValue());
            Assert.Equal(new byte[] { 0x20, 0x11, 0x02, 0x22 }, date.GetControllerFormattedValue(DateDataType.DataLayout.YYMMDD, true));
        }

        [Fact]
        public void ATwoDigitYearDateAfterAFourDigitOneIsWrittenBackInThreeBytes()
        {
            DateDataType date = new DateDataType("Date", DateDataType.DataLayout.YYMMDD, 0xF199);
            date.RawData = new byte[] { 0x20, 0x11, 0x02, 0x22 };
            date.RawData = new byte[] { 0x12, 0x03, 0x15 };

            Assert.Equal(new byte[] { 0x12, 0x03, 0x15 }, date.GetControllerFormattedValue());
        }
    }
}
