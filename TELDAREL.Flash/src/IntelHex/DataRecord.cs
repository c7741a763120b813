/*
 * Builds a record from one Intel HEX text line. The base constructor has already parsed it and
 * thrown on failure; this constructor strips the colon again, re-parses without checking the
 * result, and recomputes the checksum.
 */
using System.Collections.Generic;
using TELDAREL.Support.Endianness;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.IntelHex
{
    public class DataRecord : HexRecord
    {
            public DataRecord(string hexRecord)
            :base(hexRecord) 
       	    {
                    if (hexRecord[0] == ':')
                    {
                        hexRecord = hexRecord.Remove(0, 1);
                    }
                    
                    byte[] charBytes = ConvertASCIITextToBytes(hexRecord);

                    Parse(charBytes);

            		CalculatedChecksum = CalculateChecksum(charBytes);
        	}
        }
}
