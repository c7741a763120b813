using System;
using System.Linq;
using Numeric = System.Numerics.BigInteger;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// A non-negative integer of any size, for masks wider than 64 bits.
    /// </summary>
    public class BigInteger
    {
        private Numeric _value;

        public BigInteger(long value)
        {
            _value = value;
        }

        public BigInteger(ulong value)
        {
            _value = value;
        }

        public BigInteger(BigInteger value)
        {
            _value = value._value;
        }

        /// <summary>
        /// Reads digits in the given radix (2 to 16), most significant first: "1FF" in radix 16 is 511.
        /// </summary>
        public BigInteger(string value, int radix)
        {
            foreach (char c in value)
            {
                int digit = Convert.ToInt32(c.ToString(), 16);
                if (digit >= radix)
                    throw new FormatException("Invalid digit '" + c + "' for radix " + radix);
                _value = _value * radix + digit;
            }
        }

        private BigInteger(Numeric value)
        {
            _value = value;
        }

        public static implicit operator BigInteger(long value)
        {
            return new BigInteger(value);
        }

        public static BigInteger operator &(BigInteger a, BigInteger b)
        {
            return new BigInteger(a._value & b._value);
        }

        public static BigInteger operator |(BigInteger a, BigInteger b)
        {
            return new BigInteger(a._value | b._value);
        }

        /// <summary>
        /// The value's bytes, most significant first, with no leading zero byte (zero gives { 0 }).
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bytes = _value.ToByteArray().Reverse().SkipWhile(b => b == 0).ToArray();
            return bytes.Length == 0 ? new byte[] { 0 } : bytes;
        }

        public override bool Equals(object obj)
        {
            return obj is BigInteger && ((BigInteger)obj)._value == _value;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
