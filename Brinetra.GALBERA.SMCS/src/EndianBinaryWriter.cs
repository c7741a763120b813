using System.IO;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Writes integers to a stream in the byte order of its converter.
    /// </summary>
    public class EndianBinaryWriter
    {
        private EndianBitConverter _converter;
        private Stream _stream;

        public EndianBinaryWriter(EndianBitConverter bitConverter, Stream stream)
        {
            _converter = bitConverter;
            _stream = stream;
        }

        public void Write(ushort value)
        {
            WriteInteger(value, 2);
        }

        public void Write(uint value)
        {
            WriteInteger(value, 4);
        }

        public void Write(ulong value)
        {
            WriteInteger(unchecked((long)value), 8);
        }

        /// <summary>
        /// Bytes are written as they are, whatever the byte order.
        /// </summary>
        public void Write(byte[] value)
        {
            _stream.Write(value, 0, value.Length);
        }

        private void WriteInteger(long value, int bytes)
        {
            byte[] buffer = new byte[bytes];
            _converter.CopyBytes(value, bytes, buffer, 0);
            _stream.Write(buffer, 0, bytes);
        }
    }
}
