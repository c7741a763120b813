/*
 * Holds a head-prefixed hex text, its byte list and a timestamp. CurrentRawData parses the text by
 * hand, while CurrentRawDataBytes reads it back or appends to it through StringToListByte and hex
 * formatting.
 */
using System;
using System.Collections.Generic;
namespace Simulator
{
    public class RawData
    {
        string m_strhead;
        public string m_strRawData;
        public List<byte> m_bRawData;


        public DateTime m_dtTimestamp;
        internal RawData(string Head)
        {
            m_strhead = Head;
        }
        internal string CurrentRawData
        {
            get
            {
                return m_strRawData;
            }
            // Stores the head, a space and the value, then reads the text two characters at a time
            // as high and low nibbles. An uppercased character at or above 'A' counts from 10,
            // others from '0', and an odd last character is dropped. For example, the pair "1f"
            // gives 1 shifted left by 4 plus 15, which is 0x1F.
            set
            {
                String rawText;
                rawText = m_strhead + " " + value;
                m_strRawData = rawText;
                m_bRawData = new List<byte>();
                for(int i = 0; i < m_strRawData.Length / 2; i++)
                {
                    char[] ch = m_strRawData.ToCharArray(2 * i, 2);
                    byte b;

                    if (char.ToUpper(ch[0]) >= 'A')
                        b = (byte)(char.ToUpper(ch[0]) - 'A' + 10);
                    else
                        b = (byte)(ch[0] - '0');

                    b <<= 4;

                    if (char.ToUpper(ch[1]) >= 'A')
                        b += (byte)(char.ToUpper(ch[1]) - 'A' + 10);
                    else
                        b += (byte)(ch[1] - '0');

                    m_bRawData.Add(b);
                }


            }
        }


        /// <summary>
        /// Removes spaces, pads an odd-length result with a leading zero and converts each pair in
        /// base 16; null yields an empty list. For example, "1 23" becomes "0123", giving 0x01 and
        /// 0x23.
        /// </summary>
        public static List<byte> StringToListByte(string inS)
        {
            if (inS == null)
            {
                return new List<byte>();
            }
            string digits = inS.Replace(" ", "");
            if (digits.Length % 2 != 0)
            {
                digits = "0" + digits;
            }
            List<string> listStr = new List<string>();
            for (int i = 0; i < digits.Length; i += 2)
            {
                listStr.Add(digits[i].ToString()+ digits[i + 1].ToString());
            }
            List<byte> listByte = new List<byte>();
            for (int i = 0; i < listStr.Count; i++)
            {
                listByte.Add(Convert.ToByte(listStr[i],16));
            }

            return listByte;
        }


        public List<byte> CurrentRawDataBytes
        {
            get
            {
                return StringToListByte(m_strRawData);
            }
            set
            {
                // Appends each byte to the stored text as a space and two uppercase hex digits.
                foreach (byte b in value)
                {
                    m_strRawData = m_strRawData + " " + b.ToString("X2");
                }
            }
        }

        public string CurrentHead
        {
            get
            {
                return m_strhead;
            }
        }

    }

}
