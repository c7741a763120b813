/*
 * Shifts each character of a string a fixed number of places around a 33-character alphabet of
 * digits and capital letters, wrapping at the end, and shifts it back again. The shift lives in a
 * static Offset shared by all callers, so a caller sets Offset immediately before Encode or
 * Decode, and decoding needs the offset that was used for encoding. Any character outside the
 * alphabet makes the whole result an empty string, as does null or empty input.
 */
using System;

namespace SYMELOR.Support.Tools	//VINCode.cs文件名
{
    internal class VINCode
    {
        /// <summary>
        /// Digits followed by capital letters without I, O and Q, 33 characters in all; a
        /// character's position in this array is what gets shifted.
        /// </summary>
        static private char[] m_cCode = { '0','1','2','3','4','5','6','7','8','9',
                                                        'A','B','C','D','E','F','G','H','J','K',
                                                        'L','M','N','P','R','S','T','U','V','W','X','Y','Z'};
        static private int m_iOffset = 0;
        /// <summary>
        /// Has to equal the length of m_cCode, because it both bounds the search and serves as the
        /// wrap-around modulus.
        /// </summary>
        static private int OFFSET_SIZE = 33;

        static public string Decode(string strCryptograph)
        {
            string strTemp = "";
            if (!string.IsNullOrEmpty(strCryptograph))
            {
                char[] sTemp = strCryptograph.ToCharArray();
                char[] cReturn = strCryptograph.ToCharArray();
                int i = 0;
                while (i < sTemp.Length)
                {
                    char c = (char)sTemp.GetValue(i);
                    // Convert.ToByte throws OverflowException for a character above 255, so such
                    // input throws here instead of producing an empty result.
                    byte b = Convert.ToByte(c);
                    int j = 0;
                    while (j < OFFSET_SIZE)
                    {
                        if (b == m_cCode[j])
                        {
                            // Adding OFFSET_SIZE before the modulus keeps the index from going
                            // negative: with offset 7, '6' at index 6 gives (6 - 7 + 33) % 33 =
                            // 32, which is 'Z'.
                            char cOut = m_cCode[(j - m_iOffset + OFFSET_SIZE) % OFFSET_SIZE];
                            cReturn.SetValue(cOut, i);
                            break;
                        }
                        j++;
                    }
                    // The search ran to the end without a match, so the whole result becomes
                    // empty.
                    if (j == OFFSET_SIZE)
                    {
                        strTemp = "";
                        break;
                    }
                    i++;
                }
                if (i == sTemp.Length)
                {
                    strTemp = new string(cReturn);
                }
            }
            return strTemp;
        }

        static public string Encode(string strCleartext)
        {
            string strTemp = "";
            if (!string.IsNullOrEmpty(strCleartext))
            {
                char[] sTemp = strCleartext.ToCharArray();
                char[] cReturn = strCleartext.ToCharArray();

                int i = 0;
                while (i < sTemp.Length)
                {
                    char c = (char)sTemp.GetValue(i);
                    int j = 0;
                    while (j < OFFSET_SIZE)
                    {
                        if (c == m_cCode[j])
                        {
                            // With offset 7, 'A' at index 10 moves to index 17, which is 'H'.
                            char cOut = m_cCode[(j + m_iOffset) % OFFSET_SIZE];
                            cReturn.SetValue(cOut, i);
                            break;
                        }
                        j++;
                    }
                    if (j == OFFSET_SIZE)
                    {
                        strTemp = "";
                        break;
                    }
                    i++;
                }
                if (i == sTemp.Length)
                {
                    strTemp = new string(cReturn);
                }
            }
            return strTemp;
        }

        static public int Offset
        {
            get { return m_iOffset; }
            // Reduces the stored value modulo 33, so setting 40 stores 7.
            set { m_iOffset = value % OFFSET_SIZE; }
        }
    }
}
