/*
 * Simulates ECU read responses from a recorded text log. Import loads the log lines, and
 * GetReadDidValue scans them for a positive read response from a given response ID and DID,
 * returning the bytes that follow. Lines are stored without spaces and in upper case, so the
 * searches use upper-case hex. When no line matches, a zero-filled buffer of the requested length
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EventBus;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class SimulateLogCenter
    {
        List<String> allLogs = new List<string>();

        /// <summary>
        /// Lines are added only while no more than MaxLine are held, so at most 10001 are kept. The
        /// rest of the file is still read to its end.
        /// </summary>
        private const int MaxLine = 10000;
        public void Import(String filePath)
        {
            allLogs.Clear();
            // A missing file makes StreamReader throw after the earlier contents have already been
            // cleared.
            using (StreamReader sr = new StreamReader(filePath))
            {
                while (!sr.EndOfStream)
                {
                    String line = sr.ReadLine();
                    String compactLine = line.Replace(" ", "");
                    if (string.IsNullOrEmpty(compactLine) || allLogs.Count > MaxLine)//空行
                    {
                        continue;                    
                    }
                    allLogs.Add(line.Replace(" ", "").ToUpper());
                }              
            }  
        }

        /// <summary>
        /// Lines are tried in file order and the first match wins. Its byte count is whatever
        /// follows in the line, not DidLength. Without a match, DidLength zeros are returned; for
        /// example, 4 gives 00 00 00 00.
        /// </summary>
        public List<byte> GetReadDidValue(uint ResonseCanID, uint Did, uint DidLength,bool isCAN)
        { 
           List<byte> RequestData = new List<byte>();

            Boolean findResult = false;

            foreach (String item in allLogs)
            {
                if (CompareLog(item, ResonseCanID, Did, DidLength, isCAN, ref RequestData))
                {
                    findResult = true;
                    break;
                }
            }

            if (!findResult)
            {
                for (int i = 0; i < (int)DidLength; i++)
                {
                    RequestData.Add(0);
                }
            }

            return RequestData;
        }

        private Boolean CompareLog(String logInfo, uint ResonseCanID, uint Did, uint DidLength,bool isCAN, ref List<byte> result)
        {
            if (isCAN)
            {
                return CompareCANLog(logInfo, ResonseCanID, Did, DidLength,  ref result); 
            }
            else
            {
                return CompareKLog(logInfo, ResonseCanID, Did, DidLength, ref result);
            }
        }

        Boolean CompareCANLog(String logInfo, uint ResonseCanID, uint Did, uint DidLength, ref List<byte> result)
        {
            // The ID is written as unpadded hex (0x7E8 gives "7E8") and the DID as four digits
            // (0xF190 gives "62F190"). Text right after the first occurrence of the ID must begin
            // with that string. For example, the line "7E862F1901234" yields 12 34.
            String canString = ResonseCanID.ToString("x").ToUpper();
            String DidString = Did.ToString("x4").ToUpper();
            String SearchUseString = "62" + DidString;

           

            if (!logInfo.Contains(canString))
            {
                return false;
            }

            int index = logInfo.IndexOf(canString, StringComparison.OrdinalIgnoreCase);
            index += canString.Length;

            String tempContent = logInfo.Substring(index).Replace(" ","");
            if (!tempContent.StartsWith(SearchUseString))
            {
                return false;
            }

            result = GetHexByte(tempContent.Substring(SearchUseString.Length));
            
            return true;  
            
        }

        Boolean CompareKLog(String logInfo, uint ResonseCanID, uint Did, uint DidLength, ref List<byte> result)
        {
            // In K-line logs the ID only has to appear somewhere in the line. The data starts
            // after the first "61" plus the two-digit DID; for example, 0x90 gives "6190".
            String canString = ResonseCanID.ToString("x").ToUpper();
            String DidString = Did.ToString("x2").ToUpper();
            String SearchUseString = "61" + DidString;

           

            if (!logInfo.Contains(canString))
            {
                return false;
            }

            if (!logInfo.Contains(SearchUseString))
            {
                return false;            
            }

            int index = logInfo.IndexOf(SearchUseString, StringComparison.OrdinalIgnoreCase);
            index += SearchUseString.Length;

            String tempContent = logInfo.Substring(index).Replace(" ", "");
            result = GetHexByte(tempContent);
            return true;

        }

        /// <summary>
        /// Same conversion as ConfigurationStep.GetHexByte: odd lengths get a leading 0, and pairs
        /// that are not valid hex become 0.
        /// </summary>
        public static List<byte> GetHexByte(String TmpString)
        {
            List<byte> lstData = new List<byte>();
            try
            {
                String paddedHex;
                byte parsedByte;

                paddedHex = TmpString;
                if ((paddedHex.Length % 2) == 1)
                {
                    paddedHex = "0" + paddedHex;
                }
                for (int i = 0; i < paddedHex.Length; i += 2)
                {
                    parsedByte = new byte();
                    String hexPair = paddedHex.Substring(i, 2);
                    Byte.TryParse(hexPair, System.Globalization.NumberStyles.HexNumber, null, out parsedByte);
                    lstData.Add(parsedByte);
                }
            }
            catch (Exception)
            {
            }
            return lstData;
        }
    }
}
