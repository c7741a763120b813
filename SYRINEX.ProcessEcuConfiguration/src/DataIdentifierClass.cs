/*
 * Holds one data identifier entry of an ECU: number, indication, length, write delay and value
 * bytes, plus a selection flag. SetValue fills it from a DataIdentifierStruct, and ConvertToStruct
 * turns it back into one. DidLength fixes how many value bytes both conversions carry, so it must
 * be set before the bytes are copied. Clone gives an independent copy. ToString and DidStringValue
 * show the bytes as lowercase hex, and the DidStringValue setter parses hex text back into bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class DataIdentifierClass
    {
        public string EcuName = string.Empty;
        public string DidName;
        public UInt32 DidNo;
        public UInt32 DidIndication;
        public UInt32 DidLength;
        public UInt32 WriteDelayTime;
        public List<byte> DidValues = new List<byte>();

        /// <summary>
        /// Public backing field for Select, so it can be read or written directly as well as
        /// through the property.
        /// </summary>
        public bool _Select = false;
        public bool Select
        {
            get
            {
                return _Select;
            }
            set
            {
                _Select = value;
            }
        }

        /// <summary>
        /// Fields are copied before SetDidValue runs because SetDidValue reads DidLength to decide
        /// how many bytes to keep.
        /// </summary>
        internal void SetValue(DataIdentifierStruct inputValue, string ECUName)
        {
            EcuName = ECUName;
            DidName = inputValue.DidName;
            DidNo = inputValue.DidNo;
            DidIndication = inputValue.DidIndication;
            DidLength = inputValue.DidLength;
            WriteDelayTime = inputValue.WriteDelayTime;
            SetDidValue(inputValue.Value);
        }
        /// <summary>
        /// Makes DidValues exactly DidLength bytes long, cutting off extra input and padding with
        /// zeros. For example, DidLength 4 with input {0x12,0x34} gives 12 34 00 00, and six input
        /// bytes keep only the first four.
        /// </summary>
        public void SetDidValue(byte[] inputValue)
        {
            DidValues.Clear();
            for (int i = 0; i < DidLength; i++)
            {
                if (i < inputValue.Length)
                    DidValues.Add(inputValue[i]);
                else
                    DidValues.Add(0);
            }
        }
        /// <summary>
        /// The output always gets a 253-byte buffer, and only its first DidLength bytes are
        /// written, so DidLength must not exceed 253. If DidValues is shorter than DidLength, the
        /// remaining positions are filled with zeros.
        /// </summary>
        internal DataIdentifierStruct ConvertToStruct()
        {
            DataIdentifierStruct outputValue = new DataIdentifierStruct();
            outputValue.Value = new byte[253];
            outputValue.DidLength = DidLength;
            outputValue.DidIndication = DidIndication;
            outputValue.DidName = DidName;
            outputValue.DidNo = DidNo;
            outputValue.WriteDelayTime = WriteDelayTime;

            for (int i = 0; i < DidLength; i++)
            {
                if (i < DidValues.Count)
                    outputValue.Value[i] = DidValues[i];
                else
                    outputValue.Value[i] = 0;
            }
            return outputValue;
        }
        /// <summary>
        /// DidValues is copied into the clone's own list, so changing one object's bytes does not
        /// affect the other.
        /// </summary>
        internal DataIdentifierClass Clone()
        {
            DataIdentifierClass outputValue = new DataIdentifierClass();
            outputValue.EcuName = this.EcuName;
            outputValue.DidName = this.DidName;
            outputValue.DidNo = this.DidNo;
            outputValue.DidIndication = this.DidIndication;
            outputValue.DidLength = this.DidLength;
            outputValue.WriteDelayTime = this.WriteDelayTime;
            outputValue.Select = this.Select;
            outputValue.DidValues.AddRange(DidValues);
            return outputValue;
        }
        /// <summary>
        /// Example: DidNo 0x1A2 with bytes {0x0A,0xFF} gives "1A2:0aff". With an EcuName it gives
        /// the name, three spaces, then "1A2:0aff".
        /// </summary>
        public override string ToString()
        {
            string strValue = string.Empty;
            foreach (var b in DidValues)
            {
                strValue += b.ToString("x2");
            }
            if (string.IsNullOrEmpty(EcuName))
            {
                return this.DidNo.ToString("X") + ":" + strValue;
            }
            else
            {
                return EcuName + "   " + this.DidNo.ToString("X") + ":" + strValue;
            }
        }

        public string DidStringValue
        {
            get
            {
                string outputValue = string.Empty;
                foreach (var b in DidValues)
                {
                    outputValue += b.ToString("x2");
                }
                return outputValue;
            }
            // The parsed byte count follows the text, not DidLength, so it may differ from
            // DidLength until SetDidValue or ConvertToStruct pads or cuts it.
            set
            {
                DidValues.Clear();
                string inputValue = value.Replace(" ", "");
                // A leading zero is added to odd-length text, so "ABC" becomes "0ABC" and yields
                // {0x0A,0xBC}.
                if (inputValue.Length % 2 != 0)
                {
                    inputValue = "0" + inputValue;
                }
                for (int i = 0; i < inputValue.Length; i += 2)
                {
                    string strValue = inputValue.Substring(i, 2);
                    byte byteValue = 0;
                    // If a pair is not valid hex, for example "1G", TryParse leaves the byte at 0
                    // and parsing continues.
                    byte.TryParse(strValue, System.Globalization.NumberStyles.HexNumber, null, out byteValue);
                    DidValues.Add(byteValue);
                }
            }

        }
    }
}
