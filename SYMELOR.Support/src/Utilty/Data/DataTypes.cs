/*
 * Converts between hex text, bytes, bit strings and numbers; applies bit masks to hex values;
 * turns loosely typed objects, including null and DBNull, into typed values or display text;
 * checks whether text parses as a number; builds or resets objects through reflection; and scores
 * string likeness from shared substrings. The ConvertTo* family all go through ConvertToDecimal or
 * ConvertToDouble, and ObjectToValue and objectToText pick among them by type. GetMaskData pulls a
 * masked field down to bit 0, while GetCmdMaskData shifts a value up into the mask's position. The
 * Similarity methods build on GetSubstring and SubstringExist, and Similarity1toALL splits a
 * bracketed list with SubstringNum and keeps the best score through GetMax.
 */
using System;
using System.Data;
using System.Linq;
namespace SYMELOR.Support.Utilty.Data
{
    /// <summary>
    /// No fields are kept, so calls need no order; parsing and formatting done through TryParse,
    /// ToString or Convert.ToDecimal follow the current culture.
    /// </summary>
    public static class DataTypes
    {
        /// <summary>
        /// 取大值
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static double GetMax(double[] array)
        {
            // max starts at 0, so the result is never below 0: an empty array or one like {-3, -1}
            // gives 0, while {2.5, 7, 1} gives 7.
            double max = 0;
            for (int i = 0; i < array.Length; i++)
            {
                max = max > array[i] ? max : array[i];
            }
            return max;

        }
        #region "//常规数据类型转换"
        public static string ByteArrToStr(byte[] s)
        {
            string sRecv = "";
            // An empty array gives null rather than ""; a null array throws when Length is read.
            if (s.Length == 0)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < s.Length; i++)
                {
                    // Each byte becomes two upper-case hex digits, so {0x0A, 0xFF} gives "0AFF",
                    // the form StrToByteArr reads back.
                    sRecv += s[i].ToString("X2");
                }
                return sRecv;
            }
        }

        public static byte[] StrToByteArr(string s)
        {
            // Output length is s.Length / 2, so an odd trailing character is dropped: "0AFF1"
            // gives {0x0A, 0xFF}. A pair that isn't hex makes Convert.ToByte throw
            // FormatException.
            byte[] bytes = new byte[s.Length / 2];
            for (int i = 0; i < s.Length / 2; i++)
            {
                bytes[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// 字符转字节
        /// </summary>
        public static byte StrToByte(string s)
        {
            // The whole string is parsed as base 16, so only values up to FF fit; "FF" gives 255
            // and "100" throws OverflowException.
            return Convert.ToByte(s, 16);
        }

        /// <summary>
        /// 字符转int
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int StrToInt(string s)
        {
            // The text is read as a 16-bit two's complement number and widened to int: "FF" gives
            // 255, "7FFF" gives 32767, "FFFF" gives -1, and anything above FFFF throws
            // OverflowException.
            return Convert.ToInt16(s, 16);
        }

        /// <summary>
        /// 字符转二进制
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string StrToBin(string i, int dLen)
        {
            string sBin = null;
            // Reads dLen bytes from the start of the string, each as 8 binary digits. Example:
            // ("SYMELOR", 1) -> "10100101". If dLen is 0 the result is null, not an empty string.
            for (int j = 0; j < dLen; j++)
            {
                // Pair j starts at character 2j, so the string needs at least 2 * dLen characters
                // or Substring throws ArgumentOutOfRangeException; characters after the first dLen
                // pairs are ignored.
                string sSub = i.Substring(j * 2, 2);
                // Convert.ToString(..., 2) writes no leading zeros, so PadLeft restores a full
                // byte: "0A" becomes 10, then "1010", then "00001010".
                sBin += Convert.ToString(StrToInt(sSub), 2).PadLeft(8, '0');
            }
            return sBin;
        }

        /// <summary>
        /// 字符转ASCII
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string StrToASCII(string s)
        {
            // Every failure inside, including a null s or a pair that isn't hex, is caught and
            // gives null; an empty s gives "".
            try
            {
                string sValue = "";
                for (int i = 0; i < s.Length / 2; i++)
                {
                    string hexPair = s.Substring(i * 2, 2);
                    // Each pair is one code point from 0 to 255, so "4142" gives "AB"; an odd
                    // final character is skipped by the loop bound.
                    int codePoint = int.Parse(hexPair, System.Globalization.NumberStyles.HexNumber);
                    sValue += char.ConvertFromUtf32(codePoint);//将Unicode编码转成中文字符串
                }
                return sValue;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 字符转日期
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string DateFormat(string d)
        {
            // The three pairs are read through StrToInt as the year offset from 2000, the month
            // and the day; month and day are not zero-padded, so a month pair "05" comes out as
            // "5". d needs at least six characters.
            string year = (StrToInt(d.Substring(0, 2)) + 2000).ToString();
            string month = StrToInt(d.Substring(2, 2)).ToString();
            string day = StrToInt(d.Substring(4, 2)).ToString();
            return year + "-" + month + "-" + day;
        }
        /// <summary>
        /// 字符转时间
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string TimeFormat(string t)
        {
            // Hour stays unpadded while minutes and seconds are padded to two digits: "091E05"
            // gives 9, 30 and 5, written "9:30:05".
            string hour = StrToInt(t.Substring(0, 2)).ToString();
            string min = StrToInt(t.Substring(2, 2)).ToString().PadLeft(2, '0');
            string sec = StrToInt(t.Substring(4, 2)).ToString().PadLeft(2, '0');
            return hour + ":" + min + ":" + sec;
        }

        /// <summary>
        /// 字节顺序倒序
        /// </summary>
        /// <param name="l"></param>
        public static string LittleEndtion(string l)
        {
            // Reverses the order of two-character pairs without touching the characters inside
            // each pair: "A1B2C3" gives "C3B2A1". An odd final character is dropped.
            string sValue = string.Empty;
            for (int i = 0; i < l.Length / 2; i++)
            {
                sValue = l.Substring(i * 2, 2) + sValue;
            }
            return sValue;
        }
        /// <summary>
        /// 16进制转2进制
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private static string HexString2BinString(string hexString)
        {
            // Output is four times the input length with leading zeros kept, so "0F" gives
            // "00001111".
            string binaryText = string.Empty;
            string mHex = hexString;
            for (int i = 0; i < mHex.Length; i++)
            {
                char bc = mHex[i];
                // Convert.ToInt32 with base 16 throws FormatException for a character that is not
                // a hex digit, so Value and Mask in GetMaskData must be pure hex.
                int digitValue = Convert.ToInt32(bc.ToString(), 16);
                int binaryDigits = int.Parse(Convert.ToString(digitValue, 2));
                // digitValue is written in binary digits, read back as a decimal int, then padded to 4
                // digits. Example: 'A' -> 10 -> "1010"; '1' -> "1" -> 1 -> "0001". Each hex digit
                // always yields exactly 4 characters.
                binaryText += string.Format("{0:d4}", binaryDigits);
            }
            return binaryText;
        }
        /// <summary>
        /// 2进制转16进制
        /// </summary>
        /// <param name="binString"></param>
        /// <returns></returns>
        private static string BinString2HexString(string binString)
        {
            // The whole bit string is parsed as one int, so it may hold at most 32 bits or
            // Convert.ToInt32 throws OverflowException. "X2" gives at least two digits and more
            // when needed: "00001010" gives "0A", "000100000000" gives "100".
            return Convert.ToInt32(binString, 2).ToString("X2");
        }
        /// <summary>
        /// 掩码运算
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Mask"></param>
        /// <returns></returns>
        public static string GetMaskData(string Value, string Mask)
        {
            // An empty mask skips all work and returns Value as given.
            if (Mask == "") return Value;
            //先转换为2进制进行 and 运算,然后在向右一位一位移动,直到其数值与掩码相应位置为1,最后再转换为16进制
            string strValue = HexString2BinString(Value);
            string strMask = HexString2BinString(Mask);
            // Worked example: Value "B4" and Mask "F0" give bits 10110100 and 11110000; the AND is
            // 10110000, the mask has four trailing zeros, so the field is shifted right by four to
            // 00001011 and returned as "0B".
            string strRtn = GetAndCalc(strValue, strMask);
            // Value can hold at most eight hex digits here, and the result is not padded back to
            // Value's width: Value "00F0" with Mask "00F0" gives "0F", not "000F".
            return BinString2HexString(strRtn);
        }
        /// <summary>
        /// 获取值在掩码移动的位数
        /// </summary>
        /// <param name="Mask"></param>
        /// <returns></returns>
        private static int GetIndexfromMask(string Mask)
        {
            // Counts '0' characters from the right end up to the first '1': "11110000" gives 4. An
            // all-zero mask gives its full length, which makes GetAndCalc return only zeros.
            int i = 0;
            for (int j = 0; j < Mask.Length; j++)
            {
                if (Mask.Substring(Mask.Length - j - 1, 1) == "0")
                {
                    i++;
                }
                else
                {
                    break;
                }
            }
            return i;
        }
        /// <summary>
        /// 计算向右移位值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        private static string GetAndCalc(string value, string mask)
        {
            // The result keeps value's length: after the AND, the last n characters (n being the
            // mask's trailing zeros) are cut off and zeros are added on the left, which is a right
            // shift by n bits.
            string strOutput = string.Empty;
            // The AND is done character by character with mask indexed at the same positions as
            // value, so mask must be at least as long; extra mask characters are ignored.
            for (int i = 0; i < value.Length; i++)
            {
                if (value.Substring(i, 1) == "1" && mask.Substring(i, 1) == "1")
                {
                    strOutput += "1";
                }
                else
                {
                    strOutput += "0";
                }
            }
            //计算最终的运算数 i 是所要转移的位数 strOutput.Length - i 最终对应掩码的最后一个“1” 上的数据.
            return strOutput.Substring(0, strOutput.Length - GetIndexfromMask(mask)).PadLeft(strOutput.Length, '0');
        }

        /// <summary>
        /// WriteCMDByMask 公用
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Mask"></param>
        /// <returns></returns>
        public static string GetCmdMaskData(string Value, string Mask)
        {
            // An empty mask returns Value as given. This shifts Value left into the mask's
            // position, the reverse direction of GetMaskData.
            if (Mask == "") return Value;

            if (Mask.Length == 2)
            {
                // A two-character mask works on a single byte: Value "0B" with Mask "F0" is
                // shifted left by 4, the lowest set bit of F0, to 0xB0, giving "B0". Value must
                // then be one hex byte as well.
                byte drange = System.Convert.ToByte(Value, 16);
                byte dmask = System.Convert.ToByte(Mask, 16);
                return GetCmdValueAfterMove(drange, dmask).ToString("X2");
            }
            else
            {
                // The output has as many bytes as Value, but only the first Mask.Length / 2 are
                // filled; later bytes stay 0 and come out as "00". Mask must not be longer than
                // Value, or bServInfo[i] is out of range.
                byte[] bServInfo = new byte[Value.Length / 2];
                for (int i = 0; i < Mask.Length / 2; i++)
                {
                    // Each byte is shifted by its own mask byte with no carry between bytes: Value
                    // "0101" with Mask "F00F" gives 0x10 and 0x01, so "1001".
                    byte range = System.Convert.ToByte(Value.Substring(i * 2, 2), 16);
                    byte mask = System.Convert.ToByte(Mask.Substring(i * 2, 2), 16);
                    bServInfo[i] = GetCmdValueAfterMove(range, mask);
                }

                string ServInfoRtn = string.Empty;
                for (int i = 0; i < bServInfo.Length; i++)
                {
                    ServInfoRtn += bServInfo[i].ToString("X2");
                }
                return ServInfoRtn;
            }

        }


        private static byte GetCmdValueAfterMove(byte Value, byte Mask)
        {
            byte value = Value;
            int i = 0;
            byte mask0x01 = 0x01;
            // Finds the index of the lowest set bit in Mask; for a zero mask the loop never
            // breaks, i stays 0 and Value comes back unshifted.
            for (int j = 0; j < 8; j++)
            {
                if ((Mask & mask0x01) != 0)
                {
                    i = j;
                    break;
                }
                mask0x01 = (byte)(mask0x01 << 1);
            }

            // The shift happens in int and is cast to byte, so bits moved past bit 7 are lost:
            // 0x1B shifted by 4 is 0x1B0, kept as 0xB0.
            return value = (byte)(value << i);
        }
        #endregion
        /// <summary>
        /// Reads v as a signed two's complement number that is v.Length / 2 bytes wide.
        /// </summary>
        public static long GetSNMValue(string v)
        {
            //获取这个字符串长度能存的最大值(考虑正负数)
            long MaxValue = Convert.ToInt64(Math.Pow(2, 8 * (v.Length / 2)));
            //接下来计算正数的最大值
            long MaxPNumValue = MaxValue / 2 - 1;
            //可以判断这个字符串表示的是正数还是负数 一般来说,正数以0或7开头,负数以1或f开头(注意:这个规则只限于要转换的数的位数不超过8位)
            long TempV = Convert.ToInt64(v, 16);
            // Values above the largest positive number wrap to negative: for "FF", MaxValue is 256
            // and MaxPNumValue 127, so 255 becomes 255 - 256 = -1, while "7F" stays 127. A
            // 16-digit v needs 2^64, which does not fit in a long, so Convert.ToInt64 throws
            // OverflowException.
            if (TempV > MaxPNumValue)
            {
                TempV -= MaxValue;
            }
            return TempV;
        }

        public static string InvertNumDec(decimal Num, string NumCount)
        {
            // Uses the "F" format with NumCount decimal places in the current culture, rounding
            // the value: 3.146 with "2" gives "3.15".
            return Num.ToString("f" + NumCount);
        }
        public static string GetDefaultNumCount(string input)
        {
            // Returns the number of decimal places up to and including the first non-zero
            // fractional digit, as text that fits InvertNumDec's NumCount: "1.005" gives "3",
            // "2.5" gives "1", "12" gives "0".
            int i = input.Split('.').Length;
            if (i == 1)
            {
                return "0";
            }
            else
            {
                // Only the part after the first '.' is used. If it has no non-zero digit, as in
                // "1.000" or "1.", j stays 0 and the result is "1".
                string sfix = input.Split('.')[1].ToString();
                int j = 0;
                for (int k = 0; k < sfix.Length; k++)
                {
                    if (sfix[k].ToString() != "0")
                    {
                        j = k;
                        break;
                    }
                }
                return (j + 1).ToString();
            }
        }

        /// <summary>
        /// 返回T对应的无参构造函数
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        static public object GetObject(Type T)
        {
            object ResultObject = null;
            // Instance constructors of any visibility are searched, so a private parameterless
            // constructor is also used; a type with only parameterised constructors gives null.
            System.Reflection.ConstructorInfo[] TmpConstructorInfoAry = T.GetConstructors(System.Reflection.BindingFlags.Instance //实例成员
                                    | System.Reflection.BindingFlags.Public //公共成员
                                    | System.Reflection.BindingFlags.NonPublic); //非公共成员的查找

            System.Reflection.ConstructorInfo TmpConstructorInfo = null;
            foreach (System.Reflection.ConstructorInfo TableConstructorInfo in TmpConstructorInfoAry)
            {
                //查找无参构造函数
                System.Reflection.ParameterInfo[] TmpParameterInfoAry = TableConstructorInfo.GetParameters();
                if (TmpParameterInfoAry.Length == 0)
                {
                    TmpConstructorInfo = TableConstructorInfo;
                    break;
                }
            }
            // Once a constructor is found, an exception thrown inside it comes out of Invoke
            // wrapped in a TargetInvocationException.
            if (null == TmpConstructorInfo)
            { //类型信息没有无参构造函数
                return null;
            }
            //如果有无参构造函数.则调用无参构造函数创建一个新的实例
            ResultObject = TmpConstructorInfo.Invoke(null);
            return ResultObject;
        }

        /// <summary>
        /// 将一个已实例化的对象的属性字段全部初始化.如将int 的字段设置为0
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        static public void InitObject(object o)
        {

            // Only the public properties returned by GetProperties are visited; bool, DateTime,
            // byte and other types not tested below are left as they are.
            System.Reflection.PropertyInfo[] propList = o.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo p in propList)
            {
                System.Type type = p.PropertyType;
                // Nullable<T> is unwrapped here only for the enum test, so a nullable enum
                // property also gets the first enum value.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    type = type.GetGenericArguments()[0];
                }
                if (o != null && type.IsEnum)
                {
                    if (p.CanWrite)
                    {
                        // Enum.GetValues orders members by their unsigned numeric value, and the
                        // first one is used; an enum with no members makes GetValue(0) throw.
                        p.SetValue(o, Enum.ToObject(type, Enum.GetValues(type).GetValue(0)), null);
                    }
                }

                #region 初始化值
                // These checks compare p.PropertyType, not the unwrapped type, so int? and other
                // nullable numbers are not set. None of them checks CanWrite, so each such
                // property needs a setter or SetValue throws ArgumentException.
                if (p.PropertyType == typeof(decimal))
                {
                    p.SetValue(o, decimal.Zero, null);
                }
                else if (p.PropertyType == typeof(double))
                {
                    p.SetValue(o, (double)0, null);
                }
                else if (p.PropertyType == typeof(float))
                {
                    p.SetValue(o, (float)0, null);
                }
                else if (p.PropertyType == typeof(int))
                {
                    p.SetValue(o, 0, null);
                }
                else if (p.PropertyType == typeof(long))
                {
                    p.SetValue(o, (long)0, null);
                }
                else if (p.PropertyType == typeof(short))
                {
                    p.SetValue(o, (short)0, null);
                }
                else if (p.PropertyType == typeof(uint))
                {
                    p.SetValue(o, (uint)0, null);
                }
                else if (p.PropertyType == typeof(ulong))
                {
                    p.SetValue(o, (ulong)0, null);
                }
                else if (p.PropertyType == typeof(ushort))
                {
                    p.SetValue(o, (ushort)0, null);
                }
                else if (p.PropertyType == typeof(string))
                {
                    p.SetValue(o, "", null);
                }

                #endregion

            }
        }
        /// <summary>
        /// 将实例化类型值转成不确定类型的值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        static public object ObjectToValue(System.Type type, object oValue)
        {
            // An enum value is first turned into its underlying number through its "d" text, so an
            // enum member with value 3 becomes the int 3 before the type tests below.
            if (oValue != null && oValue.GetType().IsEnum)
            {
                oValue = ConvertToInt32(Enum.Format(oValue.GetType(), oValue, "d"));
            }


            
            // Nullable targets are unwrapped, so int? is handled as int and a null oValue gives 0
            // rather than null.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                type = type.GetGenericArguments()[0];
            }



            // Numbers go through ConvertToDecimal or ConvertToDouble and are then truncated, so
            // type int with "12.7" gives 12. float and types not listed return oValue as given; an
            // enum target gets the number boxed as that enum.
            if (type == typeof(decimal))
            {
                return ConvertToDecimal(oValue);
            }
            else if (type == typeof(double))
            {
                return ConvertToDouble(oValue);
            }
            else if (type == typeof(int))
            {
                return ConvertToInt32(oValue);
            }
            else if (type == typeof(long))
            {
                return ConvertToInt64(oValue);
            }
            else if (type == typeof(short))
            {
                return ConvertToInt16(oValue);
            }
            else if (type == typeof(uint))
            {
                return ConvertToUInt32(oValue);
            }
            else if (type == typeof(ulong))
            {
                return ConvertToUInt64(oValue);
            }
            else if (type == typeof(ushort))
            {
                return ConvertToUInt16(oValue);
            }
            else if (type == typeof(string))
            {
                return ConvertToString(oValue);
            }
            else if (type == typeof(bool))
            {
                return ConvertToBool(oValue);
            }
            else if (type.IsEnum)
            {
                return Enum.ToObject(type, ConvertToInt32(oValue));
            }
            return oValue;
        }

        static public string objectToText(object oValue)
        {
            // Uses no empty-string replacement and the default number and date formats.
            return objectToText(oValue, "", "", "");
        }

        static public string objectToText(object oValue, string emptyStr, string format, string dateFormat)
        {
            string sValue = "";
            // null and DBNull give "" before any type test, so emptyStr applies only to a string
            // value of length 0.
            if (oValue == null || Convert.IsDBNull(oValue)) return "";
            System.Type stype = oValue.GetType();
            if (oValue != null && stype.IsEnum)
            {
                // Enums are written as their number, such as "3", not their name.
                sValue = Enum.Format(oValue.GetType(), oValue, "d");
            }
            else
            {
                if (stype.IsGenericType && stype.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    stype = stype.GetGenericArguments()[0];
                }

                // Types not listed fall through and give "".
                if (stype == typeof(decimal))
                {
                    // An empty format uses plain ToString in the current culture; otherwise format
                    // is any .NET numeric format string, so 5m with "0.00" gives "5.00".
                    if (format == "")
                    {
                        sValue = ConvertToDecimal(oValue).ToString();
                    }
                    else
                    {
                        sValue = ConvertToDecimal(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(double))
                {
                    if (format == "")
                    {
                        sValue = ConvertToDouble(oValue).ToString();
                    }
                    else
                    {
                        sValue = ConvertToDouble(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(int))
                {
                    if (format == "")
                    {
                        // Integer types with no format use "0", which writes the whole number
                        // without group separators.
                        sValue = ConvertToInt32(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToInt32(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(long))
                {
                    if (format == "")
                    {
                        sValue = ConvertToInt64(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToInt64(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(short))
                {
                    if (format == "")
                    {
                        sValue = ConvertToInt16(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToInt16(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(string))
                {
                    // A string of length 0 is replaced by emptyStr, so with emptyStr "-" an empty
                    // string becomes "-".
                    sValue = ConvertToString(oValue);
                    if (sValue.Length == 0)
                    {
                        sValue = emptyStr;
                    }
                }
                else if (stype == typeof(uint))
                {
                    if (format == "")
                    {
                        sValue = ConvertToUInt32(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToUInt32(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(ushort))
                {
                    if (format == "")
                    {
                        sValue = ConvertToUInt16(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToUInt16(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(ulong))
                {
                    if (format == "")
                    {
                        sValue = ConvertToUInt64(oValue).ToString("0");
                    }
                    else
                    {
                        sValue = ConvertToUInt64(oValue).ToString(format);
                    }
                }
                else if (stype == typeof(DateTime))
                {
                    if (dateFormat == "")
                    {
                        // With no dateFormat the current culture's default date and time pattern
                        // is used.
                        sValue = ((DateTime)oValue).ToString();
                    }
                    else
                    {
                        sValue = ((DateTime)oValue).ToString(dateFormat);
                    }
                }
                else if (stype == typeof(float))
                {
                    if (format == "")
                    {
                        sValue = ((float)oValue).ToString();
                    }
                    else
                    {
                        sValue = ((float)oValue).ToString(format);
                    }
                }
                else if (stype == typeof(bool))
                {
                    // bool gives "True" or "False" whatever format is passed.
                    sValue = oValue.ToString();
                }
            }
            return sValue;



        }

        /// <summary>
        /// 判断字节是否是16进制
        /// </summary>
        /// <param name="o"></param>
        static public bool IsHex(object o)
        {
            // null and DBNull count as not hex, while an empty or all-space value counts as hex.
            if (o == null)
            {
                return false;
            }
            if (Convert.IsDBNull(o))
            {
                return false;
            }
            string sValue = o.ToString().Trim().ToLower();
            if (sValue.Length == 0)
            {
                return true;
            }
            // One "$" and then one "0x" prefix are removed in that order, so "$0x1F" is accepted;
            // the earlier lower-casing lets "0X" match too. "0x" alone leaves "", which fails to
            // parse and gives false.
            if (sValue.StartsWith("$"))
            {
                sValue = sValue.Substring(1);
            }
            if (sValue.StartsWith("0x"))
            {
                sValue = sValue.Substring(2);
            }
            try
            {
                // Any parse failure gives false, including more than eight significant hex digits,
                // which overflow int.
                int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>         ///判断是否是16位整数         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsInt16(object o)
        {
            try
            {
                // A blank value counts as valid, and a null o throws inside the try and gives
                // false. TryParse uses the current culture and short's range, so "40000" is false.
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                short parsedValue = 0;
                return short.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }
        /// <summary>         ///判断是否是32位整数         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsInt32(object o)
        {
            try
            {
                // Same pattern as IsInt16 with int's range, so "3000000000" is false.
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                int parsedValue = 0;
                return int.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }
        /// <summary>         ///判断是否是64位整数         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsInt64(object o)
        {
            try
            {
                // Same pattern as IsInt16 with long's range.
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                long parsedValue = 0;
                return long.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }
        /// <summary>         ///判断是否是32位无符号整数         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsUInt32(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                //判断字符串过长
                if (o.ToString().Length > uint.MaxValue.ToString().Length )
                {
                    // Text longer than the ten characters of uint.MaxValue is rejected before
                    // parsing, counting spaces and leading zeros, so "00000000001" is false even
                    // though its value fits.
                    return false;
                }
                uint parsedValue = 0;
                return uint.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }
        /// <summary>         ///判断是否是decimal         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsDecimal(object o)
        {
            try
            {
                // Same pattern as IsInt16; decimal.TryParse also accepts a decimal point, a
                // leading sign and group separators of the current culture.
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                decimal parsedValue = 0;
                return decimal.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }
        /// <summary>         ///判断是否是float         /// </summary>         /// <param name="o"></param>         /// <returns></returns>
        static public bool IsFloat(object o)
        {
            try
            {
                // Same pattern as IsInt16; float.TryParse also accepts exponent notation such as
                // "1e3".
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }
                float parsedValue = 0;
                return float.TryParse(o.ToString(), out parsedValue);
            }
            catch { }
            return false;
        }

        /// <summary>         ///将对象转换成double         /// </summary>         /// <param name="oValue"></param>         /// <returns></returns>
        static public double ConvertToDouble(object oValue)
        {
            double dValue = 0;
            // null and DBNull give 0; anything else is read from its ToString text, and text that
            // doesn't parse also gives 0, so 0 stands both for a real zero and for unparsable
            // input.
            if (Convert.IsDBNull(oValue) || oValue == null) return dValue;
            bool parsed = double.TryParse(oValue.ToString(), out dValue);
            if (parsed == false)
            {
                dValue = 0;
            }
            return dValue;
        }

        /// <summary>        /// 将对象转换成decimal        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public decimal ConvertToDecimal(object oValue)
        {
            decimal dValue = 0;
            // Same rules as ConvertToDouble: null, DBNull or unparsable text give 0. The signed
            // and UInt16 converters below build on this result.
            if (Convert.IsDBNull(oValue) || oValue == null) return dValue;
            bool parsed = decimal.TryParse(oValue.ToString(), out dValue);
            if (parsed == false)
            {
                dValue = 0;
            }
            return dValue;
        }

        /// <summary>        /// 将对象转换成int        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public int ConvertToInt(object oValue)
        {
            // The explicit decimal cast truncates toward zero, so "12.9" gives 12 and "-3.7" gives
            // -3; a value outside int's range throws OverflowException.
            int iValue = (int)ConvertToDecimal(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成Int16        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public Int16 ConvertToInt16(object oValue)
        {
            // Same truncation; "70000" is outside Int16's range and throws OverflowException.
            Int16 iValue = (Int16)ConvertToDecimal(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成int32        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public Int32 ConvertToInt32(object oValue)
        {
            // Gives the same result as ConvertToInt.
            Int32 iValue = (Int32)ConvertToDecimal(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成int64        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public Int64 ConvertToInt64(object oValue)
        {
            Int64 iValue = (Int64)ConvertToDecimal(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成ushort        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public UInt16 ConvertToUInt16(object oValue)
        {

            // A negative value such as "-1" is outside UInt16's range and throws OverflowException
            // from the decimal cast.
            UInt16 iValue = (UInt16)ConvertToDecimal(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成uint        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public UInt32 ConvertToUInt32(object oValue)
        {
            // Goes through ConvertToDouble rather than ConvertToDecimal, dropping the fraction, so
            // "7.9" gives 7.
            UInt32 iValue = (UInt32)ConvertToDouble(oValue);
            return iValue;
        }
        /// <summary>        /// 将对象转换成ulong        /// </summary>        /// <param name="oValue"></param>        /// <returns></returns>
        static public UInt64 ConvertToUInt64(object oValue)
        {
            // Passing through double rounds integers above 2^53 to the nearest double before the
            // cast, so large values can lose their low digits.
            UInt64 iValue = (UInt64)ConvertToDouble(oValue);
            return iValue;
        }

        static public string ConvertToString(object oValue)
        {
            string sValue = "";
            // null and DBNull both give "", never null.
            if (Convert.IsDBNull(oValue) || oValue == null) return sValue;
            sValue = oValue.ToString();
            return sValue;
        }
        /// <summary>
        /// 用于转换数据值，如数据范围=1,如等于true,则返回true,如不是这些值，均为false   小写也是true
        /// </summary>
        /// <param name="oValue"></param>
        /// <returns></returns>
        static public bool ConvertToBool(object oValue)
        {
            string svalue = ConvertToString(oValue);
            // Only "1" or "true" in any letter case give true; "0", "yes", " true" with a space,
            // null and DBNull all give false.
            if (svalue == "1" || svalue != null && svalue.ToUpper() == "TRUE")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static decimal StrToDecimal(string inData)
        {
            // With a '.', the digits are joined without it, parsed as a double and divided by ten
            // to the number of digits after the point: "12.34" gives 1234 / 100 = 12.34, and
            // "-1.5" gives -15 / 10. The double step limits precision to about 15 significant
            // digits.
            if (inData.Contains("."))
            {
                int Length = inData.Length;//价格实际长度
                int Location = inData.IndexOf(".");
                double S = Math.Pow(10, Length - Location-1);
                double M = double.Parse(inData.Substring(0, Location) + inData.Substring(Location + 1, Length - Location - 1));
                double Dbresult = M / S;
                return Convert.ToDecimal(Dbresult);
            }

            else
            {
                // Without a '.', Convert.ToDecimal parses in the current culture and throws
                // FormatException on text that is not a number.
                return Convert.ToDecimal(inData);
            }
        }
        /// <summary>
        /// 将科学计数法等格式的数字字符串转换为十进制字符串
        /// </summary> 
        /// <returns></returns>
        public static string soecialnumberexchange(string inData)
        {
            decimal de = 0.0M;
            // NumberStyles.Float accepts an exponent, a leading sign and a decimal point, so
            // "1.5E3" gives "1500" and "1E-3" gives "0.001"; values outside decimal's range throw
            // OverflowException.
            de = Convert.ToDecimal(decimal.Parse(inData.ToString(), System.Globalization.NumberStyles.Float));
            return de.ToString();
        }

        /// <summary>
        /// 将首字母转换为小写
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FirstLowCase(this string str)
        {
            // Extension method; null and "" come back as given, otherwise only the first character
            // is lowered in the current culture, so "Name" gives "name".
            if (str == null || str.Length == 0)
            {
                return str;
            }
            return str.Substring(0, 1).ToLower() + str.Substring(1);
        }

        /// <summary>
        /// 获取子串,封装这个方法，减少在使用之前需要调用的过程
        /// </summary>
        /// <param name="type"></param>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string[] GetSubstring(int type, string Str)
        {
            if (type == 0)
            {

                // Type 0 splits Str into one-character strings: "abc" gives a, b, c.
                int length = Str.Length;
                string[] characters = new string[length];
                int count = 0;
                for (int i = 0; i <= length - 1; i++)
                {
                    characters[count] = Str.Substring(i, 1);
                    count++;
                }
                return characters;
            }
            else if (type == 1)
            {
                int length = Str.Length;
                // Type 1 lists every contiguous substring, n(n+1)/2 of them, ordered by start and
                // then length: "abc" gives a, ab, abc, b, bc, c, which is (9 + 3) / 2 = 6. An
                // empty Str gives an empty array; any other type gives null.
                string[] substrings = new string[(length * length + length) / 2];
                int count = 0;
                for (int i = 0; i <= length - 1; i++)
                {
                    for (int j = 1; j <= length - i; j++)
                    {
                        substrings[count] = Str.Substring(i, j);
                        count++;
                    }
                }
                return substrings;
            }
            else

                return null;

        }
        /// <summary>
        /// Similarity 相似度获取
        /// </summary>
        /// <param name="type"></param> 0 按字符向后比较  1 按字符串向后比较  2 按全部字符/字符串比较 2值相加除以2
        /// <param name="A"></param>源文件
        /// <param name="B"></param>比较文件
        /// <returns></returns> 0 不相似 ~ 100 相似
        /// 
        public static double Similarity(int type, string A, string B)
        {

            if (type == 0)
            {
                string checkitems = A;
                string target = B;
                // Type 0 scores the share of A's characters, repeats included, found anywhere in
                // B: A "abc" with B "cd" gives 1 of 3, about 33.33.
                string[] substrings = GetSubstring(0, checkitems);
                int sum = 0, count = 0;
                foreach (string s in substrings)
                {
                    if (SubstringExist(0, s, target))
                    {
                        sum++;
                    }
                    count++;
                }
                // An empty A gives count 0, and 0 / 0.0 is NaN.
                return (sum / (double)count) * 100;

            }
            else if (type == 1)
            {
                string checkitems = A;
                string target = B;
                // Type 1 scores the share of all of A's substrings found in B: A "ab" with B "b"
                // matches only "b" of a, ab and b, giving about 33.33.
                string[] substrings = GetSubstring(1, checkitems);
                int sum = 0, count = 0;
                foreach (string s in substrings)
                {
                    if (SubstringExist(1, s, target))
                    {
                        sum++;
                    }
                    count++;
                }
                return (sum / (double)count) * 100;
            }
            else if (type == 2)
            {
                // Type 2 pools both directions into one ratio: A "ab" with B "b" gives 1 of 3 from
                // A's side and 1 of 1 from B's side, so 2 / 4 = 50. Any other type gives 0.
                string[] substringsOfA = GetSubstring(1, A);
                string[] substringsOfB = GetSubstring(1, B);

                int sum = 0, count = 0;
                foreach (string s in substringsOfA)
                {
                    if (SubstringExist(1, s, B))
                    {
                        sum++;
                    }
                    count++;
                }
                foreach (string s in substringsOfB)
                {
                    if (SubstringExist(1, s, A))
                    {
                        sum++;
                    }
                    count++;
                }
                return (sum / (double)count) * 100;
            }

            else
                return 0;

        }

        /// <summary>
        /// 一到多相似度获取
        /// </summary>
        /// <param name="type"></param> 按全部字符/字符串比较 2值相加除以2
        /// <param name="A"></param>源文件
        /// <param name="B"></param>比较文件格式[a][b][c]
        /// <returns></returns> 0 不相似 ~ 100 相似
        /// 
        public static double Similarity1toALL(int type, string A, string B)
        {
            if (type == 2)
            {
                // B is read as a list of bracketed items such as "[ab][cd]", and the item count is
                // the number of "[" in B.
                string[] B_SZ = new string[SubstringNum("[", B)];
                string B_A = B;
                int i = 0;
                for (; i <= SubstringNum("[", B) - 1; i++)
                {

                    // Takes the text between the first "[" and the first "]" of what remains, then
                    // drops everything up to that "]", so "[ab][cd]" yields "ab" and then "cd";
                    // text outside brackets is skipped. Each "[" needs a "]" after it, or
                    // Substring gets a negative length and throws.
                    B_SZ[i] = B_A.Substring(B_A.IndexOf("[") + 1, B_A.IndexOf("]") - B_A.IndexOf("[") - 1);
                    B_A = B_A.Substring(B_A.IndexOf("]") + 1, B_A.Length - B_A.IndexOf("]") - 1);

                }

                double[] Simi = new double[SubstringNum("[", B)];
                i = 0;
                for (; i <= SubstringNum("[", B) - 1; i++)
                {
                    // Each item is scored with type-2 Similarity and the best score is returned; a
                    // B with no items gives 0 through GetMax. Types other than 2 give 0.
                    Simi[i] = Similarity(2, A, B_SZ[i]);
                }
                return GetMax(Simi);
            }
            else
                return 0;

        }
        /// <summary>
        /// 判断字符串是否存在
        /// </summary>
        /// <param name="type">0是将源文件按字符存储转换,1是将源文件按字符串存储转换</param>
        /// <param name="checkitem">检查子串</param>
        /// <param name="target">目标串</param>
        /// <returns>true 存在,false 不存在</returns>
        public static bool SubstringExist(int type, string checkitem, string target)
        {
            // Type 0 is true when checkitem and target share at least one character, not when the
            // whole of checkitem appears: "ax" against "xyz" is true.
            if (type == 0)
            {
                string[] TG = GetSubstring(0, target);
                string[] Check = GetSubstring(0, checkitem);
                foreach (string s in Check)
                {
                    foreach (string a in TG)
                    {
                        if (s == a)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            else if (type == 1)
            {
                // Type 1 slides a window of checkitem's length over target with ordinal comparison
                // and stops at the first exact match; a checkitem longer than target gives false,
                // and an empty checkitem matches at position 0.
                for (int i = 0; i <= (target.Length - checkitem.Length); i++)
                {
                    if (target.Substring(i, checkitem.Length) == checkitem)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
                return false;


        }
        public static int SubstringNum(string checkitem, string target)
        {
            int count = 0;
            // Counts a match at every start position, so overlapping matches count: "aa" in "aaa"
            // gives 2. An empty checkitem gives target.Length + 1.
            for (int i = 0; i <= (target.Length - checkitem.Length); i++)
            {
                if (target.Substring(i, checkitem.Length) == checkitem)
                {
                    count++;
                }

            }
            return count;


        }
    }
}
