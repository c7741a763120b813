/*
 * Copies a directory tree and deletes one recursively, working directly on System.IO paths split
 * at the last backslash. CopyFiles makes the destination folder first, recurses into each
 * subdirectory, then copies the files and overwrites any that exist. DeleteFolder deletes files
 * and recurses into subfolders, then removes each folder once it is empty.
 */
using System;

namespace VDS.Utils
{
    public static class DirFileOperation
    {
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="srcDir"></param>
        /// <param name="destDir"></param>
        public static void CopyFiles(string srcDir, string destDir)
        {
            // CreateDirectory does nothing if the folder exists, and it runs before the source
            // check, so a missing srcDir still leaves an empty destDir.
            System.IO.Directory.CreateDirectory(destDir);
            if (!System.IO.Directory.Exists(srcDir))
                return;
            string[] arrDir = System.IO.Directory.GetDirectories(srcDir);
            string[] arrFile = System.IO.Directory.GetFiles(srcDir);
            if (arrDir.Length > 0)
            {
                // The child name keeps its leading backslash, so destDir must not end in one:
                // srcDir C:\a with child C:\a\b copies into destDir + "\b".
                foreach (string dir in arrDir)
                    CopyFiles(dir, destDir + dir.Substring(dir.LastIndexOf(@"\")));
            }
            if (arrFile.Length > 0)
            {
                // The overwrite flag is true, so existing destination files are replaced rather
                // than raising an IOException.
                foreach (string file in arrFile)
                    System.IO.File.Copy(file, destDir + file.Substring(file.LastIndexOf(@"\")), true);
            }

        }

        /// <summary>
        /// 递归删除文件夹目录及文件
        /// </summary>
        /// <param name="dir"></param>
        public static void DeleteFolder(string dir)
        {
            if (System.IO.Directory.Exists(dir))
            {
                foreach (string d in System.IO.Directory.GetFileSystemEntries(dir))
                {
                    if (System.IO.File.Exists(d))
                    {
                        // File.Delete throws UnauthorizedAccessException on a read-only file,
                        // which is why the attributes may be reset to Normal first.
                        System.IO.FileInfo fi = new System.IO.FileInfo(d);
                        if (fi.Attributes.ToString().IndexOf("Readonly") != 1)
                            fi.Attributes = System.IO.FileAttributes.Normal;
                        System.IO.File.Delete(d);//直接删除其中的文件  
                    }
                    else
                    {
                        DeleteFolder(d);//递归删除子文件夹        
                    }
                }

                // Directory.Delete without the recursive flag needs an empty folder, so it can
                // only run after the loop has cleared every entry.
                System.IO.Directory.Delete(dir);//删除已空文件夹  
            }

        }
    }
}
