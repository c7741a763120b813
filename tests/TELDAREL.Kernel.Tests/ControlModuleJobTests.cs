using System.Collections.Generic;
using System.IO;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Results;
using Xunit;

namespace TELDAREL.Kernel.Tests
{
    public class ControlModuleJobTests
    {
        private static IControlModule CreateSimEcu()
        {
            TeldarelConfigReader reader = new TeldarelConfigReader();
            Assert.True(reader.LoadAndParseConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UdsSimConfig.xml")));
            TeldarelConfig config = new TeldarelConfig(reader.AllConfigParameters);
            CommsDevice device;
            Assert.False(DeviceFactory.Instance.GetDevice("SIM01", out device).ErrorOccurred);
            List<AssemblyClassData> classes = DeviceFactory.Instance.GetServiceClassList(config["CommsProtocolName"]);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(config, classes, device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void ReadsVinAndFaultsFromTheSimulatedEcu()
        {
            IControlModule ecu = CreateSimEcu();
            TeldarelResult result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString());

            VinDataType vin;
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
    }
}
