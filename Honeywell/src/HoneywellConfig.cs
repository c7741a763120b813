/*
 * Resolves settings per vehicle type in two stages. setConfigGroup maps a vehicle type to a group
 * name through HDRVehicleTypeMapping.config, and getConfig reads the key "key_group" from
 * Honeywell.config. The group sits in one static field shared by every caller, so setConfigGroup
 * must run before getConfig can return values for that group.
 */
using System.Configuration;

namespace Honeywell
{
    public class HoneywellConfig
    {
        
        /// <summary>
        /// Suffix appended to every key that getConfig looks up; each call to setConfigGroup
        /// replaces it for all callers.
        /// </summary>
        private static string configGroup;

        public static void setConfigGroup(string vehicleType)
        {
            try
            {
                string filename = "HDRVehicleTypeMapping.config";
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                // The mapping file is opened again on every call, so edits to it apply from the
                // next call.
                map.ExeConfigFilename = filename;
                Configuration customConfig =
                    System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                KeyValueConfigurationCollection customConfigSection = customConfig.AppSettings.Settings;
                // If the vehicle type is unknown or the file cannot be read, the group is cleared,
                // so getConfig returns empty values. It is null before the first success.
                configGroup = customConfigSection[vehicleType].Value;
            }
            catch
            {
                configGroup = null;
            }
          
        }

        /// <summary>
        /// Example: with group "G1", getConfig("Url") reads "Url_G1". A missing key makes the
        /// indexer return null, so .Value throws, and the empty catch returns the empty string.
        /// </summary>
        public static string getConfig(string key)
        {
            string val = "";
            try
            {
                string filename = "Honeywell.config";
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filename;
                Configuration customConfig =
                     System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                KeyValueConfigurationCollection customConfigSection = customConfig.AppSettings.Settings;
                //从自定义的配置文件读数据
                val = customConfigSection[key + "_" + configGroup].Value;
            }
            catch
            {
            }
             return val;
        }
    }
}
