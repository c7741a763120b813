/*
 * Start linear address record built from its text form; GetAddress joins its four data bytes into
 * one address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;

namespace TELDAREL.Flash.IntelHex
{
    public class StartLinearAddressRecord : HexRecord
    {
        public StartLinearAddressRecord(string hexRecord) : base(hexRecord)
        {
            //Remove Leading Colon if present
            if (hexRecord[0] == ':')
            {
                hexRecord = hexRecord.Remove(0, 1);  //remove colon
            }

            // The colon is removed before conversion, while the base constructor received the text
            // with it; the base helpers then parse the fields and compute the checksum.
            byte[] BytesFromText = ConvertASCIITextToBytes(hexRecord);

            //Populate Fields from byte array. 
            Parse(BytesFromText);
            //Calculate what the check sum should be
            CalculatedChecksum = CalculateChecksum(BytesFromText);
        }

        protected TeldarelResult GetAddress(out uint address)
        {
            // Null on success.
            TeldarelResult result = null;

            address = 0;

            try
            {
                // Any other length returns an error and leaves address at 0. Bytes are big-endian:
                // 08 00 01 00 gives 0x08000100, and a top byte of 0x80 or more still fills bits 24
                // to 31 because the shifted int is reinterpreted as uint.
                if (this.Data.Length == 4)
                {
                    address = (uint)(this.Data[0] << 24) +
                              (uint)(this.Data[1] << 16) +
                              (uint)(this.Data[2] << 8) +
                              this.Data[3];
                }
                else
                {
                    result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1009, "Incorrect Data length for Address", string.Format("Address = 0x{0:X}", address));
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
