/*
 * Wraps an Intel HEX line whose two data bytes form the upper 16 bits of a 32-bit address. The
 * constructor repeats the base class parse on the same text, and GetAddress turns the parsed Data
 * into that address.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.IntelHex
{
    public class ExtendedLinearAddressRecord : HexRecord
    {
            public ExtendedLinearAddressRecord(string hexRecord)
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

                // ExtendedLinearAddressRecord -> the 2 byte data block
                // makes up the upper 16 bits of the address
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
                    // Example: data 08 00 gives addr 0x0800 and address 0x08000000. For addr at or
                    // above 0x8000 the shift yields a negative int, and the uint cast keeps its
                    // bits, so 0xFFFF becomes 0xFFFF0000.
                    address = (uint) (addr << 16);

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
