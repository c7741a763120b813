using System.IO;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Protocols.DS2.Protocols;
using Xunit;

namespace TELDAREL.Protocols.DS2.Tests
{
    public class Ds2ProtocolTests
    {
        private static IControlModule OpenEcu()
        {
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Ds2PduSimConfig.xml")));
            TeldarelConfig config = new TeldarelConfig(reader.AllConfigParameters);
            CommsDevice device;
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            Assert.False(device.OpenDevice().ErrorOccurred);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(config, DeviceFactory.Instance.GetServiceClassList(config["CommsProtocolName"]), device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void ReadsIdentificationFromTheSimulatedEcuAndRejectionsFail()
        {
            IControlModule ecu = OpenEcu();
            DS2Protocol protocol = Assert.IsType<DS2Protocol>(ecu.Services.Channel.Protocol);

            CommsDataStream ident = ecu.Services.DoServiceTransaction((ServiceID)0x00);
            Assert.False(ident.ErrorOccurred, ident.ExceptionDetails.ToString());
            Assert.Equal(new byte[] { 0xA0, 0x37, 0x35, 0x31, 0x32, 0x33, 0x34, 0x35 }, ident.ResponsePayload.Data);

            CommsDataStream rejected = ecu.Services.DoServiceTransaction((ServiceID)0x04, 0x01);
            Assert.True(rejected.ErrorOccurred);
            Assert.Equal("Rejected", protocol.NegativeResponseReason(rejected.Response));
            Assert.False(ecu.Close().ErrorOccurred);
        }

        [Fact]
        public void FramesCarryAddressLengthAndXorChecksum()
        {
            IControlModule ecu = OpenEcu();
            DS2Protocol protocol = (DS2Protocol)ecu.Services.Channel.Protocol;

            // address, length counting address, length and checksum, data, XOR of all before it
            Assert.Equal(new byte[] { 0x12, 0x05, 0x04, 0x01, 0x12 }, protocol.WrapMessage(new CommsMessage(new byte[] { 0x04, 0x01 }, 2)).Data);

            protocol.IsCommsRawMod = true;
            CommsMessage frame = new CommsMessage(new byte[] { 0x12, 0x05, 0xA0, 0x42, 0xF5 }, 5);
            Assert.Equal(new byte[] { 0xA0, 0x42 }, protocol.UnwrapMessage(frame).Data);
            Assert.True(protocol.ResponseMatchesRequest(new CommsMessage(new byte[] { 0x00 }, 1), frame));
            Assert.False(protocol.ResponseMatchesRequest(new CommsMessage(new byte[] { 0x00 }, 1), new CommsMessage(new byte[] { 0x13, 0x04, 0xA0, 0xB7 }, 4)));
            Assert.True(protocol.IsResponseRepeatRequest(new CommsMessage(new byte[] { 0xA1 }, 1)));
            Assert.Equal("NotAcknowledged", protocol.NegativeResponseReason(new CommsMessage(new byte[] { 0xFF }, 1)));
            ecu.Close();
        }

        [Fact]
        public void ShortFramesAndEmptyResponsesGiveNoData()
        {
            IControlModule ecu = OpenEcu();
            DS2Protocol protocol = (DS2Protocol)ecu.Services.Channel.Protocol;

            protocol.IsCommsRawMod = true;
            // the length byte counts more bytes than came in, or fewer than address, length and checksum
            Assert.Equal(0, protocol.UnwrapMessage(new CommsMessage(new byte[] { 0x12, 0x09, 0xA0, 0xBB }, 4)).Length);
            Assert.Equal(0, protocol.UnwrapMessage(new CommsMessage(new byte[] { 0x12, 0x02, 0x10 }, 3)).Length);
            Assert.False(protocol.ResponseMatchesRequest(new CommsMessage(new byte[] { 0x00 }, 1), protocol.UnwrapMessage(new CommsMessage(new byte[] { 0x12, 0x03, 0x11 }, 3))));
            ecu.Close();
        }
    }
}
