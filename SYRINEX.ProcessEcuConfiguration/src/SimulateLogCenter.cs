using System;
using System.Collections.Generic;
using System.IO;
using EventBus;

namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    /// Answers DID reads from a recorded log. Spaces are removed and text is upper-cased on import,
    /// so matching uses upper-case hex.
    /// </summary>
    public class SimulateLogCenter
    {
        List<String> allLogs = new List<string>();

        private const int MaxLine = 10000;
        public void Import(String filePath)
        {
            allLogs.Clear();
            using (StreamReader sr = new StreamReader(filePath))
            {
                while (!sr.EndOfStream)
                {
                    String tmpString = sr.ReadLine();
                    String tmpString1 = tmpString.Replace(" ", "");
                    // Once the count passes MaxLine, every remaining line is skipped, so at most
                    // MaxLine + 1 lines are kept.
                    if (string.IsNullOrEmpty(tmpString1) || allLogs.Count > MaxLine)//空行
                    {
                        continue;                    
                    }
                    allLogs.Add(tmpString.Replace(" ", "").ToUpper());
                }              
            }  
        }

        public List<byte> GetReadDidValue(uint ResonseCanID, uint Did, uint DidLength,bool isCAN)
        { 
           List<byte> RequestData = new List<byte>();

            Boolean findResult = false;

            // The first matching log line wins, even when its byte count differs from DidLength.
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
                // With no match, DidLength zero bytes are returned, so the caller always gets a
                // value.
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
            // The response ID is written in hex without padding, for example 0x7E8 becomes "7E8".
            // Because the match is by substring, it can also match inside other digits.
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
            // For CAN, 62 plus the four-digit DID must come straight after the first occurrence of
            // the ID. For example, 7E8 and F190 need "7E862F190…".
            if (!tempContent.StartsWith(SearchUseString))
            {
                return false;
            }

            result = GetHexByte(tempContent.Substring(SearchUseString.Length));
            
            return true;  
            
        }

        Boolean CompareKLog(String logInfo, uint ResonseCanID, uint Did, uint DidLength, ref List<byte> result)
        {
            String canString = ResonseCanID.ToString("x").ToUpper();
            // For K-line, only 61 plus a two-digit DID is searched, anywhere in a line that also
            // contains the ID.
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

        public static List<byte> GetHexByte(String TmpString)
        {
            List<byte> lstData = new List<byte>();
            try
            {
                String TmpString1;
                byte TmpByte;

                TmpString1 = TmpString;
                if ((TmpString1.Length % 2) == 1)
                {
                    TmpString1 = "0" + TmpString1;
                }
                for (int i = 0; i < TmpString1.Length; i += 2)
                {
                    TmpByte = new byte();
                    String tmpValueString = TmpString1.Substring(i, 2);
                    Byte.TryParse(tmpValueString, System.Globalization.NumberStyles.HexNumber, null, out TmpByte);
                    lstData.Add(TmpByte);
                }
            }
            catch (Exception)
            {
            }
            return lstData;
        }
    }
}
