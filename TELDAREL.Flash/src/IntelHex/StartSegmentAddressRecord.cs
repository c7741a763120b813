/*
 * Builds a start segment address record from an Intel HEX line by repeating the base constructor's
 * steps: it strips the colon, parses without checking the result, and recomputes the checksum.
 */
using System.Collections.Generic;

namespace TELDAREL.Flash.IntelHex
{
    public class StartSegmentAddressRecord : HexRecord
    {
            public StartSegmentAddressRecord(string hexRecord)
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
