using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using TELDAREL.Kernel.Configuration;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.ControlModules;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Comms;
using TELDAREL.Messaging.DataFormats;
using TELDAREL.Messaging.Results;
using TELDAREL.Devices.PDU.TELDARELInterface;
using Xunit;

namespace TELDAREL.Devices.PDU.Tests
{
    public class PduDeviceTests
    {
        // The D-PDU API root file names the stand-in library; the registry (Mono's, in a folder of
        // this run) points the driver at the root file, as a vendor's installer does.
        static PduDeviceTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pdu-api-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string rootFile = Path.Combine(folder, "pdu_api_root.xml");
            File.WriteAllText(rootFile, "<MVCI_PDU_API_ROOT><MVCI_PDU_API><SHORT_NAME>StandIn</SHORT_NAME><SUPPLIER_NAME>StandIn</SUPPLIER_NAME>" +
                "<LIBRARY_FILE URI=\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libPduApi.so") + "\" /></MVCI_PDU_API></MVCI_PDU_API_ROOT>");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\D-PDU API"))
                key.SetValue("Root File", rootFile);
        }

        private static IControlModule CreateEcu(bool withPhysicalConnection, out CommsDevice device)
        {
            Dictionary<string, string> items = new Dictionary<string, string>
            {
                { "NodeSystemName", "BCM" }, { "CommsProtocolName", "UDSonCAN" }, { "LinkEndPointType", "PowertrainCan" },
                { "NodeEcuAddress", "0x740" }, { "NodeTesterAddress", "0x748" }, { "NodeFunctionalAddress", "0x7DF" },
                { "CP_CanPhysReqId", "0x740" }, { "CP_CanRespUSDTId", "0x748" },
            };
            if (withPhysicalConnection)
                items.Add("PhysicalConnection", "PowertrainCan");
            Assert.False(DeviceFactory.Instance.GetDevice("StandInVCI", out device).ErrorOccurred);
            Assert.False(device.OpenDevice().ErrorOccurred);
            IControlModule ecu;
            TeldarelResult result = ControlModuleFactory.Instance.CreateEcu(new TeldarelConfig(items), DeviceFactory.Instance.GetServiceClassList("UDSonCAN"), device, false, out ecu);
            Assert.False(result.ErrorOccurred, result.ToString());
            return ecu;
        }

        [Fact]
        public void ReadsVinAndFaultsThroughTheDPduApi()
        {
            CommsDevice device;
            IControlModule ecu = CreateEcu(true, out device);
            TeldarelResult result = ecu.Open(true);
            Assert.False(result.ErrorOccurred, result.ToString());

            VinDataType vin;
            Assert.False(ecu.ReadVin(out vin).ErrorOccurred);
            string text;
            vin.GetDecodedString(out text);
            Assert.Equal("LSGBC53E7DS123456", text);

            List<TroubleCodeDataType> faults;
            Assert.False(ecu.ReadFaults(out faults).ErrorOccurred);
            Assert.Equal(new[] { 0x1234, 0xC100 }, faults.ConvertAll(f => f.FaultCode));

            // a request the control module does not know comes back negative
            CommsDataStream stream = ecu.Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x87);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal(new byte[] { 0x7F, 0x22, 0x11 }, stream.Response.Data);

            Assert.False(ecu.Close().ErrorOccurred);
            Assert.False(device.CloseDevice().ErrorOccurred);
        }

        [Fact]
        public void AChannelWithoutAPhysicalConnectionIsNotLicensed()
        {
            CommsDevice device;
            IControlModule ecu = CreateEcu(false, out device);
            TeldarelResult result = ecu.Open(true);
            Assert.True(result.ErrorOccurred);
            Assert.Equal(new TeldarelResult(GenericTeldarelExceptions.NotLicensed).ExceptionMessage, result.ExceptionMessage);
            device.CloseDevice();
        }

        [Fact]
        public void ADeviceWhoseModuleIsNoLongerListedDoesNotOpenAnotherOne()
        {
            CommsDevice device;
            new PduDeviceInterface().GetCommsHandler(new CommsDeviceInfoType(ConfigDeviceClass.CommsDevice, "StandIn", "StandIn", "UnpluggedVCI"), out device);
            Assert.True(device.OpenDevice().ErrorOccurred);
        }

        [Fact]
        public void AClosedDeviceSendsNothing()
        {
            CommsDevice device;
            IControlModule ecu = CreateEcu(true, out device);
            Assert.False(ecu.Open(true).ErrorOccurred);
            Assert.False(device.CloseDevice().ErrorOccurred);
            CommsDataStream stream = ecu.Services.DoServiceTransaction(ServiceID.ReadDataByIdentifier, 0xF1, 0x90);
            Assert.True(stream.ErrorOccurred);
            Assert.Equal("Device not open", stream.ExceptionDetails.ExceptionMessage);
        }
    }
}
