using System.Text;
using TELDAREL.Devices.UART.DataTypes;
using TELDAREL.Devices.UART.DeviceInterface;
using TELDAREL.Devices.UART.TELDARELInterface;
using Xunit;

namespace TELDAREL.Devices.UART.Tests
{
    public class Kw2kUartDeviceTests
    {
        [Fact]
        public void WakesTheControlModuleAndReadsItsAnswersOverTheKLine()
        {
            UartLinkPort port = new UartLinkPort("", new UartLinkConfig());
            Assert.True(port.Open());
            Kw2kUartDevice device = new Kw2kUartDevice(port, true);
            try
            {
                byte[] vin = device.SendCommandWithInit(0x10, 0xF1, new byte[] { 0x1A, 0x90 }, UartDeviceInitType.Extended).Data;
                Assert.Equal(new byte[] { 0x5A, 0x90 }, new[] { vin[0], vin[1] });
                Assert.Equal("WDB123456A123456", Encoding.ASCII.GetString(vin, 2, vin.Length - 2));

                Assert.Equal(new byte[] { 0x67, 0x01, 0x11, 0x22, 0x33, 0x44 }, device.SendCommand(0x10, 0xF1, new byte[] { 0x27, 0x01 }).Data);
                // a request the module does not know is answered negatively
                Assert.Equal(new byte[] { 0x7F, 0x21, 0x11 }, device.SendCommand(0x10, 0xF1, new byte[] { 0x21, 0x01 }).Data);
            }
            finally
            {
                device.Close();
            }
        }

        [Fact]
        public void ListsTheUsbCableAndRefusesAClosedPort()
        {
            Assert.Contains(UartLinkPort.GetUsbPorts(), p => p.Description == "K-line cable (stand-in)");

            UartLinkPort port = new UartLinkPort("", new UartLinkConfig());
            Assert.True(port.Open());
            port.Close();
            Assert.Throws<TELDAREL.Devices.UART.Exceptions.UsbPortException>(() => port.SendImmediate(0x55));
        }
    }
}
