using System;
using TELDAREL.Messaging.Results;
using System.IO;
using TELDAREL.Support.Endianness;

namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// Contains an S19 termination record.
    /// </summary>
    public class TerminatorRecord : SRecord
    {
        /// <summary>
        /// Start address from an S7, S8 or S9 record; its width follows the record type.
        /// </summary>
        private uint _address;

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <value>The address.</value>
        public uint Address
        {
            get { return _address; }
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
            EndianBinaryReader byteReader = new EndianBinaryReader(EndianBitConverter.Big, _stream);

            // get the SRecord type
            result = GetType( byteReader );

            if (!result.ErrorOccurred)
            {
                // get the Bytes Count and Address sections
                result = GetLength( byteReader );

                // only both one if there were no errors
                if (!result.ErrorOccurred)
                {

                    // Address width is reversed from data records: S7 is 8 characters, S8 6, S9 4.
                    result = GetAddress(byteReader);

                    // only both one if there were no errors
                    if (!result.ErrorOccurred)
                    {
                        // get checksum
                        result = GetChecksum(byteReader);

                    }// Get checksum
                }// Get Addr
            }// GetBC

            // The base constructor discards this result, so errors leave Address at zero.
            return result;

        }

        // signals that the record is a termination record.
        /// <summary>
        /// Determines whether this instance is termination record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is termination record; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsTerminationRecord()
        {
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminatorRecord"/> class.
        /// </summary>
        /// <param name="srecord">The srecord.</param>
        public TerminatorRecord(string srecord)
            : base(srecord)
        {
        }

        private TeldarelResult GetAddress(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                switch (_type)
                {
                    case SRecordType.S7:
                        // S7 pairs with S3, 4 bytes. Example: "00001000" gives 0x1000.
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(8));
                        break;

                    case SRecordType.S8 :
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(6));
                        break;

                    case SRecordType.S9:
                        // S9 pairs with S1, 2 bytes. Example: "1000" gives 0x1000.
                        _address = ConvertASCIICharsToInt(reader.ReadBytes(4));
                        break;
                }
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record address", ""); 
            }

            return result;
        }
    }
}
