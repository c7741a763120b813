/*
 * Describes one Mode 02 PID read from the XML configuration and decodes reply bytes into a display
 * value. LoadXml validates the definition and fills it in. SetValue cuts the field out of the data
 * bytes with GetBigFormatedArray, formats it by ValueType into CurrentValue, and looks up
 * CurrentValueDesResourceID among the ValueTable entries. Each ValueTable holds one
 * Value/ResourseID pair used by those lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;


namespace GALBERA.VDS.Bussiness.OBD
{
    /// <summary>
    /// Parameter type
    ///  ASCII,BCD,Hex,Bool,Unsigned(默认值), Signed
    /// </summary>
    public enum ParameterType
    {
        ASCII = 1,
        BCD = 2,
        Hex = 3,
        Bool = 4,
        /// <summary>
        /// This is the fallback for any ValueType text LoadXml does not recognise, and the default
        /// case in SetValue.
        /// </summary>
        unsigned = 5,
        signed = 6
    }
    public class PIDParameter
    {
        private uint _PID;
        public uint PID { get { return _PID; } }
        private string _Name = string.Empty;
        public string Name { get { return _Name; } }
        private string _UnitResourceID = string.Empty;
        public string UnitResourceID { get { return _UnitResourceID; } }
        private string _ResourseID = string.Empty;
        public string ResourseID { get { return _ResourseID; } }
        /// <summary>
        /// This is the 1-based index of the field's first data byte, counted after the three header
        /// bytes that Mode02.SetPIDValue strips. LoadXml rejects 0.
        /// </summary>
        private uint _ByteStart = 1;
        public uint ByteStart { get { return _ByteStart; } }
        /// <summary>
        /// This is the position, 0 to 7, of the field's least significant bit within the last byte
        /// the field spans; the field's other bits sit above it.
        /// </summary>
        private uint _BitStart;
        public uint BitStart { get { return _BitStart; } }
        private uint _BitLength;
        public uint BitLength { get { return _BitLength; } }
        private float _Scale;
        public float Scale { get { return _Scale; } }
        private float _Offset;
        public float Offset { get { return _Offset; } }
        private ParameterType _ValueType = ParameterType.unsigned;
        public ParameterType ValueType { get { return _ValueType; } }
        private List<ValueTable> _ValueEnums = new List<ValueTable>();
        public List<ValueTable> ValueEnums { get { return _ValueEnums; } }
        /// <summary>
        /// CurrentValue stays empty until SetValue decodes a reply. Unsigned and signed decoding
        /// leave it unchanged for fields of zero or more than four bytes.
        /// </summary>
        protected string _CurrentValue = string.Empty;
        public string CurrentValue { get { return _CurrentValue; } }
        protected string _Range = string.Empty;
        public string Range { get { return _Range; } }
        protected string _CurrentValueDesResourceID = string.Empty;
        public string CurrentValueDesResourceID { get { return _CurrentValueDesResourceID; } }
        /// <summary>
        /// The copy gets a new list, but the ValueTable objects in it are the same instances as the
        /// source's.
        /// </summary>
        public PIDParameter Copy()
        {
            PIDParameter returnParameter = new PIDParameter();
            returnParameter._PID = this.PID;
            returnParameter._Name = _Name;
            returnParameter._ResourseID = _ResourseID;
            returnParameter._ByteStart = _ByteStart;
            returnParameter._BitStart = _BitStart;
            returnParameter._BitLength = _BitLength;
            returnParameter._ValueType = _ValueType;
            returnParameter._ValueEnums.AddRange(_ValueEnums);
            returnParameter._CurrentValue = _CurrentValue;
            returnParameter._Offset = _Offset;
            returnParameter._Scale = _Scale;
            returnParameter._UnitResourceID = _UnitResourceID;
            return returnParameter;
        }
        internal bool LoadXml(XmlNode node)
        {
            _Name = Utility.LoadAttributeValue(node, "Name");
            _ResourseID = Utility.LoadAttributeValue(node, "NameResourseID");
            _UnitResourceID = Utility.LoadAttributeValue(node, "UnitResourceID");
            _Range = Utility.LoadAttributeValue(node, "Range");
            // NameResourseID is required. Name, UnitResourceID and Range may be missing, in which
            // case they become empty strings.
            if (string.IsNullOrEmpty(_ResourseID))
            {
                return false;
            }
            if (!Utility.ConvertHexToUInt(Utility.LoadAttributeValue(node, "PID"), ref _PID))
            {
                return false;
            }
            // Scale and Offset are required, because a missing attribute is read as an empty
            // string, which float.TryParse rejects.
            if (!Utility.ConvertToFloat(Utility.LoadAttributeValue(node, "Scale"), ref _Scale))
            {
                return false;
            }
            if (!Utility.ConvertToFloat(Utility.LoadAttributeValue(node, "Offset"), ref _Offset))
            {
                return false;
            }
            // The PID must fit in one byte, since requests send it as a single byte.
            if (_PID > 0xFF)
            {
                return false;
            }
            if (!Utility.ConvertToUInt(Utility.LoadAttributeValue(node, "ByteStart"), ref _ByteStart))
            {
                return false;
            }
            if (!Utility.ConvertToUInt(Utility.LoadAttributeValue(node, "BitLength"), ref _BitLength))
            {
                return false;
            }
            if (!Utility.ConvertToUInt(Utility.LoadAttributeValue(node, "BitStart"), ref _BitStart))
            {
                return false;
            }
            // A BitStart above 7 would fall outside a byte. A ByteStart of 0 would underflow the
            // unsigned 0-based offset in GetBigFormatedArray.
            if (_BitStart > 7 || _ByteStart == 0)
            {
                return false;
            }
            // Matching ignores case and spaces, so "Signed" and "SIGNED" both give signed; unknown
            // or missing text gives unsigned.
            string parameterType = Utility.LoadAttributeValue(node, "ValueType").ToLower().Replace(" ", "");
            if (parameterType == "ascii")
            {
                _ValueType = ParameterType.ASCII;
            }
            else if (parameterType == "bcd")
            {
                _ValueType = ParameterType.BCD;
            }
            else if (parameterType == "bool")
            {
                _ValueType = ParameterType.Bool;
            }
            else if (parameterType == "hex")
            {
                _ValueType = ParameterType.Hex;
            }
            else if (parameterType == "signed")
            {
                _ValueType = ParameterType.signed;
            }
            else
            {
                _ValueType = ParameterType.unsigned;
            }
            XmlNodeList valueTable = node.SelectNodes("ValueTable");
            // ValueTable.LoadXml always succeeds, so every ValueTable child is added, even one
            // with missing attributes.
            foreach (XmlNode item in valueTable)
            {
                ValueTable valueEnum = new ValueTable();
                if (valueEnum.LoadXml(item))
                {
                    this.ValueEnums.Add(valueEnum);
                }
            }
            return true;

        }
        internal void SetValue(List<byte> PIDValue)
        {
            // The field is extracted first, so each formatter sees only its ceil(BitLength/8)
            // bytes, most significant first.
            byte[] dataBytes; GetBigFormatedArray(PIDValue.ToArray(), out dataBytes);
            List<byte> fieldBytes = new List<byte>();
            fieldBytes.AddRange(dataBytes);
            switch (_ValueType)
            {
                case ParameterType.ASCII:
                    SetASCIIValue(fieldBytes);
                    break;
                case ParameterType.Bool:
                    SetBoolValue(fieldBytes);
                    break;
                case ParameterType.BCD:
                // BCD and Hex share one formatter that shows the bytes as hex digits, so BCD bytes
                // 0x12 0x34 read "1234".
                case ParameterType.Hex:
                    SetHexValue(fieldBytes);
                    break;
                case ParameterType.signed:
                    SetSignedValue(fieldBytes);
                    break;
                default:
                    SetUnsignedValue(fieldBytes);
                    break;
            }
        }
        private void SetASCIIValue(List<byte> valueArray)
        {
            StringBuilder asciiText = new StringBuilder();
            foreach (byte item in valueArray)
            {
                // Each byte becomes the char with the same code, 0 to 255.
                asciiText.Append((char)item);
            }
            _CurrentValue = asciiText.ToString();
            _CurrentValueDesResourceID = string.Empty;
            // The description ID comes from the first ValueTable entry whose Value matches
            // exactly, case included. With no match it stays empty.
            foreach (ValueTable item in ValueEnums)
            {
                if (item.Value == _CurrentValue)
                {
                    _CurrentValueDesResourceID = item.ResourseID;
                    break;
                }
            }
        }
        private void SetBoolValue(List<byte> valueArray)
        {

            _CurrentValue = "0";
            _CurrentValueDesResourceID = string.Empty;
            foreach (byte item in valueArray)
            {
                // Any non-zero byte gives "1"; all-zero or empty input leaves "0".
                if (item != 0x00)
                {
                    _CurrentValue = "1";
                    break;
                }
            }
            foreach (ValueTable item in ValueEnums)
            {
                if (item.Value == _CurrentValue)
                {
                    _CurrentValueDesResourceID = item.ResourseID;
                    break;
                }
            }
        }
        private void SetHexValue(List<byte> valueArray)
        {
            StringBuilder hexText = new StringBuilder();
            foreach (byte item in valueArray)
            {
                // For example, bytes 0x0A 0xFF become "0AFF".
                hexText.Append(item.ToString("X2"));
            }
            _CurrentValue = hexText.ToString();
            _CurrentValueDesResourceID = string.Empty;
            foreach (ValueTable item in ValueEnums)
            {
                if (item.Value == _CurrentValue)
                {
                    _CurrentValueDesResourceID = item.ResourseID;
                    break;
                }
            }
        }

        private void SetUnsignedValue(List<byte> valueArray)
        {
            // Only widths of 1 to 4 bytes are decoded, because ConvertHexStrToFloat parses at most
            // a 32-bit value. Otherwise CurrentValue keeps its previous text.
            if (valueArray.Count > 4 || valueArray.Count == 0)
            {
                return;
            }
            string rawHex = string.Empty;
            foreach (byte item in valueArray)
            {
                rawHex += item.ToString("X2");
            }
            float hexValue = 0;
            if (Utility.ConvertHexStrToFloat(rawHex, ref hexValue))
            {
                // For example, bytes 0x1A 0xF8 give 6904, and with Scale 0.25 and Offset 0 the
                // value is 1726.
                hexValue = hexValue * Scale + Offset;
                _CurrentValueDesResourceID = string.Empty;
                _CurrentValue = hexValue.ToString();
                foreach (ValueTable item in ValueEnums)
                {
                    float tableValue = 0;
                    if (Utility.ConvertToFloat(item.Value, ref tableValue))
                    {
                        // Table values are parsed as floats and compared exactly against the
                        // scaled result, so an entry must equal the value after Scale and Offset
                        // are applied.
                        if (tableValue == hexValue)
                        {
                            _CurrentValueDesResourceID = item.ResourseID;
                            break;
                        }
                    }
                }
            }
        }
        private void SetSignedValue(List<byte> valueArray)
        {
            if (valueArray.Count > 4 || valueArray.Count == 0)
            {
                return;
            }
            bool isMinus = false;
            // The top bit of the field, held in the first byte, is the two's complement sign bit.
            int signBit = (int)((_BitLength - 1) % 8);
            // For example, BitLength 12 gives signBit 3, the top bit of the 4-bit first byte, and
            // BitLength 16 gives 7.
            if ((valueArray[0] & (1 << signBit)) != 0)
            {
                isMinus = true;
            }
            List<byte> magnitudeBytes = new List<byte>();
            if (isMinus)//1.翻转成反码 2.末位加1 3.前面加-号
            {
                for (int i = 0; i < valueArray.Count; i++)
                {
                    // The first byte's mask covers only the field's bits, so the zero bits above
                    // the field stay zero after inversion. For example, signBit 3 gives mask 0x0F.
                    byte mask = (i == 0) ? (byte)((1 << (signBit + 1)) - 1) : (byte)0xFF;
                    byte invertedByte = (byte)(valueArray[i] ^ mask);
                    magnitudeBytes.Add(invertedByte);
                }
            }
            else
            {
                magnitudeBytes.AddRange(valueArray);
            }

            string rawHex = string.Empty;
            foreach (byte item in magnitudeBytes)
            {
                rawHex += item.ToString("X2");
            }
            float hexValue = 0;
            if (Utility.ConvertHexStrToFloat(rawHex, ref hexValue))
            {
                if (isMinus)
                {
                    // Worked case: 12-bit bytes 0x0F 0xFE invert to 0x00 0x01, which is 1. Adding
                    // 1 gives 2, and negating gives -2, which matches 0xFFE in two's complement.
                    hexValue = hexValue + 1;
                    hexValue = hexValue * -1;
                }
                hexValue = hexValue * Scale + Offset;
                _CurrentValueDesResourceID = string.Empty;
                _CurrentValue = hexValue.ToString();
                foreach (ValueTable item in ValueEnums)
                {
                    float tableValue = 0;
                    if (Utility.ConvertToFloat(item.Value, ref tableValue))
                    {
                        if (tableValue == hexValue)
                        {
                            _CurrentValueDesResourceID = item.ResourseID;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Copies the bit field into a new buffer of ceil(BitLength/8) bytes, most significant
        /// first and right-aligned. It walks the input bytes the field spans from last to first,
        /// shifts each right by BitStart and fills the vacated high bits from the preceding byte.
        /// It stops once BitLength bits are placed. Example: ByteStart 1, BitStart 4 and BitLength
        /// 12 on 0xAB 0xCD give 0x0A 0xBC, the value 0xABC.
        /// </summary>
        protected void GetBigFormatedArray(byte[] InData, out byte[] pDataBuffer)
        {
            uint byte_ofs = _ByteStart - 1;
            int dBitLength = (int)_BitLength;
            int nCplNr = (int)(_BitLength + 7) / 8;
            // This counts the input bytes the field touches. It can be one more than nCplNr when
            // BitStart is non-zero; for example, BitLength 8 with BitStart 4 spans 2 bytes.
            int nNumBytes = (int)(_BitLength + _BitStart + 7) / 8;
            int dBitOffset_HighestByte = (int)_BitStart;
            int dBitsInLowerByte = 8 - dBitOffset_HighestByte;

            pDataBuffer = new byte[nCplNr];
            int Index = nCplNr - 1;

            for (int n = nNumBytes - 1; n >= 0; n--)
            {
                // Input bytes beyond the reply are skipped. Index only moves for bytes that are
                // read, so unfilled buffer bytes stay zero.
                if ((byte_ofs + (uint)(n)) < InData.Length)
                {
                    int fieldByte = InData[(int)(byte_ofs + (uint)(n))];
                    fieldByte = (fieldByte >> dBitOffset_HighestByte);
                    if (dBitsInLowerByte < dBitLength)
                    {
                        int nBitsInNextByte = dBitLength - dBitsInLowerByte;
                        // The remaining bits all fit in the preceding byte's low BitStart bits, so
                        // they are masked in and this output byte is the last one.
                        if (dBitOffset_HighestByte >= nBitsInNextByte)
                        {
                            //last high byte reached
                            int precedingByte = (byte_ofs + (uint)(n)) > 0 ? InData[(int)(byte_ofs + (uint)(n) - 1)] : 0;
                            precedingByte = (precedingByte & ((1 << nBitsInNextByte) - 1));

                            fieldByte += (byte)(precedingByte << dBitsInLowerByte);

                            dBitLength = 0;
                            pDataBuffer[Index] = (byte)(fieldByte);
                            break;
                        }
                        else
                        {

                            // With BitStart 0 the byte is taken whole and nothing comes from the
                            // preceding byte. Otherwise the byte cast keeps only the preceding
                            // byte's low BitStart bits, placed in the top positions.
                            if (dBitOffset_HighestByte != 0 && (byte_ofs + (uint)(n)) > 0)
                            {
                                int precedingByte = InData[(int)(byte_ofs + (uint)(n) - 1)];

                                fieldByte += (byte)(precedingByte << dBitsInLowerByte);
                            }

                            dBitLength -= 8;
                            pDataBuffer[Index] = (byte)(fieldByte);
                        }

                    }
                    else //(dBitsInLowerByte >= dBitLength)
                    {
                        // The field's top bits all lie in this byte, so the bits above the
                        // remaining length are masked off. For example, BitStart 4 and BitLength 4
                        // on 0xAB give 0x0A.
                        int cDataHigh = dBitLength;
                        fieldByte = ((fieldByte & ((1 << cDataHigh) - 1)));
                        dBitLength = 0;
                        pDataBuffer[Index] = (byte)(fieldByte);
                        break;
                    }
                    Index--;
                }
            }
        }
        
    }
    public class ValueTable
    {
        private string _Value = string.Empty;
        public string Value { get { return _Value; } }
        private string _ResourseID = string.Empty;
        public string ResourseID { get { return _ResourseID; } }
        /// <summary>
        /// Always returns true. Missing Value or ResourseID attributes become empty strings.
        /// </summary>
        internal bool LoadXml(XmlNode valueTableNode)
        {
            _Value = Utility.LoadAttributeValue(valueTableNode, "Value");
            _ResourseID = Utility.LoadAttributeValue(valueTableNode, "ResourseID");
            return true;
        }

    }
}
