using System;
using System.Text;
using TELDAREL.Support.Endianness;
using System.IO;
using TELDAREL.Messaging.Results;


namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// Contains an S19 record
    /// </summary>
    public class SRecord
    {
        /// <summary>
        /// Base for all S-record types; the constructor lower-cases the text and calls the virtual
        /// Parse, which subclasses override.
        /// </summary>
        protected MemoryStream _stream;
        protected uint _chkSum;
        protected SRecordType _type;

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public SRecordType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SRecord"/> class.
        /// </summary>
        /// <param name="srecord">The srecord.</param>
        public SRecord(string srecord)
        {

            // make sure that the string is overated by '\n'
            srecord = srecord.Trim();

            // get a list of chars and convert them to bytes...
            char[] chars = srecord.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                // Lower-casing makes the hex digits and the leading 's' consistent for the byte
                // reader.
                chars[i] = Char.Parse(chars[i].ToString().ToLower());
            }
            byte[] charBytes = Array.ConvertAll(chars, delegate(char value) { return (byte)value; });
            

            // Virtual call from a base constructor: the override runs before subclass constructor
            // bodies, and its result is discarded.
            Parse(charBytes);
        }

        #region Overridable Properties Methods

        /// <summary>
        /// Parses the specified char bytes.
        /// </summary>
        /// <param name="charBytes">The char bytes.</param>
        /// <returns></returns>
        public virtual TeldarelResult Parse(byte[] charBytes)
        {
            TeldarelResult result = new TeldarelResult();

            // familiarization
            _stream = new MemoryStream(charBytes);
            // Big-endian reader over the character bytes; values come from reading characters, not
            // binary words.
            EndianBinaryReader byteReader = new EndianBinaryReader(EndianBitConverter.Big, _stream);

            // get the SRecord type
            result = GetType(byteReader);

            if (!result.ErrorOccurred)
            {
                // get the Bytes Count and Address sections
                result = GetLength(byteReader);
            }
            return result;

        }

        /// <summary>
        /// Determines whether this instance is data record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is data record; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsDataRecord()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this instance is header record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is header record; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsHeaderRecord()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this instance is record count record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is record count record; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsRecordCountRecord()
        {
            return false;
        }

        /// <summary>
        /// Determines whether this instance is termination record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is termination record; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsTerminationRecord()
        {
            return false;
        }
        #endregion

        #region Protected Methods

        // Converts a two-character ascii char array to a byte value (uint).
        // byte[S,T] - S - byte 1 - Most significant
        //             T - byte 2 - Least significant
        //
        // e.g. 0x30 0x30 = 0x00
        //      0x35 0x31 = 0x51 
        // Method scalable to 3-byte, 4-byte, n-byte values...
        //
        // the byte array is converted back to a string, and converted using the default
        // hex conversion (HexNumber)
        protected static uint ConvertASCIICharsToInt(byte[] bytes)
        {
            // The bytes are read back as text and parsed as hex. Example: '5','1' becomes "51",
            // which is 0x51.
            string hexText = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            return UInt32.Parse(hexText, System.Globalization.NumberStyles.HexNumber);
        }

        // Converts pairs of ascii hex characters to data bytes.
        protected byte[] ConvertASCIICharsToBytes(byte[] ascii)
        {
            // Two characters per output byte; an odd trailing character is dropped.
            byte[] retVal = new byte[ascii.Length / 2];

            for (int i = 0; i < retVal.Length; i++)
            {
                byte[] word = { ascii[i * 2], ascii[(i * 2) + 1] };
                retVal[i] = (byte)ConvertASCIICharsToInt(word);
            }

            return retVal;
        }

        protected TeldarelResult GetType(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // S0, S1 etc...
                reader.ReadByte();
                _type = (SRecordType)(int)ConvertASCIICharsToInt(new byte[] { reader.ReadByte() });
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record Type", "");
            }

            return result;
        }

        protected TeldarelResult GetLength(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // Byte count
                byte count = (byte)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record length", "");
            }

            return result;
        }

        protected TeldarelResult GetChecksum(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // Checksum
                _chkSum = ConvertASCIICharsToInt(reader.ReadBytes(2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record checksum", "");
            }

            return result;
        }

        #endregion

        public static SRecord Create(string srecord)
        {

            // Type comes from the digit after 'S', not from the field set in Parse.
            SRecordType srecType = GetRecordType(srecord);

            switch (srecType)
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
                    // Any other digit is an unsupported record; the caller gets an exception
                    // rather than null.
                    throw new NotSupportedException();
            }

        }

        private static SRecordType GetRecordType(string srecord)
        {
            byte[] readNo = new byte[1];
            char[] chars = srecord.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = Char.Parse(chars[i].ToString().ToLower());
            }
            byte[] charBytes = Array.ConvertAll(chars, delegate(char value) { return (byte)value; });
            MemoryStream stream = new MemoryStream(charBytes);
            EndianBinaryReader reader = new EndianBinaryReader(EndianBitConverter.Big, stream);

            // Skips the leading 'S' so the next byte is the type digit.
            byte[] head = reader.ReadBytes(1);

            readNo[0] = reader.ReadByte();

            // One hex digit gives the type. Example: '9' gives 9.
            SRecordType type = (SRecordType)(int)ConvertASCIICharsToInt(readNo);

            return type;
        }
    }
}
