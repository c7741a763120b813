/*
 * Reads one appSettings value from PrisaTia.config in the application base directory, reopening
 * the file on every call with no caching.
 */
using System;
using System.Configuration;

namespace PrisaTia.Common
{
    public class AppConfig
    {
        /// <summary>
        /// 获取配置文件中的key值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string getConfig(string key)
        {
            string strPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string strValue="";
            try
            {
                // Plain concatenation relies on ApplicationBase ending with a directory separator.
                string fileName = strPath + "PrisaTia.config";
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = fileName;

                Configuration con = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                // A missing key yields null here, so .Value throws and the catch returns "", which
                // callers cannot tell apart from a genuinely empty value.
                strValue = con.AppSettings.Settings[key].Value;
            }
            catch {
                return "";
            }
            return strValue;
        }
    }
}
