using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace obsania
{
    public class ZipUtilsnet
    {
        /// <summary>
        /// Zips one file into zipFileName, stored under its own name. An existing zip is replaced
        /// when overwrite is set, else kept.
        /// </summary>
        public static void CompressFileZ(string fileName, string zipFileName, bool overwrite)
        {
            if (File.Exists(zipFileName) && !overwrite)
            {
                return;
            }
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFileName)))
            using (FileStream input = File.OpenRead(fileName))
            {
                zip.PutNextEntry(new ZipEntry(Path.GetFileName(fileName)) { DateTime = File.GetLastWriteTime(fileName), Size = input.Length });
                input.CopyTo(zip);
                zip.CloseEntry();
            }
        }
    }
}
