/*
 * Reads the running program's identity and settings: the assembly name and version, the working
 * directory, and values in the executable's appSettings section, which it can also overwrite.
 * GetLocalAppFolderSite combines two of those settings with the user's documents folder to choose
 * a read-write folder, so both keys need to be in the config file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Windows.Forms;

namespace SYMELOR.Support.Utilty.Windows
{
    public partial class ThisComputer
    {
        /// <summary>
        /// 获取程序集（应用程序）的名称
        /// </summary>
        public static string GetAppName()
        {
            // GetExecutingAssembly is the assembly that holds this code, so inside a library the
            // result is the library's name, not the name of the process that loaded it.
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        /// <summary>
        /// 获取应用程序配置文件app.config中的属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public static string GetAppSetting(string key)
        {
            // A key absent from appSettings gives null rather than an empty string.
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 获取程序运行路径
        ///  Application.StartupPath在WinForm中,还有"XX.XX.Program.MyApplication.Info.DirectoryPath
        /// </summary>
        /// <returns></returns>
        public static string GetRunPath()
        {
            //这是当前工作目录, 有可能被其他应用程序修改
            //Application.StartupPath  是应用程序当前所在的文件夹的绝对路径
            return Directory.GetCurrentDirectory();
        }


        /// <summary>
        /// 获取版本
        /// </summary>
        /// <param name="type"> 0:默认的 1:000032</param>
        /// <returns></returns>
        public static string GetVersion(int type)
        {
            if (type == 0)
            {
                Version vs = Assembly.GetExecutingAssembly().GetName().Version;
                return "Version " + vs;
            }
            else if (type == 1)
            {
                string AppName = GetAppName();

                FileInfo fileInfo = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                DateTime writeTime = fileInfo.LastWriteTime;
                string Year = writeTime.ToString("yyyy");
                string Date = writeTime.ToString("MMdd");
                string Time = writeTime.ToString("HHmm");


                var vs = Assembly.GetExecutingAssembly().GetName().Version;
                string Major = vs.Major.ToString();
                string Minor = vs.Minor.ToString();
                return "Version " + Major + "." + Minor + "." + Date + "." + Time + " (" + Year + ")";
            }
            else
                return "";
        }

        /// <summary>
        /// 修改或写入配置文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool SavAppSetting(string key, string value)
        {
            try
            {
                Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The indexer yields null for a key not already in the file, so the assignment
                // throws and the method returns false; keys are updated but never added.
                cfg.AppSettings.Settings[key].Value = value;
                cfg.Save();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取本地应用程序读写文件夹的完整路径
        /// </summary>
        /// <returns></returns>
        public static string GetLocalAppFolderSite()
        {
            string ReadSetRelFolderPath = GetAppSetting("DesRelFolderPath");
            string ReadSetDesFolderPath = GetAppSetting("DesFolderPath");
            // An empty DesFolderPath selects the documents folder joined to DesRelFolderPath by
            // plain concatenation, so the relative value has to start with a separator. A missing
            // DesFolderPath key is null, not empty, and is returned as null.
            if (ReadSetDesFolderPath == "")
            {
                return GetThisUserDocPath() + ReadSetRelFolderPath;
            }
            else
            {
                return ReadSetDesFolderPath;
            }
        }


    }

}
