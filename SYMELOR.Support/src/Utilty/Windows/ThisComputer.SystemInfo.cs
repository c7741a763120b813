using System;
using System.IO;
using System.Windows.Forms;

namespace SYMELOR.Support.Utilty.Windows
{
    /// <summary>
    /// 操作系统操作
    /// </summary>
    public partial class ThisComputer
    {
        /// <summary>
        /// 计算机名称
        /// </summary>
        /// <returns></returns>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="type">返回时间方式  0:默认 1:yyMMdd.HHmmss</param>
        /// <returns></returns>
        public static string GetCurrentTime(int type)
        {
            //DateTime.Now 是本地时间
            //DateTime.UtcNow 是UTC时间
            if (type == 0)
                return DateTime.Now.ToString();
            else if (type == 1)
                return DateTime.Now.ToString("yyMMdd.HHmmss");
            else
                return "";
        }

        /// <summary>
        /// 获取磁盘盘符容量
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public static float GetDiskFreeSize(string Path)
        {
            // The drive is the text before the first ':'. A path without ':' makes IndexOf return
            // -1 and Substring throw.
            string disk = Path.Substring(0, Path.IndexOf(':'));
            System.IO.DriveInfo dr = new DriveInfo(disk);

            // The result is in MiB: 2147483648 bytes gives 2048.
            return dr.AvailableFreeSpace / (1024f * 1024f);
        }

        /// <summary>
        /// 每个人的文档路径
        /// </summary>
        /// <returns></returns>
        public static string GetThisUserDocPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// 获取系统登入名
        /// </summary>
        /// <returns></returns>
        public static string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// 获取计算机语言环境
        /// </summary>
        /// <returns></returns>
        public static string GetSysLanguage()
        {
            return System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        }

    }
}
