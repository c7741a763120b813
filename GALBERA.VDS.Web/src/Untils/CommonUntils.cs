using System;
using System.Text;
using BaseConfig;
using VDS3.Common;

namespace GALBERA.VDS.Web.Untils
{
    /// <summary>
    /// Small helpers of the web calls: request text log, Base64 of the parameter, and the offline file path.
    /// </summary>
    public static class CommonUntils
    {
        private static string OfflineXmlPath = ApplicationConfig.FristOutFileDir + "\\Data\\OfflineInfo\\OfflineExtendInfo.xml";

        /// <summary>
        /// Writes one line of the request log through NLog.
        /// </summary>
        public static void Append(string text)
        {
            NLog.LogManager.GetLogger("WebRequest").Info(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text);
        }

        public static string Base64Encoding(string content)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(content));
        }

        /// <summary>
        /// The offline file that Download.LoadOffLineFile recorded in root/configinfo/item/@value.
        /// </summary>
        public static string LocalFileUrl()
        {
            return XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/configinfo/item").Attributes["value"].Value;
        }
    }
}
