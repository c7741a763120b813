using GALBERA;
using System;
using System.Security.Cryptography;
using static VDS.Utils.VDSCore;
using static VDS.Utils.CheckResponse;

namespace Immo
{
    /// <summary>
    /// Helpers shared by the vehicle-specific immobiliser routines.
    /// </summary>
    internal class ImmoHelper
    {
        /// <summary>
        /// Builds a random string of `size` characters that alternates digit and letter, starting
        /// with a digit. Even positions are '0'-'9' (48 + 0..9) and odd positions are 'A'-'F' (65 +
        /// 0..5), so for size 4 a result looks like "3B7E". A size of 0 or less gives an empty
        /// string.
        /// </summary>
        internal static string GetImmoRandString(int size)
        {
            string chaRandResults = "";

            // One 4-byte buffer is reused and refilled on every pass.
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < size; i++)
                {
                    random.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so the modulo below is never
                    // negative.
                    int next = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

                    if (i % 2 == 0)
                    {
                        chaRandResults += Convert.ToChar(next % 10 + 48).ToString();
                    }
                    else
                    {
                        chaRandResults += Convert.ToChar(next % 6 + 65).ToString(); 
                    }
                }
            }

            return chaRandResults;
        }


        /// <summary>
        /// Sends one request and runs the shared response check on it. On failure it writes
        /// errorMsg and the error code from the check into result and returns false. The caller is
        /// expected to return result.galberaResult straight away.
        /// </summary>
        internal static bool SendCmd(string family, string ecu, string request, GALBERAResult result, int tmpWsRet, string errorMsg)
        {
            int errorFromWs;

            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(family, ecu, request, false);
            int checkResult = hexaResult.galberaResult;
            // tmpWsRet is the code handed to the check for this request. errorFromWs, not
            // checkResult, is what reaches the caller on failure.
            CheckResponseCompletely(ref checkResult, out errorFromWs, tmpWsRet, request, hexaResult.hexaString);

            if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
            {
                result.message = errorMsg;
                result.galberaResult = errorFromWs;

                return false;
            }

            return true;
        }
    }
}
