using System;
using System.Linq;
using System.IO;
using TELDAREL.Support.Endianness;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;


namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// S1, S2 or S3 record: a load address followed by data bytes, read in order type, count,
    /// address, data, checksum.
    /// </summary>
    public class DataRecord : SRecord
    {
        private uint _address;

        protected byte[] _data;

        #region Properties

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <value>The address.</value>
        public uint Address
        {
            get { return _address; }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public byte[] Data
        {
            get { return _data; }
        }

        #endregion


        #region Public Methods

        // signals that the record is a data record.
        /// <summary>
        /// Determines whether this instance is data record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is data record; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsDataRecord()
        {
            // Lets callers pick out records that carry data without testing the concrete type.
            return true;
        }

        /// <summary>
        /// Parses the specified char bytes.
        /// </summary>
        /// <param name="charBytes">The char bytes.</param>
        /// <returns></returns>
        public override TeldarelResult Parse(byte[] charBytes)
        {
            TeldarelResult result = new TeldarelResult();

            // familiarization
            _stream = new MemoryStream(charBytes);
            // Each byte is one lower-case ASCII character of the record, not a binary value.
            EndianBinaryReader reader = new EndianBinaryReader(EndianBitConverter.Big, _stream);

            // get the SRecord type
            result = GetType( reader );

            // Each step reads further into the same stream, so a failed step must stop the later
            // ones or they would read from the wrong position.
            if (!result.ErrorOccurred)
            {

                // get the Bytes Count and Address sections
                result = GetLength( reader );

                // only both one if there were no errors
                if (!result.ErrorOccurred)
                {
                    result = GetAddress(reader);

                    // only both one if there were no errors
                    if (!result.ErrorOccurred)
                    {
                        // get the data
                        result = GetData(reader);

                        // only both one if there were no errors
                        if (!result.ErrorOccurred)
                        {
                            // get checksum
                            result = GetChecksum(reader);

                        }// Get checksum
                    }// Get Addr
                }// GetBC

            }// GetType

            // Only the last step's result is returned; the base constructor ignores it, so parse
            // errors never surface from new DataRecord.
            return result;

        }

        #endregion




        #region Protected Methods

        protected TeldarelResult GetData(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // The data field has no length of its own here: it is everything between the
                // address and the final two checksum characters.
                Stream stream = reader.BaseStream;

                // the number of characters remaining in the stream (not processed)
                long remainingChars = stream.Length - stream.Position;

                // the last two characters are the checksum, so remove them from the data...
                _data = ConvertASCIICharsToBytes( reader.ReadBytes((int)(remainingChars -2)));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record data", "" );
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DataRecord"/> class.
        /// </summary>
        /// <param name="srecord">The srecord.</param>
        public DataRecord(string srecord)
            : base(srecord)
        {
        }


        /// <summary>
        /// True when the lowest address bit is set, such as 0x1001.
        /// </summary>
        public bool IsOddAddress()
        {
            return ((Address & 1) == 1);
        }


        #region Private Methods

        private TeldarelResult GetAddress(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                switch (_type)
                {
                    case SRecordType.S1:
                        // Address width depends on the record type: S1 4 characters (2 bytes), S2
                        // 6 (3 bytes), S3 8 (4 bytes). Example: "1000" gives 0x1000.
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(4));
                        break;

                    case SRecordType.S2:
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(6));
                        break;

                    case SRecordType.S3:
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(8));
                        break;
                }
            }

            catch (Exception ex)
            {

                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record address", "");

            }

            return result;
        }


        #endregion

    }
}
