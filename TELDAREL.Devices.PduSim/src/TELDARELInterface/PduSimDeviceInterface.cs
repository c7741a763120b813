/*
 * Plugs the simulator into the host device framework as an exported ICommsInterface. It reports a
 * single simulated device, marked available and classed as a test box, using the PduSimInfo
 * identity strings. GetCommsHandler hands out a new PduSimDevice on each call, and a fixed list of
 * three protocols is reported. The compatibility version is read once from the executing
 * assembly's full name and cached in a field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;
using TELDAREL.Devices.PduSim.DeviceInterface;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Utilities;
using TELDAREL.Messaging.Results;
using NLog;

namespace TELDAREL.Devices.PduSim.TELDARELInterface
{
    [Export(typeof(ICommsInterface))]
    public class PduSimDeviceInterface : ICommsInterface
    {
        private string _compatibilityVersion = string.Empty;

        #region DevInterface + diagnostic interface
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion DevInterface + diagnostic interface
        #region ICommsInterface Members

        public List<CommsDeviceInfoType> GetAvailableDevices()
        {
            // Builds a new one-entry list on each call, so callers may modify it freely.
            List<CommsDeviceInfoType> devices = new List<CommsDeviceInfoType>();
            CommsDeviceInfoType pduSim = new CommsDeviceInfoType(HardwareClassification, PduSimInfo.Manufacturer, PduSimInfo.Series, PduSimInfo.Name);
            pduSim.DeviceStatus = CommsDeviceInfoType.DeviceStatusType.Available;
            devices.Add(pduSim);
            return devices;
        }

        public Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice)
        {
            // Returns the shared static dictionary itself rather than a copy, so a caller that
            // edits it changes the result of every later call.
            return PduSimInfo.InfoDictionary;
        }

        public TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice)
        {
            // No device is reused: each call creates a separate PduSimDevice and returns a
            // default-constructed result.
            PduSimDevice tmpDevice = new PduSimDevice(deviceIdent);
            commsDevice = tmpDevice;
            return new TeldarelResult();
        }

        public ConfigDeviceClass HardwareClassification
        {
            get { return ConfigDeviceClass.TestBox; }
        }

        public List<ConfigProtocolType> GetSupportedTELDARELProtocols(string deviceName)
        {
            // The same three protocols are returned on every call, whatever device name is passed.
            List<ConfigProtocolType> protocols = new List<ConfigProtocolType>();
            protocols.Add(ConfigProtocolType.PDU_VBATT);
            protocols.Add(ConfigProtocolType.PDU_IGNITION);
            protocols.Add(ConfigProtocolType.PDU_FIXVLTG);
            return protocols;
        }

        public string CompatibilityVersion
        {
            get
            {
                // After the first call the field is never empty, because it holds at least the
                // placeholder, so the reflection below runs at most once per instance.
                if (!string.IsNullOrEmpty(_compatibilityVersion))
                {
                    return _compatibilityVersion;
                }
                else
                {
                    // Set before parsing, so any path that finds no usable version still returns
                    // and caches the placeholder.
                    _compatibilityVersion = "?.?.?.?";
                    //Gets this assembly
                    Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    //splits this assemblies full name, delimited by ',' and returns an array of fields
                    if (thisAssembly.FullName != null)
                    {
                        // For a full name such as "TELDAREL.Devices.PduSim, Version=a.b.c.d,
                        // Culture=neutral, PublicKeyToken=null", the split on commas gives four
                        // fields. The field " Version=a.b.c.d" splits on '=' into two parts, so
                        // version becomes "a.b.c.d".
                        string[] fullName = thisAssembly.FullName.Split(',');
                        if (fullName != null)
                        {
                            bool foundVersion = false;
                            var version = "?.?.?.?";
                            foreach (string field in fullName)
                            {
                                // Any field whose upper-cased text contains VERSION matches. If
                                // several do, the last one with exactly one '=' wins.
                                if (field.ToUpper(CultureInfo.CurrentCulture).Contains("VERSION"))
                                {
                                    string[] versionFields = field.Split('=');
                                    if (versionFields.Length == 2)
                                    {
                                        version = versionFields[1];
                                        foundVersion = true;
                                    }
                                }
                            }

                            if (foundVersion)
                            {
                                // The version found above is kept only when some field contains
                                // the assembly name in upper case. Otherwise the placeholder stays
                                // cached.
                                foreach (string field in fullName)
                                {
                                    if (field.ToUpper(CultureInfo.CurrentCulture).Contains("TELDAREL.DEVICES.PDUSIM"))
                                    {
                                        _compatibilityVersion = version;
                                    }
                                }
                            }
                        }
                    }

                    return _compatibilityVersion;
                }
            }
        }

        #endregion ICommsInterface Members

    }
}
