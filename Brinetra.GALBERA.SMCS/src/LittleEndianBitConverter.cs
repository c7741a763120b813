/*
 * Gives the EndianBitConverter base its little-endian byte order: writes put the lowest byte at
 * the given buffer index and move upward, and reads rebuild a value from its last byte back to its
 * first.
 */
using System;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Little-endian native BitConverter.
    /// </summary>
    public sealed class LittleEndianBitConverter : EndianBitConverter
    {

        public override sealed bool IsLittleEndian()
        {
            return true;
        }

        public override sealed Endianness Endianness
        {
            get { return Endianness.LittleEndian; }
        }

        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            for (int i = 0; i < bytes; i++)
            {
                // Masking then shifting by 8 emits one byte per pass, lowest first.
                buffer[i + index] = unchecked((byte)(value & 0xff));
                value >>= 8;
            }
        }

        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                // Bytes {0x34, 0x12} read as 0x1234.
                ret = unchecked((ret << 8) | buffer[startIndex + bytesToConvert - 1 - i]);
            }
            return ret;
        }
    }
}
