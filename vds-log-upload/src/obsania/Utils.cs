using System.IO;

namespace obsania
{
    public class Utils
    {
        /// <summary>
        /// Empties the folder: its files and sub-folders are deleted, the folder itself stays.
        /// </summary>
        public static void CleanDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                File.Delete(file);
            }
            foreach (string subDir in Directory.GetDirectories(dir))
            {
                Directory.Delete(subDir, true);
            }
        }
    }
}
