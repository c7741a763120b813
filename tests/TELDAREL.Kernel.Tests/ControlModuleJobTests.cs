using System.Collections.Generic;
using System.IO;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Kernel.Services;
using TELDAREL.Devices.Sim.TELDARELInterface;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Results;
using TELDAREL.Protocols.UDSonCAN.Protocols;
using Xunit;

namespace TELDAREL.Kernel.Tests
{
    public class ControlModuleJobTests
    {
        /// <summary>
        /// The simulator with replies put ahead of its own, as a module that answers "response
        /// pending" first does.
        /// </summary>
        private class DelayingSimDevice : SimDevice
        {
            public readonly Queue<CommsMessage> EarlyReplies = new Queue<CommsMessage>();

            public DelayingSimDevice() : base(new CommsDeviceInfoType(ConfigDeviceClass.Sim, "GALBERA", "TeldarelSim", "SIM01")) { }

            public override TeldarelResult Receive(LogicalLinkPort channel, out CommsMessage response)
            {
                if (EarlyReplies.Count == 0)
                    return base.Receive(channel, out response);
                response = EarlyReplies.Dequeue();
                return new TeldarelResult();
            }
        }

        private static TeldarelResult CreateSimEcu(string linkEndPointType, out IControlModule ecu, params string[] settings)
        {
            CommsDevice device;
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            return CreateSimEcu(linkEndPointType, device, out ecu, settings);
        }

        private static TeldarelResult CreateSimEcu(string linkEndPointType, CommsDevice device, out IControlModule ecu, params string[] settings)
        {
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UdsSimConfig.xml")));
            TeldarelConfig config = new TeldarelConfig(reader.AllConfigParameters);
            if (linkEndPointType != null)
                config["LinkEndPointType"] = linkEndPointType;
            for (int i = 0; i < settings.Length; i += 2)
                config[settings[i]] = settings[i + 1];
            List<AssemblyClassData> classes = DeviceFactory.Instance.GetServiceClassList(config["CommsProtocolName"]);
            return ControlModuleFactory.Instance.CreateEcu(config, classes, device, false, out ecu);
        }

        private static IControlModule OpenSimEcu()
        {
            IControlModule ecu;
            TeldarelResult result = CreateSimEcu(null, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void ReadsVinAndFaultsFromTheSimulatedEcu()
        {
            IControlModule ecu = OpenSimEcu();

            VinDataType vin;
            TeldarelResult result;
            result = ecu.ReadVin(out vin);
            Assert.False(result.ErrorOccurred, result.ToString());
            string text;
            vin.GetDecodedString(out text);
            Assert.Equal("LSGBC53E7DS123456", text);

            List<TroubleCodeDataType> faults;
            result = ecu.ReadFaults(out faults);
            Assert.False(result.ErrorOccurred, result.ToString());
            Assert.Equal(new[] { 0x1234, 0xC100 }, faults.ConvertAll(f => f.FaultCode));
            Assert.Equal(new int?[] { 0x09, 0x08 }, faults.ConvertAll(f => f.Status));

            Assert.False(ecu.Close().ErrorOccurred);
        }
    

        [Theory]
        [InlineData(0x00040201, "27 02 04 1B BE FF")]   // key from the seed-to-key library, vendor code and algorithm 2
        [InlineData(0x00140201, "27 02 10 CD 88 44")]   // internal key generation: no vendor code
        public void UnlocksSecurityLevelWithTheKeyComputedFromTheSeed(int securityId, string keyRequest)
        {
            IControlModule ecu = OpenSimEcu();
            CommsDataStream stream = ecu.Services.DoTeldarelCommand(CommandId.TeldarelSecurity, securityId);
            Assert.False(stream.ErrorOccurred, stream.ExceptionDetails.ToString());
            Assert.Equal(keyRequest, stream.RequestPayload.ToString());
            Assert.Equal("67 02", stream.ResponsePayload.ToString());
            ecu.Close();
        }

        [Fact]
        public void RejectsASeedOfAnotherLengthThanTheLevelExpects()
        {
            IControlModule ecu = OpenSimEcu();
            CommsDataStream stream = ecu.Services.DoTeldarelCommand(CommandId.TeldarelSecurity, 0x00020201);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal(ExceptionNumber.InvalidFrame, stream.ExceptionDetails.ExceptionContainer.Number);
            ecu.Close();
        }

        [Fact]
        public void ReportsTheNegativeResponseOfAnUnsupportedRequest()
        {
            IControlModule ecu = OpenSimEcu();
            CommsDataStream stream = ecu.Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x99);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal(CommsDataStreamStatus.Rejected, stream.Status);
            Assert.Equal("7F 22 99", stream.ResponsePayload.ToString());
            ecu.Close();
        }

        [Fact]
        public void BuildsAModuleNamedByItsKeyFromAConfigurationDictionary()
        {
            CommsDevice device;
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UdsSimConfig.xml")));
            Dictionary<string, TeldarelConfig> configurations = new Dictionary<string, TeldarelConfig> { { "BCM", new TeldarelConfig(reader.AllConfigParameters) } };
            Dictionary<string, List<AssemblyClassData>> classes = new Dictionary<string, List<AssemblyClassData>> { { "BCM", DeviceFactory.Instance.GetServiceClassList("UDSonCAN") } };
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(configurations, classes, device, true, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            Assert.Equal("BCM", ecu.Services.EcuMnemonic);
            ecu.Close();
        }

        [Fact]
        public void RefusesALinkTheProtocolCannotRunOn()
        {
            IControlModule ecu;
            Assert.True(CreateSimEcu("KLine", out ecu).ErrorOccurred);
        }
    

        [Fact]
        public void WaitsThroughResponsePendingForTheReply()
        {
            DelayingSimDevice device = new DelayingSimDevice();
            device.EarlyReplies.Enqueue(new CommsMessage("00 00 07 48 7F 22 78"));
            IControlModule ecu;
            Assert.False(CreateSimEcu(null, device, out ecu).ErrorOccurred);
            Assert.False(ecu.Open(true).ErrorOccurred);
            VinDataType vin;
            TeldarelResult result = ecu.ReadVin(out vin);
            Assert.False(result.ErrorOccurred, result.ToString());
            Assert.Empty(device.EarlyReplies);
            ecu.Close();
        }

        [Fact]
        public void ExtendedAddressingSkipsTheAddressByteOfTheReply()
        {
            IControlModule ecu;
            Assert.False(CreateSimEcu(null, out ecu, "NodeExtendedAddressing", "true",
                "NodeExtendedEcuAddress", "0x10", "NodeExtendedTesterAddress", "0xF1").ErrorOccurred);
            Assert.False(ecu.Open(true).ErrorOccurred);
            UdsProtocol protocol = (UdsProtocol)ecu.Services.Channel.Protocol;
            protocol.IsCommsRawMod = true;
            CommsMessage reply = new CommsMessage("00 00 07 48 F1 62 F1 90");
            Assert.Equal("62 F1 90", protocol.UnwrapMessage(reply).ToString());
            Assert.True(protocol.ResponseMatchesRequest(new CommsMessage("22 F1 90"), reply));
            ecu.Close();
        }

        [Fact]
        public void A29BitReplyIsMatchedByTheTesterAddressItIsSentTo()
        {
            IControlModule ecu;
            Assert.False(CreateSimEcu(null, out ecu, "NodeCanIs29Bit", "true",
                "NodeEcuAddress", "0x10", "NodeTesterAddress", "0xF1").ErrorOccurred);
            Assert.False(ecu.Open(true).ErrorOccurred);
            UdsProtocol protocol = (UdsProtocol)ecu.Services.Channel.Protocol;
            Assert.True(protocol.ResponseMatchesRequest(new CommsMessage("22 F1 90"), new CommsMessage("18 DA F1 10 62 F1 90")));
            ecu.Close();
        }

        [Fact]
        public void AVciFileAt125000BaudOnPins3And11IsLowSpeedCan()
        {
            string file = Path.Combine(Path.GetTempPath(), "LowSpeedVci.xml");
            File.WriteAllText(file, "<PduDescriptor><Bus ShortName=\"ISO_11898_2_DWCAN\" /><Comparam ShortName=\"CP_Baudrate\" Value=\"125000\" /></PduDescriptor>");
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile("BCM", file, 3, 11));
            Assert.Equal("LowSpeedCan", reader.TeldarelConfigParams["LinkEndPointType"]);
        }
    }
}
