using System;
using System.Collections.Generic;
using System.Text;
using TELDAREL.Messaging;
using System.IO;
using TELDAREL.Support.Endianness;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.IntelHex
{
    /// <summary>
    /// Base Intel HEX record: a leading ':' is removed, then count, offset, type, data and checksum
    /// follow in that order.
    /// </summary>
    public class HexRecord
    {
    	
    #region Properties
    
    	
    	public byte Length { get; set; }
    	
    	
    	public ushort Offset { get; set; }
    		
    	
    	public HexRecordType Type { get; set; }
    		
    	
    	public byte[] Data { get; set; }
    		
    	
    	public byte Checksum { get; set; }
    		
    	
    	public byte CalculatedChecksum { get; set; }
    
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
        /// Determines whether this instance is end of file record.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is end of file record; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsEndOfFileRecord()
        {
        	return false;
        }
        
        /// <summary>
        /// Determines whether [is extended segment address record].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is extended segment address record]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsExtendedSegmentAddressRecord()
        {
        	return false;
        }
        
        /// <summary>
        /// Determines whether [is start segment address record].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is start segment address record]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsStartSegmentAddressRecord()
        {
        	return false;
        }
        
        /// <summary>
        /// Determines whether [is extended lindear address record].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is extended lindear address record]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsExtendedLindearAddressRecord()
        {
        	return false;
        }
        
        public virtual bool IsStartLinearAddressRecord()
        {
        	return false;
        }
    #endregion
    	
    #region Public Methods	
        /// <summary>
        /// Initializes a new instance of the <see cref="HexRecord"/> class.
        /// </summary>
        /// <param name="hexRecord">The hex record.</param>
        public HexRecord(string hexRecord)
        {
            // The colon is optional; without it the text is read from its first character.
            if (hexRecord[0] == ':')
            {
                hexRecord = hexRecord.Remove(0, 1);
            }
                    
            byte[] charBytes = ConvertASCIITextToBytes(hexRecord);

            // A record that does not parse throws, which the file's NextRecord reports as an error.
            TeldarelResult result = Parse(charBytes);
            if (result.ErrorOccurred)
            {
                throw result.ExceptionContainer;
            }

       		// Kept apart from Checksum so IsChecksumValid can compare the two.
       		CalculatedChecksum = CalculateChecksum(charBytes);
        }


        /// <summary>
        /// Parses the specified charBytes.
        /// </summary>
        /// <param name="charBytes">The char bytes.</param>
        public TeldarelResult Parse(byte[] charBytes)
        {
            TeldarelResult result = new TeldarelResult();
    
            MemoryStream stream = new MemoryStream(charBytes);
            EndianBinaryReader reader = new EndianBinaryReader(EndianBitConverter.Big, stream);
    
            // Later fields are only read when the earlier ones succeeded, since each read moves
            // the stream on.
            result = GetLength( reader );

    	    if ( !result.ErrorOccurred )
    	    {
                    result = GetOffset( reader );
    
                    if ( !result.ErrorOccurred )
                    {
                        result = GetType( reader );

                        if ( !result.ErrorOccurred )
                        {
                            // get the data based on the byte count.
                            // the data length is byte count * 2 
                            result = GetData(reader, Length);
    
                            if ( !result.ErrorOccurred )
                            {
                                result = GetChecksum(reader);
                            }// GetCD
    
                        }// GetRS
    
                    }// GetAD
            
                }// GetBC
		
		    return result;

        } // Parse
      #endregion 
      
      #region Protected Methods
      
        /// <summary>
        /// Converts the ASCII text to bytes.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        protected byte[] ConvertASCIITextToBytes(string text)
        {
            // Gives one byte per ASCII character.
            return System.Text.Encoding.UTF8.GetBytes(text);
        }
        
        
        /// <summary>
        /// Calculates the checksum.
        /// </summary>
        /// <param name="charBytes">The char bytes.</param>
        /// <returns></returns>
        protected byte CalculateChecksum(byte[] charBytes)
        {
       	    // The two's complement of the sum of all bytes before the checksum (count, offset,
       	    // type, data). For "00000001FF" the bytes 00 00 00 01 sum to 1, giving 0xFF.
       	    byte[] bytes = ConvertASCIICharsToBytes(charBytes);
       	    uint sum = 0;
       	    for (int i = 0; i < bytes.Length - 1; i++) { sum += bytes[i]; }
       	    return (byte)(0x100 - sum);
        }
        

        protected TeldarelResult GetLength(EndianBinaryReader reader)
        {

            TeldarelResult result = new TeldarelResult();

            try
            {
                Length = (byte)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record length", "");
            }

            return result;

        }
        
        protected TeldarelResult GetOffset(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // 16-bit load offset within the current base. Example: "0100" gives 0x0100.
                Offset = (ushort)ConvertASCIICharsToInt(reader.ReadBytes(4));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record Offset", "");
            }

            return result;		
        }

        
        
        protected TeldarelResult GetType(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                // Two hex digits. Example: "04" gives 4.
                Type = (HexRecordType)(int)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record Type", "");
            }

            return result;

        }
        
        protected TeldarelResult GetData(EndianBinaryReader reader, byte length)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                Data = ConvertASCIICharsToBytes(reader.ReadBytes(length*2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record Data", "");
            }

            return result;		
        }
        
        protected TeldarelResult GetChecksum(EndianBinaryReader reader)
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                Checksum = (byte)ConvertASCIICharsToInt(reader.ReadBytes(2));
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception obtaining record Checksum", "");
            }

            return result;		
        }
        



    #endregion
    
    #region Factory Methods
    
    	// factory method 
        public static HexRecord Create(string hexRecord)
        {
        	// Type is taken from the raw text before any record is built.
        	HexRecordType type = GetRecordType(hexRecord);
        	
        	switch ( type )
        	{
        		case HexRecordType.DataRecord:
        			
        			return new DataRecord(hexRecord);

        		case HexRecordType.EndOfFileRecord:
        			
        			return new EndOfFileRecord(hexRecord);
        			
        		case HexRecordType.ExtendedLinearAddressRecord:
        			
        			return new ExtendedLinearAddressRecord(hexRecord);

        		case HexRecordType.ExtendedSegmentAddressRecord:
        			
        			return new ExtendedSegmentAddressRecord(hexRecord);

        		case HexRecordType.StartLinearAddressRecord:
        			
        			return new StartLinearAddressRecord(hexRecord);

        		case HexRecordType.StartSegmentAddressRecord:
        			
        			return new StartSegmentAddressRecord(hexRecord);
        			
        		default:

        			// Unknown types give null, so callers must test the result.
        			return null;
        	}

	}

	#endregion
	
	#region Private Methods
	        // byte[T] - T - last byte.
	protected byte[] ConvertASCIICharsToBytes(byte[] ascii)
        {
        	// Rounds odd lengths up, but the loop still reads src + 1 on an odd count, which
        	// throws.
        	byte[] retVal = new byte[(ascii.Length + 1) / 2];
        	
            for (int dst = 0, src = 0; src < ascii.Length; src += 2, dst++)
            {
                byte[] word = new byte[2];
                word[0] = ascii[src];
                word[1] = ascii[src + 1];
                retVal[dst] = (byte)ConvertASCIICharsToInt(word);
            }

            return retVal;

        }
	
	
	        // Converts a two-character ascii char array to a byte value (uint).
        // byte[S,T] - S - byte 1 - Most significant
        //             T - byte 2 - Least significant
        //
        // the byte array is converted back to a string, and converted using the default
        // hex conversion (HexNumber)
        protected static uint ConvertASCIICharsToInt(byte[] bytes)
        {
            string hexText = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            // Any non-hex character makes Parse throw, which the Get methods catch and report.
            return UInt32.Parse(hexText, System.Globalization.NumberStyles.HexNumber);
        }

	#endregion

       #region Helper Methods

        public bool IsChecksumValid()
        {
            // Compares the parsed checksum with CalculatedChecksum.
            return(CalculatedChecksum == Checksum);
        }

        private static HexRecordType GetRecordType(string hexRecord)
        {
            byte[] readNo = new byte[2];
            byte[] charBytes = System.Text.Encoding.UTF8.GetBytes(hexRecord);
            MemoryStream stream = new MemoryStream(charBytes);
            EndianBinaryReader reader = new EndianBinaryReader(EndianBitConverter.Big, stream);

            // Skips ':', 2 count and 4 offset characters, so the text must start with ':' for the
            // type to be found.
            reader.ReadBytes(7);

            readNo[0] = reader.ReadByte();
            readNo[1] = reader.ReadByte();

            // Example: ":10010000..." gives type "00", a data record.
            HexRecordType type = (HexRecordType)(int)ConvertASCIICharsToInt(readNo);

            return type;
        }

        #endregion
    }
}
