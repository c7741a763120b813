/*
 * Wraps an Intel HEX line whose two data bytes give a segment value that GetAddress scales by 16
 * into a base address. The constructor repeats the base class parse on the same text before
 * computing the checksum.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.IntelHex
{
    public class ExtendedSegmentAddressRecord : HexRecord
    {
            public ExtendedSegmentAddressRecord(string hexRecord)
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

            public TeldarelResult GetAddress(out uint address)
            {
                TeldarelResult result = new TeldarelResult();

                ushort addr = 0;
                address = 0;

                // ExtendedSegmentAddressRecord -> the 2 byte data block
                // makes up the new segment address
                try
                {
                    if ( Data.Length == 2 )
                    {
                        addr = (ushort)((Data[0] << 8) + Data[1]);
                    }
                    else
                    {
                        // With any other length, addr stays 0, so the out address is 0 alongside
                        // this error result.
                        result = new TeldarelResult(null, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Incorrect Data length for Address", string.Format("Address = 0x{0:X}", address));
                    }

                    // Example: data 12 00 gives addr 0x1200 and address 0x12000. The largest
                    // result, from 0xFFFF, is 0xFFFF0, which fits easily in a uint.
                    address = (uint) (addr << 4);

                }
                catch (Exception ex)
                {
                    // A null Data throws on the Length check and is reported here, with the out
                    // address left at 0.
                    result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.UnableToParseSRecord, "Exception in GetAddress", "");
                }

                return result;

            }
        }
}
