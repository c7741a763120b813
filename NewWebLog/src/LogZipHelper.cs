/*
 * Compresses and decompresses data in memory using the format chosen by the static
 * CompressionProvider, and separately packs one file into a zip archive. The byte-array Compress
 * and DeCompress do the work by wrapping a MemoryStream in the stream from OutputStream or
 * InputStream, both switching on the same provider, so data must be decompressed under the
 * provider used to compress it. The string overloads add UTF-8 and Base64 conversion on top.
 * ZipFile ignores the provider and always writes zip format.
 */
namespace NewWebLog
{
    using System;
    using System.IO;
    using System.Text;
    using ICSharpCode.SharpZipLib.BZip2;
    using ICSharpCode.SharpZipLib.GZip;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// 压缩类
    /// </summary>
    public class LogZipHelper
    {
        /// <summary>
        /// 可以选择的压缩类型
        /// </summary>
        public enum CompressionType : int
        {
            /// <summary>
            /// GZip is 0, so it is the provider in effect until CompressionProvider is assigned.
            /// </summary>
            GZip = 0,
            BZip2 = 1,
            Zip = 2
        }

        /// <summary>
        /// 压缩提供者
        /// </summary>
        public static CompressionType CompressionProvider;

        /// <summary>
        /// Closing the compressing stream flushes its final block; ToArray is read afterwards,
        /// which MemoryStream allows even once closed.
        /// </summary>
        public static byte[] Compress(byte[] bytesToCompress)
        {
            MemoryStream mstream = new MemoryStream();
            Stream stream = OutputStream(mstream);
            stream.Write(bytesToCompress, 0, bytesToCompress.Length);
            stream.Close();
            return mstream.ToArray();
        }

        /// <summary>
        /// 将给定字符串进行压缩并以以字符串的形式返回压缩后的字符串
        /// </summary>
        /// <param name="stringToCompress">将要压缩的字符串</param>
        /// <returns>以字符串的形式返回的已压缩的字符串</returns>
        public static string Compress(string stringToCompress)
        {
            // Pairs with DeCompressWithoutEncoding: UTF-8 bytes, compressed, then Base64 text.
            return Convert.ToBase64String(CompressToByte(stringToCompress));
        }

        /// <summary>
        /// 将给定字符串进行压缩并以一个字节数字的形式返回压缩后字符串的字节数组
        /// </summary>
        /// <param name="stringToCompress">将要压缩的字符串</param>
        /// <returns>以字节数组表示的压缩字符串</returns>
        public static byte[] CompressToByte(string stringToCompress)
        {
            return Compress(Encoding.UTF8.GetBytes(stringToCompress));
        }

        /// <summary>
        /// 将给定的已压缩字符串解压缩并以字符串的形式返回解压后的字符串
        /// <![CDATA[如果给定字符串为空或者解压缩失败则返回空字符串并且不返回异常信息]]>
        /// </summary>
        /// <param name="stringToDecompress">已经压缩要进行解压的字符串</param>
        /// <returns>还原的原始字符串</returns>
        public static string DeCompress(string stringToDecompress)
        {
            string returnString = string.Empty;
            Encoding encode = Encoding.GetEncoding("ISO-8859-1");
            if (stringToDecompress == null)
            {
                return "";
            }

            try
            {
                // Decoding goes Base64 to bytes, those bytes read as UTF-8 text, that text
                // re-encoded as ISO-8859-1 bytes, then decompressed; the result becomes text
                // through the system default encoding, not UTF-8.
                byte[] compressBeforeByte = Convert.FromBase64String(stringToDecompress.Trim());
                string utf8Text = Encoding.UTF8.GetString(compressBeforeByte);
                byte[] compressAfterByte = encode.GetBytes(utf8Text);
                returnString = Encoding.Default.GetString(DeCompress(compressAfterByte));
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException becomes a return value, its message text; other
                // failures, such as a FormatException from invalid Base64 or corrupt compressed
                // data, reach the caller.
                return ex.Message;
            }

            return returnString;
        }

        /// <summary>
        /// 不用编码格式解压日志
        /// </summary>
        /// <param name="stringToDecompress">要解压的日志</param>
        /// <returns>已经解压过的日志</returns>
        public static string DeCompressWithoutEncoding(string stringToDecompress)
        {
            string returnString = string.Empty;
            // A null input returns an empty string; any other input goes on to decoding.
            if (stringToDecompress == null)
            {
                return "";
            }

            try
            {
                byte[] compressBeforeByte = Convert.FromBase64String(stringToDecompress.Trim());
                // Base64 bytes go straight to decompression and the output is read as UTF-8, the
                // exact reverse of Compress(string) under the same provider.
                returnString = Encoding.UTF8.GetString(DeCompress(compressBeforeByte));
            }
            catch (NullReferenceException ex)
            {
                // As in DeCompress(string), only a NullReferenceException is caught and its
                // message returned.
                return ex.Message;
            }

            return returnString;
        }

        /// <summary>
        /// 将压缩字符串解压并返回解压缩后的字节数组
        /// </summary>
        /// <param name="bytesToDecompress">已经压缩的字节数组</param>
        /// <returns>已解压的原始字符串</returns>
        public static byte[] DeCompress(byte[] bytesToDecompress)
        {
            // Output is drained in chunks of up to 4096 bytes; e.g. 10000 bytes might arrive as
            // 4096, 4096 and 1808, then a read of 0 ends the loop.
            byte[] writeData = new byte[4096];
            try
            {
                // InputStream picks the decoder from CompressionProvider, so it has to match the
                // provider used when the data was compressed.
                Stream inStream = InputStream(new MemoryStream(bytesToDecompress));
                MemoryStream outStream = new MemoryStream();
                while (true)
                {
                    int size = inStream.Read(writeData, 0, writeData.Length);
                    if (size > 0)
                    {
                        outStream.Write(writeData, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }

                inStream.Close();
                byte[] bytesToReturn;
                bytesToReturn = outStream.ToArray();
                outStream.Close();
                return bytesToReturn;
            }
            catch (Exception)
            {
                // On any failure the exception is passed on to the caller.
                throw;
            }
        }

        /// <summary>
        /// 根据压缩提供程序将输出流转为相应的压缩提供程序类型
        /// </summary>
        /// <param name="inputStream">将要转换的Stream对象</param>
        /// <returns>已转换为压缩流类型的Stream对象</returns>
        private static Stream OutputStream(Stream inputStream)
        {
            // Out-of-range provider values fall back to GZip, like the GZip case itself.
            switch (CompressionProvider)
            {
                case CompressionType.BZip2:
                    return new BZip2OutputStream(inputStream);
                case CompressionType.GZip:
                    return new GZipOutputStream(inputStream);
                case CompressionType.Zip:
                    ZipOutputStream zipOut = new ZipOutputStream(inputStream);
                    // Zip output holds one entry named "data", and everything written goes into
                    // it.
                    zipOut.PutNextEntry(new ZipEntry("data"));
                    return zipOut;
                default:
                    return new GZipOutputStream(inputStream);
            }
        }

        /// <summary>
        /// 根据压缩提供程序将输入流转为相应的压缩提供程序类型
        /// </summary>
        /// <param name="inputStream">将要转换的Stream对象</param>
        /// <returns>已转换为压缩流类型的Stream对象</returns>
        private static Stream InputStream(Stream inputStream)
        {
            switch (CompressionProvider)
            {
                case CompressionType.BZip2:
                    return new BZip2InputStream(inputStream);
                case CompressionType.GZip:
                    return new GZipInputStream(inputStream);
                case CompressionType.Zip:
                    ZipInputStream zipIn = new ZipInputStream(inputStream);
                    // Positions the reader on the first entry, which is where Compress puts all
                    // data in Zip mode; any later entries are never read.
                    zipIn.GetNextEntry();
                    return zipIn;
                default:
                    return new GZipInputStream(inputStream);
            }
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="fileToZip">要进行压缩的文件</param>
        /// <param name="zipedFile">压缩后生成的压缩文件</param>
        /// <returns>压缩成功返回true</returns>
        public static bool ZipFile(string fileToZip, string zipedFile)
        {
            bool returnValue = true;
            ZipOutputStream s = null;
            FileStream fileFlow = null;
            FileStream ZipFile = null;
            ZipEntry ZipEn = null;
            byte[] ArrayFile = null;
            // A missing source file returns false without creating the target archive.
            if (!File.Exists(fileToZip))
            {
                return false;
            }

            try
            {
                using (fileFlow = File.OpenRead(fileToZip))
                {
                    // The whole file is loaded into memory and read with a single call sized to
                    // its length.
                    ArrayFile = new byte[fileFlow.Length];
                    fileFlow.Read(ArrayFile, 0, ArrayFile.Length);
                }

                // FileMode.Create replaces any existing file at the target path.
                using (ZipFile = new FileStream(zipedFile, FileMode.Create))
                {
                    using (s = new ZipOutputStream(ZipFile))
                    {
                        // The entry takes only the file name, so the archive holds no folder
                        // structure.
                        ZipEn = new ZipEntry(Path.GetFileName(fileToZip));
                        s.PutNextEntry(ZipEn);
                        s.SetLevel(6);
                        s.Write(ArrayFile, 0, ArrayFile.Length);
                    }
                }
            }
            catch
            {
                // Any failure while reading or writing returns false instead of throwing.
                return false;
            }
            finally
            {
                // The finally closes any stream still referenced, covering both the normal path
                // and a failure inside the using blocks.
                if (s != null)
                {
                    s.Finish();
                    s.Close();
                }

                if (ZipFile != null)
                {
                    ZipFile.Close();
                }

                if (ZipEn != null)
                {
                    ZipEn = null;
                }

                if (fileFlow != null)
                {
                    fileFlow.Close();
                }
            }

            // Still true here, since the only false results come from the early return and the
            // catch.
            return returnValue;
        }
    }
}
