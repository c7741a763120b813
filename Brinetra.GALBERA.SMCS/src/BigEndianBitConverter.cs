/*
 * Converts between long values and byte arrays with the most significant byte first, supplying the
 * byte-order hooks that EndianBitConverter calls.
 */
namespace Brinetra.GALBERA.SMCS {
    public sealed class BigEndianBitConverter : EndianBitConverter
    {
        #region implementation
        public sealed override bool IsLittleEndian()
        {
            return false;
        }

        public sealed override Endianness Endianness
        {
            get { return Endianness.BigEndian; }
        }

        /// <summary>
        /// Fills buffer[index..index+bytes-1] from the right. For example, value 0x0102 with bytes
        /// 2 and index 0 gives endOffset 1, buffer[1]=0x02, then buffer[0]=0x01.
        /// </summary>
        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            int endOffset = index + bytes - 1;
            
            for (int i = 0; i < bytes; i++) 
            {
                buffer[endOffset - i] = unchecked((byte)(value & 0xff));
                value >>= 8;
            }
        }

        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                // Each byte shifts earlier ones left, so {0x01,0x02} gives 0x0102. Results are not
                // sign-extended: one byte 0xFF yields 255.
                ret = (ret << 8) | buffer[startIndex + i];
            }
            return ret;
        }

        #endregion implementation

    }

}
