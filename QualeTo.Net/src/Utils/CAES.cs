/*
 * Wraps AES encryption with a key and IV derived from a passphrase string, exchanging text as
 * Base64. The constructor Base64-encodes the passphrase bytes. The first 32 encoded characters
 * become the key, and the last 16, read backwards, become the IV. The string methods convert with
 * Encoding.Default and Base64 around the private byte methods, which stream through a CryptoStream
 * into memory.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace QualeTo.Net.Utils
{
    internal class CAES
    {
        private AesCryptoServiceProvider acsp;
        private byte[] key;
        private byte[] value;

        public CAES(string strKey)
        {
            this.acsp = new AesCryptoServiceProvider();
            this.key = new byte[32];
            this.value = new byte[16];
            // The Base64 text has 4 × ceil(n/3) characters, so the passphrase needs at least 22
            // bytes to yield the 32 key bytes. With 29 bytes, for example, there are 40
            // characters: the key is characters 0–31 and the IV is characters 39 down to 24.
            byte[] byteValue = Encoding.Default.GetBytes(strKey);
            string base64String = Convert.ToBase64String(byteValue);
            byte[] base64Bytes = Encoding.Default.GetBytes(base64String);
            for (int i = 0; i < 32; i++)
            {
                this.key[i] = base64Bytes[i];
            }
            int t = base64Bytes.Length - 1;
            for (int i = 0; i < 16; i++)
            {
                this.value[i] = base64Bytes[t];
                t--;
            }
        }
        public string Encript(string txt)
        {
            byte[] inData = Encoding.Default.GetBytes(txt);
            byte[] de_key = key;
            byte[] de_value = value;
            byte[] outData = this.Encript(inData, de_key, de_value);
            string aesBase64String = Convert.ToBase64String(outData);
            return aesBase64String;
        }
        public string Decript(string txt)
        {
            // Non-Base64 input throws FormatException, and the wrong key or corrupted data usually
            // throws CryptographicException at FlushFinalBlock.
            byte[] inData = Convert.FromBase64String(txt);
            byte[] de_key = key;
            byte[] de_value = value;
            byte[] outData = this.Decript(inData, de_key, de_value);
            string decriptString = Encoding.Default.GetString(outData);
            return decriptString;
        }


        private byte[] Encript(byte[] s1, byte[] key, byte[] iv)
        {
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, acsp.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            cStream.Write(s1, 0, s1.Length);
            // The padded final block reaches mStream only at FlushFinalBlock, so ToArray must come
            // after it.
            cStream.FlushFinalBlock();
            byte[] r_byte = mStream.ToArray();
            cStream.Close();
            mStream.Close();
            return r_byte;
        }
        private byte[] Decript(byte[] s2, byte[] key, byte[] iv)
        {
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, acsp.CreateDecryptor(key, iv), CryptoStreamMode.Write);
            cStream.Write(s2, 0, s2.Length);
            cStream.FlushFinalBlock();
            byte[] r_byte = mStream.ToArray();
            mStream.Close();
            cStream.Close();
            return r_byte;
        }
    }
}
