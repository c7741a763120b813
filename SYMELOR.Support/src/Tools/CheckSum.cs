/*
 * Computes one decimal check digit for a string from the sum of its character codes, keeping the
 * last result in static state.
 */
using System;

namespace SYMELOR.Support.Tools
{
    public static class CheckSum
    {
        #region MemberData
        /// <summary>
        /// Encode字符
        /// </summary>
        private static char[] m_cCode = {'0','1','2','3','4','5','6','7','8','9','A',
        'B','C','D','E','F','G','H','J','K','L','M','N','P','R','S','T','U','V','W','X','Y','Z',
        };

        /// <summary>
        /// Holds the last computed digit, starting at '0'; null or empty input returns it
        /// unchanged, so that result depends on earlier calls.
        /// </summary>
        private static char m_CheckSum = '0';
        private static int OFFSET_SIZE = 33;
        #endregion
        public static char CharCheckSum(string strSource)
        {
            int iSum = 0;
            if (!string.IsNullOrEmpty(strSource))
            {
                char[] SourceChar = strSource.ToCharArray();
                for (int i = 0; i < SourceChar.Length; i++)
                {
                    iSum = iSum + Convert.ToInt32(SourceChar.GetValue(i));
                    // Reducing mod 10 here keeps the running sum small but leaves the final digit
                    // unchanged, because only the sum mod 10 is used.
                    if (iSum > 32000)
                    {
                        iSum = iSum % 10;
                    }
                }

                // Example: "AB" gives 65 + 66 = 131, and 131 % 10 = 1, so the result is '1'.
                m_CheckSum = Convert.ToChar(Convert.ToInt32('0') + iSum % 10);
            }

            return m_CheckSum;
        }


    }//Class Def
}
