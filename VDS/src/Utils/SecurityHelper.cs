/*
 * Converts text to and from an uppercase hex string with DES, deriving an 8-byte key from a key
 * string. Decrypt only reverses Encrypt when it gets the same key string and the same
 * Encoding.Default.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace VDS.Utils
{
    class SecurityHelper
    {
        /// <summary>
        /// DESC 加密
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            byte[] keyByteArray = Encoding.ASCII.GetBytes(sKey);
            // The key is the first 8 bytes of the MD5 hash of the ASCII key string, and the same 8
            // bytes also serve as the IV; Decrypt must repeat this derivation exactly.
            byte[] keyHash = MD5.Create().ComputeHash(keyByteArray);
            byte[] key8 = new byte[8];
            Array.Copy(keyHash, key8, 8);

            des.Key = key8; //原始密钥 

            des.IV = key8;//初始化向量 IV 

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            // Flushing writes the final padded block, so the output is always a whole number of
            // 8-byte blocks: 5 input bytes give 8, and 8 input bytes give 16.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, so 16 cipher bytes give 32
                // characters.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }

        /// <summary>
        /// DESC 解密 
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //Put the input byte array into a byte array           
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            // Each pair of hex characters becomes one byte; an odd trailing character is ignored,
            // and a non-hex pair throws.
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            //建立加密对象的密钥和偏移量             
            byte[] keyByteArray = Encoding.ASCII.GetBytes(sKey);
            byte[] keyHash = MD5.Create().ComputeHash(keyByteArray);
            byte[] key8 = new byte[8];
            Array.Copy(keyHash, key8, 8);
            des.Key = key8; //原始密钥             

            des.IV = key8;//初始化向量 IV             

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // With a wrong key or damaged input, the padding check made here usually throws
            // instead of returning text.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }
    }
}
