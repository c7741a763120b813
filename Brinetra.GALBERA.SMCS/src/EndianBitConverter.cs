namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Writes and reads integers as bytes in one byte order; the subclasses fix the order.
    /// </summary>
    public abstract class EndianBitConverter
    {
        private static readonly LittleEndianBitConverter little = new LittleEndianBitConverter();
        private static readonly BigEndianBitConverter big = new BigEndianBitConverter();

        public static LittleEndianBitConverter Little
        {
            get { return little; }
        }

        public static BigEndianBitConverter Big
        {
            get { return big; }
        }

        public abstract bool IsLittleEndian();

        public abstract Endianness Endianness { get; }

        /// <summary>
        /// Puts the low <paramref name="bytes"/> bytes of the value into the buffer at the index.
        /// </summary>
        public void CopyBytes(long value, int bytes, byte[] buffer, int index)
        {
            CopyBytesImpl(value, bytes, buffer, index);
        }

        protected abstract void CopyBytesImpl(long value, int bytes, byte[] buffer, int index);

        protected abstract long FromBytes(byte[] buffer, int startIndex, int bytesToConvert);
    }
}
