/*
 * Exposes the simulator to the framework as an ICommsInterface export, so MEF composition can
 * discover it. It lists one simulated device and hands out a new SimDevice for each
 * GetCommsHandler call. It reports UDS and KWP as the supported protocols, and it derives a
 * compatibility version from the executing assembly's full name, caching it after the first read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NLog;
using TELDAREL.Devices.Sim.DeviceInterface;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using TELDAREL.Kernel.Devices.Filters;
using TELDAREL.Kernel.Devices.Licensing;
using TELDAREL.Kernel.Devices.TraceLog;
using TELDAREL.Kernel.Filters;
using TELDAREL.Kernel.LogicalLink;
using TELDAREL.Kernel.Protocols;
using TELDAREL.Messaging.Filters;
using TELDAREL.Messaging.Results;
using System.ComponentModel.Composition;
using TELDAREL.Configuration.Support;
using TELDAREL.Kernel.Configuration;
using ConfigParameter = TELDAREL.Kernel.Devices.Licensing.ConfigParameter;

namespace TELDAREL.Devices.Sim.TELDARELInterface
{
    [Export(typeof(ICommsInterface))]
    public class SimDeviceInterface : ICommsInterface
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region ICommsInterface Implementation

        public List<CommsDeviceInfoType> GetAvailableDevices()
        {
            var returnList = new List<CommsDeviceInfoType>();
            // The literal identity strings match SimInfo.Manufacturer, Series and Name. The device
            // class comes from HardwareClassification.
            var devIdent = new CommsDeviceInfoType(HardwareClassification, "GALBERA", "TeldarelSim", "SIM01");
            devIdent.DeviceStatus = CommsDeviceInfoType.DeviceStatusType.InUse;
            returnList.Add(devIdent);
            return returnList;
        } // GetAvailableDevices

        public Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice)
        {
            return SimInfo.InfoDictionary;
        } // GetGeneralDeviceInfo

        public TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice)
        {
            // Each call creates a new device object, so no instance is shared between callers.
            var commsDev = new SimDevice(deviceIdent);
            commsDevice = commsDev;
            return new TeldarelResult();
        } // GetCommsHandler


        #region Desired Features, not required for interface


        public ConfigDeviceClass HardwareClassification
        {
            get
            {
                return ConfigDeviceClass.Sim;
            } // get
        } // HardwareClassification

        public List<ConfigProtocolType> GetSupportedTELDARELProtocols(String deviceName)
        {
            var supportedProtocols = new List<ConfigProtocolType>();
            supportedProtocols.Add(ConfigProtocolType.Uds);
            supportedProtocols.Add(ConfigProtocolType.Kwp);
            return supportedProtocols;
        }


        public String CompatibilityVersion
        {
            get
            {
                // The value is cached after the first read, including the "?.?.?.?" placeholder
                // when parsing finds nothing, so the assembly name is parsed only once.
                if (!String.IsNullOrEmpty(_compatibilityVersion))
                {
                    return _compatibilityVersion;
                }
                // Default
                _compatibilityVersion = "?.?.?.?";
                var currentAssembly = Assembly.GetExecutingAssembly();
                var stringParse = currentAssembly.FullName.Split(',');
                if (stringParse != null)
                {
                    bool lookingForVersion = false;
                    string versionString = "?.?.?.?";
                    foreach (string part in stringParse)
                    {
                        if (part.ToUpper().Contains("VERSION"))
                        {
                            var subparts = part.Split('=');
                            // A part without exactly one '=' is ignored. If several parts contain
                            // VERSION, the last valid one wins.
                            if (subparts.Length == 2)
                            {
                                versionString = subparts[1];
                                lookingForVersion = true;
                            }
                        }
                    }
                    if (lookingForVersion)
                    {
                        foreach (string part in stringParse)
                        {
                            // The version is adopted only if some part contains
                            // TELDAREL.DEVICES.SIM, compared case-insensitively; otherwise the
                            // placeholder is returned.
                            if (part.ToUpper().Contains("TELDAREL.DEVICES.SIM"))
                            {
                                _compatibilityVersion = versionString;
                            }
                        }
                    }
                }
                return _compatibilityVersion;
            }
        }

        #endregion
        /// <summary>
        /// Empty means the version has not been computed yet.
        /// </summary>
        private String _compatibilityVersion = String.Empty; 
        #endregion

    }
}
