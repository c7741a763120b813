/*
 * Provides a lazily created shared CAES instance and DES string encryption that ActiConf uses for
 * the activation record. Encrypt and Decrypt derive the key in the same way: they take the MD5 of
 * the ASCII key text and use its first 8 bytes as both the DES key and the IV. Ciphertext travels
 * as upper-case hex, two characters per byte. The plaintext uses Encoding.Default, so both sides
 * must run with the same default encoding.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace QualeTo.Net.Utils
{
    internal class SecurityHelper
    {
        #region XXX

        private static CAES aes;

        /// <summary>
        /// There is no locking, so concurrent first calls may each build an instance. Both are
        /// equivalent because they use the same passphrase.
        /// </summary>
        public static CAES GetAES()
        {
            if (aes == null)
            {
                aes = new CAES("AES-KEY-PLACEHOLDER-CHANGE-ME");
            }
            return aes;
        }

        #endregion

        #region DESEncrypt

        #region Encrypt
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="pToEncrypt">要加密的字符串</param>
        /// <param name="sKey">密钥</param>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            //把字符串放到byte数组中  
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(pToEncrypt);
            //建立加密对象的密钥和偏移量,此值重要，不能修改  
            byte[] keyBytes = System.Text.Encoding.ASCII.GetBytes(sKey);
            //定义byte数组来保存原始密钥  
            byte[] rgbKey = System.Security.Cryptography.MD5.Create().ComputeHash(keyBytes);
            // DES needs an 8-byte key, and this copy of the first half of the 16-byte MD5 hash
            // serves as both the key and the IV.
            byte[] rgbIV = new byte[8];
            Array.Copy(rgbKey, rgbIV, 8);
            //设置密钥及密钥向量  
            des.Key = rgbIV;
            des.IV = rgbIV;
            MemoryStream mStream = new MemoryStream();
            //实例化加密流(设定加密流向内存)  
            CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(), CryptoStreamMode.Write);
            //将数据压入加密流  
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // The default padding always adds 1–8 bytes. A 5-byte input becomes 8 bytes (16 hex
            // characters), and an 8-byte input becomes 16 bytes.
            cStream.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();
            foreach (Byte b in mStream.ToArray())
            {
                // Each byte becomes two upper-case hex digits, for example 0x0A becomes "0A".
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        #endregion

        #region Decrypt
        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="pToDecrypt">要解密的字符串</param>
        /// <param name="sKey">密钥</param>
        public static string Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            // A trailing odd character is ignored by the integer division, and a non-hex pair
            // makes Convert.ToInt32 throw FormatException.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            //建立加密对象的密钥和偏移量，此值重要，不能修改  
            byte[] keyBytes = System.Text.Encoding.ASCII.GetBytes(sKey);
            //定义byte数组来保存原始密钥  
            byte[] rgbKey = System.Security.Cryptography.MD5.Create().ComputeHash(keyBytes);
            byte[] rgbIV = new byte[8];
            // The key must be derived exactly as in Encrypt, or FlushFinalBlock fails with a
            // padding error.
            Array.Copy(rgbKey, rgbIV, 8);
            //设置密钥及密钥向量  
            des.Key = rgbIV;
            des.IV = rgbIV;
            //实例化内存流对象
            MemoryStream mStream = new MemoryStream();
            //使用内存流实例化解密流对象
            CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(), CryptoStreamMode.Write);
            //向解密流中写入数据
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();

            return System.Text.Encoding.Default.GetString(mStream.ToArray());
        }
        #endregion

        #endregion
    }
}
