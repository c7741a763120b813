/*
 * Exposes the D-PDU device layer to the host through MEF as an ICommsInterface. Device discovery
 * goes through the PduDevices singleton, which asks every root-file entry to load its modules.
 * Each entry, or each of its modules, then becomes a CommsDeviceInfoType. Handlers are built per
 * call from the chosen device info. The other members return fixed or derived facts: the device
 * class, the protocol list, and a version string read once from this assembly's full name.
 */
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Kernel.Devices;
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Reflection;
using NLog;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Devices.PDU.TELDARELInterface
{
    /// <summary>
    /// Export registers the class under the ICommsInterface contract, so a MEF container can supply
    /// it wherever that contract is imported.
    /// </summary>
    [Export(typeof(ICommsInterface))]
    public class PduDeviceInterface : ICommsInterface
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        public List<CommsDeviceInfoType> GetAvailableDevices()
        {
            List<CommsDeviceInfoType> deviceList = new List<CommsDeviceInfoType>();

            // The Modules counts below are read only after every entry's LoadModules has run
            // during this call.
            PduDevices.Instance.LoadModules();
            
            foreach (PduMvci pduDeviceEntry in PduDevices.Instance.PduMvciEntries)
            {
                // An entry without modules is still listed, as one NOTAVAIL item named
                // NotAttached. Example: one entry with no modules and one with three modules give
                // four items: one NOTAVAIL and three AVAILABLE.
                if (pduDeviceEntry.Modules.Count == 0)
                {
                    CommsDeviceInfoType newDevice = new CommsDeviceInfoType(ConfigDeviceClass.CommsDevice,
                        pduDeviceEntry.SupplierName, pduDeviceEntry.MvciSeries, "NotAttached")
                    { DeviceStatus = CommsDeviceInfoType.DeviceStatusType.NOTAVAIL };
                    deviceList.Add(newDevice);
                }
                else
                {
                    foreach (global::TELDAREL.Devices.PDU.DataTypes.ModuleData pm in pduDeviceEntry.Modules)
                    {
                        CommsDeviceInfoType newDevice = new CommsDeviceInfoType(ConfigDeviceClass.CommsDevice,
                        pduDeviceEntry.SupplierName, pduDeviceEntry.MvciSeries, pm.VendorModuleName)
                        { DeviceStatus = CommsDeviceInfoType.DeviceStatusType.AVAILABLE };
                        deviceList.Add(newDevice);
                    }
                }
            }
            return deviceList;
        }

        public TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice)
        {
            // A new handler is built on every call and nothing is cached, so two calls for the
            // same device return two separate objects. The result is always a fresh, default
            // TeldarelResult.
            PduCommsDevice device = new PduCommsDevice(deviceIdent);
            commsDevice = device;
            TeldarelResult result = new TeldarelResult();
            return result;

        }

        public Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice)
        {
            // A null device yields an empty dictionary, not null.
            if (commsDevice == null)
            {
                return new Dictionary<string, string>();
            }

            // A closed device only causes a warning; its DeviceInformationDictionary is still
            // returned with whatever it holds at that point.
            if (!commsDevice.DeviceOpen)
            {
                _logger.Warn("Device not open. Can't get device information...");
            }

            return commsDevice.DeviceInformationDictionary;
        }

        public List<ConfigProtocolType> GetSupportedTELDARELProtocols(string deviceName)
        {
            // Only a null or empty name gives an empty list. Any other name, known or not, gets
            // the same three protocols, because deviceName is not examined further.
            if (string.IsNullOrEmpty(deviceName))
            {
                return new List<ConfigProtocolType>();
            }
            return new List<ConfigProtocolType>
                    {
                        ConfigProtocolType.DOIP,
                        ConfigProtocolType.KWP2000,
                        ConfigProtocolType.ISO14229,
                    };
        }

        public ConfigDeviceClass HardwareClassification => ConfigDeviceClass.CommsDevice;


        private string _compatibilityVersion = string.Empty;
        /// <summary>
        /// The placeholder is stored before parsing starts, so the field is never empty after the
        /// first read. Later reads return the stored value without parsing again, even when it is
        /// still the placeholder.
        /// </summary>
        public string CompatibilityVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(_compatibilityVersion))
                {
                    return _compatibilityVersion;
                }
                else
                {
                    _compatibilityVersion = "?.?.?.?";
                    Assembly client = Assembly.GetExecutingAssembly();
                    // A full assembly name is comma-separated, in the form Name, Version=...,
                    // Culture=..., PublicKeyToken=.... Each piece after the first keeps a leading
                    // space, which does not affect the Contains and Split checks below.
                    string[] assemblyStringItems = client.FullName.Split(',');

                    // Parse the name, version stuff back into pieces so we can pull out 
                    // the actual version number ... done all to get around multiple configurations
                    if (assemblyStringItems != null)
                    {
                        bool foundVersionTag = false;
                        string rawVersionInfo = "?.?.?.?";

                        foreach (string itemtoFind in assemblyStringItems)
                        {
                            if (itemtoFind.ToUpper().Contains("VERSION"))
                            {
                                // A piece such as " Version=a.b.c.d" splits into exactly two
                                // parts, and the second part becomes the candidate. If several
                                // pieces match, the last two-part match wins.
                                string[] versionInfoItem = itemtoFind.Split('=');
                                if (versionInfoItem.Length == 2)
                                {
                                    rawVersionInfo = versionInfoItem[1];
                                    foundVersionTag = true;
                                }
                            }
                        }

                        // Found a version tag?
                        if (foundVersionTag)
                        {
                            foreach (string itemToFind in assemblyStringItems)
                            {
                                // The version is accepted only when one of the pieces contains the
                                // assembly name TELDAREL.DEVICES.PDU, compared case-insensitively
                                // after ToUpper; otherwise the placeholder stays.
                                if (itemToFind.ToUpper().Contains("TELDAREL.DEVICES.PDU"))
                                {
                                    _compatibilityVersion = rawVersionInfo;
                                    break;
                                }
                            }
                        }
                    }
                    return _compatibilityVersion;
                }
            }
        }
    }
}
