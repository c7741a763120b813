/*
 * Holds descriptive data for one comms device (class, manufacturer, series, module name, a
 * per-instance GUID and a status) and derives display names and a status colour from it. Every
 * constructor first fills random or fixed defaults through InitialiseDefaults, then overwrites
 * only the non-empty strings it is given. An instance from the parameterless constructor accepts
 * exactly one UpdateDetails call. The other constructors mark the data as set, so UpdateDetails on
 * them does nothing.
 */
namespace TELDAREL.Kernel.Devices
{
    using System;
    using TELDAREL.Kernel.Configuration.Validation;
    using System.Drawing;

    public class CommsDeviceInfoType
    {
        /// <summary>
        /// Private and never assigned in this class, so it keeps the enum's default value.
        /// DeviceFullName compares it with CommsNone to pick which class name to show.
        /// </summary>
        private ConfigDeviceClass _friendlyClassOverride;
        /// <summary>
        /// Never assigned in this class, so DeviceFriendlyName builds the name from the series and
        /// module name.
        /// </summary>
        private string _friendlyNameOverride = string.Empty;
        private Guid _deviceId;
        /// <summary>
        /// Set by every constructor that takes data and by the first UpdateDetails call; once it is
        /// true, UpdateDetails ignores further input.
        /// </summary>
        private bool _dataSet;

        /// <summary>
        /// Builds a fresh name on each read, e.g. "Device4821", with a number from 1000 to 9998
        /// because Next excludes its upper bound.
        /// </summary>
        protected string DefaultDeviceName { get { return "Device" + new Random().Next(1000, 9999).ToString(); } }

        /// <summary>
        /// Evaluated once per instance when the object is created, so each instance gets its own
        /// random series.
        /// </summary>
        private string DefaultDeviceSeries = "Series" + new Random().Next(1000, 9999).ToString();
        private string DefaultDeviceManufacturer = "Unknown";
        private ConfigDeviceClass DefaultDeviceClass = ConfigDeviceClass.Simulator;

        public ConfigDeviceClass DeviceClass { get; private set; }
        public string DeviceManufacturer { get; private set; }
        public string DeviceSeries { get; private set; }
        public string DeviceModuleName { get; private set; }
        public Guid DeviceUniqueId { get { return _deviceId; } }

        public DeviceStatusType DeviceStatus { get; set; }

        public string DeviceFriendlyName
        {
            get
            {
                if (string.IsNullOrEmpty(_friendlyNameOverride))
                {
                    // Example: series "Series1234" and module "Device5678" give
                    // "Series1234▪Device5678".
                    return DeviceSeries + DelimiterCharacters.DeviceSeries.ToString() + DeviceModuleName;
                }
                else
                {
                    return _friendlyNameOverride;
                }
                
            }
        }

        public string DeviceFullName
        {
            get
            {
                // When the override equals CommsNone, the real class prefixes the name, e.g.
                // "Simulator▫Series1234▪Device5678".
                if (_friendlyClassOverride == ConfigDeviceClass.CommsNone)
                {
                    return DeviceClass.ToString() + DelimiterCharacters.DeviceClass.ToString() + DeviceFriendlyName;
                }
                else
                {
                    return _friendlyClassOverride.ToString() + DelimiterCharacters.DeviceClass.ToString() + DeviceFriendlyName;
                }

            }
        }

        /// <summary>
        /// Take the device status flag and based on it allow its associated color to be used (green, yellow, red).
        /// </summary>
        public Color DeviceStatusIndicatorColor
        {
            get
            {
                // Only AttachedAndConnectible gives green, and InUse and NotAttached give red.
                // Every other value, including Available, AVAILABLE, NOTAVAIL and Unattached,
                // falls through to yellow.
                switch (DeviceStatus)
                {
                    case DeviceStatusType.AttachedAndConnectible:
                        {
                            return Color.Green;
                        }
                    case DeviceStatusType.InUse: // keep going to the next entry
                    case DeviceStatusType.NotAttached:
                        {
                            return Color.Red;
                        }
                    case DeviceStatusType.ConnectionNotChecked: // keep going to the next entry
                    case DeviceStatusType.Unknown:
                    default:
                        {
                            return Color.Yellow;
                        }
                }
            }
        }

        public enum DeviceStatusType
        {
            Unknown = 0,
            ConnectionNotChecked,
            NotAttached,
            InUse,
            AttachedAndConnectible,
            Available, AVAILABLE, NOTAVAIL, Unattached
        }
       
        #region Static parameter and hardware info

        /// <summary>
        /// Constructor overload with no parameters - can be used to instantiate a "dummy" object until it is
        /// populated via UpdateDetails()
        /// </summary>
        public CommsDeviceInfoType()
        {
            InitialiseDefaults();
        }

        public CommsDeviceInfoType(ConfigDeviceClass deviceClass, string deviceManufacturer, string deviceSeries, string deviceName)
        {
            InitialiseDefaults();
            // InitialiseDefaults has already run, so a null or empty string argument leaves the
            // default in place; for example, an empty manufacturer stays "Unknown".
            DeviceClass = deviceClass;
            if (!string.IsNullOrEmpty(deviceManufacturer)) DeviceManufacturer = deviceManufacturer;
            if (!string.IsNullOrEmpty(deviceName)) DeviceModuleName = deviceName;
            if (!string.IsNullOrEmpty(deviceSeries)) DeviceSeries = deviceSeries;
            _dataSet = true;
        }

        public CommsDeviceInfoType(CommsDeviceInfoType deviceInfo)
        {
            // The copy gets a new GUID from InitialiseDefaults rather than the source's
            // DeviceUniqueId. A null source throws at the first property read.
            InitialiseDefaults();
            DeviceClass = deviceInfo.DeviceClass;
            if(!string.IsNullOrEmpty(deviceInfo.DeviceManufacturer)) DeviceManufacturer = deviceInfo.DeviceManufacturer;
            if(!string.IsNullOrEmpty(deviceInfo.DeviceModuleName)) DeviceModuleName = deviceInfo.DeviceModuleName;
            if(!string.IsNullOrEmpty(deviceInfo.DeviceSeries)) DeviceSeries = deviceInfo.DeviceSeries;
            DeviceStatus = deviceInfo.DeviceStatus;
            _dataSet = true;
        }

        public CommsDeviceInfoType(CommsDeviceInfoType deviceInfo, DeviceStatusType status)
        {
            InitialiseDefaults();
            DeviceClass = deviceInfo.DeviceClass;
            if (!string.IsNullOrEmpty(deviceInfo.DeviceManufacturer)) DeviceManufacturer = deviceInfo.DeviceManufacturer;
            if (!string.IsNullOrEmpty(deviceInfo.DeviceModuleName)) DeviceModuleName = deviceInfo.DeviceModuleName;
            if (!string.IsNullOrEmpty(deviceInfo.DeviceSeries)) DeviceSeries = deviceInfo.DeviceSeries;
            // This is the same copy as the constructor above, except that the caller's status
            // replaces the source's status.
            DeviceStatus = status;
            _dataSet = true;
        }

        private void InitialiseDefaults()
        {
            // Each call draws a new GUID, so identity belongs to the instance and is not taken
            // from any copied source.
            _deviceId = System.Guid.NewGuid();
            DeviceClass = DefaultDeviceClass;
            DeviceManufacturer = DefaultDeviceManufacturer;
            // Reads the property once, fixing the random name for this instance.
            DeviceModuleName = DefaultDeviceName;
            DeviceSeries = DefaultDeviceSeries;
            DeviceStatus = DeviceStatusType.Unknown;
        }

        public void UpdateDetails(CommsDeviceInfoType deviceInfo)
        {
            // Only an instance built with no arguments and not yet updated takes the new data.
            // Later calls are ignored, and DeviceUniqueId is kept.
            if (!_dataSet)
            {
                DeviceClass = deviceInfo.DeviceClass;
                if (!string.IsNullOrEmpty(deviceInfo.DeviceManufacturer)) DeviceManufacturer = deviceInfo.DeviceManufacturer;
                if (!string.IsNullOrEmpty(deviceInfo.DeviceModuleName)) DeviceModuleName = deviceInfo.DeviceModuleName;
                if (!string.IsNullOrEmpty(deviceInfo.DeviceSeries)) DeviceSeries = deviceInfo.DeviceSeries;
                DeviceStatus = deviceInfo.DeviceStatus;
                _dataSet = true;
            }
        }

        #endregion

    }
}
