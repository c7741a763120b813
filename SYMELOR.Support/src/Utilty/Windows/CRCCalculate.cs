/*
 * Computes two bit-by-bit checksums without lookup tables: a 16-bit CRC with polynomial 0x1021,
 * processed most significant bit first and seedable to continue across chunks, and a reflected
 * 32-bit CRC.
 */
using System.Collections.Generic;

namespace SYMELOR.Support.Utilty.Windows 
{
    public class CRCCalculate
    {
        /// <summary>
        /// Reads nLength bytes from index 0, so nLength must not exceed pData.Count; a length of
        /// zero returns lastCRCvalue.
        /// </summary>
        internal static ushort CRC16(List<byte> pData, uint nLength, ushort lastCRCvalue)
        {
            int listIndex = 0;
            // Bits above 16 build up in this uint but never reach bit 15, so the final cast
            // matches masking at each step.
            uint nCRCValue = lastCRCvalue; // CRC Initialize
            while ((nLength--) != 0)               // Length to zero
            {
                for (byte nMask = 0x80; nMask != 0; nMask >>= 1) // 1 byte left shift CRC multi
                {
                    if ((nCRCValue & 0x8000) != 0)              // Check CRC divisor A(x)
                    {
                        nCRCValue = nCRCValue << 1;            // CRC mutiple X
                        nCRCValue = nCRCValue ^ 0x1021;       // CRC divisor x^16+x^12+x^5+1
                    }
                    else
                    {
                        nCRCValue = nCRCValue << 1;          // CRC mutiple X
                    }

                    // Each set data bit folds the polynomial in once more after the shift.
                    if ((pData[listIndex] & nMask) != 0)           // CRC add 
                    {
                        nCRCValue = nCRCValue ^ 0x1021;  // CRC Bit value
                    }
                }
                listIndex++;
            }
            return ((ushort)nCRCValue);
        }

        internal static uint CRC32(byte[] ArrData, int DataLen)
        {
            // CRC32 Constant Values
            uint CRC_32_REMAINDER;

            // reflected polynomial
            const uint CRC_32_POLYNOMIAL = 0xEDB88320;

            const uint CRC_32_INITIAL_REMAINDER = 0xFFFFFFFF;

            //initializing the remainder
            CRC_32_REMAINDER = CRC_32_INITIAL_REMAINDER;

            // compute the crc32

            for (int byte_idx = 0; byte_idx < DataLen; byte_idx++)
            {
                // Each byte enters at the low end and bits shift right, matching the reflected
                // polynomial; DataLen must not exceed ArrData.Length.
                CRC_32_REMAINDER = (CRC_32_REMAINDER ^ ArrData[byte_idx]);

                for (byte bit = 0; bit < 8; bit++)
                {
                    if ((CRC_32_REMAINDER & 1) != 0)

                        CRC_32_REMAINDER = (CRC_32_REMAINDER >> 1) ^ CRC_32_POLYNOMIAL;
                    else
                        CRC_32_REMAINDER = (CRC_32_REMAINDER >> 1);

                }
            }
            // The remainder is returned with no final XOR applied; for a DataLen of 0 it is
            // 0xFFFFFFFF.
            return CRC_32_REMAINDER;
        }
    }
}
