/*
 * Supplies the fixed identity of the simulated device: maker, series and name strings, the logger
 * name for comms traffic, and a table of version and serial-number values looked up by the key
 * constants. The device and interface classes return this same dictionary instance rather than a
 * copy, so a change made through any of them is seen by all callers.
 */
using System;
using System.Collections.Generic;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    public static class SimInfo
    {
        public const String Manufacturer = "GALBERA";
        public const String Series = "TeldarelSim";
        public const String Name = "SIM01";
        public const String VersionKey = "SimVersion";
        public const String ApiVersionKey = "ApiVersion";
        public const String SerialNumberKey = "SerialNumber";
        public const String CommsLoggerName = "TELDAREL.Simulator";


        /// <summary>
        /// Static and mutable, and built once per process. ReadDeviceSerialNumber looks up the
        /// literal "SerialNumber", so changing SerialNumberKey's value breaks that lookup.
        /// </summary>
        public static Dictionary<String, String> InfoDictionary = new Dictionary<string, String>
                                                                      {
                                                                          {
                                                                              VersionKey, "1.0.0.0"
                                                                          },
                                                                          {
                                                                              ApiVersionKey, "1.0"
                                                                          },
                                                                          {
                                                                              SerialNumberKey, "SIM123456789"
                                                                          }
                                                                      };
    }
}
