/*
 * Fetches display definitions for one vehicle and ECU from the web service and returns them as
 * typed lists. Each of the six methods builds the same two-field parameter object. It then asks
 * CacheHelper for a string under a key built from the namespace, vehicle, ECU and method name,
 * supplying a lambda that calls WebConn.GetResponse with the service name. The JSON string is
 * deserialized with Newtonsoft.Json. Any exception yields an empty list, so callers cannot tell a
 * failed request from an ECU with no entries.
 */
using GALBERA.VDS.Web;
using WELDEMEX;
using System;
using System.Collections.Generic;
using VDS3.Common;

namespace WebConnection
{
    public static class DisplaysWeb
    {
        static string[] localpath = System.Reflection.Assembly.GetExecutingAssembly().Location.Split('\\');
        public static List<DTCDisplay> GetECUDTCDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            // Created before the try so the catch can return it: a failed request, a null reply or
            // unparseable JSON gives an empty list rather than an exception.
            List<DTCDisplay> dTCDisplays = new List<DTCDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                // Key example: namespace WebConnection, vehicle V1 and ECU E1 give WebConnection +
                // V1 + E1 + GetECUDTCDisplays + GetECUDTCDisplays. The method name appears twice
                // because both MethodBase.Name and the literal are appended, and each vehicle and
                // ECU pair gets its own key. The lambda is passed, not called, so the web request
                // happens only when CacheHelper invokes it. The TimeSpan passed is ten minutes.
                dTCDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DTCDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUDTCDisplays", () => WebConn.GetResponse("GetECUDTCDisplays", para), new TimeSpan(0, 10, 0)));
                return dTCDisplays;
            }
            catch (Exception)
            {
                return dTCDisplays;
            }
        }
        public static List<DiscreteDisplay> GetECUDiscreteRTDDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            List<DiscreteDisplay> discreteDisplays = new List<DiscreteDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                // Same pattern as GetECUDTCDisplays. For the same vehicle and ECU, the RTD and SSD
                // keys differ only in the method name, so the two discrete lists are cached apart.
                discreteDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DiscreteDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUDiscreteRTDDisplays", () => WebConn.GetResponse("GetECUDiscreteRTDDisplays", para), new TimeSpan(0, 10, 0)));
                return discreteDisplays;
            }
            catch (Exception)
            {
                return discreteDisplays;
            }
        }
        public static List<DiscreteDisplay> GetECUDiscreteSSDDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            List<DiscreteDisplay> discreteDisplays = new List<DiscreteDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                discreteDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DiscreteDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUDiscreteSSDDisplays", () => WebConn.GetResponse("GetECUDiscreteSSDDisplays", para), new TimeSpan(0, 10, 0)));
                return discreteDisplays;
            }
            catch (Exception)
            {
                return discreteDisplays;
            }
        }
        public static List<DTCStatusDisplay> GetECUDTCStatusDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            List<DTCStatusDisplay> dTCStatusDisplays = new List<DTCStatusDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                // Same cache-then-deserialize pattern, with its own key and service name for DTC
                // status entries.
                dTCStatusDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DTCStatusDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUDTCStatusDisplays", () => WebConn.GetResponse("GetECUDTCStatusDisplays", para), new TimeSpan(0, 10, 0)));
                return dTCStatusDisplays;
            }
            catch (Exception)
            {
                return dTCStatusDisplays;
            }
        }
        public static List<ParameterDisplay> GetECUParameterDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            List<ParameterDisplay> parameterDisplays = new List<ParameterDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                parameterDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ParameterDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUParameterDisplays", () => WebConn.GetResponse("GetECUParameterDisplays", para), new TimeSpan(0, 10, 0)));
                return parameterDisplays;
            }
            catch (Exception)
            {
                return parameterDisplays;
            }
        }
        public static List<ParameterDisplay> GetECUSnapShotParameterDisplays(string VehicleName, string ECUName)
        {
            var para = new { VehicleName = VehicleName, ECUName = ECUName };
            List<ParameterDisplay> parameterDisplays = new List<ParameterDisplay>();
            try
            {
                System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                // Shares the ParameterDisplay type with GetECUParameterDisplays but uses a
                // different method name and service. For the same vehicle and ECU, the snapshot
                // list and the normal parameter list therefore sit under different cache keys.
                parameterDisplays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ParameterDisplay>>(CacheHelper.GetCacheItem<string>(methodBase.ReflectedType.Namespace + VehicleName + ECUName + methodBase.Name + "GetECUSnapShotParameterDisplays", () => WebConn.GetResponse("GetECUSnapShotParameterDisplays", para), new TimeSpan(0, 10, 0)));
                return parameterDisplays;
            }
            catch (Exception)
            {
                return parameterDisplays;
            }
        }
    }
}
