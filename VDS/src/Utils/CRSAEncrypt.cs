/*
 * Provides RSA encryption and decryption for strings, byte arrays and whole files, RSA key-pair
 * generation, and a licence-style exchange of "application code" and "authorization" XML files,
 * plus a DES-based text cipher. Every RSA routine follows the same path: import a CSP key blob,
 * cut the input into blocks sized from the key, encrypt or decrypt each block with PKCS#1 v1.5
 * padding, and join the results. The file routines read the whole source into memory, run that
 * block loop and write the target file. The XML helpers build on these: they write or decrypt a
 * temporary XML file at a fixed path in the user's Personal folder, read or write its elements,
 * then delete it. Calls that use the same temporary name must not overlap, because they read and
 * delete the same file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace VDS.Utils
{
    /// <summary>
    /// All methods are static and keep no state between calls. The RSA methods report results
    /// through an int: 0 for success, 1 for a null or empty argument or a missing source file, -1
    /// for a caught cryptographic failure, and 2 (file methods only) for a read or write failure.
    /// </summary>
    public class CRSAEncrypt
    {
        /// <summary>
        /// //1、字符串加密汉字支持（***）RSA加密
        /// </summary>
        /// <param name="sDataToEncrypt">待加密字符串</param>
        /// <param name="EncryptedData">加密后字节数组</param>
        /// <param name="pubkey">公匙</param>
        /// <returns></returns>
        public static int RSAEncrypt(string sDataToEncrypt, out byte[] EncryptedData,string  pubkey)
        {
            // The out value is cleared first, so a caller sees null after every early or failing
            // return.
            EncryptedData = null;
            // A null string or key is rejected with 1 before any provider is created. An empty
            // string is accepted and yields an empty array with 0.
            if (sDataToEncrypt == null || pubkey == null)
            {
                return 1;
            }
            // UTF-16 little-endian takes two bytes per character, Chinese characters included, so
            // "你好" becomes 4 bytes. The string decrypt overload decodes with the same encoding,
            // which is what lets the two reverse each other.
            var DataToEncrypt = System.Text.Encoding.Unicode.GetBytes(sDataToEncrypt);
            try
            {
                // The provider's own key is replaced by the imported blob, so KeySize below
                // reflects the caller's key, not the provider default.
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // The key must be a Base64 CSP blob as produced by the string GEN_Key. Malformed
                // Base64 raises FormatException, which the CryptographicException handler below
                // does not catch, so it reaches the caller.
                byte[] key = Convert.FromBase64String(pubkey);
                RSA.ImportCspBlob(key);
                // PKCS#1 v1.5 padding needs 11 bytes, so each plaintext block can hold at most the
                // modulus length minus 11. A 1024-bit key gives 128 - 11 = 117 bytes, and a
                // 2048-bit key gives 256 - 11 = 245.
                int MaxBlockSize = RSA.KeySize / 8 - 11;
                byte[] Buffer = new byte[MaxBlockSize];
                MemoryStream InputStream = new MemoryStream(DataToEncrypt);
                MemoryStream OutputStream = new MemoryStream();
                // With a 1024-bit key, 300 input bytes are read as blocks of 117, 117 and 66, and
                // each becomes a 128-byte ciphertext block, giving 384 output bytes. An empty
                // input ends the loop at once.
                int readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                while (readLen > 0)
                {
                    // The last read is usually shorter than the buffer. Copying just readLen bytes
                    // keeps leftover bytes from the previous block out of the encrypted data.
                    var ToEncrypt = new byte[readLen];
                    Array.Copy(Buffer, 0, ToEncrypt, 0, readLen);
                    // Passing false selects PKCS#1 v1.5 padding. Every output block is exactly
                    // KeySize/8 bytes whatever the input length, and the decrypt loop relies on
                    // that fixed size to find block boundaries.
                    byte[] Encrypted = RSA.Encrypt(ToEncrypt, false);
                    OutputStream.Write(Encrypted, 0, Encrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                }
                InputStream.Close();
                EncryptedData = OutputStream.ToArray();
                OutputStream.Close();
                // Clear releases the provider's key resources once all blocks are written.
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                // Reached when a block cannot be encrypted or the blob cannot be imported.
                // EncryptedData stays null.
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// //2、字符串解密密汉字支持（***）RSA解密
        /// </summary>
        /// <param name="DataToDecrypt">需要解密字节数组</param>
        /// <param name="decryptedData">解密后字符串</param>
        /// <param name="priKey">私匙</param>
        /// <returns></returns>
        public static int RSADecrypt(byte[] DataToDecrypt, out string decryptedData, string priKey)
        {


            // Same argument rules and return codes as the string encrypt overload.
            decryptedData = null;
            if (DataToDecrypt == null || priKey == null)
            {
                return 1;
            }
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                byte[] key = Convert.FromBase64String(priKey);
                RSA.ImportCspBlob(key);
                // Ciphertext blocks are exactly the modulus length, so no padding allowance is
                // subtracted here. 384 bytes under a 1024-bit key are read as three 128-byte
                // blocks.
                int BlockSize = RSA.KeySize / 8;
                byte[] Buffer = new byte[BlockSize];
                MemoryStream InputStream = new MemoryStream(DataToDecrypt);
                MemoryStream OutputStream = new MemoryStream();
                // If the input length is not a multiple of BlockSize, the short final read is
                // passed to Decrypt, which fails, and the method returns -1.
                int readLen = InputStream.Read(Buffer, 0, BlockSize);
                while (readLen > 0)
                {
                    byte[] rawData = new byte[readLen];
                    Array.Copy(Buffer, 0, rawData, 0, readLen);
                    var ToDecrypt = rawData;
                    // Decryption needs the private part of the blob. A public-only blob or a wrong
                    // key raises CryptographicException.
                    var Decrypted = RSA.Decrypt(ToDecrypt, false);
                    OutputStream.Write(Decrypted, 0, Decrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, BlockSize);
                }
                InputStream.Close();
                var decryptedBytes = OutputStream.ToArray();
                OutputStream.Close();
                // Decoding happens only after all blocks are joined. A 117-byte plaintext block
                // splits a two-byte UTF-16 character across blocks, and joining first puts the
                // pieces back together.
                decryptedData = System.Text.Encoding.Unicode.GetString(decryptedBytes);
                RSA.Clear();
            }
            catch (Exception )
            {
                // This handler catches every exception, including FormatException from a malformed
                // Base64 key, so every failure here maps to -1.
                return -1;
            }
            return 0;

        }


        /// <summary>
        /// //3、加密字节数组,RSA加密，字节数组支持
        /// </summary>
        /// <param name="DataToEncrypt">待加密字节数组</param>
        /// <param name="EncryptedData">加密后字节数组</param>
        /// <param name="pubkey">公匙</param>
        /// <returns></returns>
        public static int RSAEncrypt(byte[] DataToEncrypt, out byte[] EncryptedData, string pubkey)
        {

            // Works like the string overload on raw bytes, with no text encoding step. The block
            // loop and the return codes are the same.
            EncryptedData = null;
            if (DataToEncrypt == null || pubkey == null)
            {
                return 1;
            }
            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                byte[] key = Convert.FromBase64String(pubkey);
                rsa.ImportCspBlob(key);
                // For a 2048-bit key, 500 bytes become blocks of 245, 245 and 10, giving 3 × 256 =
                // 768 output bytes.
                int MaxBlockSize = rsa.KeySize / 8 - 11;
                byte[] Buffer = new byte[MaxBlockSize];
                MemoryStream InputStream = new MemoryStream(DataToEncrypt);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                while (readLen > 0)
                {
                    var ToEncrypt = new byte[readLen];
                    Array.Copy(Buffer, 0, ToEncrypt, 0, readLen);
                    byte[] Encrypted = rsa.Encrypt(ToEncrypt, false);
                    OutputStream.Write(Encrypted, 0, Encrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                }
                InputStream.Close();
                EncryptedData = OutputStream.ToArray();
                OutputStream.Close();
                rsa.Clear();
            }
            catch (CryptographicException )
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// //4、解密字节数组！RSA解密,字节数组支持
        /// </summary>
        /// <param name="DataToDecrypt">待解密字节数组</param>
        /// <param name="otdecData">解密后字节数组</param>
        /// <param name="priKey">私匙</param>
        /// <returns></returns>
        public static int RSADecrypt(byte[] DataToDecrypt, out byte[] otdecData, string priKey)
        {

            // The byte-array counterpart of the string decrypt. The output is the joined plaintext
            // blocks, with no decoding.
            otdecData = null;
            if (DataToDecrypt == null || priKey == null)
            {
                return 1;
            }
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                byte[] key = Convert.FromBase64String(priKey);
                RSA.ImportCspBlob(key);
                // Each ciphertext block is exactly KeySize/8 bytes, matching the size the encrypt
                // loops produce.
                int BlockSize = RSA.KeySize / 8;
                byte[] Buffer = new byte[BlockSize];
                MemoryStream InputStream = new MemoryStream(DataToDecrypt);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, BlockSize);
                while (readLen > 0)
                {
                    byte[] rawData = new byte[readLen];
                    Array.Copy(Buffer, 0, rawData, 0, readLen);
                    var ToDecrypt = rawData;
                    var Decrypted = RSA.Decrypt(ToDecrypt, false);
                    OutputStream.Write(Decrypted, 0, Decrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, BlockSize);
                }
                InputStream.Close();
                otdecData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (Exception )
            {
                // Any failure, including malformed Base64 in priKey, yields -1 with otdecData left
                // null.
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 5、加密字节数组,RSA加密，字节数组支持
        /// </summary>
        /// <param name="DataToEncrypt">待加密字节数组</param>
        /// <param name="EncryptedData">加密后字节数组</param>
        /// <param name="pubkey">公匙</param>
        /// <returns></returns>
        public static int RSAEncrypt(byte[] DataToEncrypt, out byte[] EncryptedData, byte[] pubkey)
        {

            // Takes the key as a raw CSP blob, as returned by the byte-array GEN_Key, so no Base64
            // decoding is done.
            EncryptedData = null;
            if (DataToEncrypt == null || pubkey == null)
            {
                return 1;
            }
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // Key size, and so block size, comes from this blob. Both halves of a pair share
                // it, so a blob pair from one GEN_Key call has matching block sizes.
                RSA.ImportCspBlob(pubkey);
                int MaxBlockSize = RSA.KeySize / 8 - 11;
                byte[] Buffer = new byte[MaxBlockSize];
                MemoryStream InputStream = new MemoryStream(DataToEncrypt);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                while (readLen > 0)
                {
                    var ToEncrypt = new byte[readLen];
                    Array.Copy(Buffer, 0, ToEncrypt, 0, readLen);
                    byte[] Encrypted = RSA.Encrypt(ToEncrypt, false);
                    OutputStream.Write(Encrypted, 0, Encrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                }
                InputStream.Close();
                EncryptedData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// 6、解密字节数组！RSA解密,字节数组支持
        /// </summary>
        /// <param name="DataToDecrypt">需要解密的字节数组</param>
        /// <param name="otdecData">解密过度数组</param>
        /// <param name="priKey">私匙</param>
        /// <returns></returns>
        public static int RSADecrypt(byte[] DataToDecrypt, out byte[] otdecData, byte[] priKey)
        {

            // The raw-blob counterpart of the Base64-key decrypt, with the same block loop.
            otdecData = null;
            if (DataToDecrypt == null || priKey == null)
            {
                return 1;
            }
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // This must be the private blob. Only it lets Decrypt succeed.
                RSA.ImportCspBlob(priKey);
                int BlockSize = RSA.KeySize / 8;
                byte[] Buffer = new byte[BlockSize];
                MemoryStream InputStream = new MemoryStream(DataToDecrypt);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, BlockSize);
                while (readLen > 0)
                {
                    byte[] rawData = new byte[readLen];
                    Array.Copy(Buffer, 0, rawData, 0, readLen);
                    var ToDecrypt = rawData;
                    var Decrypted = RSA.Decrypt(ToDecrypt, false);
                    OutputStream.Write(Decrypted, 0, Decrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, BlockSize);
                }
                InputStream.Close();
                otdecData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (Exception )
            {
                return -1;
            }
            return 0;
        }

        ///字节数组密匙生成
        /// <summary>
        /// 生成密匙
        /// </summary>
        /// <param name="priKey">byte[] 私匙</param>
        /// <param name="pubKey">byte[] 公匙</param>
        /// <returns></returns>
        public static int GEN_Key(out byte[] priKey, out byte[] pubKey)
        {
            // Both outputs start as null, so on failure the caller gets null blobs with -1.
            priKey = null;
            pubKey = null;
            try
            {
                // A provider that has no key imported generates a fresh random pair at its default
                // size when it is first exported. Each call therefore returns a different pair.
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // false exports only the public parameters, which is enough for the encrypt
                // overloads.
                pubKey = RSA.ExportCspBlob(false);
                // true also includes the private parameters. This blob can therefore both decrypt
                // and encrypt.
                priKey = RSA.ExportCspBlob(true);
                RSA.Clear();
            }
            catch (Exception )
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 7、密匙生成
        /// </summary>
        /// <param name="priKey">string 私匙</param>
        /// <param name="pubKey">string 公匙</param>
        /// <returns></returns>
        public static int GEN_Key(out string priKey, out string pubKey)
        {
            // Same generation as the byte version. Both blobs come from one provider instance, so
            // they form one pair.
            priKey = null;
            pubKey = null;
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // Base64 text is the form the string-key overloads expect, since they call
                // FromBase64String before importing.
                pubKey = Convert.ToBase64String(RSA.ExportCspBlob(false));
                priKey = Convert.ToBase64String(RSA.ExportCspBlob(true));
                RSA.Clear();
            }
            catch (Exception )
            {
                return -1;
            }
            return 0;
        }



        //文件RSA加解密


        /// <summary>
        /// 8、文件加密！RSA加密
        /// </summary>
        /// <param name="scFileName">待加密文件</param>
        /// <param name="svFileName">加密后文件</param>
        /// <param name="pubkey">公匙</param>
        /// <returns></returns>
        public static int RSAEncrypt(string scFileName, string svFileName, string pubkey)
        {
            // Encrypts a whole file with a Base64 key: read the source, run the block loop in
            // memory, then write the target.
            byte[] rawData = null;
            byte[] encryptedData = null;

            // Empty file names get the same code 1 as nulls. An empty key string is not checked
            // here and fails later at import.
            if (scFileName == null || svFileName == null || pubkey == null ||
                scFileName.Length == 0 || svFileName.Length == 0)
            {
                return 1;
            }

            // A missing source file also returns 1, so the caller cannot tell it apart from a bad
            // argument by the code alone.
            if (!File.Exists(scFileName))
            {
                return 1;
            }

            try
            {
                // The whole file is loaded into one array, and its length is cast to int, so the
                // file must fit in memory and within int range.
                Stream scFile = File.Open(scFileName, FileMode.Open, FileAccess.Read);
                rawData = new byte[scFile.Length];
                scFile.Read(rawData, 0, (int)scFile.Length);
                scFile.Close();
            }
            catch (Exception )
            {
                // Any open or read error maps to 2, separate from the cryptographic -1.
                return 2;
            }

            try
            {
                // The same block loop as the in-memory encrypt, so the output file holds whole
                // modulus-sized blocks.
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                byte[] key = Convert.FromBase64String(pubkey);
                RSA.ImportCspBlob(key);
                int MaxBlockSize = RSA.KeySize / 8 - 11;
                byte[] Buffer = new byte[MaxBlockSize];
                MemoryStream InputStream = new MemoryStream(rawData);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                while (readLen > 0)
                {
                    var ToEncrypt = new byte[readLen];
                    Array.Copy(Buffer, 0, ToEncrypt, 0, readLen);
                    byte[] Encrypted = RSA.Encrypt(ToEncrypt, false);
                    OutputStream.Write(Encrypted, 0, Encrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                }
                InputStream.Close();
                encryptedData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                // On a cryptographic failure nothing is written, and any existing target file is
                // left untouched.
                return -1;
            }

            if (encryptedData == null)
            {
                return 2;
            }

            try
            {
                // FileMode.Create makes a new target or truncates an existing one, so repeated
                // calls overwrite the previous output.
                FileStream fs = File.Open(svFileName, FileMode.Create, FileAccess.Write);
                fs.Write(encryptedData, 0, encryptedData.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception )
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// 9、文件加密！RSA加密,以字节数组作为参数
        /// </summary>
        /// <param name="scFileName">待加密文件</param>
        /// <param name="svFileName">加密后文件</param>
        /// <param name="pubkey">公匙</param>
        /// <returns></returns>
        public static int RSAEncrypt(string scFileName, string svFileName, byte[] pubkey)
        {
            // Same flow as the Base64-key file encrypt, but the key is a raw CSP blob.
            byte[] rawData = null;
            byte[] encryptedData = null;

            if (scFileName == null || svFileName == null || pubkey == null ||
                scFileName.Length == 0 || svFileName.Length == 0)
            {
                return 1;
            }

            if (!File.Exists(scFileName))
            {
                return 1;
            }

            try
            {
                Stream scFile = File.Open(scFileName, FileMode.Open, FileAccess.Read);
                rawData = new byte[scFile.Length];
                scFile.Read(rawData, 0, (int)scFile.Length);
                scFile.Close();
            }
            catch (Exception )
            {
                return 2;
            }

            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.ImportCspBlob(pubkey);
                int MaxBlockSize = RSA.KeySize / 8 - 11;
                byte[] Buffer = new byte[MaxBlockSize];
                MemoryStream InputStream = new MemoryStream(rawData);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                while (readLen > 0)
                {
                    var ToEncrypt = new byte[readLen];
                    Array.Copy(Buffer, 0, ToEncrypt, 0, readLen);
                    byte[] Encrypted = RSA.Encrypt(ToEncrypt, false);
                    OutputStream.Write(Encrypted, 0, Encrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, MaxBlockSize);
                }
                InputStream.Close();
                encryptedData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                return -1;
            }

            if (encryptedData == null)
            {
                return 2;
            }

            try
            {
                // FileMode.CreateNew fails if the target already exists. The IOException is caught
                // and returns 2, so this overload never overwrites a file, unlike the other file
                // methods.
                FileStream fs = File.Open(svFileName, FileMode.CreateNew, FileAccess.Write);
                fs.Write(encryptedData, 0, encryptedData.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception )
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// 10 文件解密！RSA解密
        /// </summary>
        /// <param name="scFileName">待解密文本</param>
        /// <param name="svFileName">解密后文本</param>
        /// <param name="prikey">私匙</param>
        /// <returns></returns>
        public static int RSADecrypt(string scFileName, string svFileName, string prikey)
        {
            // Reverses the file encrypt: read the ciphertext file, decrypt it block by block with
            // a Base64 private key, and write the raw plaintext bytes.
            byte[] rawData = null;
            byte[] decryptedData = null;

            if (scFileName == null || svFileName == null || prikey == null ||
                scFileName.Length == 0 || svFileName.Length == 0)
            {
                return 1;
            }

            if (!File.Exists(scFileName))
            {
                return 1;
            }

            try
            {
                Stream scFile = File.Open(scFileName, FileMode.Open, FileAccess.Read);
                rawData = new byte[scFile.Length];
                scFile.Read(rawData, 0, (int)scFile.Length);
                scFile.Close();
            }
            catch (Exception )
            {
                return 2;
            }


            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                byte[] key = Convert.FromBase64String(prikey);
                RSA.ImportCspBlob(key);
                // The source length must be a whole multiple of this size. A file truncated
                // part-way through a block fails at Decrypt.
                int BlockSize = RSA.KeySize / 8;
                byte[] Buffer = new byte[BlockSize];
                MemoryStream InputStream = new MemoryStream(rawData);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, BlockSize);
                while (readLen > 0)
                {
                    byte[] rawLine = new byte[readLen];
                    Array.Copy(Buffer, 0, rawLine, 0, readLen);
                    var ToDecrypt = rawLine;
                    // Unlike the in-memory decrypts, this catch handles only
                    // CryptographicException, so a malformed Base64 key raises FormatException to
                    // the caller.
                    var Decrypted = RSA.Decrypt(ToDecrypt, false);
                    OutputStream.Write(Decrypted, 0, Decrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, BlockSize);
                }
                InputStream.Close();
                decryptedData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                return -1;
            }

            if (decryptedData == null)
            {
                return 2;
            }

            try
            {
                // The target is created or overwritten. ImportApplyCode and the authorization
                // readers rely on this when they reuse their fixed temporary paths.
                FileStream fs = File.Open(svFileName, FileMode.Create, FileAccess.Write);
                fs.Write(decryptedData, 0, decryptedData.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception )
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// 11 文件解密！RSA解密！
        /// </summary>
        /// <param name="scFileName">待解密文本</param>
        /// <param name="svFileName">解密后文本</param>
        /// <param name="prikey">私匙</param>
        /// <returns></returns>
        public static int RSADecrypt(string scFileName, string svFileName, byte[] prikey)
        {
            // The raw-blob counterpart of the Base64-key file decrypt.
            byte[] rawData = null;
            byte[] decryptedData = null;

            if (scFileName == null || svFileName == null || prikey == null ||
                scFileName.Length == 0 || svFileName.Length == 0)
            {
                return 1;
            }

            if (!File.Exists(scFileName))
            {
                return 1;
            }

            try
            {
                Stream scFile = File.Open(scFileName, FileMode.Open, FileAccess.Read);
                rawData = new byte[scFile.Length];
                scFile.Read(rawData, 0, (int)scFile.Length);
                scFile.Close();
            }
            catch (Exception )
            {
                return 2;
            }

            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // The blob must contain private parameters for Decrypt to succeed.
                RSA.ImportCspBlob(prikey);
                int BlockSize = RSA.KeySize / 8;
                byte[] Buffer = new byte[BlockSize];
                MemoryStream InputStream = new MemoryStream(rawData);
                MemoryStream OutputStream = new MemoryStream();
                int readLen = InputStream.Read(Buffer, 0, BlockSize);
                while (readLen > 0)
                {
                    byte[] rawLine = new byte[readLen];
                    Array.Copy(Buffer, 0, rawLine, 0, readLen);
                    var ToDecrypt = rawLine;
                    var Decrypted = RSA.Decrypt(ToDecrypt, false);
                    OutputStream.Write(Decrypted, 0, Decrypted.Length);
                    readLen = InputStream.Read(Buffer, 0, BlockSize);
                }
                InputStream.Close();
                decryptedData = OutputStream.ToArray();
                OutputStream.Close();
                RSA.Clear();
            }
            catch (CryptographicException )
            {
                return -1;
            }

            if (decryptedData == null)
            {
                return 2;
            }

            try
            {
                // The output is truncated and rewritten as in the Base64-key overload.
                FileStream fs = File.Open(svFileName, FileMode.Create, FileAccess.Write);
                fs.Write(decryptedData, 0, decryptedData.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception )
            {
                return 2;
            }
            return 0;
        }


        ///申请码/授权码相关


        /// <summary>
        /// 申请码
        /// </summary>
        /// <param name="vin">基值：来自申请钥匙，通过访问硬盘生成</param>
        /// <returns></returns>
        /// 12 生成申请码
        public static string GenerateApplicationCode(string vin)
        {
            // A null base value returns null, not an encoded string.
            if (vin == null)
                return null;
            // DateTime.Now.ToString() uses the current culture's date and time pattern, so the
            // text differs between machines with different locales. It changes at least every
            // second, so two calls rarely give the same code.
            string temp = DateTime.Now.ToString();
            string cipherBase = vin + "_" + temp;
            // ASCII turns any non-ASCII character into '?', so only ASCII base values round-trip.
            // The base value "AB12" becomes "AB12_" plus the timestamp, then Base64.
            return Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(cipherBase));
        }

        /// <summary>
        /// 13 从申请码通过解密获取基值明文
        /// </summary>
        /// <param name="envin">从授权码通过解密获取基值明文</param>
        /// <returns></returns>
        public static string FromApplicationCode(string envin)
        {
            // A null input returns null. Otherwise the input must be valid Base64, or
            // FromBase64String throws FormatException.
            if (envin == null)
                return null;

            byte[] aryEncode = Convert.FromBase64String(envin);
            // Returns the whole joined text, that is the base value, the underscore and the
            // timestamp, not the base value alone.
            return System.Text.Encoding.ASCII.GetString(aryEncode);
        }




        /// <summary>
        /// 14 导出申请码（生成申请码 + 加密申请码 + 导出XML）
        /// </summary>
        /// <param name="applyFilePathName">相对路径文件名</param>
        /// 15  导出申请码相关XML
        public static bool ExportApplyCode(string applyFilePathName, string pubKey,string vin)
        {
            //保存临时文件
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ApplyCode.xml";
            // The plaintext XML goes to a fixed file name in the Personal folder. ImportApplyCode
            // uses the same name, so the two must not run at the same time.
            using (var writer = XmlWriter.Create(path))
            {
                // false writes standalone="no" in the XML declaration.
                writer.WriteStartDocument(false);
                writer.WriteStartElement("ApplyCode");
                // The raw base value is stored alongside its encoded form, so the importer can
                // return both without decoding.
                writer.WriteElementString("VIN", vin);
                // A new application code is computed here, stamped with the current time.
                writer.WriteElementString("BaseString", GenerateApplicationCode(vin));
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }

            //加密
            if (RSAEncrypt(path, applyFilePathName, pubKey) != 0)
                return false;

            // Reached only when the file encrypt returned 0. The encrypted output has already been
            // written under applyFilePathName.
            File.Delete(path);      //删除临时文件
            return true;
        }


        /// <summary>
        /// 16 导入申请码（解密申请码文件 + 读取XML）
        /// </summary>
        /// <param name="applyFilePathName">相对路径文件名</param>
        /// <returns></returns>
        public static bool ImportApplyCode(string applyFilePathName, string priKey, out string applyCode, out string VIN)
        {
            // Both outputs are cleared first, so callers see null whenever false is returned.
            applyCode = VIN = null;

            //解密申请码文件
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ApplyCode.xml";
            // Decrypts with a Base64 private key into the shared temporary name. Any nonzero code
            // from the file decrypt becomes false.
            if (RSADecrypt(applyFilePathName, path, priKey) != 0)
                return false;

            //字符串输出
            XmlDocument xmlDoc = new XmlDocument();
            // The decrypted bytes must be the XML that ExportApplyCode wrote. The root ApplyCode
            // with its BaseString and VIN children must be present.
            xmlDoc.Load(path);
            // BaseString holds the Base64 code that GenerateApplicationCode made, returned here
            // still encoded.
            applyCode = xmlDoc.SelectSingleNode("ApplyCode/BaseString").InnerText;
            VIN = xmlDoc.SelectSingleNode("ApplyCode/VIN").InnerText;

            // The temporary plaintext is removed only after both values are read.
            File.Delete(path);      //删除临时文件
            return true;
        }


        /// <summary>
        /// 18 导入授权码：解密授权码文件，读取VIN和PIN，并由VIN生成授权码
        /// </summary>
        /// <param name="authFilePathName">Auth码文件路径</param>
        /// <returns></returns>
        /// 19 导入授权码相关XML
        public static bool ImportAuthorFile(string authFilePathName, string priKey, out string authCode, out string vin, out string pin)
        {
            // All three outputs are cleared, so each one stays null when decryption fails.
            authCode = vin = pin = null;

            //解密授权码文件
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AuthorizationCode.xml";
            // Uses a different fixed temporary name from the apply-code helpers, but the same one
            // as IsApplyAuthCodesMatch.
            if (RSADecrypt(authFilePathName, path, priKey) != 0)
                return false;

            //字符串输出
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            // The decrypted file must have an Authorization root with VIN and PIN children.
            vin = xmlDoc.SelectSingleNode("Authorization/VIN").InnerText;
            pin = xmlDoc.SelectSingleNode("Authorization/PIN").InnerText;
            // authCode is not read from the file. It is generated now from the VIN with the
            // current timestamp, so it differs from any code made at a different second.
            authCode = GenerateApplicationCode(vin);

            // Deleted after the values are read, just as in ImportApplyCode.
            File.Delete(path);      //删除临时文件
            return true;
        }


        /// <summary>
        ///  20 判断申请码和授权码是否一致
        /// </summary>
        /// <param name="applyCode">基值</param>
        /// <param name="authFilePathName">文件相对路径</param>
        /// <returns>一致返回true，否则false</returns>
        public static bool IsApplyAuthCodesMatch(string applyCode, string authFilePathName, string priKey)
        {
            //解密授权码文件
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AuthorizationCode.xml";
            // A failed decryption returns false, which the caller cannot tell apart from a
            // mismatch.
            if (RSADecrypt(authFilePathName, path, priKey) != 0)
                return false;

            //字符串输出
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            // This reads the BaseString element under Authorization, an element the other
            // authorization reader never reads.
            string authCode = xmlDoc.SelectSingleNode("Authorization/BaseString").InnerText;

            // The temporary file is removed before the comparison, so no plaintext remains
            // whatever the result.
            File.Delete(path);      //删除临时文件

            // The comparison is ordinal and case-sensitive. InnerText is never null, so a null
            // applyCode always gives false.
            return authCode == applyCode;
        }

        //VDS中的字符串处理

        /// <summary>
        ///  21 加密
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="strEncrKey"></param>
        /// <returns></returns>
        private static string Encrypt(string strText, string strEncrKey)
        {
            byte[] byKey = { };
            // A fixed eight-byte initialization vector. Decrypt uses the identical bytes, and that
            // is required for it to reverse this method.
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                // Only the first eight characters of the key are used, and they must encode to
                // exactly eight UTF-8 bytes for DES. A shorter key throws
                // ArgumentOutOfRangeException, and non-ASCII characters give a wrong key length.
                // Both are caught below.
                byKey = Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                // The provider defaults to CBC mode with PKCS7 padding, and Decrypt relies on
                // those same defaults.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock adds the padding. A 5-byte text pads to 8 bytes and gives 12
                // Base64 characters. An 8-byte text gains a whole padding block, making 16 bytes
                // and 24 characters.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
                // On any failure the exception message is returned in place of ciphertext.
                return e.Message;
            }
        }

        /// <summary>
        ///  22 解密
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="sDecrKey"></param>
        /// <returns></returns>
        private static string Decrypt(string strText, string sDecrKey)
        {
            byte[] byKey = { };
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            // strText is read before the try block, so a null argument throws out of this method
            // instead of reaching the handler.
            byte[] inputByteArray = new byte[strText.Length];

            try
            {
                // The key is derived the same way as in Encrypt, so text encrypted with one key
                // string decrypts only with the same first eight characters.
                byKey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // The input must be the Base64 text that Encrypt produced. Bad Base64 or a wrong
                // key ends in the handler.
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                // The bytes are decoded as UTF-8, matching Encrypt's encoding step.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                // As in Encrypt, a failure returns the exception message, not plaintext.
                return e.Message;
            }
        }


        /// <summary>
        ///  23 加密字符串明文
        /// </summary>
        /// <param name="strText">字符串明文</param>
        /// <returns>String</returns>
        public static string EncryptText(string strText)
        {
            // Both public wrappers pass the same key string, so DecryptText reverses EncryptText.
            return Encrypt(strText, "<DES-KEY>");
        }

        /// <summary>
        ///  24解密字符串密文
        /// </summary>
        /// <param name="strText">字符串密文</param>
        /// <returns>String</returns>
        public static string DecryptText(string strText)
        {
            // Returns the plaintext, or an exception message when strText is not valid ciphertext
            // for this key.
            return Decrypt(strText, "<DES-KEY>");
        }
    }
}
