/*
 * Encrypts and decrypts files and strings with DES, and builds and checks the text licence and
 * request codes. The key and IV come either from the CipherStr and CipherIV app settings, which
 * the private one-argument Decrypt decrypts first, or from fixed per-document byte strings. The
 * work then goes through File2FileDES, its string overload or String2StringDES. The PIN methods
 * join fixed-length fields into 36 characters, add a check character after each 9-character block,
 * and shift the 40 characters through VINCode, setting its static Offset just before each call.
 * Results and a status text sit in static fields read through LastError, so each call overwrites
 * the previous call's state.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SYMELOR.Support.Utilty.Windows;
using SYMELOR.Support.Error;

namespace SYMELOR.Support.Tools
{
    /// <summary>
    /// Security 的摘要说明。
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// Selects whether the DES helpers build an encryptor or a decryptor; the helpers only
        /// compare it, so the numeric values carry no other meaning.
        /// </summary>
        private enum CryptorMode
        {
            ENCODE = 1,
            DECODE = 2
        }  

        #region 项目通用接口
        /// <summary>
        /// 文件加密,支持大位数加密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        /// <returns></returns>
        public static bool ManualEncode(string strInputFile, string strOutputFile)
        {
            // Both settings are stored encrypted; the private Decrypt turns each into text whose
            // ASCII bytes become the DES key and IV, and DES takes exactly 8 bytes for each, so
            // each decrypted setting has to be 8 ASCII characters.
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherStr")));
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherIV")));

            // Returns false only when a CryptographicException is raised inside the streaming
            // step; other failures, such as a missing input file, reach the caller as exceptions.
            return File2FileDES(strInputFile, strOutputFile, desKey, desIV,CryptorMode.ENCODE);
        }
        /// <summary>
        /// 文件解密,支持大位数解密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        /// <returns></returns>
        public static bool ManualDecode(string strInputFile, string strOutputFile)
        {
            // Uses the same two settings as ManualEncode, so a file decodes correctly only under
            // the settings it was encoded with.
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherStr")));
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherIV")));

            return File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.DECODE);
        }

        /// <summary>
        /// 文件加解密函数
        /// </summary>
        /// <param name="strInputFile">输入文件完整路径名</param>
        /// <param name="strOutputFile">输出文件完整路径名</param>
        /// <param name="desKey">加密KEY</param>
        /// <param name="desIV">加密初始化矢量</param>
        /// <param name="CRYPTORMODE">加解密模式</param>
        /// <returns></returns>
        private static bool File2FileDES(string strInputFile, string strOutputFile, byte[] desKey, byte[] desIV,CryptorMode CRYPTORMODE)
        {
            // The files are opened outside the try, so errors from opening them are thrown to the
            // caller rather than turned into false.
            FileStream InStream = new FileStream(strInputFile, FileMode.Open, FileAccess.Read);
            FileStream OutStream = new FileStream(strOutputFile, FileMode.OpenOrCreate, FileAccess.Write);

            // OpenOrCreate keeps an existing file's bytes, so truncating here stops a shorter
            // result from leaving old data at its end.
            OutStream.SetLength(0);

            // The buffer is reused on every pass, but only bytesRead bytes of it are written, so
            // leftover bytes from a longer earlier read are never passed on.
            byte[] buffer = new byte[1024];
            long offset = 0;
            // The loop is bounded by the input length, which is read once here; the output length
            // differs from it because DES works in 8-byte blocks.
            long totalLength = InStream.Length;
            DES des = new DESCryptoServiceProvider();
            CryptoStream decStream=null;
            try
            {
                if (CRYPTORMODE == CryptorMode.ENCODE)
                {
                    // Both modes write through the CryptoStream into OutStream and differ only in
                    // the transform; the provider's default CBC mode and PKCS7 padding apply.
                    decStream = new CryptoStream(OutStream, des.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);
                }
                else
                {
                    decStream = new CryptoStream(OutStream, des.CreateDecryptor(desKey, desIV), CryptoStreamMode.Write);
                }
           
                Console.WriteLine("Encrypting...");
                while (offset < totalLength)
                {
                    // Reads up to 1024 bytes, and the last read may be short. Example: a 1500-byte
                    // input takes reads of 1024 and 476 bytes, and encrypting it writes 1504
                    // bytes, because the padding rounds up to the next multiple of 8.
                    int bytesRead = InStream.Read(buffer, 0, 1024);
                    decStream.Write(buffer, 0, bytesRead);
                    offset += bytesRead;
                    Console.WriteLine("{0} bytes processed", offset);
                }
                // Closing the CryptoStream first writes the final block, and when decoding it
                // checks the padding, which is where a wrong key usually surfaces as a
                // CryptographicException; if OutStream were closed first, there would be no stream
                // left to take that block.
                decStream.Close();
                decStream.Dispose();
                OutStream.Close();
                OutStream.Dispose();
                InStream.Close();
                InStream.Dispose();
               
                // Reaching this point means all the input was written and the final block was
                // flushed.
                return true;
            }
            catch (CryptographicException ex)
            {
                // On a crypto failure both files are closed and false is returned; the output file
                // keeps whatever was written before the failure.
                Console.WriteLine(ex.Message);
                if (OutStream != null)
                {
                    OutStream.Close();
                    OutStream.Dispose();
                }
                if (InStream!=null)
                {
                    InStream.Close();
                    InStream.Dispose();
                }
                return false;
            }
        }
        #endregion

        #region 隐藏类
        #region 文件加密
        /// <summary>
        /// 加密,不支持大位数加密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        private static string AutoEncode(string strInput)
        {
            // Uses the same settings-derived key and IV as ManualEncode, but returns a hex string
            // instead of writing a file.
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherStr")));
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherIV")));

            return File2FileDES(strInput, desKey, desIV, CryptorMode.ENCODE);
        }
        /// <summary>
        /// 解密,不支持大位数解密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        private static string AutoDecode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherStr")));
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes(Decrypt(ThisComputer.GetAppSetting("CipherIV")));

            // Reverses AutoEncode, and only for hex text made under the same CipherStr and
            // CipherIV settings.
            return File2FileDES(strInput, desKey, desIV, CryptorMode.DECODE);
        }

        /// <summary>
        /// 字符串加解密函数
        /// </summary>
        /// <param name="inText"></param>
        /// <param name="desKey"></param>
        /// <param name="desIV"></param>
        /// <param name="CRYPTORMODE">加解密模式</param>
        /// <returns></returns>
        private static string File2FileDES(string inText, byte[] desKey, byte[] desIV, CryptorMode CRYPTORMODE)
        {
            string strOut = null;
            // A null input returns null without building a transform.
            if (inText == null)
            {
                return strOut;
            }

            // Key and IV are set outside the try, so a key or IV of the wrong length raises its
            // own exception here rather than the SystemException below.
            var desiv = new DESCryptoServiceProvider();
            desiv.Key = desKey;
            desiv.IV = desIV;

            var mStream = new MemoryStream();

            try
            {
                // Decoding expects hex text like the encode branch produces, two digits per byte,
                // in either letter case; an odd length makes Substring throw, and the catch turns
                // that into a SystemException.
                if (CRYPTORMODE == CryptorMode.DECODE)
                {
                    var hexLen = inText.Length;
                    var hexInList = new List<byte>();
                    for (var i = 0; i < hexLen; i += 2)
                    {
                        hexInList.Add(Convert.ToByte(inText.Substring(i, 2), 16));
                    }
                    var txt = hexInList.ToArray();

                    var stream = new CryptoStream(mStream, desiv.CreateDecryptor(), CryptoStreamMode.Write);
                    stream.Write(txt, 0, txt.Length);
                    // FlushFinalBlock strips and checks the padding and throws when it does not
                    // match, which usually means the key or IV differs from the pair used to
                    // encode.
                    stream.FlushFinalBlock();
                    strOut = Encoding.GetEncoding("UTF-8").GetString(mStream.ToArray());
                }
                else
                {
                    // Encodes the text as UTF-8, encrypts it and writes each cipher byte as two
                    // uppercase hex digits. Example: "hello" is 5 bytes, padding brings it to 8,
                    // so the result is 16 hex characters.
                    var tmp = Encoding.GetEncoding("UTF-8").GetBytes(inText);

                    var stream = new CryptoStream(mStream, desiv.CreateEncryptor(), CryptoStreamMode.Write);
                    stream.Write(tmp, 0, tmp.Length);
                    stream.FlushFinalBlock();
                    var bOut = (mStream.ToArray());

                    StringBuilder hexOut = new StringBuilder();
                    foreach (byte item in bOut)
                        hexOut.Append(item.ToString("X2"));

                    strOut = hexOut.ToString();
                }
            }
            catch (Exception)
            {
                // Every failure inside the try, whether bad hex or a failed padding check, leaves
                // as this SystemException, and the original exception is not attached.
                throw new SystemException("密钥错误,数据包加解密失败.");
            }

            return strOut;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <returns></returns>
        private static string Encrypt(string ciphertext)
        {
            // The key and IV text are cut to at most 8 characters and copied into 8-character
            // arrays; shorter text leaves '\0' characters at the end, so GetBytes still yields the
            // 8 bytes DES needs.
            string strKey = "KEY_PLACEHOLDER";
            string strIV = "IV_PLACEHOLDER";
            string strOut = null;
            char[] chKey = new char[8];
            if (strKey.Length > 8)
            {
                strKey = strKey.Remove(8);
            }
            strKey.CopyTo(0, chKey, 0, strKey.Length);
            //DES算法规定Key为8Byte

            char[] chIV = new char[8];
            if (strIV.Length > 8)
            {
                strIV = strIV.Remove(8);
            }
            strIV.CopyTo(0, chIV, 0, strIV.Length);
            //DES算法规定IV为8Byte

            if (ciphertext == null)
            {
                // A null input returns an empty string here, while the private Decrypt returns
                // null for null.
                return string.Empty;
            }
            SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();
            mCSP.Key = Encoding.ASCII.GetBytes(chKey);
            mCSP.IV = Encoding.ASCII.GetBytes(chIV);
            MemoryStream ms = new MemoryStream();             //实例化内存流对象       
            CryptoStream cs = new CryptoStream(ms, mCSP.CreateEncryptor(), CryptoStreamMode.Write);
            //实例化加密流对象
            StreamWriter sw = new StreamWriter(cs);            //实例化写入对象
            // The StreamWriter encodes the text with its default UTF-8 encoding before the text
            // reaches the encryptor.
            sw.Write(ciphertext);                        //通过加密流，写入要加密的字符

            // Disposing the writer flushes it and closes the CryptoStream, which writes the final
            // padded block; ms is read only afterwards so that block is included, and
            // MemoryStream.ToArray still works on a closed stream.
            sw.Dispose();                                //释放加密流
            cs.Dispose();
            byte[] retB = ms.ToArray();                  //从内存流中，获取写入的加密流引出客户端解密
            ms.Dispose();
            mCSP.Clear();                                //释放DES加密服务，并且初始化其初始状态

            // The cipher bytes are returned as Base64, the form the private Decrypt expects.
            strOut = Convert.ToBase64String(retB);


            return strOut;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <returns></returns>
        private static string Decrypt(string ciphertext)
        {
            // Uses the same built-in key and IV text and the same 8-character cut as the private
            // Encrypt, so it reverses that method's output; the settings-based methods pass
            // CipherStr and CipherIV through it.
            string strKey = "KEY_PLACEHOLDER";
            string strIV = "IV_PLACEHOLDER";
            string strOut = null;
            try
            {
                char[] chKey = new char[8];
                if (strKey.Length > 8)
                {
                    strKey = strKey.Remove(8);
                }
                strKey.CopyTo(0, chKey, 0, strKey.Length);
                //DES算法规定Key为8Byte

                char[] chIV = new char[8];
                if (strIV.Length > 8)
                {
                    strIV = strIV.Remove(8);
                }
                strIV.CopyTo(0, chIV, 0, strIV.Length);
                //DES算法规定IV为8Byte

                if (ciphertext == null)
                {
                    return strOut;
                }
                SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();

                mCSP.Key = Encoding.ASCII.GetBytes(chKey);
                mCSP.IV = Encoding.ASCII.GetBytes(chIV);
                // The Base64 text is decoded first; invalid Base64 throws here and ends up in the
                // catch below.
                byte[] Buffer = Convert.FromBase64String(ciphertext);
                MemoryStream ms = new MemoryStream(Buffer);
                CryptoStream cs = new CryptoStream(ms, mCSP.CreateDecryptor(), CryptoStreamMode.Read);
                //实例化解密流对象
                StreamReader sr = new StreamReader(cs);            //实例化读取对象
                // ReadToEnd pulls all the plaintext through the decryptor and reads it with
                // StreamReader's default UTF-8 handling, which matches the StreamWriter used in
                // Encrypt.
                strOut = sr.ReadToEnd();                           //解密

                sr.Dispose();                                //释放读取流
                cs.Dispose();
                ms.Dispose();
                mCSP.Clear();
            }
            catch (Exception)
            {
                // Any failure is reported as this SystemException, so callers of the
                // settings-based methods receive it when CipherStr or CipherIV cannot be
                // decrypted.
                throw new SystemException("密钥错误,数据包解密失败.");
            }
            return strOut;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="inText"></param>
        /// <returns></returns>
        public static string EncodeString(string inText)
        {
            // Returns AutoEncode's uppercase hex text; a null input gives null.
            return AutoEncode(inText);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="inText"></param>
        /// <returns></returns>
        public static string DecodeString(string inText)
        {
            // Reverses EncodeString; the input has to be hex produced under the same CipherStr and
            // CipherIV settings, otherwise a SystemException is thrown.
            return AutoDecode(inText);
        }

        #endregion
        #region 授权证书
        /// <summary>
        /// Holds the result of the latest PIN, refresh or setting string call; each public PIN
        /// method first resets it to an empty string, and an empty result means the call failed.
        /// </summary>
        static string m_strCode = "";

        /// <summary>
        /// Status texts by index: 0 success, 1 empty input, 2 check character mismatch, 3 to 6
        /// length errors for the VIN, time, PIN and request type fields, and 7 a character outside
        /// VINCode's alphabet.
        /// </summary>
        static string[] m_strErrorMsgs = { 
                                                "No Error.",                                                        //No error occurs.
                                                "String is Null or Empty.",                                         //String is Null or Empty.
                                                "CheckSum is wrong, Please check the Lincese.",                     //CheckSum is wrong.
                                                "VIN is Null or length is not 17.",  
                                                "TIME is Null or length is not 14.",
                                                "PIN is Null or length is not 4.",
                                                "ReqType is Null or length is not 1.",
                                                "minuscule or I O Q is not allowable in the String."
                                                                          };
        /// <summary>
        /// Status of the latest PIN call, read through LastError; it is static and shared by all
        /// callers, so read it right after the call it belongs to.
        /// </summary>
        static string m_strLastError = "";

        /// <summary>
        /// 授权激活码解密
        /// </summary>
        /// <param name="strTarget"></param>
        /// <returns></returns>
        public static string PINLicenceDecode(string strTarget)
        {
            // Both shared fields are reset here so that an early return leaves only this call's
            // status.
            m_strCode = "";
            m_strLastError = "";

            if (!string.IsNullOrEmpty(strTarget))
            {
                //反转偏移
                VINCode.Offset = 18;
                // Offset 18 has to be set right before Decode, because VINCode keeps the shift in
                // a static field that the request methods set to 7.
                string strTempTarget = VINCode.Decode(strTarget);
                // An empty result means a character fell outside VINCode's alphabet, for example a
                // lowercase letter or I, O or Q.
                if (strTempTarget == "")
                {
                    m_strLastError = m_strErrorMsgs[7];
                    return m_strCode;
                }

                string strTemp = "";
                //CheckSum验证
                for (int i = 0; i < 4; i++)
                {
                    // The shifted-back text is read as four groups of 10, each holding nine data
                    // characters followed by a check character at position 9, 19, 29 or 39; that
                    // character has to equal CheckSum.CharCheckSum of its nine. Input shorter than
                    // 40 characters makes Substring throw, and characters after the 40th are
                    // ignored.
                    char cRight = strTempTarget.Substring((i + 1) * 10 - 1, 1).ToCharArray()[0];
                    if (cRight != CheckSum.CharCheckSum(strTempTarget.Substring(i * 10, 9)))
                    {
                        m_strLastError = m_strErrorMsgs[2];
                        return m_strCode;
                    }
                    // Keeping only the nine data characters of each group rebuilds the
                    // 36-character cleartext that PINLicenceEncode laid out.
                    strTemp += strTempTarget.Substring(i * 10, 9);
                }


                //得到Code
                m_strCode = strTemp.Substring(14, 4) + " ";
                // The result lists the PIN (positions 14-17) first, then the VIN (18-34), the
                // request type (35) and the time (0-13), separated by single spaces.
                m_strCode += strTemp.Substring(18, 17) + " ";
                m_strCode += strTemp.Substring(35, 1) + " ";
                m_strCode += strTemp.Substring(0, 14);
            }
            else
            {
                m_strLastError = m_strErrorMsgs[1];
            }

            // A successful decode leaves LastError empty, whereas PINRequestDecode sets message 0
            // on success.
            return m_strCode;
        }
        /// <summary>
        /// 生成授权激活码
        /// </summary>
        /// <param name="strVIN"></param>
        /// <param name="strTime"></param>
        /// <param name="strPIN"></param>
        /// <param name="strReqType"></param>
        /// <returns></returns>
        public static string PINLicenceEncode(string strVIN, string strTime, string strPIN, string strReqType)
        {
            string strCleartext = "";
            m_strCode = "";
            m_strLastError = "";

            //取得各项信息
            if (string.IsNullOrEmpty(strVIN) || strVIN.Length != 17)
            {
                // Each field is checked only for its length; lowercase letters or I, O and Q pass
                // here and are caught later by VINCode.Encode.
                m_strLastError = m_strErrorMsgs[3];
                return m_strCode;
            }
            if (string.IsNullOrEmpty(strTime) || strTime.Length != 14)
            {
                m_strLastError = m_strErrorMsgs[4];
                return m_strCode;
            }
            if (string.IsNullOrEmpty(strPIN) || strPIN.Length != 4)
            {
                m_strLastError = m_strErrorMsgs[5];
                return m_strCode;
            }
            if (string.IsNullOrEmpty(strReqType) || strReqType.Length != 1)
            {
                m_strLastError = m_strErrorMsgs[6];
                return m_strCode;
            }

            // The fields are joined as time (14), PIN (4), VIN (17) and request type (1), 36
            // characters in all, which is exactly four blocks of 9.
            strCleartext = strCleartext + strTime + strPIN + strVIN + strReqType;
            if (!string.IsNullOrEmpty(strCleartext))
            {
                string strTemp = "";
                // Each 9-character block is followed by its check character, so the 36 characters
                // become 40; the length checks above guarantee four whole blocks.
                for (int i = 0; i < strCleartext.Length / 9; i++)
                {
                    strTemp += strCleartext.Substring(i * 9, 9);
                    strTemp += CheckSum.CharCheckSum(strCleartext.Substring(i * 9, 9)).ToString();
                }

                //整体偏移
                VINCode.Offset = 18;
                // Offset 18 is set just before Encode and has to match the offset in
                // PINLicenceDecode; each of the 40 characters moves 18 places on, so 'A' becomes
                // 'V'.
                m_strCode = VINCode.Encode(strTemp);
                // An empty result means some character was outside VINCode's alphabet, and the
                // code is then returned as an empty string.
                if (m_strCode == "")
                {
                    m_strLastError = m_strErrorMsgs[7];
                }
                else
                {
                    m_strLastError = m_strErrorMsgs[0];
                }
            }
            else
            {
                m_strLastError = m_strErrorMsgs[1];
            }
            return m_strCode;
        }

        /// <summary>
        /// 授权码解密
        /// </summary>
        /// <param name="strTarget"></param>
        /// <returns></returns>
        public static string PINRequestDecode(string strTarget)
        {
            m_strCode = "";
            m_strLastError = "";

            if (!string.IsNullOrEmpty(strTarget))
            {
                //反转偏移
                VINCode.Offset = 7;
                // Offset 7 is the request codes' shift, different from the 18 used for licence
                // codes, so the two kinds of code are shifted differently.
                string strTempTarget = VINCode.Decode(strTarget);
                if (strTempTarget == "")
                {
                    m_strLastError = m_strErrorMsgs[7];
                    return m_strCode;
                }

                string strTemp = "";
                //CheckSum验证
                for (int i = 0; i < 4; i++)
                {
                    // Performs the same 4-by-10 check-character test as PINLicenceDecode.
                    char cRight = strTempTarget.Substring((i + 1) * 10 - 1, 1).ToCharArray()[0];
                    if (cRight != CheckSum.CharCheckSum(strTempTarget.Substring(i * 10, 9)))
                    {
                        m_strLastError = m_strErrorMsgs[2];
                        return m_strCode;
                    }
                    strTemp += strTempTarget.Substring(i * 10, 9);
                }


                //得到Code
                m_strCode = strTemp.Substring(14, 17) + " ";
                // The result lists the VIN (positions 14-30), the request type (35) and the time
                // (0-13); positions 31-34 hold the fixed filler from PINRequestEncode and are
                // dropped without being checked.
                m_strCode += strTemp.Substring(35, 1) + " ";
                m_strCode += strTemp.Substring(0, 14);
                m_strLastError = m_strErrorMsgs[0];
            }
            else
            {
                m_strLastError = m_strErrorMsgs[1];
            }

            return m_strCode;
        }

        /// <summary>
        /// 授权码生成
        /// </summary>
        /// <param name="strVIN"></param>
        /// <param name="strTime"></param>
        /// <param name="strReqType"></param>
        /// <returns></returns>
        public static string PINRequestEncode(string strVIN, string strTime, string strReqType)
        {
            string strCleartext = "";
            m_strCode = "";
            m_strLastError = "";

            //取得各项信息
            if (string.IsNullOrEmpty(strVIN) || strVIN.Length != 17)
            {
                // The field rules match PINLicenceEncode, except that there is no PIN field to
                // check.
                m_strLastError = m_strErrorMsgs[3];
                return m_strCode;
            }
            if (string.IsNullOrEmpty(strTime) || strTime.Length != 14)
            {
                m_strLastError = m_strErrorMsgs[4];
                return m_strCode;
            }
            if (string.IsNullOrEmpty(strReqType) || strReqType.Length != 1)
            {
                m_strLastError = m_strErrorMsgs[6];
                return m_strCode;
            }
            // The four fixed characters take the place the PIN holds in a licence code, so this
            // cleartext is also 36 characters: time 0-13, VIN 14-30, filler 31-34 and request type
            // 35.
            strCleartext = strCleartext + strTime + strVIN + "GHJK" + strReqType;
            if (!string.IsNullOrEmpty(strCleartext))
            {
                string strTemp = "";
                for (int i = 0; i < strCleartext.Length / 9; i++)
                {
                    strTemp += strCleartext.Substring(i * 9, 9);
                    strTemp += CheckSum.CharCheckSum(strCleartext.Substring(i * 9, 9)).ToString();
                }

                //整体偏移
                VINCode.Offset = 7;
                // Offset 7 pairs with PINRequestDecode; for example 'A' becomes 'H', and 'Z' wraps
                // around to '6'.
                m_strCode = VINCode.Encode(strTemp);
                if (m_strCode == "")
                {
                    m_strLastError = m_strErrorMsgs[7];
                }
                else
                {
                    m_strLastError = m_strErrorMsgs[0];
                }
            }
            else
            {
                m_strLastError = m_strErrorMsgs[1];
            }
            return m_strCode;
        }

        private static string RefreshLicenceDecode(string strInput)
        {
            // Each kind of document (refresh or setting, licence or request) pairs the same 8-byte
            // key with its own 8-byte IV, so encoding and decoding have to use the same kind.
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefLice ");
            m_strCode = "";

            // The decrypted text is also left in the shared m_strCode.
            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.DECODE);

            return m_strCode;
        }
        /// <summary>
        /// 刷新密钥授权文件解密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void RefreshLicenceDecode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefLice ");

            // The result of File2FileDES is not returned, so only the exceptions it throws reach
            // the caller.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.DECODE);
        }

        private static string RefreshLicenceEncode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefLice ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.ENCODE);

            return m_strCode;
        }
        /// <summary>
        /// 刷新密钥授权文件加密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void RefreshLicenceEncode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefLice ");

            // Output from this method decodes only through RefreshLicenceDecode, because it uses
            // the refresh licence IV.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.ENCODE);
        }

        private static string RefreshRequestDecode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefRequ ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.DECODE);

            return m_strCode;
        }
        /// <summary>
        /// 刷新密钥请求文件解密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void RefreshRequestDecode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefRequ ");

            // Uses the refresh request IV, so it reverses RefreshRequestEncode and not the licence
            // variant.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.DECODE);
        }

        private static string RefreshRequestEncode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefRequ ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.ENCODE);

            return m_strCode;
        }
        /// <summary>
        /// 刷新密钥请求文件加密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void RefreshRequestEncode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("RefRequ ");

            // As with the other file variants, the boolean result of File2FileDES is dropped.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.ENCODE);
        }

        private static string SettingLicenceDecode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetLice ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.DECODE);

            return m_strCode;
        }
        /// <summary>
        /// 设置许可证解密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void SettingLicenceDeoce(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetLice ");

            // Uses the setting licence IV and reverses SettingLicenceEncode.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.DECODE);
        }
        private static string SettingLicenceEncode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetLice ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.ENCODE);

            return m_strCode;
        }
        /// <summary>
        /// 设置许可证加密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void SettingLicenceEncode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetLice ");

            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.ENCODE);
        }

        private static string SettingRequestDecode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetRequ ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.DECODE);

            return m_strCode;
        }
        /// <summary>
        /// 设置请求证解密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void SettingRequestDecode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetRequ ");

            // Uses the setting request IV and reverses SettingRequestEncode.
            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.DECODE);
        }

        private static string SettingRequestEncode(string strInput)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetRequ ");
            m_strCode = "";

            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.ENCODE);

            return m_strCode;
        }
        /// <summary>
        /// 设置请求证加密
        /// </summary>
        /// <param name="strInputFile"></param>
        /// <param name="strOutputFile"></param>
        public static void SettingRequestEncode(string strInputFile, string strOutputFile)
        {
            byte[] desKey = System.Text.Encoding.ASCII.GetBytes("12345678");
            byte[] desIV = System.Text.Encoding.ASCII.GetBytes("SetRequ ");

            File2FileDES(strInputFile, strOutputFile, desKey, desIV, CryptorMode.ENCODE);
        }

        private static string String2StringDES(string strInput, byte[] desKey, byte[] desIV, CryptorMode CRYPTORMODE)
        {
            // No key is set on the provider; the key and IV are handed straight to CreateEncryptor
            // or CreateDecryptor instead.
            DES des = new DESCryptoServiceProvider();

            if (CRYPTORMODE == CryptorMode.ENCODE)
            {
                MemoryStream mStream = new MemoryStream(); 
                CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);
                StreamWriter sWrite = new StreamWriter(cStream);
                // The text passes through StreamWriter's default UTF-8 encoding; closing the
                // writer flushes it and closes cStream, which writes the final padded block before
                // ToArray runs.
                sWrite.Write(strInput);
                sWrite.Close();
                cStream.Close();
                byte[] bContainer = mStream.ToArray();
                mStream.Close();
                // The cipher bytes are read as UTF-16, two bytes per character, to form the
                // returned string; the cipher length is a multiple of 8, so the byte count is
                // always even. Example: 5 text bytes give 8 cipher bytes, which become 4
                // characters.
                return Encoding.Unicode.GetString(bContainer);
            }
            else
            {
                // Decoding turns the string back into bytes with the same UTF-16 encoding, so it
                // expects a string produced by the encode branch; a wrong key or IV shows up as an
                // exception while reading, and it is not caught here.
                byte[] bIput = Encoding.Unicode.GetBytes(strInput);
                DES des1 = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream(bIput);
                CryptoStream cStream = new CryptoStream(mStream, des1.CreateDecryptor(desKey, desIV), CryptoStreamMode.Read);
                StreamReader sRead = new StreamReader(cStream);
                string strOut=sRead.ReadToEnd();
                sRead.Close();
                cStream.Close();
                mStream.Close();
                return strOut;
            }
        }
        public static string LastError
        {
            // Returns the status of the latest PIN method call; the DES file and string helpers
            // never change it.
            get { return m_strLastError; }
        }

        /// <summary>
        /// Encodes the text with Encoding.Default, DES-encrypts it and returns uppercase hex;
        /// Decrypt(string, string) with the same sKey reverses it. Example: 10 input bytes pad to
        /// 16 cipher bytes, which become 32 hex characters.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            //创建加密对象
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            //默认接受到的为明文字符串
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            //秘钥
            byte[] inputByteArr = Encoding.ASCII.GetBytes(sKey);
            //md5 16位加密，需要返回byte[]
            byte[] inputByteA = MD5.Create().ComputeHash(inputByteArr);
            // The key is the first 8 of the 16 MD5 bytes of the ASCII key text, and the same 8
            // bytes also serve as the IV, so a given sKey always turns the same text into the same
            // ciphertext.
            byte[] inputByteArr8 = new byte[8];
            Array.Copy(inputByteA, inputByteArr8, 8);
            des.Key = inputByteArr8;
            des.IV = inputByteArr8;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            //写入密文
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            //清空缓冲区
            cs.FlushFinalBlock();
            //数据转换字符串
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Writes two uppercase hex digits per byte, the form that the two-argument Decrypt
                // parses.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }

        public static string Decrypt(string pToDecrypt, string sKey)
        {
            //创建加密对象
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The hex text is read two digits at a time; with an odd length the last digit is
            // dropped, and a pair that is not hex makes Convert.ToInt32 throw.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            //得到要解密的字符串
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                //密文
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            //加密key
            byte[] inputByteArr = Encoding.ASCII.GetBytes(sKey);
            //加密
            byte[] inputByteA = MD5.Create().ComputeHash(inputByteArr);
            //8位
            byte[] inputByteArr8 = new byte[8];
            // Derives the key and IV exactly as Encrypt(string, string) does, so with a different
            // sKey the padding check in FlushFinalBlock usually throws a CryptographicException.
            Array.Copy(inputByteA, inputByteArr8, 8);
            des.Key = inputByteArr8;
            des.IV = inputByteArr8;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            //写入解密数据
            cs.Write(inputByteArray, 0, inputByteArray.Length);

            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            // The bytes are read back with Encoding.Default, as on the encrypting side, so text
            // comes back intact only when both sides run with the same default encoding.
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }
        #endregion
        #endregion
    }
}
