using System.Collections.Generic;
using System.IO;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.Results;
using TELDAREL.Protocols.Keyword2k.AppHandlers;
using TELDAREL.Protocols.Keyword2k.Protocols;
using TELDAREL.Devices.PduSim.TELDARELInterface;
using Xunit;

namespace TELDAREL.Protocols.Keyword2k.Tests
{
    public class Kw2kProtocolTests
    {
        private static IControlModule CreateEcu()
        {
            CommsDevice device;
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            return CreateEcu(device, new TeldarelConfig(ReadConfig()));
        }

        private static Dictionary<string, string> ReadConfig()
        {
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Kw2kPduSimConfig.xml")));
            return reader.AllConfigParameters;
        }

        private static IControlModule CreateEcu(CommsDevice device, TeldarelConfig config)
        {
            Assert.False(device.OpenDevice().ErrorOccurred);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(config, DeviceFactory.Instance.GetServiceClassList(config["CommsProtocolName"]), device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void UnlocksSecurityAndDecodesFaultsOnTheSimulatedEcu()
        {
            IControlModule ecu = CreateEcu();
            Assert.IsType<KW2kProtocol>(ecu.Services.Channel.Protocol);
            TeldarelResult result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString());

            // key length 4, algorithm 1, access mode 1: seed 11223344 gives the key 77 99 BB DD
            CommsDataStream unlock = ecu.Services.DoTeldarelCommand(CommandId.TeldarelSecurity, 0x040101);
            Assert.False(unlock.ErrorOccurred, unlock.ExceptionDetails.ToString());
            Assert.Equal(new byte[] { 0x67, 0x02, 0x34 }, unlock.ResponsePayload.Data);

            CommsDataStream faults = ecu.Services.DoServiceTransaction(ServiceID.ReadDiagnosticTroubleCodesByStatus, 0x00, 0xFF, 0x00);
            Assert.False(faults.ErrorOccurred);
            KW2kFaultHandler decoder = (KW2kFaultHandler)ecu.Services.FaultCodes;
            Assert.False(decoder.DecodeFaultTransaction(faults).ErrorOccurred);
            Assert.Equal(new[] { 0x0123, 0xC100 }, decoder.Faults.ConvertAll(f => f.FaultCode));
            Assert.Equal(new int?[] { 0xE0, 0x20 }, decoder.Faults.ConvertAll(f => f.Status));
            Assert.Equal(new int?[] { 0x04, 0x01 }, decoder.Faults.ConvertAll(f => f.Type));

            Assert.False(ecu.Close().ErrorOccurred);
        }

        [Fact]
        public void NegativeResponsesFailTheTransactionAndAreDecoded()
        {
            IControlModule ecu = CreateEcu();
            Assert.False(ecu.Open(true).ErrorOccurred);
            KW2kProtocol protocol = (KW2kProtocol)ecu.Services.Channel.Protocol;

            CommsDataStream stream = ecu.Services.DoServiceTransaction((ServiceID)0x1A, 0x9B);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal("RequestOutOfRange", protocol.NegativeResponseReason(stream.Response));
            Assert.Equal(ExceptionNumber.E_NEG_RSP + 0x31, protocol.NegativeResponse(stream.Response));

            // a reply the simulator does not hold comes back as 7F <sid> FF
            stream = ecu.Services.DoServiceTransaction((ServiceID)0x21, 0x01);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal("unknown", protocol.NegativeResponseReason(stream.Response));
            ecu.Close();
        }

        [Fact]
        public void FramesCarryFormatAddressesLengthAndChecksum()
        {
            IControlModule ecu = CreateEcu();
            Assert.False(ecu.Open(true).ErrorOccurred);
            KW2kProtocol protocol = (KW2kProtocol)ecu.Services.Channel.Protocol;

            // physical: 0x80 | length, target, source, data, byte sum
            CommsMessage frame = protocol.WrapMessage(new CommsMessage(new byte[] { 0x1A, 0x90 }, 2));
            Assert.Equal(new byte[] { 0x82, 0x10, 0xF1, 0x1A, 0x90, 0x2D }, frame.Data);

            // over 63 data bytes the length moves to its own byte after the addresses
            byte[] longData = new byte[64];
            frame = protocol.WrapMessage(new CommsMessage(longData, longData.Length));
            Assert.Equal(new byte[] { 0x80, 0x10, 0xF1, 64 }, new List<byte>(frame.Data).GetRange(0, 4).ToArray());

            protocol.IsCommsRawMod = true;
            CommsMessage payload = protocol.UnwrapMessage(new CommsMessage(new byte[] { 0x83, 0xF1, 0x10, 0x7F, 0x27, 0x35, 0xDF }, 7));
            Assert.Equal(new byte[] { 0x7F, 0x27, 0x35 }, payload.Data);
            Assert.Equal("InvalidKey", protocol.NegativeResponseReason(payload));
            Assert.True(protocol.ResponseMatchesRequest(new CommsMessage(new byte[] { 0x27, 0x02 }, 2),
                new CommsMessage(new byte[] { 0x83, 0xF1, 0x10, 0x7F, 0x27, 0x35, 0xDF }, 7)));
            Assert.False(protocol.ResponseMatchesRequest(new CommsMessage(new byte[] { 0x27, 0x02 }, 2),
                new CommsMessage(new byte[] { 0x82, 0xF1, 0x11, 0x67, 0x02, 0xEB }, 6)));
            ecu.Close();
        }

        [Theory]
        [InlineData(null)]      // enabled, but no fast speed message
        [InlineData("1")]       // a message too short to hold the service id
        public void PassThruFastSpeedFailsWhenItsMessageCannotBeRead(string message)
        {
            TeldarelConfig config = new TeldarelConfig(ReadConfig());
            config["LinkUARTFastSpeedEnabled"] = "true";
            if (message != null)
                config["LinkUARTFastSpeedMessage"] = message;
            IControlModule ecu = CreateEcu(new PduSimDevice(new CommsDeviceInfoType(ConfigDeviceClass.PassThru, "GALBERA", "TeldarelSim", "SIM01")), config);
            Assert.False(ecu.Open(true).ErrorOccurred);

            TeldarelResult result = ecu.Services.TeldarelLinkSpeedFast();
            Assert.True(result.ErrorOccurred);
            Assert.Equal(ExceptionNumber.FeatureNotAvailable, result.ExceptionContainer.Number);
            ecu.Close();
        }
    }
}
