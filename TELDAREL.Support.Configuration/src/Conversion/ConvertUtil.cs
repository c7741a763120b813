using System;
using System.Globalization;
using System.Text;

namespace TELDAREL.Support.Conversion
{
    /// <summary>
    /// Number and text conversions used by the kernel, its protocols and devices. Numeric text
    /// with a "0x" prefix is read as hex, otherwise as decimal; null reads as 0, as with Convert.
    /// </summary>
    public static class ConvertUtil
    {
        private static ulong ParseNumber(string value, ulong max)
        {
            if (value == null)
                return 0;
            string text = value.Trim();
            ulong result = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ulong.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : ulong.Parse(text, CultureInfo.InvariantCulture);
            if (result > max)
                throw new OverflowException(value);
            return result;
        }

        public static byte ToByte(string value) { return (byte)ParseNumber(value, byte.MaxValue); }

        public static ushort ToUInt16(string value) { return (ushort)ParseNumber(value, ushort.MaxValue); }

        public static uint ToUInt32(string value) { return (uint)ParseNumber(value, uint.MaxValue); }

        public static int ToInt32(string value)
        {
            string text = (value ?? "0").Trim();
            if (text.StartsWith("-"))
                return int.Parse(text, CultureInfo.InvariantCulture);
            return (int)ParseNumber(text, int.MaxValue);
        }

        /// <summary>
        /// Hex text, two digits a byte ("01A2" gives 01 A2); spaces are ignored.
        /// </summary>
        public static byte[] ToByteArray(string hex)
        {
            string text = hex.Replace(" ", "");
            if (text.Length % 2 != 0)
                throw new FormatException("Odd number of hex digits: " + hex);
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }

        /// <summary>
        /// 0..99 to one BCD byte, e.g. 12 gives 0x12.
        /// </summary>
        public static byte DecToBCD(int value)
        {
            if (value < 0 || value > 99)
                throw new ArgumentOutOfRangeException("value");
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        /// <summary>
        /// BCD bytes, most significant first, to their number: { 0x20, 0x11 } gives 2011.
        /// </summary>
        public static long BCDsToDec(byte[] bcd)
        {
            long result = 0;
            foreach (byte b in bcd)
            {
                int high = b >> 4, low = b & 0x0F;
                if (high > 9 || low > 9)
                    throw new FormatException(string.Format("0x{0:X2} is not BCD", b));
                result = result * 100 + high * 10 + low;
            }
            return result;
        }

        /// <summary>
        /// The first length bytes as hex text, e.g. "22F190".
        /// </summary>
        public static string HexBytestoStr(int length, byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length && i < data.Length; i++)
                sb.Append(data[i].ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// The first length bytes as ASCII text.
        /// </summary>
        public static string ASCIItoStr(int length, byte[] data)
        {
            return Encoding.ASCII.GetString(data, 0, Math.Min(length, data.Length));
        }
    }
}
