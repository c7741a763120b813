/*
 * Static helpers for decoding and re-encoding hex-digit strings: to bytes, integers, binary
 * digits, text, date and time text, and masked bit fields. They also coerce loosely typed values
 * (including DBNull) into numbers, strings, booleans and enums, and reset or create objects
 * through reflection. The ConvertTo* family underpins ObjectToValue and objectToText, turning
 * null, DBNull and unparsable input into 0, "" or false instead of throwing. The string-similarity
 * methods build on GetSubstring and SubstringExist, and Convert4To5 and Convert5To4 are a matched
 * pair. DataType has no fields, so nothing is shared between calls; the three GALBERA classes are
 * plain property holders.
 */
using System;

namespace ToolBox.DataTypes
{
    public class DataType
    {
        /// <summary>
        /// Keeps a running maximum that starts at 0, so the result is never below 0, and an empty
        /// array returns 0.
        /// </summary>
        public static double GetMax(double[] array)
        {
            double MaxChange = 0;
            for (int i = 0; i < array.Length; i++)
            {
                MaxChange = MaxChange > array[i] ? MaxChange : array[i];
            }
            return MaxChange;
        }

        #region 工具方法
        /// <summary>
        /// Builds an uppercase hex string with two digits per byte, for example {0x0A, 0xFF} gives
        /// "0AFF"; StrToByteArr reads that form back.
        /// </summary>
        public static string ByteArrToStr(byte[] s)
        {
            string hex = "";
            // An empty array yields null rather than "", so callers must handle both null and
            // text.
            if (s.Length == 0) return null;
            for (int i = 0; i < s.Length; i++)
            {
                hex += s[i].ToString("X2");
            }
            return hex;
        }

        /// <summary>
        /// Reads the string two characters at a time as hex, so "0AFF" gives {0x0A, 0xFF}; with an
        /// odd length the last character is ignored, and a non-hex pair makes Convert.ToByte throw
        /// FormatException.
        /// </summary>
        public static byte[] StrToByteArr(string s)
        {
            byte[] bytes = new byte[s.Length / 2];
            for (int i = 0; i < s.Length / 2; i++)
            {
                bytes[i] = System.Convert.ToByte(s.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        public static byte StrToByte(string s)
        {
            return System.Convert.ToByte(s, 16);
        }

        /// <summary>
        /// Parses as a 16-bit value and widens it to int, so at most four hex digits are accepted;
        /// "7F" gives 127, and five or more significant digits make Convert.ToInt16 throw.
        /// </summary>
        public static int StrToInt(string s)
        {
            return System.Convert.ToInt16(s, 16);
        }

        /// <summary>
        /// Turns the first DLen hex pairs of i into eight binary digits each, for example "0A" with
        /// DLen 1 gives "00001010"; DLen 0 returns null, and DLen beyond the available pairs makes
        /// Substring throw.
        /// </summary>
        public static string StrToBin(string i, int DLen)
        {
            string binNum = null;
            for (int k = 0; k < DLen; k++)
            {
                string dataEach = i.Substring(k * 2, 2);
                binNum += System.Convert.ToString(StrToInt(dataEach), 2).PadLeft(8, '0');
            }
            return binNum;
        }

        /// <summary>
        /// Maps each hex pair to the character with that code point, so "4142" gives "AB"; any
        /// parse or conversion failure is caught and turns the whole result into null.
        /// </summary>
        public static string StrToASCII(string s)
        {
            int i;
            string ascii;
            ascii = "";
            try
            {
                for (i = 0; i < s.Length / 2; i++)
                {
                    string hexPair = s.Substring(i * 2, 2);
                    int ascCode = int.Parse(hexPair, System.Globalization.NumberStyles.HexNumber);
                    ascii += System.Char.ConvertFromUtf32(ascCode);
                }

                return ascii;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads three hex pairs: the first is a year offset added to 2000, then month and day. The
        /// parts are joined with '-' and month and day are not zero-padded.
        /// </summary>
        public static string DateFormat(string d)
        {
            string year = (StrToInt(d.Substring(0, 2)) + 2000).ToString();
            string month = StrToInt(d.Substring(2, 2)).ToString();
            string day = StrToInt(d.Substring(4, 2)).ToString();
            return year + "-" + month + "-" + day;
        }

        /// <summary>
        /// Reads three hex pairs as hour, minute and second, so "0A0509" gives "10:05:09"; the hour
        /// is not padded, but minutes and seconds are padded to two digits.
        /// </summary>
        public static string TimeFormat(string t)
        {
            string hour = StrToInt(t.Substring(0, 2)).ToString();
            string minute = StrToInt(t.Substring(2, 2)).ToString().PadLeft(2, '0');
            string seconds = StrToInt(t.Substring(4, 2)).ToString().PadLeft(2, '0');
            return hour + ":" + minute + ":" + seconds;
        }

        /// <summary>
        /// Reverses the order of the hex pairs while keeping each pair intact, so "123456" becomes
        /// "563412"; a trailing odd character is dropped.
        /// </summary>
        public static string LittleEndtion(string l)
        {
            string result = string.Empty;
            for (int i = 0; i < l.Length / 2; i++)
            {
                result = l.Substring(i * 2, 2) + result;
            }

            return result;
        }
        
        /// <summary>
        /// 16进制转换成2进制
        /// </summary>
        /// <param name="hexString">要转换的16进制字符串</param>
        /// <returns>转换后的2进制字符串</returns>
        private static string HexString2BinString(string hexString)
        {
            string result = string.Empty;
            string tempStr = hexString;
            // Expands each hex character into exactly four binary digits, so "B6" gives
            // "10110110"; a non-hex character makes Convert.ToInt32 throw.
            for (int i = 0; i < tempStr.Length; i++)
            {
                char c = tempStr[i];
                int nibble = Convert.ToInt32(c.ToString(), 16);
                // The binary text is read back as a decimal integer so the "d4" format can
                // left-pad it with zeros: '1' becomes "1", then 1, then "0001", and 'A' becomes
                // "1010", then 1010, then "1010".
                int binaryDigits = int.Parse(Convert.ToString(nibble, 2));
                result += string.Format("{0:d4}", binaryDigits);
            }
            return result;
        }

        /// <summary>
        /// 2进制转换成16进制
        /// </summary>
        /// <param name="binString">2进制字符串</param>
        /// <returns>转换后的16进制字符串</returns>
        private static string BinString2HexString(string binString)
        {
            string result = string.Empty;
            // The whole binary string must fit in an Int32, and the "X2" format pads the result to
            // at least two hex digits.
            result = Convert.ToInt32(binString, 2).ToString("X2");
            return result;
        }

        /// <summary>
        /// 根据Mask获得掩码值
        /// </summary>
        /// <param name="Value">原始值</param>
        /// <param name="Mask">掩码</param>
        /// <returns>计算后的码值</returns>
        public static string GetMaskData(string Value, string Mask)
        {
            // An empty mask returns the value untouched and skips all hex parsing.
            if (Mask == "")
            {
                return Value;
            }
            else
            {
                // ANDs value and mask bit by bit, then shifts right by the mask's trailing zeros.
                // Example: "B6" with "F0" gives 10110110 AND 11110000 = 10110000, and four
                // trailing zeros shift it to 00001011, which returns "0B". The value and mask
                // should have the same number of hex digits, because GetAndCalc reads the mask at
                // every index of the value.
                string bValue = HexString2BinString(Value);
                string bMask = HexString2BinString(Mask);
                string andResult = GetAndCalc(bValue, bMask);
                return BinString2HexString(andResult);
            }
        }

        /// <summary>
        /// 得到偏移index值
        /// </summary>
        /// <param name="Mask">掩码</param>
        /// <returns>偏移值</returns>
        private static int GetIndexfromMask(string Mask)
        {
            int index = 0;
            // Counts '0' digits from the right end of a binary string until the first non-zero;
            // "11110000" gives 4, and an all-zero mask gives its full length.
            for (int i = 0; i < Mask.Length; i++)
            {
                if (Mask.Substring(Mask.Length - i - 1, 1) == "0")
                {
                    index++;
                }
                else
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 进行AND计算
        /// </summary>
        /// <param name="value">原始值</param>
        /// <param name="mask">掩码</param>
        /// <returns>二进制值</returns>
        private static string GetAndCalc(string value, string mask)
        {
            string result = string.Empty;
            // Builds the AND of two binary strings character by character; a position is '1' only
            // when both inputs have '1' there.
            for (int i = 0; i < value.Length; i++)
            {
                if (value.Substring(i, 1) == "1" && mask.Substring(i, 1) == "1")
                {
                    result += "1";
                }
                else
                {
                    result += "0";
                }
            }
            // Drops as many digits from the right as the mask has trailing zeros and left-pads
            // back to the original length, which is a right shift of the field down to bit 0.
            return result.Substring(0, result.Length - GetIndexfromMask(mask)).PadLeft(result.Length, '0');
        }

        /// <summary>
        /// Does the reverse of GetMaskData: it shifts each value byte left to the position of the
        /// lowest set bit of its mask byte. Example: "0B" with mask "F0" gives 0x0B &lt;&lt; 4 =
        /// 0xB0, so "B0". Bits shifted past bit 7 are lost when the result is cast back to Byte. An
        /// empty mask returns the value unchanged.
        /// </summary>
        public static string GetCmdMaskData(string Value, string Mask)
        {
            if (Mask == "")
            {
                return Value;
            }
            else
            {
                // A one-byte mask is applied to the whole value, which must then also be a single
                // byte for Convert.ToByte to succeed.
                if (Mask.Length == 2)
                {
                    Byte bValue = Convert.ToByte(Value, 16);
                    Byte bMask = Convert.ToByte(Mask, 16);
                    return GetCmdValueAfterMove(bValue, bMask).ToString("X2");
                }
                else
                {
                    // The result array is sized from Value but filled only for as many bytes as
                    // Mask has. Any remaining Value bytes stay 0 and are output as "00".
                    Byte[] ByteResult = new Byte[Value.Length / 2];
                    for (int i = 0; i < Mask.Length / 2; i++)
                    {
                        Byte bValue = Convert.ToByte(Value.Substring(i * 2, 2), 16);
                        Byte bMask = Convert.ToByte(Mask.Substring(i * 2, 2), 16);
                        ByteResult[i] = GetCmdValueAfterMove(bValue, bMask);
                    }
                    string StrResult = string.Empty;
                    for (int j = 0; j < ByteResult.Length; j++)
                    {
                        StrResult += ByteResult[j].ToString("X2");
                    }
                    return StrResult;
                }
            }
        }
        /// <summary>
        /// Scans the mask from bit 0 upward for its first set bit and shifts the value left by that
        /// bit's index. A zero mask leaves index at 0, so the value is returned unchanged.
        /// </summary>
        private static Byte GetCmdValueAfterMove(Byte Value,Byte Mask)
        {
            Byte result = Value;
            int index = 0;
            Byte m = 1;
            for (int i = 0; i < 8; i++)
            {
                if ((Mask & m) != 0)
                {
                    index = i;
                    break;
                }
                else
                {
                    m = (Byte)(m << 1);
                }
            }
            m = 1;
            result = (Byte)(result << index);
            return result;
        }

        /// <summary>
        /// 获取SNM值（负数时）
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static long GetSNMValue(string v)
        {
            // The range is 2^(bits), where bits is the number of whole bytes times 8. Values above
            // half the range minus one are taken as negative two's complement. Example: "FF80"
            // gives range = 65536 and maxPositive = 32767, so 65408 becomes -128. With eight bytes (16 digits),
            // 2^64 overflows Int64.
            long range = Convert.ToInt64(Math.Pow(2, v.Length / 2 * 8));
            long maxPositive = range / 2 - 1;
            long value = Convert.ToInt64(v, 16);
            if (value > maxPositive)
            {
                value = value - range;
            }
            return value;
        }

        /// <summary>
        /// Formats with a fixed-point "f" specifier plus the given digit count, so 1.5m with "3"
        /// gives "1.500". A NumCount that is not a valid precision makes ToString throw
        /// FormatException.
        /// </summary>
        public static string InvertNumDec(decimal Num, string NumCount)
        {
            return Num.ToString("f" + NumCount);
        }

        /// <summary>
        /// 通过输入值得到默认位数
        /// </summary>
        /// <param name="input"></param>
        /// <returns>0.000000002 return 9</returns>
        public static string GetDefaultNumCount(string input)
        {
            // The default digit count is the position of the first non-zero decimal digit plus
            // one. Example: "0.0025" gives 3. If every decimal digit is zero, firstNonZero stays 0 and "1" is
            // returned. A value with no point returns "0".
            int count = input.Split('.').Length;
            if (count == 1)
            {
                return "0";
            }
            else
            {
                // When the input holds more than one '.', only the text between the first and
                // second point is examined.
                string decimals = input.Split('.')[1].ToString();
                int firstNonZero = 0;
                for (int i = 0; i < decimals.Length; i++)
                {
                    if (decimals[i].ToString() != "0")
                    {
                        firstNonZero = i;
                        break;
                    }
                }
                return (firstNonZero + 1).ToString();
            }
        }


        /// <summary>
        /// 由类型创建对象
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public static object GetObject(System.Type T)
        {
            object instance = null;
            // Collects public and non-public instance constructors, so a private parameterless
            // constructor can also be used.
            System.Reflection.ConstructorInfo[] constructorInfos = T.GetConstructors(
                System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic);

            System.Reflection.ConstructorInfo defaultConstructorInfo = null;
            foreach (System.Reflection.ConstructorInfo constructorInfo in constructorInfos)
            {
                System.Reflection.ParameterInfo[] parameterInfos = constructorInfo.GetParameters();
                if (parameterInfos.Length == 0)
                {
                    defaultConstructorInfo = constructorInfo;
                    break;
                }

            }
            // A type without a parameterless constructor yields null instead of an exception.
            if (null == defaultConstructorInfo)
            {
                return null;
            }

            instance = defaultConstructorInfo.Invoke(null);

            return instance;
        }


        /// <summary>
        /// Resets every public property of o: enums get their first defined value, the numeric
        /// types listed below get zero, and string gets "". Other property types are left as they
        /// are. Properties without a setter are skipped.
        /// </summary>
        public static void InitObject(object o)
        {
            //取得当前对象的类型
            System.Reflection.PropertyInfo[] properties = o.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo property in properties)
            {
                System.Type t = property.PropertyType;
                if (t.IsGenericType &&
                    t.GetGenericTypeDefinition() == typeof(System.Nullable<>))
                {
                    // Nullable<T> is unwrapped so that nullable enum properties are also reset to
                    // an enum value instead of being skipped.
                    t = t.GetGenericArguments()[0];
                }

                if (o != null && t.IsEnum)//如果是枚举，用0对应的值进行表达，不考虑默认初始的情况
                {
                    if (property.CanWrite)
                    {
                        // Enum.GetValues returns members ordered by their underlying value, so
                        // index 0 is the member with the lowest value, whether or not that value
                        // is 0.
                        property.SetValue(o, Enum.ToObject(t, Enum.GetValues(t).GetValue(0)), null);
                    }
                }

                // The exact PropertyType is compared here, so nullable numerics are skipped. For
                // double, float and long, SetValue widens the boxed int 0 to the property type.
                if (!property.CanWrite)
                {
                    continue;
                }
                if (property.PropertyType == typeof(decimal))
                {
                    property.SetValue(o, decimal.Zero, null);
                }
                else if (property.PropertyType == typeof(double))
                {
                    property.SetValue(o, 0, null);
                }
                else if (property.PropertyType == typeof(float))
                {
                    property.SetValue(o, 0, null);
                }
                else if (property.PropertyType == typeof(int))
                {
                    property.SetValue(o, 0, null);
                }
                else if (property.PropertyType == typeof(long))
                {
                    property.SetValue(o, 0, null);
                }
                else if (property.PropertyType == typeof(short))
                {
                    property.SetValue(o, (short)0, null);
                }
                else if (property.PropertyType == typeof(uint))
                {
                    property.SetValue(o, 0u, null);
                }
                else if (property.PropertyType == typeof(ulong))
                {
                    property.SetValue(o, 0ul, null);
                }
                else if (property.PropertyType == typeof(ushort))
                {
                    property.SetValue(o, (ushort)0, null);
                }
                else if (property.PropertyType == typeof(string))
                {
                    property.SetValue(o, "", null);
                }
            }
        }

        /// <summary>
        /// object到Cell的值(值类型)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        public static Object ObjectToValue(Type type, object oValue)
        {
            // An enum input is first reduced to its integer value by formatting it with "d" and
            // parsing that text.
            if (oValue != null && oValue.GetType().IsEnum)
            {
                oValue = ConvertToInt32(Enum.Format(oValue.GetType(), oValue, "d"));
            }

            // A Nullable<T> target is treated as T, so an int? target receives an int rather than
            // null.
            if (type.IsGenericType &&
                type.GetGenericTypeDefinition() == typeof(System.Nullable<>))
            {
                type = type.GetGenericArguments()[0];
            }

            // Dispatches on the target type to the ConvertTo* helpers, which give 0, "" or false
            // for null, DBNull or unparsable input. For example, "12.7" with target int goes
            // through ConvertToDecimal to 12.7 and is truncated to 12. Float and any other
            // unlisted type fall through and oValue is returned as is.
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
                // An enum target accepts any input that ConvertToInt32 can read, such as "2" or
                // 2.0. The integer does not have to match a defined member.
                return System.Enum.ToObject(type, DataType.ConvertToInt32(oValue));
            }
            else
                return oValue;
        }


        /// <summary>
        /// object到Cell的值(值类型)
        /// </summary>
        /// <param name="oValue"></param>
        /// <returns></returns>
        public static string objectToText(object oValue)
        {
            // Uses no empty-string substitute and no custom format.
            return objectToText(oValue, "", "", "");
        }

        /// <summary>
        /// Renders a value as text. Null and DBNull give "", enums give their numeric value, and
        /// numbers use format when it is not empty. A string that is empty is replaced with
        /// emptyStr. Types that are not handled, such as bool or float, give "". dateFormat is not
        /// read.
        /// </summary>
        public static string objectToText(object oValue, string emptyStr, string format, string dateFormat)
        {
            string strValue = "";
            if (oValue == null || System.Convert.IsDBNull(oValue))
                return "";

            Type type = oValue.GetType();
            // Enums are written as their underlying number, not their member name: a member with
            // value 3 becomes "3".
            if (oValue != null && type.IsEnum)
            {
                strValue = Enum.Format(oValue.GetType(), oValue, "d");
            }
            else
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Nullable<>))
                {
                    type = type.GetGenericArguments()[0];
                }

                // An empty format uses the default ToString for decimal and double, but "0" for
                // the integer types. Both follow the current culture.
                if (type == typeof(decimal))
                {
                    if (format == "")
                        strValue = ConvertToDecimal(oValue).ToString();
                    else
                        strValue = ConvertToDecimal(oValue).ToString(format); //"#####0.00"
                }
                else if (type == typeof(double))
                {
                    if (format == "")
                        strValue = ConvertToDouble(oValue).ToString();
                    else
                        strValue = ConvertToDouble(oValue).ToString(format);
                }
                else if (type == typeof(int))
                {
                    if (format == "")
                        strValue = ConvertToInt32(oValue).ToString("0");
                    else
                        strValue = ConvertToInt32(oValue).ToString(format);
                }
                else if (type == typeof(long))
                {
                    if (format == "")
                        strValue = ConvertToInt64(oValue).ToString("0");
                    else
                        strValue = ConvertToInt64(oValue).ToString(format);
                }
                else if (type == typeof(short))
                {
                    if (format == "")
                        strValue = ConvertToInt16(oValue).ToString("0");
                    else
                        strValue = ConvertToInt16(oValue).ToString(format);
                }
                else if (type == typeof(string))
                {
                    // Only an empty string is replaced. A string of spaces is kept as it is.
                    strValue = ConvertToString(oValue);
                    if (strValue.Length == 0)
                    {
                        strValue = emptyStr; //"''"
                    }
                }
                else if (type == typeof(uint))
                {
                    if (format == "")
                        strValue = ConvertToUInt32(oValue).ToString("0");
                    else
                        strValue = ConvertToUInt32(oValue).ToString(format);
                }
                else if (type == typeof(ushort))
                {
                    if (format == "")
                        strValue = ConvertToUInt16(oValue).ToString("0");
                    else
                        strValue = ConvertToUInt16(oValue).ToString(format);
                }
                else if (type == typeof(ulong))
                {
                    if (format == "")
                        strValue = ConvertToUInt64(oValue).ToString("0");
                    else
                        strValue = ConvertToUInt64(oValue).ToString(format);
                }
                else if (oValue != null && type.IsEnum)
                {
                    strValue = Enum.Format(oValue.GetType(), oValue, "d");
                }
                else if (type == typeof(string))
                {
                    strValue = ConvertToString(oValue);
                    if (strValue.Length == 0)
                    {
                        strValue = emptyStr; //"''"
                    }
                }
            }

            return strValue;
        }


        /// <summary>
        /// 是否是16进制
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsHex(object o)
        {
            if (o == null)
            {
                return false;
            }
            else if (System.Convert.IsDBNull(o))
            {
                return false;
            }
            else
            {
                // Null and DBNull are rejected first, but blank text counts as hex, matching the
                // Is* checks below.
                string s = o.ToString().Trim().ToLower();

                if (s.Length == 0)
                {
                    return true;
                }

                //check 16进制
                if (s.StartsWith("$"))
                {
                    // A leading "$" is removed, then a leading "0x", so "$0x1F", "0x1F" and "1F"
                    // are all accepted.
                    s = s.Substring(1);
                }
                if (s.StartsWith("0x"))
                {
                    s = s.Substring(2);
                }

                try
                {
                    // The remainder must parse as a 32-bit hex number, so up to eight digits pass
                    // and longer values overflow and return false. "0x" alone leaves "", which
                    // fails to parse.
                    int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 能否转换为Int16
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsInt16(object o)
        {
            try
            {
                // Blank or whitespace-only input counts as convertible. A null o throws on
                // ToString, which the empty catch turns into false.
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                short parsed = 0;

                bool rt = true;
                // TryParse uses the default integer style, so surrounding spaces and a leading
                // sign are accepted, while "1.0" and values outside ±32767 are rejected.
                rt = Int16.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 能否转换为Int32
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsInt32(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                int parsed = 0;

                bool rt = true;
                // The same rules as IsInt16, with the Int32 range.
                rt = Int32.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 能否转换为Int64
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsInt64(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                long parsed = 0;

                bool rt = true;
                // The same rules as IsInt16, with the Int64 range.
                rt = Int64.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 能否转换为UInt32
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsUInt32(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                // Text longer than the ten digits of UInt32.MaxValue is rejected before parsing.
                // The length is measured before trimming, so spaces around the number count toward
                // it.
                if (o.ToString().Length > UInt32.MaxValue.ToString().Length)
                {
                    return false;
                }

                uint parsed = 0;

                bool rt = true;
                rt = UInt32.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// 是否能转换为Decimal
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsDecimal(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                decimal parsed = 0;

                bool rt = true;
                // Decimal.TryParse follows the current culture and its default number style, which
                // allows a decimal point and thousands separators but no exponent.
                rt = Decimal.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 是否能转换为Float
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsFloat(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0)
                {
                    return true;
                }

                float parsed = 0;

                bool rt = true;
                // Single.TryParse also accepts exponent forms such as "1e3". Out-of-range text
                // does not return false here but parses to infinity or to the range limit,
                // depending on the runtime version.
                rt = Single.TryParse(o.ToString(), out parsed);
                return rt;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Null, DBNull and text that double.TryParse cannot read all give 0, so a result of 0 does
        /// not show whether the input was valid.
        /// </summary>
        public static double ConvertToDouble(object oValue)
        {
            double retValue = 0;
            if (Convert.IsDBNull(oValue) || oValue == null)
                return retValue;

            // The value's ToString is parsed with the current culture, and exponent forms such as
            // "1e3" are accepted.
            bool bValue = double.TryParse(oValue.ToString(), out retValue);
            if (!bValue)
                retValue = 0;
            return retValue;
        }

        public static decimal ConvertToDecimal(object oValue)
        {
            decimal retValue;
            retValue = 0;
            if (Convert.IsDBNull(oValue) || oValue == null)
                return retValue;

            // The same fallback to 0 as ConvertToDouble, but decimal.TryParse rejects exponents,
            // so "1e3" becomes 0 here.
            bool bValue = decimal.TryParse(oValue.ToString(), out retValue);
            if (!bValue)
                retValue = 0;
            return retValue;
        }

        public static int ConvertToInt(object oValue)
        {
            // The integer conversions go through decimal and truncate toward zero, so "-7.9" gives
            // -7. A value outside the target range throws OverflowException from the decimal cast
            // rather than wrapping.
            return (int)DataType.ConvertToDecimal(oValue);
        }

        public static System.Int16 ConvertToInt16(object oValue)
        {
            return (System.Int16)DataType.ConvertToDecimal(oValue);
        }

        public static System.Int32 ConvertToInt32(object oValue)
        {
            return (System.Int32)DataType.ConvertToDecimal(oValue);
        }

        public static System.Int64 ConvertToInt64(object oValue)
        {
            return (System.Int64)DataType.ConvertToDecimal(oValue);
        }

        public static System.UInt16 ConvertToUInt16(object oValue)
        {
            return (System.UInt16)DataType.ConvertToDecimal(oValue);
        }

        /// <summary>
        /// The unsigned 32- and 64-bit conversions go through double instead of decimal. As a
        /// result, "1e3" gives 1000 here, while ConvertToInt32("1e3") gives 0.
        /// </summary>
        public static System.UInt32 ConvertToUInt32(object oValue)
        {
            return (System.UInt32)DataType.ConvertToDouble(oValue);
        }

        public static System.UInt64 ConvertToUInt64(object oValue)
        {
            return (System.UInt64)DataType.ConvertToDouble(oValue);
        }

        public static string ConvertToString(object oValue)
        {
            string strValue = "";
            if (Convert.IsDBNull(oValue) || oValue == null)
                return strValue;

            strValue = oValue.ToString();
            return strValue;
        }

        /// <summary>
        /// Only "1" and "true" in any letter case give true. Everything else, including null and
        /// "yes", gives false.
        /// </summary>
        public static bool ConvertToBool(object oValue)
        {
            string param = DataType.ConvertToString(oValue);
            if (param == "1" || param != null && param.ToUpper() == "TRUE")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the text contains a point, the point is removed and the digits are divided by ten
        /// to the number of digits after it. Example: "12.34" becomes 1234 / 100 = 12.34. Because
        /// this passes through double, the precision is that of a double.
        /// </summary>
        public static decimal StrToDecimal(string inData)
        {
            if (inData.Contains(".") == true)
            {
                int dataLen = inData.Length;
                int pos = inData.IndexOf(".");
                // The exponent is the number of characters after the point, so "5." divides by
                // 10^0 = 1 and gives 5.
                double div = Math.Pow(10, dataLen - pos - 1);
                double resNum = (double.Parse(inData.Substring(0, pos) + inData.Substring(pos + 1, dataLen - pos - 1))) / div;
                return Convert.ToDecimal(resNum);
            }
            else
                return Convert.ToDecimal(inData);
        }


        /// <summary>
        /// Parses with NumberStyles.Float, which allows exponent notation, so "1.5E-3" is returned
        /// as "0.0015". Text that does not parse makes decimal.Parse throw.
        /// </summary>
        public static string soecialnumberexchange(string inData)
        {
            decimal outData = Convert.ToDecimal(0.0);
            outData = Convert.ToDecimal(decimal.Parse(inData.ToString(), System.Globalization.NumberStyles.Float));
            return outData.ToString();
        }

        /// <summary>
        /// Lowercases only the first character, so "Name" becomes "name". Null and "" are returned
        /// as they are.
        /// </summary>
        public static string FirstLowCase(string str)
        {
            if (str == null || str.Length == 0) return str;
            return str.Substring(0, 1).ToLower() + str.Substring(1);
        }
        #endregion

        #region 相似度比较

        /// <summary>
        /// 取得字符串的子串数组
        /// </summary>
        /// <param name="type">0表示单字建索引 1表示两字建索引</param>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string[] GetSubstring(int type, string Str)
        {
            if (type == 0)
            {
                // Type 0 splits the string into single characters, keeping duplicates and order.
                int Len = Str.Length;
                string[] arrStr = new string[Len];
                int k = 0;
                for (int i = 0; i <= Len - 1; i++)
                {
                    arrStr[k] = Str.Substring(i, 1);
                    k++;
                }
                return arrStr;
            }
            else if (type == 1)
            {
                int Len = Str.Length;
                // Type 1 lists every contiguous substring, n(n+1)/2 of them. For "abc" that is a,
                // ab, abc, b, bc, c, which fills all six slots.
                string[] arrStr = new string[(Len * Len + Len) / 2];
                int k = 0;
                for (int i = 0; i <= Len - 1; i++)
                {
                    for (int j = 1; j <= Len - i; j++)
                    {
                        arrStr[k] = Str.Substring(i, j);
                        k++;
                    }
                }
                return arrStr;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the percentage of A's pieces found in B. Type 0 uses single characters, type 1
        /// uses all substrings of A, and type 2 pools both directions. Any other type gives 0.
        /// </summary>
        public static double Similarity(int type, string A, string B)
        {
            if (type == 0)
            {
                string strCurrent, strNext;
                strCurrent = A;
                strNext = B;
                string[] piecesOfA = GetSubstring(0, strCurrent);
                int iExist = 0;
                int iNum = 0;
                foreach (string item in piecesOfA)
                {
                    if (SubstringExist(0, item, strNext))
                        iExist++;
                    iNum++;
                }
                // Every character of A counts, duplicates included. Example: A "aab" against B
                // "ab" finds all three, giving 100. An empty A divides 0 by 0.0 and gives NaN.
                return (iExist / (double)iNum) * 100;
            }
            else if (type == 1)
            {
                string strCurrent, strNext;
                strCurrent = A;
                strNext = B;
                string[] piecesOfA = GetSubstring(1, strCurrent);
                int iExist = 0;
                int iNum = 0;
                foreach (string item in piecesOfA)
                {
                    if (SubstringExist(1, item, strNext))
                        iExist++;
                    iNum++;
                }
                // Example: A "ax" against B "ab" checks a, ax and x. Only "a" occurs in B, so the
                // result is 1/3 × 100 ≈ 33.3.
                return (iExist / (double)iNum) * 100;
            }
            else if (type == 2)
            {
                // Type 2 scores A's substrings against B and B's substrings against A, then
                // divides by the combined count. Example: A "ab" and B "a" give (1 of 3 + 1 of 1)
                // / 4 = 50.
                string[] piecesOfA = GetSubstring(1, A);
                string[] piecesOfB = GetSubstring(1, B);
                int iExist = 0;
                int iNum = 0;
                foreach (string pieceOfA in piecesOfA)
                {
                    if (SubstringExist(1, pieceOfA, B))
                        iExist++;
                    iNum++;
                }
                foreach (string pieceOfB in piecesOfB)
                {
                    if (SubstringExist(1, pieceOfB, A))
                        iExist++;
                    iNum++;
                }
                return (iExist / (double)iNum) * 100;

            }
            else
                return 0;
        }
        /// <summary>
        /// Only type 2 is supported. B holds candidates in square brackets, such as "[abc][xy]",
        /// and the best Similarity(2, A, candidate) score is returned. B without "[" gives an empty
        /// score array, so GetMax returns 0.
        /// </summary>
        public static double Similarity1toALL(int type, string A, string B)
        {
            if (type == 2)
            {
                string[] arrStr = new string[SubstringNum("[", B)];
                string rest = B;
                for (int i = 0; i <= SubstringNum("[", B) - 1; i++)
                {
                    // Takes the text between the first "[" and the first "]" of the remaining
                    // string, then keeps only what follows that "]" for the next round. Brackets
                    // must therefore be balanced and not nested.
                    arrStr[i] = rest.Substring(rest.IndexOf("[") + 1, rest.IndexOf("]") - rest.IndexOf("[") - 1);
                    rest = rest.Substring(rest.IndexOf("]") + 1, rest.Length - rest.IndexOf("]") - 1);
                }
                //let's get some value
                double[] arrdouble = new double[SubstringNum("[", B)];
                for (int i = 0; i <= SubstringNum("[", B) - 1; i++)
                {
                    arrdouble[i] = Similarity(2, A, arrStr[i]);
                }
                // GetMax starts from 0, so the score is at least 0 even when every candidate
                // scores lower or is NaN.
                return GetMax(arrdouble);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// type=1表示target中是否存在checkitem对应的子串,要求子串相同
        /// type=0表示target中是否存在checkitem对应的字符,不要求子串相同，只要求单字相同
        /// </summary>
        /// <param name="type"></param>
        /// <param name="checkitem"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool SubstringExist(int type, string checkitem, string target)
        {
            if (type == 0)
            {
                // Type 0 is true as soon as any single character of checkitem appears anywhere in
                // target. An empty checkitem gives false.
                string[] targetPieces = GetSubstring(0, target);
                string[] checkPieces = GetSubstring(0, checkitem);
                foreach (string checkPiece in checkPieces)
                {
                    foreach (string targetPiece in targetPieces)
                    {
                        if (checkPiece == targetPiece)
                            return true;
                    }
                }
                return false;
            }
            else if (type == 1)
            {
                // Type 1 slides a window of checkitem's length over target. A checkitem longer
                // than target never enters the loop and gives false, while an empty checkitem
                // matches at position 0 and gives true.
                for (int i = 0; i <= target.Length - checkitem.Length; i++)
                {
                    if (target.Substring(i, checkitem.Length) == checkitem)
                        return true;
                }
                return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Counts occurrences at every start position, so overlapping matches count: "aa" in "aaa"
        /// gives 2.
        /// </summary>
        public static int SubstringNum(string checkitem, string target)
        {
            int count = 0;
            for (int i = 0; i <= target.Length - checkitem.Length; i++)
            {
                if (target.Substring(i, checkitem.Length) == checkitem)
                    count++;
            }
            return count;
        }
        /// <summary>
        /// Turns four hex digits into a letter followed by four hex digits. The top two bits of the
        /// 16-bit value choose P, C, B or U (0 to 3), and those bits are cleared in the digits.
        /// Example: "C123" has top bits 3, so it gives "U" with 0xC1 &amp; 0x3F = 0x01, which is
        /// "U0123".
        /// </summary>
        public static String Convert4To5(String getmsg)
        {
            String Result;
            //Convert 4bytes to 5bytes
            getmsg = getmsg.Replace(" ", "");
            getmsg = getmsg.Replace(",", "");
            getmsg = getmsg.ToUpper();
            // Spaces and commas are removed before the length check, so "C1 23" is also accepted.
            // Any other length returns the text "Length Err" instead of throwing.
            if (getmsg.Length != 4) return "Length Err";

            byte[] ARRAYlvl = new byte[2];
            byte[] ARRAYlvh = new byte[2];
            ARRAYlvl[0] = Convert.ToByte(getmsg.Substring(0, 2), 16);
            ARRAYlvl[1] = Convert.ToByte(getmsg.Substring(2, 2), 16);

            // Joins the two bytes into one 16-bit value so the two-bit selector can be read as
            // (sum >> 14) & 0x03.
            int sum = ARRAYlvl[0] * 256 + ARRAYlvl[1];

            switch ((sum >> 14) & 0x03)
            {
                case 0:
                    ARRAYlvh[1] = ARRAYlvl[1];
                    // (sum >> 8) & 0x30 equals bits 5 and 4 of the first byte, and ARRAYlvl[0] &
                    // 0x0F supplies its low nibble. Together they are the first byte with its top
                    // two bits cleared, the same in every case.
                    ARRAYlvh[0] = (byte)(((sum >> 8) & 0x30) | (ARRAYlvl[0] & 0x0F));
                    Result = "P" + ARRAYlvh[0].ToString("X2");
                    Result += ARRAYlvh[1].ToString("X2");
                    return Result;
                case 1:
                    ARRAYlvh[1] = ARRAYlvl[1];
                    ARRAYlvh[0] = (byte)(((sum >> 8) & 0x30) | (ARRAYlvl[0] & 0x0F));
                    Result = "C" + ARRAYlvh[0].ToString("X2");
                    Result += ARRAYlvh[1].ToString("X2");
                    return Result;
                case 2:
                    ARRAYlvh[1] = ARRAYlvl[1];
                    ARRAYlvh[0] = (byte)(((sum >> 8) & 0x30) | (ARRAYlvl[0] & 0x0F));
                    Result = "B" + ARRAYlvh[0].ToString("X2");
                    Result += ARRAYlvh[1].ToString("X2");
                    return Result;
                case 3:
                    ARRAYlvh[1] = ARRAYlvl[1];
                    ARRAYlvh[0] = (byte)(((sum >> 8) & 0x30) | (ARRAYlvl[0] & 0x0F));
                    Result = "U" + ARRAYlvh[0].ToString("X2");
                    Result += ARRAYlvh[1].ToString("X2");
                    return Result;
                default: return "Value Err";
            }
        }
        /// <summary>
        /// Reverses Convert4To5: the leading letter P, C, B or U sets the top two bits of the first
        /// byte to 0x00, 0x40, 0x80 or 0xC0. Example: "U0123" gives 0x01 | 0xC0 = 0xC1, which is
        /// "C123".
        /// </summary>
        public static String Convert5To4(String getmsg)
        {
            String Result;
            getmsg = getmsg.Replace(" ", "");
            getmsg = getmsg.Replace(",", "");
            getmsg = getmsg.ToUpper();
            if (getmsg.Length != 5) return "Length Err";

            String mark = getmsg.Substring(0, 1);
            byte[] ARRAYholl = new byte[2];
            byte[] ARRAYholh = new byte[2];
            // The four hex digits are parsed before the letter is checked, so bad hex throws
            // FormatException even when the letter is unknown.
            ARRAYholl[0] = Convert.ToByte(getmsg.Substring(1, 2), 16);
            ARRAYholl[1] = Convert.ToByte(getmsg.Substring(3, 2), 16);
            // Only uppercase P, C, B and U are recognised after ToUpper, and any other letter
            // returns "Value Err". Because the bits are ORed in, top bits already set in the first
            // byte remain set.
            switch (mark)
            {
                case "P":
                    ARRAYholh[1] = ARRAYholl[1];
                    ARRAYholh[0] = (byte)(ARRAYholl[0] | 0x00);
                    Result = ARRAYholh[0].ToString("X2");
                    Result += ARRAYholh[1].ToString("X2");
                    return Result;
                case "C":
                    ARRAYholh[1] = ARRAYholl[1];
                    ARRAYholh[0] = (byte)(ARRAYholl[0] | 0x40);
                    Result = ARRAYholh[0].ToString("X2");
                    Result += ARRAYholh[1].ToString("X2");
                    return Result;
                case "B":
                    ARRAYholh[1] = ARRAYholl[1];
                    ARRAYholh[0] = (byte)(ARRAYholl[0] | 0x80);
                    Result = ARRAYholh[0].ToString("X2");
                    Result += ARRAYholh[1].ToString("X2");
                    return Result;
                case "U":
                    ARRAYholh[1] = ARRAYholl[1];
                    ARRAYholh[0] = (byte)(ARRAYholl[0] | 0xC0);
                    Result = ARRAYholh[0].ToString("X2");
                    Result += ARRAYholh[1].ToString("X2");
                    return Result;
                default: return "Value Err";
            }
        }
        #endregion
    }

    /// <summary>
    /// This is a result record for a hex request. galberaResult defaults to 0, and hexExpResult
    /// stays null until it is set.
    /// </summary>
    public class GALBERAHexaResult
    {

        private string messageField;

        private uint transactionIdField;

        private string hexaStringField;

        /// <summary>
        /// Each entry pairs a hexResponse string with an idResponse number, and the array is stored
        /// as given without copying.
        /// </summary>
        private GALBERAHexExpResult[] hexExpResultField;

        private int galberaResultField = 0;

        public int galberaResult
        {
            get
            {
                return this.galberaResultField;
            }
            set
            {
                this.galberaResultField = value;
            }
        }

        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        public uint transactionId
        {
            get
            {
                return this.transactionIdField;
            }
            set
            {
                this.transactionIdField = value;
            }
        }

        public string hexaString
        {
            get
            {
                return this.hexaStringField;
            }
            set
            {
                this.hexaStringField = value;
            }
        }

        public GALBERAHexExpResult[] hexExpResult
        {
            get
            {
                return this.hexExpResultField;
            }
            set
            {
                this.hexExpResultField = value;
            }
        }
    }

    /// <summary>
    /// Holds one response: a hex string together with an integer id, both stored and returned
    /// unchanged.
    /// </summary>
    public class GALBERAHexExpResult
    {
        private string hexResponseField;

        private int idResponseField;


        public string hexResponse
        {
            get
            {
                return this.hexResponseField;
            }
            set
            {
                this.hexResponseField = value;
            }
        }

        public int idResponse
        {
            get
            {
                return this.idResponseField;
            }
            set
            {
                this.idResponseField = value;
            }
        }
    }
    /// <summary>
    /// Carries only galberaResult, which defaults to 0, and message, without the transaction and
    /// hex fields of GALBERAHexaResult.
    /// </summary>
    public class GALBERAResult
    {
        private string messageField;

        private int galberaResultField = 0;

        public int galberaResult
        {
            get
            {
                return this.galberaResultField;
            }
            set
            {
                this.galberaResultField = value;
            }
        }

        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }
}
