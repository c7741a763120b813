/*
 * Start segment address record built from its text form; GetAddress combines its four data bytes
 * into one value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;

namespace TELDAREL.Flash.IntelHex
{
    public class StartSegmentAddressRecord : HexRecord
    {
        public StartSegmentAddressRecord(string hexRecord)
            : base(hexRecord)
        {
            //Remove Leading Colon if present
            if (hexRecord[0] == ':')
            {
                hexRecord = hexRecord.Remove(0, 1);  //remove colon
            }
            // Converted after the leading colon is dropped; the base constructor got the
            // unmodified text, and base helpers fill the fields and the computed checksum.
            byte[] BytesFromText = ConvertASCIITextToBytes(hexRecord);

            //Populate Fields from byte array. 
            Parse(BytesFromText);
            //Calculate what the check sum should be
            CalculatedChecksum = CalculateChecksum(BytesFromText);
        }

        protected TeldarelResult GetAddress(out uint address)
        {
            // Stays null when the address is read.
            TeldarelResult result = null;
            address = 0;

            try
            {
                // Other lengths yield an error with address 0. Big-endian: 00 00 12 34 gives
                // 0x00001234; a first byte of 0x80 or higher still ends up in bits 24 to 31 after
                // the uint cast.
                if (this.Data.Length == 4)
                {
                    address = (uint)(this.Data[0] << 24) + 
                              (uint)(this.Data[1] << 16) + 
                              (uint)(this.Data[2] << 8) +
                              this.Data[3];
                }
                else
                {
                    result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1009, "Incorrect Data length for Address", string.Format("Address = 0x{0:X}",address));
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1009, "Exception in GetAddress", "");
            }

            return (result);
        }
    }
}
