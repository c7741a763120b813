/*
 * File utilities built on System.IO: a content hash, a size-and-time comparison, path splitting on
 * the last backslash, launching a file, and picking the newest file of a given extension.
 * FilesIsSame rests on GetFileSize and GetLastWriteTime, and GetLatestFile rests on
 * GetLastWriteTime. The folder-sync code elsewhere in this class uses FilesIsSame to decide which
 * files to recopy.
 */
using System; 
using System.IO;
using System.Net.Sockets; 
using System.Security.Cryptography; 


namespace SYMELOR.Support.Utilty.Windows
{
    public partial class ThisComputer
    {
        /// <summary>
        /// 获取文件的MD5校验码
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetMD5(string fileName)
        {
            string hashMD5 = null;
            try
            {
                // A missing file yields a fresh GUID string rather than null, so two missing files
                // never compare equal by hash; an I/O error after this point leaves the result
                // null.
                if (!File.Exists(fileName))        //文件不存在，返回一个Guid(保证不会和真是的MD5重复)
                    return Guid.NewGuid().ToString();

                System.IO.FileInfo file = new System.IO.FileInfo(fileName);     //取插件文件信息

                System.IO.FileStream fs = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);        //文件流 
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();       //实例化MD5服务 
                md5.ComputeHash(fs);        //插件文件流计算MD5 
                fs.Close();        //关闭文件流 
                byte[] hash = md5.Hash;     //取插件文件计算后MD5 
                md5.Clear();        //MD5服务 清零 

                // MD5 gives 16 bytes, each written as two upper-case hex digits, so the result is
                // 32 characters long.
                System.Text.StringBuilder hashStringBuilder = new System.Text.StringBuilder(32);       //构造字符串实例，大小32，用于拆分转换byte[] 
                for (int i = 0; i < hash.Length; i++)               //byte[] to string 
                    hashStringBuilder.Append(hash[i].ToString("X2"));
                hashMD5 = hashStringBuilder.ToString();         //插件文件的MD5码
            }
            catch { }

            return hashMD5;
        }

        /// <summary>
        /// 判断两个文件是否一样
        /// </summary>
        /// <param name="PathA"></param>
        /// <param name="PathB"></param>
        /// <returns></returns>
        public static bool FilesIsSame(string PathA, string PathB)
        {
            // Only length and last write time are compared, never content; a missing file makes
            // FileInfo.Length throw, so both paths have to exist.
            string CheckSizeTimeA = (GetFileSize(PathA).ToString() + GetLastWriteTime(PathA).ToString());
            string CheckSizeTimeB = (GetFileSize(PathB).ToString() + GetLastWriteTime(PathB).ToString());
            return CheckSizeTimeA == CheckSizeTimeB;
        }

        /// <summary>
        /// 获取文件的大小
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static long GetFileSize(string FilePath)
        {
            FileInfo fileInfo = new FileInfo(FilePath);
            return fileInfo.Length;
        }

        /// <summary>
        /// 获取文件写入时间
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static DateTime GetLastWriteTime(string FilePath)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(FilePath);
            return fileInfo.LastWriteTime;
        }

        /// <summary>
        /// 获取文名
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string GetFileName(string FilePath)
        {
            // With no backslash, LastIndexOf gives -1 and the whole string is returned;
            // "dir\a.txt" gives "a.txt".
            int lastBackslash = FilePath.LastIndexOf("\\");
            return FilePath.Substring(lastBackslash + 1);
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="FilePath"></param>
        public static void OpenFile(string FilePath)
        {
            // Splits into folder and name. A path without a backslash throws on the Substring
            // below.
            int lastBackslash = FilePath.LastIndexOf("\\");
            string fileName = FilePath.Substring(lastBackslash + 1);
            string folder = FilePath.Substring(0, lastBackslash);
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.WorkingDirectory = folder;
            process.StartInfo.FileName = fileName;
            process.Start();
        }


        /// <summary>
        /// 获取文件夹中某种类型的最新文件路径
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="ExtName"></param>
        /// <returns></returns>
        public static string GetLatestFile(string Path, string ExtName)
        {
            try
            {
                // The entries include subfolders as well as files, and each is filtered only by
                // the text after its last dot.
                string[] files = System.IO.Directory.GetFileSystemEntries(Path);//返回文件夹下所有文件夹的带盘符的路径
                if (files.Length == 0)
                {
                    return "";
                }

                string path = "";
                foreach (string UpdateFilePath in files)
                {
                    string name = UpdateFilePath.Substring(UpdateFilePath.LastIndexOf("\\") + 1);
                    string extension = name.Substring(name.LastIndexOf(".") + 1);
                    // ExtName is compared without the dot and case-sensitively: "xlsx" matches
                    // "a.xlsx" but ".xlsx" or "XLSX" does not. A name with no dot is compared
                    // whole.
                    if (extension == ExtName)
                    {
                        // The first match seeds the result. Each later match replaces it only if
                        // written strictly later, so on a tie the earlier entry stays.
                        if (path == "")
                        {
                            path = UpdateFilePath;
                        }
                        if (GetLastWriteTime(path) < GetLastWriteTime(UpdateFilePath))
                        {
                            path = UpdateFilePath;
                        }
                    }
                }

                // An empty folder or no match gives an empty string, whereas any exception, such
                // as a missing folder, gives null.
                return path;
            }
            catch
            {

                return null;
            }

        }







    }
}
