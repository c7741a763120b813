/*
 * Wraps functions of the native library DesEncrypt.dll that encrypt keys and files and decrypt
 * files to disk or to a string. Each public method first validates its key and paths; on the first
 * failed check it shows a message box and returns a negative code (-10/-20 bad key, -30 exception,
 * -40 bad or missing cipher file, -50 empty key, -60/-80/-90 empty file name, -70/-100 missing
 * file). If every check passes, the native return code is passed through unchanged. The overloads
 * without a key read it from the "EncryptKey" app setting. DecipherFileToStr also strips trailing
 * padding and decodes the result as UTF-8.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SYMELOR.Support.Tools
{
    public class Encrypt
    {
        #region DLLImport
        /// <summary>
        /// Strings are marshalled as ANSI to a cdecl export, so non-ANSI characters in paths or
        /// keys may not survive the call.
        /// </summary>
        [DllImport("DesEncrypt.dll",
                 EntryPoint = "FileEncrypt",
                 CharSet = CharSet.Ansi,
                 CallingConvention = CallingConvention.Cdecl)]
        static extern private Int32 EncryptFileE(string plainFile, string keyStr, string cipherFile);

        [DllImport("DesEncrypt.dll",
                 EntryPoint = "FileDecrypt",
                 CharSet = CharSet.Ansi,
                 CallingConvention = CallingConvention.Cdecl)]
        static extern private Int32 DecryptFileE(String cipherFile, string keyStr, String plainFile);

        /// <summary>
        /// KeyEncrypt fills cipherKey with spaces, twice the key's length, before passing it here.
        /// </summary>
        [DllImport("DesEncrypt.dll",
                 EntryPoint = "KeyEncrypt",
                 CharSet = CharSet.Ansi,
                 CallingConvention = CallingConvention.Cdecl)]
        static extern private Int32 EncryptKey(string plainKey, ref string cipherKey);

        /// <summary>
        /// The native export "DecryptKey" is exposed under the name KeyDecrypt; plainBlock is
        /// passed as a pointer, so the caller must size it.
        /// </summary>
        [DllImport("DesEncrypt.dll",
                 EntryPoint = "DecryptKey",
                 CharSet = CharSet.Ansi,
                 CallingConvention = CallingConvention.Cdecl)]
        static extern private Int32 KeyDecrypt(string keyStr, byte[] plainBlock);

        /// <summary>
        /// Writes the decrypted bytes into plainByte; DecipherFileToStr sizes that buffer to the
        /// cipher file's length and treats a return of 1 as success.
        /// </summary>
        [DllImport("DesEncrypt.dll",
                 EntryPoint = "FileDecryptToString",
                 CharSet = CharSet.Ansi,
                 CallingConvention = CallingConvention.Cdecl)]
        static extern private Int32 FileDecryptToString(String cipherFile, string keyStr, byte[] plainByte);

        #endregion

        /// <summary>
        /// The plain key must be exactly 8 characters after trimming; an empty key returns -50 and
        /// a wrong length returns -10.
        /// </summary>
        public static Int32 KeyEncrypt(string plainKey, ref string cipherKey)
        {
            try
            {
                if (string.IsNullOrEmpty(plainKey))
                {
                    MessageBox.Show("Key不能为空");
                    return -50;
                }
                plainKey = plainKey.Trim();
                if (plainKey.Length != 8)
                {
                    MessageBox.Show("Key由8位数字和字母组成");
                    return -10;
                }
                // The byte check rejects non-ASCII keys: for example, 8 characters including 'é'
                // encode to 9 UTF-8 bytes and return -10.
                Byte[] byKey = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(plainKey);
                if (byKey.Length != 8)
                {
                    MessageBox.Show("Key由8位数字和字母组成");
                    return -10;
                }

                // For an 8-character key this gives 16 spaces, matching the 16-character encrypted
                // keys that the other methods require.
                cipherKey = new String(' ', plainKey.Length * 2);

                return EncryptKey(plainKey, ref cipherKey);
            }
            catch (System.Exception ex)
            {
                // Any exception shows only its stack trace and returns -30.
                MessageBox.Show(ex.StackTrace);
                return -30;
            }
        }

        /// <summary>
        /// Checks that the encrypted key is exactly 16 characters after trimming (-10) and encodes
        /// to 16 UTF-8 bytes (-20) before calling the native code.
        /// </summary>
        public static Int32 DecryptKey(string keyStr, byte[] plainBlock)
        {
            try
            {
                if (string.IsNullOrEmpty(keyStr))
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                keyStr = keyStr.Trim();
                if (keyStr.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                Byte[] byKey = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(keyStr);
                if (byKey.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -20;
                }

                // Returns the native result as-is and shows no message.
                return KeyDecrypt(keyStr, plainBlock);
            }
            catch (System.Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                MessageBox.Show(ex.ToString() + sb);
                return -30;
            }
        }

        /// <summary>
        /// AppSettings returns null for a missing "EncryptKey", which the key check below turns
        /// into -10.
        /// </summary>
        public static Int32 EncryptFile(string plainFile, string cipherFile)
        {
            string keyStr = System.Configuration.ConfigurationManager.AppSettings["EncryptKey"];
            return EncryptFile(plainFile, keyStr, cipherFile);
        }

        /// <summary>
        /// Checks run in order (key, then plain file name and existence, then cipher file name), so
        /// the first failure decides the code.
        /// </summary>
        public static Int32 EncryptFile(string plainFile, string keyStr, string cipherFile)
        {
            try
            {
                if (string.IsNullOrEmpty(keyStr))
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                keyStr = keyStr.Trim();
                if (keyStr.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                Byte[] byKey = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(keyStr);
                if (byKey.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }

                if (string.IsNullOrEmpty(plainFile))
                {
                    MessageBox.Show("原文件名不能为空");
                    return -60;
                }
                if (!File.Exists(plainFile))
                {
                    MessageBox.Show("原文件不存在");
                    return -70;
                }

                if (string.IsNullOrEmpty(cipherFile))
                {
                    MessageBox.Show("加密后文件名不能为空");
                    return -80;
                }

                // The trimmed key is the one passed on, so surrounding whitespace in the setting
                // is harmless.
                return EncryptFileE(plainFile, keyStr, cipherFile);
            }
            catch (System.Exception ex)
            {
                // Shows the exception together with the three arguments, then returns -30.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(cipherFile);
                sb.AppendLine(keyStr);
                sb.AppendLine(plainFile);
                MessageBox.Show(ex.ToString() + sb);
                return -30;
            }
        }

        /// <summary>
        /// Reads the key from the "EncryptKey" setting and delegates to the private overload.
        /// </summary>
        public static Int32 DecipherFile(string cipherFile, string plainFile)
        {
            string keyStr = System.Configuration.ConfigurationManager.AppSettings["EncryptKey"];
            return DecipherFile(cipherFile, keyStr, plainFile);
        }

        /// <summary>
        /// Mirrors EncryptFile's checks, but here the cipher file must exist (-90 empty name, -100
        /// missing) and only the plain file name must be non-empty (-60).
        /// </summary>
        private static Int32 DecipherFile(string cipherFile, string keyStr, string plainFile)
        {
            try
            {
                if (string.IsNullOrEmpty(keyStr))
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                keyStr = keyStr.Trim();
                if (keyStr.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                Byte[] byKey = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(keyStr);
                if (byKey.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -20;
                }
                if (string.IsNullOrEmpty(cipherFile))
                {
                    MessageBox.Show("加密文件名不能为空");
                    return -90;
                }
                if (!File.Exists(cipherFile))
                {
                    MessageBox.Show("加密文件不存在");
                    return -100;
                }
                if (string.IsNullOrEmpty(plainFile))
                {
                    MessageBox.Show("原文件名不能为空");
                    return -60;
                }

                return DecryptFileE(cipherFile, keyStr, plainFile);
            }
            catch (System.Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(cipherFile);
                sb.AppendLine(keyStr);
                sb.AppendLine(plainFile);
                MessageBox.Show(ex.ToString() + sb);
                return -30;
            }
        }

        /// <summary>
        /// Reads the key from the "EncryptKey" setting; plainStr is set only when decryption
        /// succeeds.
        /// </summary>
        public static Int32 DecipherFileToStr(string cipherFile, ref string plainStr)
        {
            string keyStr = System.Configuration.ConfigurationManager.AppSettings["EncryptKey"];
            return DecipherFileToStr(cipherFile, keyStr, ref plainStr);
        }

        public static Int32 DecipherFileToStr(string cipherFile, string keyStr, ref string plainStr)
        {
            try
            {
                if (string.IsNullOrEmpty(keyStr))
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                keyStr = keyStr.Trim();
                if (keyStr.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -10;
                }
                Byte[] byKey = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(keyStr);
                if (byKey.Length != 16)
                {
                    MessageBox.Show("Key由加密的16位数字和字母组成");
                    return -20;
                }

                // File.Exists returns false for null or empty paths, so a missing file name also
                // ends here with -40.
                if (!File.Exists(cipherFile))
                {
                    MessageBox.Show("加密的文件不存在");
                    return -40;
                }

                if (string.IsNullOrEmpty(cipherFile))
                {
                    MessageBox.Show("加密文件名不能为空");
                    return -90;
                }
                if (!File.Exists(cipherFile))
                {
                    MessageBox.Show("加密文件不存在");
                    return -100;
                }
                FileInfo finfo = new FileInfo(cipherFile);

                long fileLen = finfo.Length;
                // The cipher file length must be a multiple of 8; for example, 20 bytes gives (20
                // / 8) * 8 = 16 ≠ 20, so the method returns -40.
                if (fileLen != (fileLen / 8) * 8)
                {
                    MessageBox.Show("加密的文件格式错误");
                    return -40;
                }

                // The buffer is as long as the cipher file; the plaintext plus its padding fits
                // within it.
                Byte[] byByte = new Byte[fileLen];
                Int32 resultInt = FileDecryptToString(cipherFile, keyStr, byByte);
                // Any native code other than 1 is returned without a message box.
                if (resultInt != 1)
                {
                    return resultInt;
                }
                // When the native call returns 1 for an empty cipher file, reading byByte[fileLen
                // - 1] below throws, and the catch returns -30.
                long len = fileLen;

                long index = 0;
                // Strips padding only when the last byte n is 1 to 8 and the n-1 bytes before it
                // are all zero. Example: fileLen 16 and n 3 start index at 5, bytes 13 and 14 are
                // checked, and if both are zero len becomes 13. When n is 1, nothing is checked
                // and one byte is dropped. When n is 0, index starts at 8 and nothing is stripped.
                if (byByte[fileLen - 1] <= 8)
                {
                    index = 8 - byByte[fileLen - 1];
                    for (; index < 7; index++)
                    {
                        if (byByte[fileLen - 8 + index] != 0)
                        {
                            break;
                        }

                    }
                    if (index == 7)
                    {
                        len = len - byByte[fileLen - 1];
                    }
                }
                {
                    // Only the first len bytes are decoded; StreamReader also drops a leading
                    // UTF-8 byte order mark.
                    MemoryStream mystream = new MemoryStream();
                    mystream.Write(byByte, 0, (int)len);
                    mystream.Seek(0, SeekOrigin.Begin);
                    StreamReader mysr = new StreamReader(mystream, System.Text.Encoding.GetEncoding("utf-8"));

                    plainStr = mysr.ReadToEnd();
                }
                // Reaching this line means resultInt is 1.
                return resultInt;
            }
            catch (System.Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(cipherFile);
                sb.AppendLine(keyStr);
                // plainStr here is whatever the caller passed in, since it is assigned only on
                // success.
                sb.AppendLine(plainStr);
                MessageBox.Show(ex.ToString() + sb);
                return -30;
            }
        }
    }


}
