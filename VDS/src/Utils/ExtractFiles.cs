/*
 * Unpacks a dataset cab archive into the shared Dataset folder, found at ../VDSCommon/Dataset/
 * relative to the executable directory. The argument is the archive path relative to that folder.
 * A missing archive or any thrown exception makes the method return silently.
 */
using System.IO;
using CabLib;

namespace VDS.Utils
{
    public class ExtractFiles
    {
        /// <summary>
        /// 将Cab文件解压到cab文件的父目录中
        /// </summary>
        /// <param name="filePathName">Cab文件相对路径，例如 Dataset/MGS2063201AD.cab</param>
        public static void ExtractDatasetFiles(string filePathName)
        {
            try
            {
                string strDirpath = VDSCore.VdsExeDirectory;
                // GetFullPath resolves the "..": an executable directory of C:\VDS\bin\ gives
                // C:\VDS\VDSCommon\Dataset\.
                string datasetDir = Path.GetFullPath(Path.Combine(strDirpath, @"../VDSCommon/Dataset/"));
                string cabFilePath = Path.GetFullPath(Path.Combine(strDirpath, @"../VDSCommon/Dataset/" + filePathName));
                //如果数据集不在不需要解压
                if (File.Exists(cabFilePath))
                {
                    Extract myCab = new Extract();
                    myCab.SetDecryptionKey("");//加密字符为空
                    myCab.ExtractFile(cabFilePath, datasetDir); //解压缩指定文件
                }
            }
            catch (System.Exception)
            {
                // Every failure is swallowed, so callers cannot tell a failed extraction from an
                // archive that was absent.
                return;
            }
        }
    }
}
