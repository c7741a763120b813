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

        /// <summary>As CheckHexaResult; message is what to show when it failed, else null.</summary>
        public static bool CheckHexaResult(GALBERAHexaResult result, string ecuName, string familyName, out string message)
        {
            message = CommonCheckHexaResult(result, ecuName);
            return message == null;
        }

        /// <summary>The dictionary's text of a negative response code ("31", or a whole 7F reply).</summary>
        public static string GetErrorMsgByResponse(string response)
        {
            string code = (response ?? "").Replace(" ", "");
            return code.StartsWith("7F") ? getSevenFErrorInfo(code) : VdsString.Get7FString(code);
        }

        /// <summary>The read of a unit's hardware number: the call succeeded and returned a value.</summary>
        public static bool CheckResultHardNUM(GALBERAReadParameterResult result, string ecuName)
        {
            return result.galberaResult == 0 && result.vecArrayParamId != null;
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
            using (MyMessageBox2 box = new MyMessageBox2(VdsString.GetVdsString(61008)))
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

        /// <summary>Tells the user that the unit's transaction could not begin.</summary>
        public static void ShowMesforbegin()
        {
            VDSCore.ShowVDSMessageBox("SAICECUBeginTransaction: " + VdsString.GetVdsString(163));
        }

        /// <summary>
        /// A key routine's reply: true when it begins with the positive answer expected
        /// ("71017001"); else the message is shown and needToMainFrom is 1.
        /// </summary>
        public static bool Checkkey(GALBERAHexaResult result, string ecuName, out int needToMainFrom, string expected)
        {
            needToMainFrom = 0;
            if (result.galberaResult == 0 && result.hexaString != null && result.hexaString.StartsWith(expected))
            {
                return true;
            }
            needToMainFrom = 1;
            VDSCore.ShowVDSMessageBox(ErrorMessage(result.galberaResult, result.message, result.hexaString, ecuName));
            return false;
        }

        /// <summary>The key add routine's result reply ("71037001").</summary>
        public static bool Checkkey_add(GALBERAHexaResult result, string ecuName, out int needToMainFrom, string expected)
        {
            return Checkkey(result, ecuName, out needToMainFrom, expected);
        }

        /// <summary>The key delete routine's start reply ("71017002").</summary>
        public static bool Checkkey_Del(GALBERAHexaResult result, string ecuName, out int needToMainFrom, string expected)
        {
            return Checkkey(result, ecuName, out needToMainFrom, expected);
        }

        /// <summary>The key delete routine's result reply ("71037002").</summary>
        public static bool CheckKey_del(GALBERAHexaResult result, string ecuName, out int needToMainFrom, string expected)
        {
            return Checkkey(result, ecuName, out needToMainFrom, expected);
        }

        /// <summary>
        /// An immobiliser synchronisation: false (the message shown, needToMainFrom 1) when the
        /// middleware could not run it; true when it ran, whatever the units answered.
        /// </summary>
        public static bool CheckResultIMMO(GALBERAResult result, string ecuNames, out int needToMainFrom)
        {
            needToMainFrom = 0;
            if (result.galberaResult == 0 || !System.Enum.IsDefined(typeof(MiddleWareErrorCode), result.galberaResult))
            {
                return true;
            }
            needToMainFrom = 1;
            VDSCore.ShowVDSMessageBox(ErrorMessage(result.galberaResult, result.message, null, ecuNames));
            return false;
        }

        /// <summary>A download's status: false, with the message shown, when it reports an error.</summary>
        public static bool CheckGALBERADownloadStatus(GALBERADownloadStatus status, string ecuName)
        {
            if (status.errorCode == 0)
            {
                return true;
            }
            VDSCore.ShowVDSMessageBox(ecuName + ": " + (string.IsNullOrEmpty(status.description) ? status.cause : status.description));
            return false;
        }
    }
}
