/*
 * Fixed identity strings for the simulated device (manufacturer, series, name), plus one shared
 * dictionary holding its version, API version and serial number under the three key constants. The
 * dictionary is a public static field that is not readonly, so any caller that replaces it or
 * changes its entries changes what every later reader sees.
 */
using System.Diagnostics.CodeAnalysis;

namespace TELDAREL.Devices.PduSim.DeviceInterface
{
    public static class PduSimInfo
    {
        public const string Manufacturer = "GALBERA";
        public const string Series = "TeldarelPduSim";
        public const string Name = "SIM01";
        public const string VersionKey = "SimVersion";
        public const string ApiVersionKey = "ApiVersion";
        public const string SerialNumberKey = "SerialNumber";

        public const string CommsLoggerName = "TELDAREL.PduSimulator";

        public static System.Collections.Generic.Dictionary<string, string> InfoDictionary = new System.Collections.Generic.Dictionary<string, string>
                                                                                              {
                                                                                                  {VersionKey, "1.0.0.0"},
                                                                                                  {ApiVersionKey, "1.0"},
                                                                                                  {SerialNumberKey, "22208888"},
                                                                                              };
    }
}
