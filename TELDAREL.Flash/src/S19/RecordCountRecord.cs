using System;
using TELDAREL.Messaging.Results;
using System.IO;
using TELDAREL.Support.Endianness;

namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// S5 record whose field holds a count of earlier records.
    /// </summary>
    public class RecordCountRecord : SRecord
    {
        private uint _recordCount;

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
                    // get the count
                    result = GetCount( byteReader );

                    // only both one if there were no errors
                    if (!result.ErrorOccurred)
                    {
                        // get checksum
                        result = GetChecksum(byteReader);

                    }// Get checksum
                }// Get Addr
            }// GetBC

            // Result is dropped by the base constructor, so a bad count only leaves the field at
            // zero.
            return result;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecordCountRecord"/> class.
        /// </summary>
        /// <param name="srecord">The srecord.</param>
        public RecordCountRecord(string srecord)
            : base(srecord)
        {
        }

        private TeldarelResult GetCount(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();
                        
            try
            {
                // Four characters, a 16-bit count. Example: "0003" gives 3.
                _recordCount = ConvertASCIICharsToInt(reader.ReadBytes(4));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record count", "");
            }

            return result;
        }
    }
}
