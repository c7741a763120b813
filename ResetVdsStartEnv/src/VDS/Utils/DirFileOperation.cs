/*
 * Recursive folder helpers: one mirrors a source tree into a destination, overwriting files, and
 * the other removes a tree bottom-up.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace VDS.Utils
{
    public static class DirFileOperation
    {
        public static void CopyFiles(string srcDir, string destDir)
        {
            // The destination is created even when the source does not exist; subfolders are
            // copied before the files at this level.
            Directory.CreateDirectory(destDir);
            if (!Directory.Exists(srcDir)) return;

            // Process sub-folders
            string[] subDirs = Directory.GetDirectories(srcDir);
            if (subDirs.Length != 0)
            {
                foreach (string subDir in subDirs)
                {
                    // The substring keeps the leading separator, so the name is appended directly
                    // to destDir.
                    CopyFiles(subDir, destDir + subDir.Substring(subDir.LastIndexOf(Path.DirectorySeparatorChar)));
                }
            }

            // Process File
            string[] files = Directory.GetFiles(srcDir);
            if (files.Length != 0)
            {
                foreach (string file in files)
                {
                    // Overwrites existing files; e.g. X\Fonts\a.ttf copied to C:\WINDOWS\Fonts
                    // becomes C:\WINDOWS\Fonts\a.ttf.
                    File.Copy(file, destDir + file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar)), true);
                }
            }
        }

        public static void DeleteFolder(string dir)
        {
            // A missing folder, or a null path, is a no-op.
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    // Files have their attributes reset to Normal before deletion so that
                    // read-only ones can be removed; any other entry is treated as a folder and
                    // emptied recursively.
                    if (File.Exists(d))
                    {
                        FileInfo fi = new FileInfo(d);
                        if (fi.Attributes.ToString().IndexOf("Readonly") != 1)
                            fi.Attributes = FileAttributes.Normal;
                        File.Delete(d);//直接删除其中的文件                        
                    }
                    else
                        DeleteFolder(d);//递归删除子文件夹
                }
                Directory.Delete(dir);//删除已空文件夹                 
            }
        }
    }
}
