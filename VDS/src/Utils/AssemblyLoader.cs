/*
 * Loads .NET assemblies at runtime from disk: either one file plus any referenced assemblies found
 * beside it, or a whole folder tree whose DLLs are loaded and whose other files are copied into
 * the current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VDS.Utils
{
    class AssemblyLoader
    {
        /// <summary>
        /// 链式地加载依赖程序集，效率｜(ಡωಡ)⊃
        /// </summary>
        /// <param name="asmFullPath">程序集路径</param>
        /// <returns></returns>
        public static Assembly LoadByDependencies(string asmFullPath)
        {
            if (File.Exists(asmFullPath))
            {
                var asm = Assembly.LoadFrom(asmFullPath);
                var refAsms = asm.GetReferencedAssemblies();
                // Directory of the entry file, upper-cased, with the module name cut out:
                // C:\Lib\Foo.dll with module Foo.dll gives C:\LIB\, so a reference named Bar is
                // sought as C:\LIB\Bar.dll; a reference with no such file returns null and is
                // skipped.
                var asmDir = asmFullPath.ToUpper().Replace(asm.ManifestModule.Name.ToUpper(), "");
                // All only serves to visit every reference, since the lambda always returns true.
                refAsms.All(asmn =>
                {
                    LoadByDependencies(asmDir + asmn.Name + ".dll");    //递归
                    return true;
                });
                return asm;
            }
            return null;
        }

        /// <summary>
        /// 遍历指定文件夹中所有的dll并加载，其他文件复制到当前目录。(ಡωಡ)⊃
        /// </summary>
        /// <param name="asmRootPath">程序集文件夹路径</param>
        public static void LoadByLocation(string asmRootPath)
        {
            string[] filePaths = Directory.GetFiles(asmRootPath);//获取指定路径下面的所有文件路径(包含文件名)
            string[] fileDirs = Directory.GetDirectories(asmRootPath);
            string curDir = Directory.GetCurrentDirectory();
            foreach (string filePath in filePaths)
            {
                // The extension check ignores case, and DLLs that fail to load are passed over
                // silently.
                if (filePath.ToUpper().EndsWith(".DLL"))
                {
                    try
                    {
                        Assembly.LoadFrom(filePath);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    string tmpToDir = filePath.Replace('/', '\\');
                    int startPos = filePath.LastIndexOf('\\') + 1;
                    string fileName = tmpToDir.Substring(startPos, tmpToDir.Length - startPos);
                    // Non-DLL files from every subfolder land flat in the current directory,
                    // overwriting any file of the same name.
                    File.Copy(filePath, curDir + "\\" + fileName, true);
                }
            }
            foreach (string fileDir in fileDirs)
            {
                LoadByLocation(fileDir);//递归
            }
        }
    }
}
