using System;
using System.IO;

namespace ToolBox.Computer
{
    public class Window
    {
        /// <summary>Whole text of a file.</summary>
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }
    }

    public class CryptUtils
    {
        /// <summary>
        /// The OBD files are AES-encrypted with a key that this code base does not hold; no decoder
        /// of hidden data is written, so this refuses (Utility.OpenHandleOBD then reports ResolveDataError).
        /// </summary>
        public static string AesDecrypt(string cipherText)
        {
            throw new NotSupportedException("AES key of the OBD files is not available");
        }
    }
}
