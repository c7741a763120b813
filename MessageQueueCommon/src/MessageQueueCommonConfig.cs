/*
 * Reads one appSettings value from MessageQueueCommon.config, returning an empty string on any
 * failure.
 */
using System.Configuration;

namespace MessageQueueCommon
{
    public class MessageQueueCommonConfig
    {
        public static string getConfig(string key)
        {
            string value = "";
            try
            {
                string filePath = "MessageQueueCommon.config";
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filePath;
                Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                // A missing key makes the indexer return null, so .Value throws and the catch
                // keeps the empty default.
                value = cfg.AppSettings.Settings[key].Value;
            }
            catch
            {

            }
            return value;
        }


    }
}
