/*
 * Saves a scan report under Data/ScanReportLog beside the application. WriteScanLog parses the XML
 * text, saves it to RawLog, zips that file into ToBeLog with LogZipHelper.ZipFile, deletes the raw
 * copy and returns the zip path; any failure yields an empty string.
 */
using System;
using System.IO;
using System.Xml;

namespace NewWebLog
{
    public class LogScanReport
    {
        /// <summary>
        /// Ends with a separator because paths below are built by concatenation, not Path.Combine.
        /// </summary>
        private static string basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ScanReportLog") + Path.DirectorySeparatorChar;

        private static string rawPath = "RawLog" + Path.DirectorySeparatorChar;

        private static string toBeUpload = "ToBeLog" + Path.DirectorySeparatorChar;

        #region 手动扫描报告日志

        /// <summary>
        /// 保存扫描报告xml
        /// </summary>
        /// <param name="reportDocument">整车or单个ECU</param>
        /// <param name="content"></param>
        public static string WriteScanLog(string reportDocument, string content)
        {
            try
            {
                var strLogRawFilePath = basePath + rawPath;
                if (!Directory.Exists(strLogRawFilePath))
                {
                    Directory.CreateDirectory(strLogRawFilePath);
                }

                var strLogUploadFilePath = basePath + toBeUpload;
                if (!Directory.Exists(strLogUploadFilePath))
                {
                    Directory.CreateDirectory(strLogUploadFilePath);
                }

                XmlDocument xdoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external resources the document refers
                // to.
                xdoc.XmlResolver = null;
                // Text that is not well-formed XML throws here, before any file is written.
                xdoc.LoadXml(content);

                // File names use the report name plus a second-resolution timestamp, e.g. report
                // "Vehicle" at 14:05:09 becomes Vehicle_20240101140509.xml.
                var rawFileName = reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
                var strLogRawFileName = strLogRawFilePath + rawFileName;
                xdoc.Save(strLogRawFileName);//原始文件

                var uploadFileName = reportDocument + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                var strLogUploadFileName = strLogUploadFilePath + uploadFileName;
                LogZipHelper.ZipFile(strLogRawFileName, strLogUploadFileName);

                if (File.Exists(strLogRawFileName))
                {
                    // Only the zip stays; the raw XML exists just to feed ZipFile.
                    File.Delete(strLogRawFileName);
                }

                return strLogUploadFileName;
            }
            catch
            {
            }

            // Reached only after an exception, so an empty result means no zip path is reported.
            return string.Empty;
        }
        #endregion
    }
}
