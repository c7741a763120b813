using VDS.Common.Forms;
using VDS.Forms;
using VDS.Dico;

namespace VDS.Utils
{
    /// <summary>
    /// Checks of middleware results for the pages: true (or a null message) when the call
    /// succeeded and the ECU answered positively, else false (or the message to show).
    /// </summary>
    public static class MiddleWareHelper
    {
        /// <summary>Tells the user that the IO control could not be run (the ECU refused or did not answer).</summary>
        public static void IOControlsErrorMessageBox()
        {
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(61000u));
        }

        /// <summary>The dictionary's text of the negative response code of a 7F reply ("7F2231": 31).</summary>
        public static string getSevenFErrorInfo(string hexaString)
        {
            string nrc = hexaString.Replace(" ", "").Length >= 6 ? hexaString.Replace(" ", "").Substring(4, 2) : "";
            return VdsString.Get7FString(nrc);
        }

        private static string ErrorMessage(int code, string message, string hexaString, string ecuName)
        {
            if (code == 0 && hexaString != null && hexaString.StartsWith("7F"))
            {
                return ecuName + ": " + getSevenFErrorInfo(hexaString);
            }
            return ecuName + ": " + (string.IsNullOrEmpty(message) ? ((MiddleWareErrorCode)code).ToString() : message);
        }

        public static string CommonCheckHexaResult(GALBERAHexaResult result, string ecuName)
        {
            return CheckHexaResult(result) ? null : ErrorMessage(result.galberaResult, result.message, result.hexaString, ecuName);
        }

        public static bool CheckHexaResult(GALBERAHexaResult result)
        {
            return result.galberaResult == 0 && !string.IsNullOrEmpty(result.hexaString) && !result.hexaString.StartsWith("7F");
        }

        public static bool CheckHexaResult(GALBERAHexaResult result, string ecuName)
        {
            return CheckHexaResult(result);
        }

        public static string CommonCheckResult(GALBERAResult result, string ecuName)
        {
            return result.galberaResult == 0 ? null : ErrorMessage(result.galberaResult, result.message, null, ecuName);
        }

        public static bool CheckResult(GALBERAResult result, string ecuName)
        {
            return result.galberaResult == 0;
        }

        /// <summary>The result of a DTC clear.</summary>
        public static bool CheckResultCTC(GALBERAResult result, string ecuName)
        {
            return result.galberaResult == 0;
        }

        public static bool CheckResddtcResult(GALBERAReadDTCResult result, string ecuName)
        {
            return result.galberaResult == 0 && result.vecArrayDTCInfo != null;
        }

        public static bool CheckResddtcResult(GALBERAReadDTCResult result, string ecuName, out string message)
        {
            message = CheckResddtcResult(result, ecuName) ? null : ErrorMessage(result.galberaResult, result.message, null, ecuName);
            return message == null;
        }

        /// <summary>Like CommonCheckHexaResult, but an empty positive reply is left to the caller.</summary>
        public static string CommonCheckHexaResultNew(GALBERAHexaResult result, string ecuName)
        {
            bool failed = result.galberaResult != 0 || (result.hexaString != null && result.hexaString.StartsWith("7F"));
            return failed ? ErrorMessage(result.galberaResult, result.message, result.hexaString, ecuName) : null;
        }

        public static bool CheckHexaResult(GALBERAHexaResult result, string ecuName, ref string message)
        {
            message = CommonCheckHexaResult(result, ecuName);
            return message == null;
        }

        public static bool CheckHexaResult(GALBERAHexaResult result, string familyName, string ecuName, out string message)
        {
            message = CommonCheckHexaResult(result, ecuName);
            return message == null;
        }

        public static bool CheckResult(GALBERAResult result, string ecuName, string familyName, out string message)
        {
            message = CommonCheckResult(result, ecuName);
            return message == null;
        }

        public static bool CheckResultCTC(GALBERAReadDTCResult result, string ecuName)
        {
            return result.galberaResult == 0;
        }

        /// <summary>Tells the user that the ECU refused the security access (seed/key).</summary>
        public static void ShowMes()
        {
            using (MyMessageBox2 box = new MyMessageBox2(VdsString.GetVdsString((uint)61008)))
            {
                MyFlatForm.showTransparentForm(box);
            }
        }

        /// <summary>The transaction call under the flag names of the PDI page (secck: checks 7F replies).</summary>
        public static GALBERAResult SAICECUBeginTransaction(this MiddleWare middleWare, string family, string ecu, bool secck, bool iscom)
        {
            return middleWare.SAICECUBeginTransaction(family, ecu, secck, iscom);
        }

        /// <summary>The request call under the flag name of the PDI page (iscom: a 7F reply is an error code).</summary>
        public static GALBERAHexaResult GALBERAHexa(this MiddleWare middleWare, string family, string ecu, string command, bool iscom)
        {
            return middleWare.GALBERAHexa(family, ecu, command, iscom, false);
        }
    }
}
