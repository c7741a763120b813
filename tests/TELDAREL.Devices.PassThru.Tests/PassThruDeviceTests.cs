using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Results;
using Xunit;

namespace TELDAREL.Devices.PassThru.Tests
{
    public class PassThruDeviceTests
    {
        // The adapter is registered in the registry (Mono's, in a folder of this run) with the
        // stand-in function library, as an adapter's installer registers it.
        static PassThruDeviceTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "j2534-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PassThruSupport.04.04\StandIn"))
            {
                key.SetValue("Name", "StandInJ2534");
                key.SetValue("Vendor", "StandIn");
                key.SetValue("FunctionLibrary", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libJ2534.so"));
            }
        }

        private static IControlModule CreateEcu(out CommsDevice device)
        {
            Dictionary<string, string> items = new Dictionary<string, string>
            {
                { "NodeSystemName", "BCM" }, { "CommsProtocolName", "UDSonCAN" }, { "LinkEndPointType", "PowertrainCan" },
                { "NodeEcuAddress", "0x740" }, { "NodeTesterAddress", "0x748" }, { "NodeFunctionalAddress", "0x7DF" },
            };
            Assert.False(DeviceFactory.Instance.GetDevice("StandInJ2534", out device).ErrorOccurred);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(new TeldarelConfig(items), DeviceFactory.Instance.GetServiceClassList("UDSonCAN"), device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void ReadsVinAndFaultsThroughTheAdapter()
        {
            CommsDevice device;
            IControlModule ecu = CreateEcu(out device);
            TeldarelResult result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString() + result.DeviceReturnCodeDetails);

            VinDataType vin;
            result = ecu.ReadVin(out vin);
            Assert.False(result.ErrorOccurred, result.ToString() + result.DeviceReturnCodeDetails);
            string text;
            vin.GetDecodedString(out text);
            Assert.Equal("LSGBC53E7DS123456", text);

            List<TroubleCodeDataType> faults;
            Assert.False(ecu.ReadFaults(out faults).ErrorOccurred);
            Assert.Equal(new[] { 0x1234, 0xC100 }, faults.ConvertAll(f => f.FaultCode));

            bool connected;
            decimal voltage;
            VehicleBatteryStateOfCharge charge;
            Assert.False(device.ReadBatteryVoltage(out connected, out voltage, out charge).ErrorOccurred);
            Assert.Equal(12.6m, voltage);
            Assert.Equal(VehicleBatteryStateOfCharge.Normal, charge);

            Assert.False(ecu.Close().ErrorOccurred);
        }

        [Fact]
        public void NegativeRepliesAndAClosedDeviceFailTheTransaction()
        {
            CommsDevice device;
            IControlModule ecu = CreateEcu(out device);
            Assert.False(ecu.Open(true).ErrorOccurred);
            CommsDataStream stream = ecu.Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x87);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal(new byte[] { 0x7F, 0x22, 0x11 }, stream.ResponsePayload.Data);

            // closing the control module closes its channel and the adapter
            Assert.False(ecu.Close().ErrorOccurred);
            Assert.False(device.DeviceOpen);
            stream = ecu.Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x90);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal("Device not open", stream.ExceptionDetails.ExceptionMessage);
        }
    }
}
