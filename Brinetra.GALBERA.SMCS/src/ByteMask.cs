/*
 * Holds an 8-bit mask and combines it with other masks by double dispatch. And and Or hand the
 * byte to the other mask's AndByte or OrByte, and each typed overload returns a mask of the wider
 * of the two widths. Equality likewise goes through the other mask's EqualsInteger, so masks of
 * different widths compare by numeric value.
 */
using System;
namespace Brinetra.GALBERA.SMCS {
  public class ByteMask : Mask {
    private byte _mask;

    public ByteMask(byte mask) {
      _mask = mask;
    }

    public override bool IsZero {
      get {
        return _mask == 0;
      }
    }

    /// <summary>
    /// The argument's AndByte picks the result type, so a ByteMask combined with a UInt16Mask
    /// yields a UInt16Mask.
    /// </summary>
    public override Mask And(Mask mask) {
      return mask.AndByte(_mask);
    }

    public override Mask AndByte(byte mask) {
      return new ByteMask((byte)(_mask & mask));
    }

    /// <summary>
    /// The byte is widened before the AND, so 0xF0 &amp; 0x1234 gives a UInt16Mask of 0x0030.
    /// </summary>
    public override Mask AndInt16(UInt16 mask) {
      return new UInt16Mask((UInt16)(_mask & mask));
    }

    public override Mask AndInt32(UInt32 mask) {
      return new UInt32Mask(_mask & mask);
    }

    public override Mask AndInt64(UInt64 mask) {
      return new UInt64Mask(_mask & mask);
    }

    public override Mask AndBigInteger(BigInteger mask) {
      BigInteger _mask2 = new BigInteger(_mask);
      return new BigIntegerMask(mask & _mask2);
    }

    public override Mask Or(Mask mask) {
      return mask.OrByte(_mask);
    }

    public override Mask OrByte(byte mask) {
      return new ByteMask((byte)(_mask | mask));
    }

    public override Mask OrInt16(UInt16 mask) {
      return new UInt16Mask((UInt16)(_mask | mask));
    }

    public override Mask OrInt32(UInt32 mask) {
      return new UInt32Mask(_mask | mask);
    }

    public override Mask OrInt64(UInt64 mask) {
      return new UInt64Mask(_mask | mask);
    }

    public override Mask OrBigInteger(BigInteger mask) {
      BigInteger _mask2 = new BigInteger(_mask);

      return new BigIntegerMask(mask | _mask2);
    }

    /// <summary>
    /// A single byte has no order, so both byte orders give the same one-element array. Zero yields
    /// { 0 } rather than an empty array.
    /// </summary>
    public override byte[] GetBigEndianBytes() {
      return new byte[] { _mask };
    }
    public override byte[] GetLittleEndianBytes() {
      return new byte[] { _mask };
    }

    public override bool Equals(object obj) {
      bool result = false;
      if(obj != null && obj is Mask) {
        Mask m = (Mask) obj;
        result = m.EqualsInteger(_mask);
      }
      return result;
    }

    /// <summary>
    /// Values that byteRange does not include return false before the cast, so 0x100 is not
    /// truncated to 0 and matched against a zero mask.
    /// </summary>
    public override bool EqualsInteger(UInt64 value) {
      if(byteRange.Includes(value)) {
        return _mask == (byte) value;
      } else {
        return false;
      }
    }

    public override bool EqualsBigInteger(BigInteger value) {
      BigInteger _mask2 = new BigInteger(_mask);
      return _mask2.Equals(value);
    }

    public override int GetHashCode() {
      return _mask.GetHashCode();
    }
  }
}
