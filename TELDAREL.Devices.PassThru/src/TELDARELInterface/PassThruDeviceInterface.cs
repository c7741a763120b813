using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Win32;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Devices.PassThru.TELDARELInterface
{
    /// <summary>
    /// The J2534 adapters installed on this machine, as their installers register them under
    /// HKLM\SOFTWARE\PassThruSupport.04.04 (Name, Vendor and FunctionLibrary of each adapter).
    /// </summary>
    [Export(typeof(ICommsInterface))]
    public class PassThruDeviceInterface : ICommsInterface
    {
        private const string RegistryRoot = @"SOFTWARE\PassThruSupport.04.04";

        public ConfigDeviceClass HardwareClassification
        {
            get { return ConfigDeviceClass.PassThru; }
        }

        public string CompatibilityVersion
        {
            get { return typeof(PassThruDeviceInterface).Assembly.GetName().Version.ToString(); }
        }

        public List<CommsDeviceInfoType> GetAvailableDevices()
        {
            List<CommsDeviceInfoType> devices = new List<CommsDeviceInfoType>();
            foreach (KeyValuePair<string, string[]> adapter in Adapters())
            {
                devices.Add(new CommsDeviceInfoType(ConfigDeviceClass.PassThru, adapter.Value[0], "PassThru", adapter.Key)
                { DeviceStatus = CommsDeviceInfoType.DeviceStatusType.AVAILABLE });
            }
            return devices;
        }

        public TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice)
        {
            string[] adapter;
            Adapters().TryGetValue(deviceIdent.DeviceModuleName, out adapter);
            commsDevice = new PassThruCommsDevice(deviceIdent, adapter == null ? null : adapter[1]);
            return new TeldarelResult();
        }

        public List<ConfigProtocolType> GetSupportedTELDARELProtocols(string deviceName)
        {
            return new List<ConfigProtocolType> { ConfigProtocolType.UDSonCAN, ConfigProtocolType.Keyword2000 };
        }

        public Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice)
        {
            return commsDevice == null ? new Dictionary<string, string>() : commsDevice.DeviceInformationDictionary;
        }

        /// <summary>
        /// Vendor and function library of each registered adapter, by adapter name.
        /// </summary>
        private static Dictionary<string, string[]> Adapters()
        {
            Dictionary<string, string[]> adapters = new Dictionary<string, string[]>();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(RegistryRoot))
            {
                if (root == null)
                    return adapters;
                foreach (string name in root.GetSubKeyNames())
                {
                    using (RegistryKey key = root.OpenSubKey(name))
                    {
                        string library = key.GetValue("FunctionLibrary") as string;
                        if (!string.IsNullOrEmpty(library))
                            adapters[(key.GetValue("Name") as string) ?? name] = new[] { (key.GetValue("Vendor") as string) ?? string.Empty, library };
                    }
                }
            }
            return adapters;
        }
    }
}
