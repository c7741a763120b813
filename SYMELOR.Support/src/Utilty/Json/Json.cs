/*
 * Returns a file's whole text, or null when no file exists at the given path.
 */
using System.IO;

namespace SYMELOR.Support.Utilty.Json
{
    public class Json
    {
        public static string getJsonString(string inPath)
        {
            string jsonString = null;
            if (File.Exists(inPath))
            {
                return File.ReadAllText(inPath);
            }
            return jsonString;
        }
    }
}
