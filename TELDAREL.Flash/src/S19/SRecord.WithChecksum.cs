using System;
using TELDAREL.Support.Endianness;
using System.Globalization;
using System.IO;
using System.Text;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.S19
{

    /// <summary>
    /// Stores an SRecord from and S19 text file 
    /// </summary>
    public abstract class SRecord
    {
        /// <summary>
        /// Stores the SRecord type.  This field is required for all record types.
        /// </summary>    
        protected SRecordType _type;

        /// <summary>
        /// Stores the record length. 
        /// This field is required for all record types.
        /// </summary>    
        protected byte _length;

        /// <summary>
        /// Stores the checksum value. 
        /// This filed is required for all record types.
        /// </summary>    
        protected byte _checksum;

        protected MemoryStream _stream;

        protected byte _calculatedChecksum;

        /// <summary>
        /// Type is an immutable property which stores the S-Record type.
        /// </summary>
        public SRecordType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Length is an immutable property which stores the length of the S-Record data portion including checksum byte.
        /// </summary>
        public byte Length
        {
            get { return _length; }
        }

        /// <summary>
        /// Checksum is an immutable property which stores 
        /// the S-Record data checksum byte including the length and type
        /// This filed is required for all record types.
        /// </summary>
        public byte Checksum
        {
            get { return _checksum; }
        }

        public abstract TeldarelResult Parse(byte[] charBytes);

        ///<summary>
        /// Defines the S0 header record type.
        ///</summary>
        public virtual bool IsHeaderRecord()
        {
            return false;
        }

        /// <summary>
        /// Defines the S1, S2 and S3 data record types.
        /// </summary>
        public virtual bool IsDataRecord()
        {
            return false;
        }

        /// <summary>
        /// Defines the S7, S8 and S9 termination record types.
        /// </summary>
        public virtual bool IsTerminationRecord()
        {
            return false;
        }

        /// <summary>
        /// Defines the RecordCountRecord (S5) type.
        /// </summary>
        public virtual bool IsRecordCountRecord()
        {
            return false;
        }

        #region Constructor

        /// <summary>
        /// Constructor. Initialise a Record instance by providing an ASCII text string. 
        /// </summary>
        /// <param name="srecord">ASCII text string conforming to S-Record format characteristics.</param>
        public SRecord(string srecord)
        {
            // Parse must run before CalculateChecksum, which overwrites the first two characters
            // of the same array. Parse runs from the base constructor, before any derived
            // constructor body.
            byte[] charBytes = ConvertASCIITextToBytes(srecord);
            Parse(charBytes);
            _calculatedChecksum = CalculateChecksum(charBytes);
        }

        protected byte[] ConvertASCIITextToBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
        #endregion

        protected byte CalculateChecksum(byte[] charBytes)
        {
            // The leading 'S' and type digit are not hex. Setting them to "00" lets the whole line
            // convert, and the sum below skips that first byte.
            charBytes[0] = (byte)'0';
            charBytes[1] = (byte)'0';
            var bytes = ConvertASCIICharsToBytes(charBytes);
            uint checkSum = 0;
            // The sum covers the count, address and data bytes but not the leading byte or the
            // trailing checksum byte. For "S1030000FC" the bytes are 00 03 00 00 FC, the sum is 3,
            // and the result is 0xFF - 3 = 0xFC.
            for (int i = 1; i < bytes.Length - 1; i++)
            {
                checkSum += bytes[i];
            }
            // The byte cast keeps the low eight bits, so a sum above 0xFF still yields the
            // complement of its low byte.
            return (byte)(0xFF - checkSum);
        }

        protected TeldarelResult GetType(EndianBinaryReader reader)
        {
            var result = new TeldarelResult();
            try
            {
                // The two characters are read big-endian, so "S1" becomes 0x5331, with 'S' high
                // and the digit low. SRecordType values have to match that encoding.
                _type = (SRecordType)reader.ReadUInt16();
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal, ExceptionNumber.XSRecordObtainingTypeException,
                    "Exception obtaining record Type", "");
            }
            return result;
        }

        protected TeldarelResult GetLength(EndianBinaryReader reader)
        {
            var result = new TeldarelResult();
            try
            {
                // Two hex characters give the byte count, e.g. "13" gives 0x13 = 19.
                _length = (byte)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal, ExceptionNumber.XSRecordObtainingTypeException,
                    "Exception obtaining record Length", "");
            }
            return result;
        }

        protected TeldarelResult GetChecksum(EndianBinaryReader reader)
        {
            var result = new TeldarelResult();
            try
            {
                _checksum = (byte)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal, ExceptionNumber.XSRecordObtainingTypeException,
                    "Exception obtaining record Checksum", "");
            }
            return result;
        }

        public static SRecord Create(string srecord)
        {
            // Types other than S0, S1-S3, S5 and S7-S9 give null, so callers must check the result
            // before use.
            var type = GetRecordType(srecord);
            switch (type)
            {
                case SRecordType.S0:
                    return new HeaderRecord(srecord);
                case SRecordType.S1:
                case SRecordType.S2:
                case SRecordType.S3:
                    return new DataRecord(srecord);
                case SRecordType.S5:
                    return new RecordCountRecord(srecord);
                case SRecordType.S7:
                case SRecordType.S8:
                case SRecordType.S9:
                    return new TerminatorRecord(srecord);
                default:
                    return null;
            }
        }

        protected byte[] ConvertASCIICharsToBytes(byte[] ascii)
        {
            // Characters are read in pairs, so the input must have an even length. An odd length
            // fails on its last character.
            byte[] data = new byte[(ascii.Length + 1) / 2];
            for (int j = 0, i = 0; i < ascii.Length; i += 2, j++)
            {
                byte[] strBytes = new byte[2];
                strBytes[0] = ascii[i];
                strBytes[1] = ascii[i + 1];
                data[j] = (byte)(ConvertASCIICharsToInt(strBytes));
            }

            return data;
        }

        protected uint ConvertASCIICharsToInt(byte[] bytes)
        {
            string someStr = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            // Only hex digits parse, with surrounding white space allowed. Anything else,
            // including a "0x" prefix, throws FormatException.
            return UInt32.Parse(someStr, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Checks the S-Record checksum.
        /// </summary>
        /// <returns>True if the checksum is correct.</returns>
        public bool IsChecksumValid()
        {
            // Both values are fixed at construction, so this reports only on the text the record
            // was built from.
            return _calculatedChecksum == _checksum;
        }

        private static SRecordType GetRecordType(string srecord)
        {
            byte[] charBytes = Encoding.UTF8.GetBytes(srecord);
            MemoryStream stream = new MemoryStream(charBytes);
            var reader = new EndianBinaryReader(EndianBitConverter.Big, stream);
            var type = (SRecordType)reader.ReadUInt16();
            return type;
        }
    }
}
