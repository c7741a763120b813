using System;
using System.Text;
using System.IO;
using TELDAREL.Support.Endianness;
using TELDAREL.Messaging.Results;
using TELDAREL.Messaging;

namespace TELDAREL.Flash.S19
{
    /// <summary>
    /// Contains an S19 header record
    /// </summary>
    public class HeaderRecord : SRecord
    {
        /// <summary>
        /// Holds the S0 header text decoded from its hex characters.
        /// </summary>
        private string _hdr;

        /// <summary>
        /// Gets the HDR.
        /// </summary>
        /// <value>The HDR.</value>
        public string HDR
        {
            get { return _hdr; }
        }

        /// <summary>
        /// Determines whether this instance is header record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is header record; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsHeaderRecord()
        {
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderRecord"/> class.
        /// </summary>
        /// <param name="srecord">The srecord.</param>
        public HeaderRecord(string srecord)
            : base(srecord)
        {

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
            result = GetType( byteReader ) ;

            if (!result.ErrorOccurred)
            {
                // get the Bytes Count and Address sections
                result = GetLength( byteReader );

                // only both one if there were no errors
                if (!result.ErrorOccurred)
                {
                    // the next four characters are the address
                    byteReader.ReadBytes(4);

                    // get the hdr section
                    result = GetHeader( byteReader );

                    // only both one if there were no errors
                    if (!result.ErrorOccurred)
                    {
                        // get checksum
                        result = GetChecksum(byteReader);

                    }// Get checksum
                }// Get Addr
            }// GetBC

            return result;

        }

        
        private TeldarelResult GetHeader(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // The byte count covers two address bytes, the header text and one checksum byte;
                // the header text takes the remaining bytes, two characters each.
                byte[] hexAscii = ConvertASCIICharsToBytes(reader.ReadBytes((_length - 3) * 2));
                // The decoded bytes are treated as UTF-8 text.
                _hdr = System.Text.Encoding.UTF8.GetString(hexAscii, 0, hexAscii.Length);
            } 
            
            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record header", "");
            }

            return result;
        }
    }
}
