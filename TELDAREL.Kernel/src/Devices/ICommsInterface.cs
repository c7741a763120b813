using System.Collections.Generic;
using System.Linq;
using TELDAREL.Kernel.Configuration.Validation;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.Devices
{
    /// <summary>
    /// Defines an interface all TELDAREL modules must use, providing communication methods with diagnostic ECU, using
    /// the device and its associated paths and capabilities via functionality all class 1 comms library plugin classes 
    /// must have.
    /// </summary>
    public interface ICommsInterface
    {
        /// <summary>
        /// Returns the device hardware configuration classification (includes an option for a custom legacy device).
        /// </summary>
        /// <value>The configuration hardware classification.</value>
        /// <remarks>The device classification field is complimentary to both plugin file type and protocol name fields, but
        /// is not a strict sub-type classification.  This classification is used by clients to identify legacy
        /// plugins (hence finding alternative or making a new plugin, if similar one exists, etc.)</remarks>
        ConfigDeviceClass HardwareClassification { get; }

        /// <summary>
        /// Gets a plugin compatibility version.  This is used interalls.  If the compatibility requirements are
        /// the same, then a custom property can be used to access a pluginID in future if required.
        /// </summary>
        /// <value>The plugin compatibility version.</value>
        string CompatibilityVersion { get; }

        /// <summary>
        /// Returns a list of the device handlers available in the connected subsystem (scans for the hardware)
        /// </summary>
        /// <returns>Returns a list of the available CommDeviceInfoType records from this comm device handler.</returns>
        List<CommsDeviceInfoType> GetAvailableDevices();

        /// <summary>
        /// Gets a comms handler for use in communicating with the subsystem.
        /// </summary>
        /// <param name="deviceIdent">Device record of the desired device to use.  This parameter expects an object that was returned
        /// from the GetAvailableDevices interface (where the device serial number must not be blank, as the device's serial number identifies
        /// the device's withing an associated subsystem.</param>
        /// <param name="commsDevice">Destination object to be populated with the comms device handler reference.</param>
        /// <returns>Returns the operation's pass/fail result.</returns>
        TeldarelResult GetCommsHandler(CommsDeviceInfoType deviceIdent, out CommsDevice commsDevice);

        /// <summary>
        /// Gets the supported paths that this device has of all paths supported by this plugin class.
        /// </summary>
        /// <returns>Returns a list of the TELDAREL.Messaging.ConfigDiagnosticProtocolType (protocol names) that are supported, where 'Class 1' means
        /// ALL configuration Tx path options are supported, otherwise 'Class 2' applies, indicating it accepts configuration where a subset of
        /// Tx path options are supported (less than the total under 'class 1' plugins).</returns>
        List<ConfigProtocolType> GetSupportedTELDARELProtocols(string deviceName);

        /// <summary>
        /// Returns a list of device specific items used for client notifications (e.g. Slave Resistor and voltage, or firmware).  This
        /// is made available through API calls.
        /// <para>There are three key designators used to identify device specific properties, and these are either 'string', 'number' or 'status' entries associated with a
        /// label for each value - where the 'type' parameter is derived from label with each of these three values:</para>
        /// <para>string, if label is displayed or when label contains ~ symbol, any text after that ~ symbol is typecast to a string</para>
        /// <para>number, if label contains ^ symbol, any text after that ^ symbol is typecast to a number/double</para>
        /// <para>status, if label contains # symbol, any text after that # symbol is typecast to a status, where at object level eComStatus{Unk=0,Bad=1,Average=2,Good=3}
        /// applies to help describe the performance of the device under these general labels.</para>
        /// </summary>
        /// <param name="commsDevice">Comms device handler from which to obtain the information.</param>
        /// <returns>Returns a dictionary containing each of the properties, and where applicable the display string name for
        /// display by clients.</returns>
        Dictionary<string, string> GetGeneralDeviceInfo(CommsDevice commsDevice);
    }

    /// <summary>
    /// Defines a vehicle battery state of charge level as determined by the device used to measure the vehicle battery.
    /// <para>For External Power Supply devices, this could be measured at the terminal.</para>
    /// <para>For Loopback devices, there is a quasi or dummy measurement value available.</para>
    /// <para>Battery terminal voltage, is expected to be measured and accurately represent the actual vehicle battery.</para>
    /// </summary>
    public enum VehicleBatteryStateOfCharge
    {
        /// <summary>
        /// Measurement or reading is absent, so battery condition unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Terminal voltage is below 11V
        /// </summary>
        Depleted = 1,

        /// <summary>
        /// Terminal voltage is between 11V and 12V
        /// </summary>
        Critical = 2,

        /// <summary>
        /// Terminal voltage is between 12V and 12.6V
        /// </summary>
        Low = 3,

        /// <summary>
        /// Terminal voltage is between 12.6V and 15V
        /// </summary>
        Normal = 4,

        /// <summary>
        /// Terminal current is greater than or equal to 100mA
        /// </summary>
        Charging = 5,

        /// <summary>
        /// Terminal voltage is between 15V and 16.5V
        /// </summary>
        OverVoltage = 6,

        // Names the device drivers report (simulator, D-PDU API battery reading).
        FullyCharged = 7,
        BelowMinimum = 8,
        High = 9,
        AboveMaximum = 10
    }
}
