using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDAREL.Messaging.InfoStrings;
using TELDAREL.Messaging.Results;
using NLog;

namespace TELDAREL.Messaging.DataFormats
{
    /// <summary>
    /// Base for diagnostic data items. Raw bytes are checked against length rules when set, then
    /// decoded as text according to EncodingType.
    /// </summary>
    public abstract class EncodedDataType : DataItemType
    {
        protected byte[] _rawData;

        private bool _dataSet = false;

        protected Dictionary<int, EncodedDataSection> _dataEncoding = new Dictionary<int, EncodedDataSection>();

        /// <summary>
        /// Property to return the full set of bytes.
        /// </summary>
        public virtual byte[] RawData
        {
            get { return _rawData; }
            set
            {
                // Null is rejected unless AllowNullOrEmptyData is set. Even then, a null value
                // still throws when its length is read below.
                if (!AllowNullOrEmptyData && value == null)
                {
                    throw new FormatException(LogStrings.DataFormatStrings.DataCannotBeNull);
                }
                //variable length within bounds if FixedDataLength == 0
                if (FixedDataLength == 0)
                {
                    // Variable-length types must fall within Minimum and Maximum; for example,
                    // with bounds 2..4, a 5-byte value throws.
                    if (value.Length > MaximumDataLength || value.Length < MinimumDataLength)
                    {
                        throw new FormatException(LogStrings.DataFormatStrings.BoundsError);
                    }
                }
                else
                {
                    // Fixed-length types keep only the first FixedDataLength bytes. Shorter data
                    // is accepted as is.
                    if (value.Length > FixedDataLength)
                    {
                        byte[] shortData = new byte[FixedDataLength];
                        Array.Copy(value, 0, shortData, 0, FixedDataLength);
                        value = shortData;
                    }
                }

                _rawData = value;
                // Decoding throws until data has been set at least once.
                _dataSet = true;
            }
        }

        /// <summary>
        /// This instance has a fixed length, it is not variable.
        /// </summary>
        public virtual int FixedDataLength { get; protected set; }

        /// <summary>
        /// Minimum length control
        /// </summary>
        public virtual int MinimumDataLength { get; protected set; }

        /// <summary>
        /// Maximum length control.
        /// </summary>
        public virtual int MaximumDataLength { get; protected set; }

        /// <summary>
        /// Allow us to turn on and off the allowance to allow null or empty data.
        /// </summary>
        protected virtual bool AllowNullOrEmptyData { get; set; }

        /// <summary>
        /// Maximum number of ASCII bytes that we could have, as some of the bytes may be non ascii characters, 
        /// it makes sense to have a limit of bytes in vs character out, this is that ratio.
        /// </summary>
        public virtual int MaxCharLength { get; protected set; }

        /// <summary>
        /// Its important that each data object has a DID.
        /// </summary>
        public virtual ushort DiagnosticDataIdentifier { get; protected set; }

        /// <summary>
        /// Get/Set the way in which the data is encoded.
        /// </summary>
        public DataEncodingFormat EncodingType { get; private set; }

        /// <summary>
        /// Getter/Setter to a custom non printable character.
        /// </summary>
        public Char NonPrintableCharSubstitution
        {
            get { return _nonPrintCharSubs; }
            set { _nonPrintCharSubs = value; }
        }

        /// <summary>
        /// Character written in place of each non-printable byte during ASCII decoding.
        /// </summary>
        private Char _nonPrintCharSubs = '@';

        #region Construction

        /// <summary>
        /// Create a data type instance of unknown length.
        /// </summary>
        /// <param name="friendlyName">Meaningful name for string</param>
        /// <param name="did">The data instance for this data type</param>
        public EncodedDataType(string friendlyName, ushort did)
        {
            Mnemonic = new MnemonicType(friendlyName);
            Description = friendlyName;
            DiagnosticDataIdentifier = did;
            //No bounds unless specified afterwards
            FixedDataLength = 0;
            // Unbounded variable length, but at least one byte is required.
            MinimumDataLength = 1;

            MaximumDataLength = Int32.MaxValue;
        }

        /// <summary>
        /// Create a bounded length data type instance, ie we know the minimum length and maximum length of the data object.
        /// </summary>
        /// <param name="friendlyName">Meaningful name for string</param>
        /// <param name="minimumLength">Minimum Length</param>
        /// <param name="maximumLength">Maximum Length</param>
        /// <param name="did">The data instance for this data type</param>
        public EncodedDataType(string friendlyName, int minimumLength, int maximumLength, ushort did)
        {
            Description = friendlyName;

            //Bounded Length
            if (maximumLength < minimumLength)
            {
                throw new FormatException(LogStrings.DataFormatStrings.MinLengthNotSatisfied);
            }

            DiagnosticDataIdentifier = did;
            FixedDataLength = 0;
            MinimumDataLength = minimumLength;
            MaximumDataLength = maximumLength;
            Mnemonic = new MnemonicType(friendlyName);
        }

        /// <summary>
        /// Create a Fixed Length data type instance, ie we know the data is always going to be represented by a fixed number of bytes.
        /// </summary>
        /// <param name="friendlyName">Meaningful name for string</param>
        /// <param name="fixedLengthSize">Fixed Length</param>
        /// <param name="did">The data instance for this data type</param>
        public EncodedDataType(string friendlyName, int fixedLengthSize, ushort did)
        {
            // Zero or negative sizes would make every value a variable-length one, so they are
            // rejected.
            if (fixedLengthSize < 1)
            {
                throw new IndexOutOfRangeException(LogStrings.DataFormatStrings.FixedLengthTypeTooShort);
            }

            DiagnosticDataIdentifier = did;

            MinimumDataLength = MaximumDataLength = FixedDataLength = fixedLengthSize;
            Mnemonic = new MnemonicType(friendlyName);
            Description = friendlyName;
        }

        #endregion Construction

        /// <summary>
        /// During tool development we sometimes don't have all the necessary AUTOSAR information to fully determine the
        /// requirements ofa a data items, so we have this to 'best guess' the ratios we need.  ;-)
        /// </summary>
        /// <param name="ratioFactor">Byte x Factor</param>
        /// <param name="ratioOffset">Byte + offset</param>
        public virtual void SetByteToCharRatio(int ratioFactor, int ratioOffset)
        {
            // Uses FixedDataLength, so for variable-length types the result is just the offset.
            // Example: fixed 17, factor 1, offset 0 gives 17.
            MaxCharLength = FixedDataLength * ratioFactor + ratioOffset;
        }

        public virtual void ConfigureEncodingMap(Dictionary<int, EncodedDataSection> encodings)
        {
            // The type becomes Mixed before the length check, so it stays Mixed even if the check
            // throws.
            EncodingType = DataEncodingFormat.Mixed;

            //Check that the encodings fit within the fixed length
            if (FixedDataLength > 0)
            {
                // Only total length is checked; overlapping or out-of-range offsets are not caught
                // here.
                int totalBytesToDecode = 0;
                foreach (EncodedDataSection encoding in encodings.Values)
                {
                    totalBytesToDecode += encoding.DataLength;
                }

                if (totalBytesToDecode > FixedDataLength)
                {
                    throw new FormatException(LogStrings.DataFormatStrings.LengthExceedsMaximum);
                }
            }

            // The dictionary is stored by reference, and DecodeMixed reads it by keys 1 to
            // Count.
            _dataEncoding = encodings;
        }

        public virtual void ConfigureEncodingMap(DataEncodingFormat type)
        {
            EncodingType = type;
        }

        /// <summary>
        /// Simpler version of the full encoding description load procedure, here we just append a new byte block to the
        /// encoding desc.
        /// </summary>
        /// <param name="encoding">Encoding details</param>
        public virtual void AddMixedEncodingType(EncodedDataSection encoding)
        {
            // Contains compares references, so the same section instance is added only once.
            if (!_dataEncoding.Values.Contains(encoding))
            {
                _dataEncoding.Add(_dataEncoding.Count + 1, encoding);
            }
        }

        /// <summary>
        /// Property to return the data as a string based on current encoding encoding type
        /// </summary>
        /// <param name="decodedString">Decoded string</param>
        /// <returns>Result of decoding operation</returns>
        public virtual TeldarelResult GetDecodedString(out string decodedString)
        {
            // Throws, rather than returning an error result, when no data has been set.
            if (!_dataSet)
            {
                throw new FormatException(LogStrings.DataFormatStrings.DataNotSet);
            }

            decodedString = string.Empty;

            switch (EncodingType)
            {
                case DataEncodingFormat.UnsignedNumeric:
                    return DecodeUnsignedNumeric(_rawData, out decodedString);

                case DataEncodingFormat.ASCII:
                    return DecodeAscii(_rawData, out decodedString);

                case DataEncodingFormat.BinaryCodedDecimal:
                    return DecodeBcd(_rawData, out decodedString);

                case DataEncodingFormat.Mixed:
                    return DecodeMixed(_rawData, out decodedString);

                case DataEncodingFormat.Boolean:
                    return DecodeBoolean(_rawData, out decodedString);

                // Unknown or Mixed-unrelated formats fall back to a hex dump.
                default:
                    return DecodeHex(_rawData, out decodedString);
            }
        }

        /// <summary>
        /// Property to return the data as a Hex string of bytes.
        /// </summary>
        /// <returns></returns>
        public virtual TeldarelResult GetRawDataString(out string hexDataString)
        {
            if (!_dataSet)
            {
                throw new FormatException(LogStrings.DataFormatStrings.DataNotSet);
            }

            return DecodeHex(_rawData, out hexDataString);
        }

        /// <summary>
        /// EncodedDataType - you define the data encoding format, based mainly on the ISO22901 Data Format Specification, 
        /// but also worked really well for mixed data strings and arrays.
        /// </summary>
        /// <param name="data">raw data</param>
        /// <param name="decodedBytes">decoded details string</param>
        /// <returns>Success / Failure indication</returns>
        private TeldarelResult DecodeMixed(byte[] data, out string decodedBytes)
        {
            TeldarelResult teldarelResult = new TeldarelResult();
            decodedBytes = string.Empty;

            StringBuilder sb = new StringBuilder();

            ////////// Iterate the Dictionary Encoding Descriptions//////////
            for (int byteBlock = 1; byteBlock <= _dataEncoding.Count; byteBlock++)
            {
                string sectionText;

                byte[] dataToProcess = new byte[_dataEncoding[byteBlock].DataLength];

                // A section that runs past the data stops decoding, and any text gathered so far
                // is discarded.
                if (_dataEncoding[byteBlock].DataStartPosition + _dataEncoding[byteBlock].DataLength > data.Length)
                {
                    //We failed to decipher the incoming data
                    return new TeldarelResult(null, ExceptionClassification.Severe, ExceptionNumber.GenericBase, LogStrings.DataFormatStrings.MixedDataArrayBoundsError, string.Empty);
                }

                Array.Copy(data, _dataEncoding[byteBlock].DataStartPosition, dataToProcess, 0, dataToProcess.Length);

                switch (_dataEncoding[byteBlock].DataEncoding)
                {
                    case DataEncodingFormat.ASCII:
                        teldarelResult = DecodeAscii(dataToProcess, out sectionText);
                        break;

                    case DataEncodingFormat.UnsignedNumeric:
                        teldarelResult = DecodeUnsignedNumeric(dataToProcess, out sectionText);
                        break;

                    case DataEncodingFormat.BinaryCodedDecimal:
                        teldarelResult = DecodeBcd(dataToProcess, out sectionText);
                        break;

                    case DataEncodingFormat.Boolean:
                        teldarelResult = DecodeBoolean(dataToProcess, out sectionText);
                        break;

                    default:
                        teldarelResult = DecodeHex(dataToProcess, out sectionText);
                        break;
                }

                if (!teldarelResult.ErrorOccurred)
                {
                    sb.Append(sectionText);
                }
            }

            decodedBytes = sb.ToString();
            return teldarelResult;
        }

        /// <summary>
        /// "True" if any byte is non-zero. An empty array gives "False".
        /// </summary>
        private TeldarelResult DecodeBoolean(byte[] data, out string decodedBytes)
        {
            var isTrue = false;

            foreach (byte b in data)
            {
                if (((b & 0xFF) != 0))
                {
                    isTrue = true;
                }
            }

            decodedBytes = isTrue.ToString();
            return new TeldarelResult();
        }

        /// <summary>
        /// Takes incoming data and returns the appropriate ASCII characters as a string or blank if fail.
        /// </summary>
        /// <param name="data">Data to decode</param>
        /// <param name="decodedBytes">The decoded data</param>
        /// <returns>TeldarelResult indication of success/fail</returns>
        private TeldarelResult DecodeAscii(byte[] data, out string decodedBytes)
        {
            decodedBytes = string.Empty;
            StringBuilder decodedData = new StringBuilder();

            try
            {
                if (data == null)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.DataIsNullOrEmpty);
                }

                //Added some defensive code, just in case our 'disco stu' decided that data from a 
                //text signal wasnt infact a text signal.... Turncated answer is better than a Exception
                //No IndexOutOfBounds for us! ;-)

                int numNonPrintableChars = 0; //Lets record the number of non printable chars found.
                // Bytes 32 to 127 are kept as characters, and all others become the substitution
                // character, so output length equals input length.
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] < 32 || data[i] > 127) // s-d_144096 - corrected ranges 04/12/12
                    {
                        //Non printable characters.

                        //Hacky code to allow subscribers to the NLog Framework, but also to 
                        //prevent us from swamping the logs with lots of non-text DIDs if someone
                        //makes a mistake with the DataType and Decode type assignment.
                        if (DiagnosticDataIdentifier > 0)
                        {
                            _logger.Warn(LogStrings.DataFormatStrings.InvalidData_n_Hex_n_AsciiChar, DiagnosticDataIdentifier, data[i], _nonPrintCharSubs);
                        } 
                        //End of hacky code
                        
                        //Where to base sundry non-printable chars
                        decodedData.Append(_nonPrintCharSubs);
                        numNonPrintableChars++;
                    }
                    else //its a valid char, but appending it as a byte actually cast's it to an int!!!
                    {
                        // The cast to char matters, because appending the byte directly would
                        // write its number.
                        decodedData.Append(string.Format("{0}", (char)data[i]));
                    }
                }

                if (numNonPrintableChars > 0)
                {
                    if (DiagnosticDataIdentifier > 0)
                    {
                        _logger.Warn(LogStrings.DataFormatStrings.Did_n_Invalid_n_AsciiChars, DiagnosticDataIdentifier, numNonPrintableChars);
                    }
                }

                decodedBytes = decodedData.ToString();
            }
            catch (Exception ex)
            {
                return new TeldarelResult(GenericTeldarelExceptions.DataDecodeException(ex));
            }

            return new TeldarelResult();
        }

        /// <summary>
        /// Takes incoming data and returns the appropriate Hex values as a string or blank if fail.
        /// </summary>
        /// <param name="data">Data to decode</param>
        /// <param name="decodedBytes">The decoded data</param>
        /// <returns>TeldarelResult indication of success/fail</returns>
        private TeldarelResult DecodeHex(byte[] data, out string decodedBytes)
        {
            decodedBytes = string.Empty;
            StringBuilder decodedData = new StringBuilder();

            try
            {
                if (data == null)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.DataIsNullOrEmpty);
                }

                for (int i = 0; i < data.Length; i++)
                {
                    // Two upper-case hex digits per byte; for example, {0x0A, 0xFF} gives "0AFF".
                    decodedData.Append(string.Format("{0:X2}", data[i]));
                }

                decodedBytes = decodedData.ToString();
            }
            catch (Exception ex)
            {
                return new TeldarelResult(GenericTeldarelExceptions.DataDecodeException(ex));
            }

            return new TeldarelResult();
        }

        /// <summary>
        /// Takes incoming data and returns the appropriate BCD values as a string or blank if fail.
        /// </summary>
        /// <param name="data">Data to decode</param>
        /// <param name="decodedBytes">The decoded data</param>
        /// <returns>TeldarelResult indication of success/fail</returns>
        private TeldarelResult DecodeBcd(byte[] data, out string decodedBytes)
        {
            TeldarelResult result = new TeldarelResult();
            decodedBytes = string.Empty;

            try
            {
                if (data == null)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.DataIsNullOrEmpty);
                }

                if (data.Length < 1)
                {
                    // An empty array decodes to "0" only when empty data is allowed.
                    if (AllowNullOrEmptyData)
                    {
                        decodedBytes = "0";
                        return new TeldarelResult();
                    }

                    return new TeldarelResult(GenericTeldarelExceptions.DataIsNullOrEmpty);
                }

                StringBuilder decodedData = new StringBuilder();
                foreach (byte b in data)
                {
                    //High Nibble
                    byte highNibble = (byte)((b & 0xF0) >> 4);
                    decodedData.Append(string.Format("{0}", highNibble));

                    //Low Nibble
                    byte lowNibble = (byte)(b & 0x0F);
                    decodedData.Append(string.Format("{0}", lowNibble));
                }

                decodedBytes = decodedData.ToString();
            }
            catch (Exception ex)
            {
                return new TeldarelResult(GenericTeldarelExceptions.DataDecodeException(ex));
            }

            return new TeldarelResult();
        }

        /// <summary>
        /// Takes incoming data and returns the little endian unsigned numeric value as a string or blank if fail.
        /// </summary>
        /// <param name="data">Data to decode</param>
        /// <param name="decodedBytes">The decoded data</param>
        /// <returns>TeldarelResult indication of success/fail</returns>
        private TeldarelResult DecodeUnsignedNumeric(byte[] data, out string decodedBytes)
        {
            TeldarelResult result = new TeldarelResult();
            decodedBytes = string.Empty;

            uint numericVal = 0;
            try
            {
                if (data == null)
                {
                    return new TeldarelResult(GenericTeldarelExceptions.DataIsNullOrEmpty);
                }

                // Little endian. Example: {0x34, 0x12} gives 4660. Lengths of 0 or more than 4
                // fall through and give "0".
                switch (data.Length)
                {
                    case 1:
                        numericVal = data[0];
                        break;

                    case 2:
                        numericVal = data[0];
                        numericVal += (uint)data[1] << 8 & 0xFF00;
                        break;

                    case 3:
                        numericVal = data[0];
                        numericVal += (uint)data[1] << 8 & 0xFF00;
                        numericVal += (uint)data[2] << 16 & 0xFF0000;
                        break;

                    case 4:
                        numericVal = data[0];
                        numericVal += (uint)data[1] << 8 & 0xFF00;
                        numericVal += (uint)data[2] << 16 & 0xFF0000;
                        numericVal += (uint)data[3] << 24 & 0xFF000000;
                        break;
                }

                decodedBytes = string.Format("{0:d}", numericVal);
            }
            catch (Exception ex)
            {
                return new TeldarelResult(GenericTeldarelExceptions.DataDecodeException(ex));
            }

            return result;
        }

        /// <summary>
        /// Private Logger
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// ASCII data type with no length bound beyond at least one byte, and a byte to character ratio
    /// of one to one.
    /// </summary>
    public class GenericAsciiDataType : EncodedDataType
    {
        public GenericAsciiDataType()
            : base("GenericAscii", 0)
        {
            AllowNullOrEmptyData = false;
            SetByteToCharRatio(1, 0);
            ConfigureEncodingMap(DataEncodingFormat.ASCII);
        }

        public GenericAsciiDataType(string description, ushort did)
            : base(description, did)
        {
            AllowNullOrEmptyData = false;
            SetByteToCharRatio(1, 0);
            ConfigureEncodingMap(DataEncodingFormat.ASCII);
        }

        public GenericAsciiDataType(ushort did)
            : base(string.Format("DID [{0}] - Generic Ascii", did), did)
        {
            AllowNullOrEmptyData = false;
            SetByteToCharRatio(1, 0);
            ConfigureEncodingMap(DataEncodingFormat.ASCII);
        }
    }
}
