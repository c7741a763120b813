/*
 * Exposes application settings as read-only static properties. Most values are read from the app
 * settings section once, when the class is first used, normalized where noted, and cached in
 * static fields; the VSOC log address is instead looked up on every access. Changes to the config
 * file after first use therefore reach only that property.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
namespace BaseConfig
{
    public class ApplicationConfig
    {
        /// <summary>
        /// A missing VdsMode key yields "VDS2"; a present value is trimmed and upper-cased, so "
        /// vds1 " becomes "VDS1".
        /// </summary>
        private static string configString = ConfigurationManager.AppSettings["VdsMode"] == null ? "VDS2" : ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
        private static string configStringBrand = ConfigurationManager.AppSettings["VdsBrand"].ToString().Trim().ToUpper();
        /// <summary>
        /// Stored trimmed and upper-cased, so a setting of "true" is returned as "TRUE".
        /// </summary>
        private static string configStringDataIsOffline = ConfigurationManager.AppSettings["DataIsOffline"].Trim().ToUpper();
        /// <summary>
        /// The two server URLs are returned exactly as written, without trimming, and are null when
        /// their keys are absent.
        /// </summary>
        private static string _DefaultServerURL = ConfigurationManager.AppSettings["DefaultServerURL"];
        private static string _LogServerURL = ConfigurationManager.AppSettings["LogServerURL"];
        /// <summary>
        /// The parent of the start folder, e.g. C:\App\bin gives C:\App.
        /// </summary>
        private static string _FristOutFileDir = Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

        //用于证明是否是VSTO单机版
        public static string VDSMode
        {
            get
            {
                return configString;
            }
        }
        /// <summary>
        /// VSTO版本品牌
        /// </summary>
        public static string VdsBrand
        {
            get
            {
                return configStringBrand;
            }
        }
        /// <summary>
        /// 判断是否为离线数据模式
        /// </summary>
        public static string DataIsOffline
        {
            get
            {
                return configStringDataIsOffline;
            }
        }
        /// <summary>
        /// 用于收集信令和存储数据的默认服务器
        /// </summary>
        public static string DefaultServerURL
        {
            get
            {
                return _DefaultServerURL;
            }
        }
        /// <summary>
        /// 日志服务器
        /// </summary>
        public static string LogServerURL
        {
            get
            {
                return _LogServerURL;
            }
        }
        /// <summary>
        /// 第一个产出文件目录
        /// </summary>
        public static string FristOutFileDir
        {
            get
            {
                return _FristOutFileDir;
            }
        }
        /// <summary>
        /// VSOC日志地址
        /// </summary>
        public static string VSOCLogUrl
        {
            get
            {
                // Read fresh on each call rather than cached; an absent key gives an empty string
                // instead of null.
                if (ConfigurationManager.AppSettings["VSOCLogUrl"] == null)
                {
                    return string.Empty;
                }
                return ConfigurationManager.AppSettings["VSOCLogUrl"].ToString();
            }
        }
    }
}
