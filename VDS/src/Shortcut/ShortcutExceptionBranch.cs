/*
 * Validates GALBERA call results: each overload returns true only for a non-null result with zero
 * galberaResult, and the hex overload also needs a non-empty hexaString not starting with "7F",
 * which instead shows a message box naming the ECU and code.
 */
using GALBERA_Control;
using System;

namespace VDS.Shortcut
{
    class ShortcutExceptionBranch
    {
        public static bool GetErrorInformation(GALBERAHexaResult result, out string messageEx,string strECUName)
        {
            // Set before any check, so every return path, success included, gives this same text.
            messageEx = string.Format(VDS.Dico.VdsString.GetVdsString(1595), 1830);
            if (null == result)
                return false;
            if (result.galberaResult != 0)
                return false;
            if (result.hexaString == null || result.hexaString.Length <= 0)
                return false;
            if (result.hexaString.ToUpper().StartsWith("7F"))
            {
                // Takes the four characters after "7F"; for example, "7f2231" from ECU "abs" is
                // shown as "ABS-2231".
                String strCode = result.hexaString.Substring(2, 4);
                VDS.Utils.VDSCore.ShowVDSMessageBox(string.Format(VDS.Dico.VdsString.GetVdsString(1595), 1806) + (strECUName + "-" + strCode).ToUpper());
                return false;

            }
                return true;
        }
        public static bool GetErrorInformation(GALBERAResult result, out string messageEx)
        {
            messageEx = string.Format(VDS.Dico.VdsString.GetVdsString(1595), 1830);
            if (null == result)
                return false;
            if (result.galberaResult != 0)
                return false;
            return true;
        }
    }
}
