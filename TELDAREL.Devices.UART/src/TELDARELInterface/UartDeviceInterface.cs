/*
 * Advertises the UART device family to a MEF-composed host as an ICommsInterface. It lists two
 * selectable devices, hands out a UartCommsDevice for whichever device is requested, and reports
 * fixed protocol and info lists. Its only state is the cached version string. The device or name
 * passed to each method does not change what is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Results;
using System.ComponentModel.Composition;
using System.Reflection;
using NLog;

namespace TELDAREL.Devices.UART.TELDARELInterface
{
    /// <summary>
    /// The Export attribute lets a MEF container find this class when it imports ICommsInterface
    /// instances; without it the host would not discover this interface through composition.
    /// </summary>
    [Export(typeof(ICommsInterface))]
    public class UartDeviceInterface : ICommsInterface
    {
        public List<CommsDeviceInfoType> GetAvailableDevices()
        {
            List<CommsDeviceInfoType> devices = new List<CommsDeviceInfoType>();
            // The two entries differ only in their last string, so anything that tells them apart
            // must read that field.
            devices.Add(new CommsDeviceInfoType(ConfigDeviceClass.Computational, "GALBERA", "ELM327", "OBD WiFi"));
            devices.Add(new CommsDeviceInfoType(ConfigDeviceClass.Computational, "GALBERA", "ELM327", "OBD BlueTooth"));
            return devices;
        }
        public TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice)
        {
            // A new UartCommsDevice is created on every call, even for the same deviceIdent, and
            // the returned result is always a fresh default TeldarelResult.
            UartCommsDevice resultDevice = new UartCommsDevice(deviceIdent);            
            commsDevice = resultDevice;            
            return new TeldarelResult();
        }

        public Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice)
        {
            System.Collections.Generic.Dictionary<string, string> deviceInfoDictionary = new Dictionary<string, string>();
            deviceInfoDictionary.Add("Status", "Development");
            return deviceInfoDictionary;
        }

        public List<ConfigProtocolType> GetSupportedTELDARELProtocols(string deviceName)
        {
            System.Collections.Generic.List<ConfigProtocolType> supportedList = new List<ConfigProtocolType>();
            supportedList.Add(ConfigProtocolType.ISOTP);
            supportedList.Add(ConfigProtocolType.KWP);
            return supportedList;
        }
        public ConfigDeviceClass HardwareClassification
        {
            get { return ConfigDeviceClass.Computational; }
        }

        /// <summary>
        /// Gets the required package version for a device supported by the current device instrument.
        /// </summary>
        public string CompatibilityVersion
        {
            get
            {
                // After the first call the field holds either the found version or the
                // placeholder, and both are non-empty, so the assembly name is parsed only once
                // per instance.
                if (!string.IsNullOrEmpty(_compatibilityVersion))
                {
                    return _compatibilityVersion;
                }
                else
                {
                    _compatibilityVersion = "?.?.?.?";

                    //Find myself, find all relevant strings, split into components and request version info
                    Assembly myAssemblyObject = Assembly.GetExecutingAssembly();
                    // FullName has comma-separated parts such as "Name, Version=a.b.c.d,
                    // Culture=..., PublicKeyToken=...". Every part whose upper-cased text contains
                    // VERSION is split on '=', and if that gives exactly two pieces the right-hand
                    // one is kept without the leading space; the last such part wins.
                    string[] assemblyInfo = myAssemblyObject.FullName.Split(',');
                    if (assemblyInfo != null)
                    {
                        bool foundVersion = false;
                        string FoundVersion = "?.?.?.?";
                        foreach (string entry in assemblyInfo)
                        {
                            if (entry.ToUpper().Contains("VERSION"))
                            {
                                string[] strings = entry.Split('=');
                                if (strings.Length == 2)
                                {
                                    FoundVersion = strings[1];
                                    foundVersion = true;
                                }
                            }
                        }
                        if (foundVersion)
                        {
                            foreach (string entry in assemblyInfo)
                            {
                                // The version is stored only if some part also contains
                                // TELDAREL.DEVICES.UART, compared in upper case. Otherwise the
                                // placeholder set above stays cached and is returned on every
                                // later call.
                                if (entry.ToUpper().Contains("TELDAREL.DEVICES.UART"))
                                {
                                    _compatibilityVersion = FoundVersion;
                                }
                            }
                        }
                    }
                }
                return _compatibilityVersion;
            }
        }

        private string _compatibilityVersion = string.Empty;

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
