using System.Collections.Generic;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using Xunit;

namespace TELDAREL.Devices.PduSim.Tests
{
    public class PduSimDeviceTests
    {
        private static LogicalLinkPort CreateChannel(string ecuName, bool withBusEndPoint, out CommsDevice device)
        {
            Dictionary<string, string> items = new Dictionary<string, string>
            {
                { "NodeSystemName", ecuName }, { "CommsProtocolName", "Keyword2000" },
                { "LinkEndPointType", "KLine" }, { "NodeEcuAddress", "0x10" }, { "NodeTesterAddress", "0xF1" },
            };
            if (withBusEndPoint)
                items.Add("BusEndPointType", "KLine");
            TeldarelConfig config = new TeldarelConfig(items);
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(config, DeviceFactory.Instance.GetServiceClassList("Keyword2000"), device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu.Services.Channel;
        }

        private static TeldarelResult Transact(LogicalLinkPort channel, byte[] request, out CommsMessage response)
        {
            response = null;
            CommsMessage message = new CommsMessage(request, request.Length);
            message.IsResponseRequired = true;
            TeldarelResult result = channel.Send(message);
            return result.ErrorOccurred ? result : channel.Receive(out response);
        }

        [Fact]
        public void AnswersRequestsFromTheSimFileOnAConnectedChannel()
        {
            CommsDevice device;
            LogicalLinkPort channel = CreateChannel("ECM", true, out device);
            Assert.False(device.OpenDevice().ErrorOccurred);
            Assert.False(channel.Open().ErrorOccurred);
            Assert.True(channel.LinkLayerId.HasValue);

            CommsMessage response;
            Assert.False(Transact(channel, new byte[] { 0x27, 0x01 }, out response).ErrorOccurred);
            Assert.Equal(new byte[] { 0x67, 0x01, 0x11, 0x22, 0x33, 0x44 }, response.Data);

            // a request the file does not hold gets 7F <sid> FF
            Assert.False(Transact(channel, new byte[] { 0x31, 0x05 }, out response).ErrorOccurred);
            Assert.Equal(new byte[] { 0x7F, 0x31, 0xFF }, response.Data);

            Assert.False(channel.Close().ErrorOccurred);
            Assert.False(channel.LinkLayerId.HasValue);
            Assert.True(Transact(channel, new byte[] { 0x27, 0x01 }, out response).ErrorOccurred);
        }

        [Fact]
        public void AnUnknownEcuIsSilentAndAClosedDeviceRefusesToSend()
        {
            CommsDevice device;
            LogicalLinkPort channel = CreateChannel("TCM", true, out device);
            Assert.False(device.OpenDevice().ErrorOccurred);
            Assert.False(channel.Open().ErrorOccurred);
            CommsMessage response;
            Assert.True(Transact(channel, new byte[] { 0x27, 0x01 }, out response).ErrorOccurred);

            Assert.False(device.CloseDevice().ErrorOccurred);
            TeldarelResult result = Transact(channel, new byte[] { 0x27, 0x01 }, out response);
            Assert.True(result.ErrorOccurred);
            Assert.Equal("Device not open", result.ExceptionMessage);
        }

        [Fact]
        public void AChannelWithoutABusEndPointIsNotLicensed()
        {
            CommsDevice device;
            LogicalLinkPort channel = CreateChannel("ECM", false, out device);
            Assert.False(device.OpenDevice().ErrorOccurred);
            TeldarelResult result = channel.Open();
            Assert.True(result.ErrorOccurred);
            Assert.Equal(new TeldarelResult(GenericTeldarelExceptions.NotLicensed).ExceptionMessage, result.ExceptionMessage);
        }
    }
}
