/*
 * Reads one appSettings value from the file MessagePool.config, opening that file again on every
 * call.
 */
using System.Configuration;

namespace MessagePool
{
    public class MessagePoolConfig
    {
        /// <summary>
        /// 取得config配置文件的参数(MessagePool.config)
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>value</returns>
        public static string getConfig(string key) 
        {
            string value = "";
            try 
            {
                string path = "MessagePool.config";
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = path;
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, System.Configuration.ConfigurationUserLevel.None);
                // A missing key gives a null setting, so .Value throws. That error, and any open
                // or parse error, is swallowed, and the caller gets the empty string set above.
                value = configuration.AppSettings.Settings[key].Value;
            }
            catch
            {
            }
            return value;
        }
    }
}
