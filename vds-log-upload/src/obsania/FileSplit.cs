/*
 * Splits a large log file into numbered part files in a per-log staging directory and returns
 * their paths. SplitFile copies a small file whole. A larger file is read once from start to end:
 * each part takes at least minSize bytes in 1024-byte blocks, then single bytes up to a line feed
 * or maxSize. When the source starts with a UTF-8 byte order mark, every later part is given the
 * same three bytes. Any exception is logged, and the paths collected so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using EventBus;

namespace obsania
{
    public class FileSplit
    {

        /// <summary>
        /// These bound one part in bytes: 10 MiB (10485760) is the block-copy target, and 50 MiB is
        /// the cap while seeking a line end.
        /// </summary>
        public const long minSize = 10 * 1024 * 1024;
        public const long maxSize = 50 * 1024 * 1024;

        //UTF8临时文件时，文件头含有EF BB BF三个字符，需要新文件中去掉，否则导致乱码发生
        public static readonly byte[] utf8Flag = new byte[] { 0xEF, 0xBB, 0xBF };

        /// <summary>
        /// Returns the output paths in part order, or an empty array when the input file does not
        /// exist. The directory string is joined to file names directly, so it must already end
        /// with a separator.
        /// </summary>
        public static string[] SplitFile(string fileFullName, SyrinexLogJson syrinexLogJson)
        {
            string basename = syrinexLogJson.BaseInfo.LogfileShortName;

            bool isFirst = true;
            bool isUtf8 = false;

            List<String> outputFileNames = new List<string>();

            try
            {
                string dir = GlobalVar.GetTobeSplitDir(syrinexLogJson);
                if (!File.Exists(fileFullName))
                {
                    return outputFileNames.ToArray();
                }
                FileInfo inputFileInfo = new FileInfo(fileFullName);
                // A file of 10485760 bytes or less is copied unchanged under its own name, giving
                // a single path.
                if (inputFileInfo.Length <= minSize)
                {
                    File.Copy(fileFullName, dir + inputFileInfo.Name);
                    outputFileNames.Add(dir + inputFileInfo.Name);
                    return outputFileNames.ToArray();
                }
                long fileLength = 0;
                long inFileLength = 0;
                // fileLength counts source bytes consumed across all parts, while inFileLength
                // counts bytes in the current part, mark included.
                uint fileSeq = 1;
                byte[] buffer = new byte[1024];

                FileStream inStream = null;
                FileStream outStream = null;
                inStream = File.OpenRead(fileFullName);
                // For example, a 25 MiB input with frequent line feeds yields two parts of just
                // over 10 MiB, each ending at a line feed, and a third part holding the rest.
                while (fileLength < inputFileInfo.Length)
                {
                    inFileLength = 0;
                    bool bBreak = false;
                    // The sequence number goes before the extension, so app.log becomes app_1.log,
                    // app_2.log and so on.
                    string outShortFileName = Path.GetFileNameWithoutExtension(inputFileInfo.Name) + "_" + fileSeq.ToString();
                    if (Path.HasExtension(inputFileInfo.Name))
                    {
                        outShortFileName += Path.GetExtension(inputFileInfo.Name);
                    }

                    string outFilePath = dir + outShortFileName;
                    outputFileNames.Add(outFilePath);
                    // An existing part with the same name is deleted, so File.Create starts from
                    // an empty file.
                    if (File.Exists(outFilePath))
                    {
                        File.Delete(outFilePath);
                    }

                    outStream = File.Create(outFilePath);

                    // Parts after the first get the mark, and its 3 bytes count towards minSize,
                    // so each part decodes like the original.
                    if (fileSeq > 1 && isUtf8)
                    {
                        outStream.Write(utf8Flag, 0, utf8Flag.Length);
                        inFileLength = utf8Flag.Length;
                    }

                    fileSeq++;

                    
                    // Blocks can overshoot minSize: with the 3-byte mark and full reads, 10240
                    // blocks give 3 + 10485760 = 10485763 bytes before the line search.
                    while (inFileLength < minSize)
                    {
                        int readLen = inStream.Read(buffer, 0, buffer.Length);
                        if (readLen == 0)
                        {
                            bBreak = true;
                            break;
                        }
                        else
                        {
                            outStream.Write(buffer, 0, readLen);
                            fileLength += readLen;
                            inFileLength += readLen;

                            //iplog文件首先需要确定文件是否包含UTF8标志
                            if (isFirst)
                            {
                                // The mark is checked only on the first read, and only if that
                                // read returned at least 3 bytes.
                                if (readLen >= 3)
                                {
                                    isUtf8 = true;
                                    for (uint i = 0; i < utf8Flag.Length; i++)
                                    {
                                        if (buffer[i] != utf8Flag[i])
                                        {
                                            isUtf8 = false;
                                            break;
                                        }
                                    }
                                }
                                isFirst = false;
                            }
                        }
                    }
                    // Copying one byte at a time ends the part right after a 0x0A line feed, so
                    // lines stay whole unless one runs to maxSize.
                    if (!bBreak)
                    {
                        while (true)
                        {
                            int readLen = inStream.Read(buffer, 0, 1);
                            if (readLen == 0)
                            {
                                bBreak = true;
                                break;
                            }
                            else
                            {
                                outStream.Write(buffer, 0, readLen);
                                fileLength += readLen;
                                inFileLength += readLen;
                                if (buffer[0] == 0xa || inFileLength >= maxSize)
                                {
                                    break;
                                }
                            }

                        }
                    }

                    if (outStream != null)
                    {
                        try
                        {
                            outStream.Flush();
                            outStream.Close();
                            outStream = null;
                        }
                        catch (Exception exc)
                        {
                            LogFile.logException(exc);
                        }
                    }
                    // bBreak means the source is exhausted, so no further part is created.
                    // Otherwise the outer loop starts the next part.
                    if (bBreak)
                    {
                        break;
                    }
                }
                
                if (inStream != null)
                {
                    try
                    {
                        inStream.Close();
                        inStream = null;
                    }
                    catch (Exception exc)
                    {
                        LogFile.logException(exc);
                    }
                }
            }
            catch (Exception exc)
            {
                LogFile.logException(exc);
            }
            return outputFileNames.ToArray();
        }


        /// <summary>
        /// Ignores both arguments and returns a new empty list.
        /// </summary>
        static public List<String> SplitBinFile(string fileFullName, string logfileShortName)
        {
            return new List<string>();
        }
        public static void test()
        {
        }
    }
}
