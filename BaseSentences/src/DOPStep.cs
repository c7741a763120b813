/*
 * Models a named, typed variable loaded from XML attributes, whose stored values are converted to
 * its VariableType on every assignment. DefaultValue, Value and Reset all go through SetValue,
 * which switches on Type, so Type needs to be set before any value is assigned; ImportXmlNode
 * keeps that order. The static helpers validate or convert loose input, mostly returning 0, false
 * or an empty string for null, DBNull or unparseable text rather than throwing. GetBytes encodes
 * the current value as a big-endian byte list, and SetResponse decodes a received byte list back
 * into Value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.ComponentModel;

namespace BaseSentences
{
    public class DOPStep
    {
        /// <summary>
        /// Starts as an empty string whatever the Type is. Like the current value below, nothing
        /// converts it until a setter or Reset runs.
        /// </summary>
        private object _DefaultValue = "";
        private string _Description = "";
        private string _Name = "";
        /// <summary>
        /// Defaults to INT, so a value assigned before Type is set is converted to int.
        /// </summary>
        private VariableType _Type = VariableType.INT;

        private object m_CurrentValue = string.Empty;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public object DefaultValue
        {
            get { return _DefaultValue; }
            // Storing a default also overwrites the current value, so assigning a default mid-run
            // discards the live value.
            set
            {
                SetValue(ref _DefaultValue, value);
                Value = _DefaultValue;
            }
        }

        public VariableType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public object Value
        {
            get
            {

                return m_CurrentValue;
            }
            set
            {
                // Every assignment is converted, so reading Value back gives the converted form.
                // For an INT variable, setting "12.7" reads back as 12.
                SetValue(ref m_CurrentValue, value);
            }
        }


        public DOPStep()
        {
        }
        /// <summary>
        /// parse xmlnodes to get the Name,Type,DefaultValue,Description.
        /// </summary>
        /// <param name="node">the xmlnode of parameter.</param>
        public void ImportXmlNode(XmlNode node)
        {
            	
            // Any exception is swallowed and leaves the fields set so far. For example, an unknown
            // Type string stops after Name, leaving Type, DefaultValue and Description as they
            // were.
            try
            {
                
                this.Name = CommonBaseSentences.LoadAttributeValue(node, "Name");
                // Type is parsed case-insensitively and assigned before DefaultValue, so the
                // default is converted under the new type.
                this.Type = (VariableType)Enum.Parse(typeof(VariableType), CommonBaseSentences.LoadAttributeValue(node, "Type"),true);
                this.DefaultValue = CommonBaseSentences.LoadAttributeValue(node, "DefaultValue");
                this.Description = ConvertToString(CommonBaseSentences.LoadAttributeValue(node, "Description"));
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// this function calculate the value.
        /// </summary>
        public void SetValue(ref object targetObject,object value)
        {
            // Numeric cases return 0 for text they cannot parse. FLOAT and DOUBLE both store a
            // double; ASCII, HEX and BCD store text; LIST stores the object as given. Types with
            // no case store ToString(), which throws on null.
            switch (Type)
            {
                case VariableType.UINT:
                    targetObject = ConvertToUInt32(value);
                    break;
                case VariableType.BOOL:
                    targetObject = ConvertToBool(value);
                    break;
                case VariableType.ASCII:
                    targetObject = ConvertToString(value);
                    break;
                case VariableType.HEX:
                    targetObject = ConvertToString(value);
                    break;
                case VariableType.BCD:
                    targetObject = ConvertToString(value);
                    break;
                case VariableType.INT:
                    targetObject = ConvertToInt32(value);
                    break;
                case VariableType.FLOAT:
                    targetObject = ConvertToDouble(value);
                    break;
                case VariableType.DOUBLE:
                    targetObject = ConvertToDouble(value);
                    break;
                case VariableType.LIST:
                    targetObject = value;
                    break;
                default:
                    targetObject = value.ToString();
                    break;
            }
        }

        /// <summary>
        /// Empty or blank text counts as valid. One leading "$" and then one leading "0x" are
        /// removed before parsing, so "0xFF" and "$FF" pass. More than eight hex digits overflow
        /// int and return false.
        /// </summary>
        public static bool IsHex(object o)
        {
            if (o == null) return false;
            if (Convert.IsDBNull(o)) return false;
            string hexText = o.ToString().Trim().ToLower();
            if (hexText.Length == 0)
            {
                return true;
            }

            if (hexText.StartsWith("$"))
            {
                hexText = hexText.Substring(1);
            }
            if (hexText.StartsWith("0x"))
            {
                hexText = hexText.Substring(2);
            }
            try
            {
                int.Parse(hexText, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IsInt16, IsInt32, IsInt64, IsDecimal and IsFloat treat blank text as valid and null as
        /// invalid, because null.ToString() throws and the catch falls through to false.
        /// </summary>
        public static bool IsInt16(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0) { return true; }
                short parsed = 0;
                return short.TryParse(o.ToString(), out parsed);
            }
            catch { }
            return false;
        }
        public static bool IsInt32(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0) { return true; }
                int parsed = 0;
                return int.TryParse(o.ToString(), out parsed);
            }
            catch { }
            return false;
        }
        public static bool IsInt64(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0) { return true; }
                Int64 parsed = Int64.MinValue;
                return Int64.TryParse(o.ToString(), out parsed);
            }
            catch { }
            return false;
        }
        public static bool IsDecimal(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0) { return true; }
                decimal parsed = 0;
                return decimal.TryParse(o.ToString(), out parsed);
            }
            catch { }
            return false;
        }
        public static bool IsFloat(object o)
        {
            try
            {
                if (o.ToString().Trim().Length == 0) { return true; }
                float parsed = 0;
                return float.TryParse(o.ToString(), out parsed);
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Null, DBNull and unparseable text all give 0. Parsing follows the current culture's
        /// number format.
        /// </summary>
        public static double ConvertToDouble(object oValue)
        {
            double returnValue = 0;
            if (Convert.IsDBNull(oValue)) { return returnValue; }
            if (oValue == null) { return returnValue; }
            bool suc = Double.TryParse(oValue.ToString(), out returnValue);

            if (!suc)
            {
                returnValue = 0;
            }
            return returnValue;
        }
        /// <summary>
        /// Same rules as ConvertToDouble. The integer converters below build on this one, so their
        /// text parsing follows it.
        /// </summary>
        public static decimal ConvertToDecimal(object oValue)
        {
            decimal returnValue = 0;
            if (Convert.IsDBNull(oValue)) { return returnValue; }
            if (oValue == null) { return returnValue; }
            bool suc = decimal.TryParse(oValue.ToString(), out returnValue);
            if (!suc)
            {
                returnValue = 0;
            }
            return returnValue;
        }
        /// <summary>
        /// ConvertToInt and ConvertToInt32 go through decimal. Fractions truncate toward zero, so
        /// "-2.9" gives -2, and values outside int range make the cast throw OverflowException.
        /// </summary>
        public static int ConvertToInt(object oValue)
        {
            int returnValue = (int)ConvertToDecimal(oValue);
            return returnValue;
        }
        public static Int16 ConvertToInt16(object oValue)
        {
            // Values outside Int16 range, such as 40000, make the decimal cast throw
            // OverflowException.
            Int16 returnValue = (Int16)ConvertToDecimal(oValue);
            return returnValue;
        }
        public static int ConvertToInt32(object oValue)
        {
            int returnValue = (int)ConvertToDecimal(oValue);
            return returnValue;

        }
        public static Int64 ConvertToInt64(object oValue)
        {
            Int64 returnValue = (Int64)ConvertToDecimal(oValue);
            return returnValue;
        }
        public static UInt16 ConvertToUInt16(object oValue)
        {
            // Keeps the low 16 bits, so 65537 gives 1. A negative whole value throws
            // OverflowException in the ulong cast.
            ulong lowBits = (0xFFFF) & (((ulong)ConvertToDecimal(oValue)));
            UInt16 returnValue = (UInt16)lowBits;
            return returnValue;
        }
        public static UInt32 ConvertToUInt32(object oValue)
        {
            // Worked example: 4294967297 becomes ulong 4294967297, and masking with 0xFFFFFFFF
            // leaves 1. Values of 2^64 or more, and -1 or below, throw in the ulong cast.
            ulong lowBits = (0xFFFFFFFF) & ((ulong)ConvertToDecimal(oValue));
            UInt32 returnValue = (UInt32)lowBits;
            return returnValue;
        }
        public static UInt64 ConvertToUInt64(object oValue)
        {
            // No masking here, so out-of-range input throws OverflowException.
            UInt64 returnValue = (UInt64)ConvertToDecimal(oValue);
            return returnValue;
        }
        public static string ConvertToString(object oValue)
        {
            string returnValue = "";
            if (Convert.IsDBNull(oValue)) { return returnValue; }
            if (oValue == null) { return returnValue; }
            returnValue = oValue.ToString();
            return returnValue;
        }
        /// <summary>
        /// Only "1" or "true" in any letter case give true. "0", "", null, "yes" and " 1" with a
        /// leading space all give false.
        /// </summary>
        public static bool ConvertToBool(object oValue)
        {
            string sValue = ConvertToString(oValue);
            if (sValue == "1" || sValue != null && sValue.ToUpper() == "TRUE")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static object ObjectToValue(Type type, object oValue)
        {
            // An enum value is first turned into its numeric text and then into an int, so it can
            // be converted to any numeric target.
            if (oValue != null && oValue.GetType().IsEnum)
            {
                oValue = DOPStep.ConvertToInt32(Enum.Format(oValue.GetType(), oValue, "d"));
            }
            // A Nullable target uses its underlying type, so int? with a null input yields 0
            // rather than null.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                type = type.GetGenericArguments()[0];
            }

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
            else if (type == typeof(Int64))
            {
                return ConvertToInt64(oValue);
            }
            else if (type == typeof(Int16))
            {
                return ConvertToInt16(oValue);
            }
            else if (type == typeof(uint))
            {
                return ConvertToUInt32(oValue);
            }
            else if (type == typeof(UInt64))
            {
                return ConvertToUInt64(oValue);
            }
            else if (type == typeof(UInt16))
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
                // Enum targets take the input as an int and wrap it. Enum.ToObject accepts numbers
                // that match no named member.
                return Enum.ToObject(type, ConvertToInt32(oValue));
            }
            // Targets with no branch get the input back unconverted.
            return oValue;
        }

        public static string objectToText(object oValue)
        {
            // Shorthand that uses an empty emptyStr and an empty format.
            return objectToText(oValue, "", "", "");
        }
        public static string objectToText(object oValue, string emptyStr, string format, string dateFormat)
        {
            string returnStr = "";
            // Null and DBNull give "" without using emptyStr.
            if (oValue == null || Convert.IsDBNull(oValue)) { return ""; }
            Type type = oValue.GetType();
            if (oValue != null && type.IsEnum)
            {
                returnStr = Enum.Format(oValue.GetType(), oValue, "d");
            }
            else
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    type = type.GetGenericArguments()[0];
                }
                if (type == typeof(decimal))
                {
                    // An empty format means "0.#", which rounds to one decimal place: 3.14 gives
                    // "3.1" and 2.0 gives "2".
                    if (format == "")
                    {
                        returnStr = ConvertToDecimal(oValue).ToString("0.#");
                    }
                    else
                    {
                        returnStr = ConvertToDecimal(oValue).ToString(format);
                    }
                }
                else if (type == typeof(double))
                {
                    if (format == "")
                    {
                        returnStr = ConvertToDouble(oValue).ToString("0.#");
                    }
                    else
                    {
                        returnStr = ConvertToDouble(oValue).ToString(format);
                    }



                }
                else if (type == typeof(int))
                {
                    // int ignores the format argument and always uses "0.#", which for whole
                    // numbers is plain digits.
                    returnStr = ConvertToInt32(oValue).ToString("0.#");
                }
                else if (type == typeof(Int64))
                {
                    if (format == "")
                    {
                        returnStr = ConvertToInt64(oValue).ToString("0.#");
                    }
                    else
                    {
                        returnStr = ConvertToInt64(oValue).ToString(format);
                    }
                }
                else if (type == typeof(Int16))
                {
                    if (format == "")
                    {
                        returnStr = ConvertToInt16(oValue).ToString("0.#");
                    }
                    else
                    {
                        returnStr = ConvertToInt16(oValue).ToString(format);
                    }
                }
                else if (type == typeof(string))
                {
                    returnStr = ConvertToString(oValue);
                    // Only an empty result is replaced by emptyStr; other strings pass through as
                    // they are.
                    if (returnStr.Length == 0)
                    {
                        returnStr = emptyStr;
                    }
                }
                else if (type == typeof(uint))
                {

                    if (format == "")
                    {
                        // uint, UInt16 and UInt64 each go through their matching unsigned
                        // conversion.
                        returnStr = ConvertToUInt32(oValue).ToString("0");
                    }
                    else
                    {
                        returnStr = ConvertToUInt32(oValue).ToString(format);
                    }
                }

                else if (type == typeof(UInt16))
                {
                    if (format == "")
                    {
                        returnStr = ConvertToUInt16(oValue).ToString("0");
                    }
                    else
                    {
                        returnStr = ConvertToUInt16(oValue).ToString(format);
                    }
                }
                else if (type == typeof(UInt64))
                {
                    if (format == "")
                    {
                        returnStr = ConvertToUInt64(oValue).ToString("0");
                    }
                    else
                    {
                        returnStr = ConvertToUInt64(oValue).ToString(format);
                    }
                }
                else if (oValue != null && type.IsEnum)
                {
                    returnStr = Enum.Format(oValue.GetType(), oValue, "d");
                }
                else if (type == typeof(string))
                {
                    returnStr = ConvertToString(oValue);
                    if (returnStr.Length == 0)
                    {
                        returnStr = emptyStr;
                    }

                }
            }
            // Types with no branch, such as bool or DateTime, leave the result as "".
            return returnStr;
        }




        /// <summary>
        /// Encodes Value big-endian with no leading zeros beyond a negative INT's sign byte. Zero gives an empty list, and 258 gives
        /// {0x01, 0x02}. Types without a case here, such as FLOAT, DOUBLE and LIST, also give an
        /// empty list.
        /// </summary>
        public virtual List<byte> GetBytes()
        {
            List<byte> returnList = new List<byte>();

            switch (Type)
            {
                case VariableType.UINT:
                    {
                        uint number = 0;
                        // A failed parse leaves 0, which gives an empty list. Dividing by 0x100
                        // removes bytes from the low end, and each is inserted at the front.
                        uint.TryParse(Value.ToString(), out number);
                        while (number != 0)
                        {
                            byte lowByte = (byte)(number % 0x100);
                            returnList.Insert(0, lowByte);
                            number = number / 0x100;
                        }
                        break;
                    }
                case VariableType.BOOL:
                    {
                        // Every '0' character is removed first, so "0", "00" and "" give 0x00.
                        // "False" gives 0x00 by name. Anything else, such as "10" or "True", gives
                        // 0xFF.
                        string withoutZeros = Value.ToString().Trim().Replace("0", "");
                        if (withoutZeros.Length == 0 || withoutZeros.ToUpper() == "FALSE")
                        {
                            returnList.Add(0);
                        }
                        else
                        {
                            returnList.Add(0xff);
                        }
                        break;
                    }
                case VariableType.ASCII:
                    {
                        string text = Value.ToString();
                        for (int index = 0; index < text.Length; index++)
                        {
                            // Casting a char to byte keeps only its low 8 bits, so characters
                            // above U+00FF lose their high byte.
                            byte charByte = (byte)text[index];
                            returnList.Add(charByte);
                        }
                        break;
                    }
                case VariableType.HEX:
                case VariableType.BCD:
                    {
                        string hexText = Value.ToString();
                        // An odd length gets a leading zero so that pairs line up from the right:
                        // "ABC" becomes 0x0A 0xBC. A pair that is not hex becomes 0x00.
                        if (hexText.Length % 2 == 1)
                        {
                            hexText = "0" + hexText;
                        }
                        for (int index = 0; index < hexText.Length / 2; index++)
                        {
                            string hexPair = hexText.Substring(index * 2, 2);
                            byte pairByte = 0;
                            byte.TryParse(hexPair, System.Globalization.NumberStyles.HexNumber, null, out pairByte);
                            returnList.Add(pairByte);
                        }

                        break;
                    }
                case VariableType.INT:
                    {
                        int number = 0;
                        int.TryParse(Value.ToString(), out number);
                        // Negative numbers form two's complement with a sign byte added when
                        // needed; positive numbers keep their bytes without a leading zero.
                        while (number != 0 && number != -1)
                        {
                            byte lowByte = (byte)(number & 0xFF);
                            returnList.Insert(0, lowByte);
                            number = number >> 8;
                        }
                        // Worked example: for -256, the loop stores 0x00, shifts to -1 and stops.
                        // That byte's top bit is clear, so 0xFF is prepended, giving {0xFF, 0x00}.
                        // For -1 the loop never runs and the list becomes {0xFF}.
                        if (number == -1 && (returnList.Count == 0 || (returnList[0] & 0x80) == 0))
                        {
                            returnList.Insert(0, 0xff);
                        }

                        break;
                    }
            }
            return returnList;
        }


        internal virtual void SetResponse(List<byte> valueArray)
        {
            // Decodes according to Type. FLOAT, DOUBLE and other types without a case leave Value
            // unchanged.
            switch (Type)
            {
                case VariableType.UINT:
                    {
                        // Bytes are read big-endian through hex text: {0x01, 0x02} gives "0102",
                        // which is 258. An empty list or more than four bytes fails the parse and
                        // stores 0.
                        string hexText = string.Empty;
                        foreach (byte b in valueArray)
                        {
                            hexText += b.ToString("X2");
                        }
                        uint number = 0;
                        uint.TryParse(hexText, System.Globalization.NumberStyles.HexNumber, null, out number);

                        Value = number;
                        break;
                    }
                case VariableType.BOOL:
                    {
                        // Any non-zero byte means true; an empty list gives false.
                        foreach (byte b in valueArray)
                        {
                            if (b != 0)
                            {
                                Value = true;
                                return;
                            }
                        }
                        Value = false;
                        break;
                    }
                case VariableType.ASCII:
                    {
                        StringBuilder stb = new StringBuilder();
                        foreach (byte b in valueArray)
                        {
                            // Each byte maps to the char with the same code, the reverse of the
                            // ASCII case in GetBytes.
                            stb.Append((char)b);
                        }
                        Value = stb.ToString();
                        break;
                    }
                case VariableType.HEX:
                case VariableType.BCD:
                    {
                        StringBuilder stb = new StringBuilder();
                        foreach (byte b in valueArray)
                        {
                            // Writes uppercase two-digit pairs, so {0x0A, 0xBC} gives "0ABC". A
                            // leading zero added by GetBytes is kept.
                            stb.Append(b.ToString("X2"));
                        }
                        Value = stb.ToString();
                        break;
                    }
                case VariableType.INT:
                    {
                        string hexText = string.Empty;
                        List<byte> paddedBytes = new List<byte>(valueArray);
                        if (paddedBytes.Count > 0)
                        {
                            // Pads to four bytes by repeating the sign of the first byte, so
                            // {0xFF, 0x00} becomes FF FF FF 00, which hex parsing reads as -256.
                            // An empty list stays empty and yields 0.
                            while (paddedBytes.Count < 4)
                            {
                                if ((paddedBytes[0] & 0x80) != 0)
                                {
                                    paddedBytes.Insert(0, 0xff);
                                }
                                else
                                {
                                    paddedBytes.Insert(0, 0x00);
                                }
                            }
                        }
                        foreach (byte b in paddedBytes)
                        {
                            hexText += b.ToString("X2");
                        }

                        int number = 0;
                        int.TryParse(hexText, System.Globalization.NumberStyles.HexNumber, null, out number);

                        Value = number;
                        break;
                    }
                case VariableType.LIST:
                    {
                        StringBuilder stb = new StringBuilder();
                        foreach (byte b in valueArray)
                        {
                            stb.Append((char)b);
                        }
                        // Each response appends to the List<string> already held in Value,
                        // creating the list on first use, so successive responses accumulate
                        // instead of replacing each other. The setter stores a LIST value as
                        // given, so the list placed in Value is the one that gets appended to.
                        List<string> list = Value as List<string>;
                        if (list == null)
                        {
                            list = new List<string>();
                            Value = list;
                        }
                        list.Add(stb.ToString());
                        break;
                    }
            }
        }
        /// <summary>
        /// Converting the default again matters when Type changed after the default was stored. A
        /// default "7" set under ASCII becomes int 7 after a switch to INT.
        /// </summary>
        internal void Reset()
        {
            // Runs the stored default through SetValue again and copies it into Value.
            SetValue(ref this._DefaultValue, this.DefaultValue);
            Value = this._DefaultValue;
        }

    }
}
