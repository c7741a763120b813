/*
 * Substitution cipher over digits, letters and space, driven by one shared static offset that must
 * be set the same way for Encode and Decode. Encode maps digits to the ten characters '!' through
 * '*' shifted by the digit offset. It shifts uppercase letters forward and lowercase letters
 * backward by the letter offset, and turns space into '@'. Decode reverses each mapping. Any other
 * character makes the whole result an empty string.
 */
using System;

namespace SYMELOR.Support.Tools
{
    internal static class ReplaceCode
    {
        private static int OFFSET_SIZE = 26;        //字母为26位
        private static int OFFSET_SIZE_NUMBER = 10; //数目长度为10
        private static int m_iOffset = 0;
        private static int m_iOffsetNumber = 0;

        /// <summary>
        /// The setter reduces the value separately for letters (mod 26) and digits (mod 10); for
        /// example, 29 gives a letter shift of 3 and a digit shift of 9.
        /// </summary>
        public static int Offset
        {
            // Returns the reduced letter offset, not the value that was set.
            get { return m_iOffset; }
            set 
            {
                m_iOffset = value % OFFSET_SIZE;
                m_iOffsetNumber = value % OFFSET_SIZE_NUMBER;
            }
        }

        public static string Decode(string strCryptograph)
        {
            string strCleartext = "";
            if (!string.IsNullOrEmpty(strCryptograph))
            {
                char[] refCharArray = strCryptograph.ToCharArray();
                char[] cleartextCharArray = strCryptograph.ToCharArray();
                int i = 0;
                while(i < refCharArray.Length)
                {
                    char oneCodeChar;
                    char oneChar=(char)refCharArray.GetValue(i);
                    // Convert.ToByte throws OverflowException for characters above 255, so such
                    // input raises an exception instead of returning "".
                    byte oneByte = Convert.ToByte(oneChar);
                    // '!' to '*' are ten consecutive ASCII codes, one for each digit.
                    if ((oneByte >= Convert.ToByte('!')) && (oneByte <= Convert.ToByte('*')))   //数字
                    {
                        // Adding 10 keeps the value non-negative before the mod; with a digit
                        // shift of 9, '!' gives (0 - 9 + 10) % 10 = 1, which is '1'.
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('!') - m_iOffsetNumber + OFFSET_SIZE_NUMBER) % OFFSET_SIZE_NUMBER) + Convert.ToInt32('0'));
                    }
                    else if ((oneByte >= Convert.ToByte('A')) && (oneByte <= Convert.ToByte('Z')))   //大写字母
                    {
                        // With a shift of 3, 'A' gives (0 - 3 + 26) % 26 = 23, which is 'X';
                        // Encode maps 'X' back to 'A'.
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('A') - m_iOffset + OFFSET_SIZE) % OFFSET_SIZE) + Convert.ToInt32('A'));
                    }
                    else if((oneByte >= Convert.ToByte('a'))&&(oneByte <= Convert.ToByte('z'))) //小写字母
                    {
                        // Lowercase letters move forward here because Encode moved them backward.
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('a') + m_iOffset) % OFFSET_SIZE) + Convert.ToInt32('a'));
                    }
                    else if(oneByte == Convert.ToByte('@'))
                    {
                        oneCodeChar=' ';
                        cleartextCharArray.SetValue(oneCodeChar,i);
                    }
                    else
                    {
                        // Breaking leaves i short of the length, so the check below keeps the
                        // empty result.
                        strCleartext = "";
                        break;
                    }
                    cleartextCharArray.SetValue(oneCodeChar, i);
                    i++;
                }
                // Only a full pass over every character produces output.
                if (i == refCharArray.Length)
                {
                    strCleartext = new string(cleartextCharArray);
                }
            }
            return strCleartext;
        }

        /// <summary>
        /// Uses the current Offset; output has the same length as the input, or is empty.
        /// </summary>
        public static string Encode(string strCleartext)
        {
            string strCryptograph = "";
            if (!string.IsNullOrEmpty(strCleartext))
            {
                char[] refCharArray = strCleartext.ToCharArray();
                char[] cryptographCharArray = strCleartext.ToCharArray();
                int i = 0;
                while (i < refCharArray.Length)
                {
                    char oneCodeChar;
                    char oneChar = (char)refCharArray.GetValue(i);
                    byte oneByte = Convert.ToByte(oneChar);
                    if ((oneByte >= Convert.ToByte('0')) && (oneByte <= Convert.ToByte('9'))) //数字
                    {
                        // With a digit shift of 9, '1' gives (1 + 9) % 10 = 0, which is '!'.
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('0')+m_iOffsetNumber) % OFFSET_SIZE_NUMBER) + Convert.ToInt32('!'));
                    }
                    else if ((oneByte >= Convert.ToByte('A')) && (oneByte <= Convert.ToByte('Z'))) //大写字母
                    {
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('A') + m_iOffset) % OFFSET_SIZE) + Convert.ToInt32('A'));
                    }
                    else if ((oneByte >= Convert.ToByte('a')) && (oneByte <= Convert.ToByte('z'))) //小写字母
                    {
                        // Adding 26 minus the shift moves letters backward without going negative:
                        // with a shift of 3, 'a' gives 23, which is 'x'.
                        oneCodeChar = Convert.ToChar(((Convert.ToInt32(oneChar) - Convert.ToInt32('a') + (OFFSET_SIZE - m_iOffset)) % OFFSET_SIZE) + Convert.ToInt32('a'));
                    }
                    else if(oneByte == Convert.ToByte(' '))
                    {
                        oneCodeChar = '@';
                        cryptographCharArray.SetValue(oneCodeChar,i);
                    }
                    else
                    {
                        // Any character outside digits, letters and space empties the whole
                        // result.
                        strCryptograph = "";
                        break;
                    }
                    cryptographCharArray.SetValue(oneCodeChar, i);
                    i++;
                }
                if (i == refCharArray.Length)
                {
                    strCryptograph = new string(cryptographCharArray);
                }
            }
            return strCryptograph;
        }

    }

}
