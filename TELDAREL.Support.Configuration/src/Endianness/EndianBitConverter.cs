using System;
using System.IO;

namespace TELDAREL.Support.Endianness
{
    /// <summary>
    /// Orders the bytes of multi-byte values: Big puts the most significant byte first.
    /// </summary>
    public class EndianBitConverter
    {
        public static readonly EndianBitConverter Big = new EndianBitConverter(false);
        public static readonly EndianBitConverter Little = new EndianBitConverter(true);

        private readonly bool _littleEndian;

        private EndianBitConverter(bool littleEndian)
        {
            _littleEndian = littleEndian;
        }

        public bool IsLittleEndian { get { return _littleEndian; } }

        internal ulong ToUInt64(byte[] bytes)
        {
            ulong value = 0;
            for (int i = 0; i < bytes.Length; i++)
                value |= (ulong)bytes[_littleEndian ? i : bytes.Length - 1 - i] << (8 * i);
            return value;
        }

        internal byte[] GetBytes(ulong value, int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
                bytes[_littleEndian ? i : count - 1 - i] = (byte)(value >> (8 * i));
            return bytes;
        }
    }

    /// <summary>
    /// Writes values to a stream in the converter's byte order.
    /// </summary>
    public class EndianBinaryWriter
    {
        private readonly EndianBitConverter _converter;
        private readonly Stream _stream;

        public EndianBinaryWriter(EndianBitConverter converter, Stream stream)
        {
            _converter = converter;
            _stream = stream;
        }

        public void Write(byte value) { _stream.WriteByte(value); }

        public void Write(ushort value) { Write(_converter.GetBytes(value, 2)); }

        public void Write(byte[] value) { _stream.Write(value, 0, value.Length); }
    }

    /// <summary>
    /// Reads values from a stream in the converter's byte order.
    /// </summary>
    public class EndianBinaryReader
    {
        private readonly EndianBitConverter _converter;
        private readonly Stream _stream;

        public EndianBinaryReader(EndianBitConverter converter, Stream stream)
        {
            _converter = converter;
            _stream = stream;
        }

        public Stream BaseStream { get { return _stream; } }

        public ushort ReadUInt16()
        {
            byte[] bytes = ReadBytes(2);
            if (bytes.Length < 2)
                throw new EndOfStreamException();
            return (ushort)_converter.ToUInt64(bytes);
        }

        public byte ReadByte()
        {
            int value = _stream.ReadByte();
            if (value < 0)
                throw new EndOfStreamException();
            return (byte)value;
        }

        /// <summary>
        /// Reads up to count bytes; fewer come back at the end of the stream.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0, n;
            while (read < count && (n = _stream.Read(buffer, read, count - read)) > 0)
                read += n;
            if (read < count)
                Array.Resize(ref buffer, read);
            return buffer;
        }
    }
}
