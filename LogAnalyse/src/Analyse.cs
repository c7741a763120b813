/*
 * Reads a comma-separated log file line by line into the shared static LogInfoList, one LogInfo
 * per non-empty line. GetLog clears the list before reading, splits each line on commas and fills
 * time, level, source and message from the first four fields in that order. Callers read
 * LogInfoList after GetLog returns true.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LogAnalyse
{
    class Analyse
    {
        /// <summary>
        /// Shared by all callers and filled by GetLog; it is cleared only when the file exists, so
        /// a missing path leaves the previous contents in place.
        /// </summary>
        public static List<LogInfo> LogInfoList = new List<LogInfo>();
        public static bool GetLog(string logPath)
        {
            bool result = false;
            try
            {
                if (System.IO.File.Exists(logPath))
                {
                    LogInfoList.Clear();
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(logPath,
                        System.Text.Encoding.UTF8))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                // Fields past the fourth are dropped, so "t,l,s,m1,m2" keeps only
                                // "m1" as the message.
                                string[] strs = line.Split(',');
                                LogInfo logObj = new LogInfo();
                                logObj.time = string.Empty;
                                logObj.level = string.Empty;
                                logObj.source = string.Empty;
                                logObj.message = string.Empty;
                                if (strs.Length >= 1)
                                {
                                    logObj.time = strs[0].ToString().Trim();
                                }
                                if (strs.Length >= 2)
                                {
                                    logObj.level = strs[1].ToString().Trim();
                                }
                                if (strs.Length >= 3)
                                {
                                    logObj.source = strs[2].ToString().Trim();
                                }
                                if (strs.Length >= 4)
                                {
                                    logObj.message = strs[3].ToString().Trim();
                                }
                                // A line without commas is kept whole as the message, e.g.
                                // "started" gives empty time, level and source.
                                if (strs.Length == 1)
                                {
                                    logObj.time = string.Empty;
                                    logObj.level = string.Empty;
                                    logObj.source = string.Empty;
                                    logObj.message = string.Empty;
                                    logObj.message = strs[0].ToString().Trim();
                                }
                                LogInfoList.Add(logObj);
                            }
                        }
                    }
                }
                // Also reached when the file does not exist, so true does not prove anything was
                // read.
                result = true;
            }
            catch (Exception ex)
            {
                // On a read error the list keeps whatever lines were added before the failure.
                Console.WriteLine(ex.ToString());
                result = false;
            }
            finally
            {
                Console.WriteLine("GetLog");
            }
            return result;
        }
    }
}
