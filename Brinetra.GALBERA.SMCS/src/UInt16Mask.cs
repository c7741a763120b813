/*
 * Holds a 16-bit mask and combines it with other masks by double dispatch. And and Or pass the
 * value to the other mask's AndInt16 or OrInt16, and each overload returns a mask at least 16 bits
 * wide. Equality also routes through the other mask's EqualsInteger, so it compares numeric values
 * across widths. Big-endian output drops leading zero bytes, while little-endian output keeps both
 * bytes.
 */
using System;
using System.IO;
namespace Brinetra.GALBERA.SMCS {
  public class UInt16Mask : Mask {
    private UInt16 _mask;

    public UInt16Mask(UInt16 mask) {
      _mask = mask;
    }

    public override bool IsZero {
      get {
        return _mask == 0;
      }
    }

    public override Mask And(Mask mask) {
      return mask.AndInt16(_mask);
    }

    /// <summary>
    /// A byte argument is widened so the result stays 16 bits, e.g. 0x1234 &amp; 0xFF gives a
    /// UInt16Mask of 0x0034.
    /// </summary>
    public override Mask AndByte(byte mask) {
      return new UInt16Mask((UInt16)(_mask & mask));
    }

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
      return mask.OrInt16(_mask);
    }

    public override Mask OrByte(byte mask) {
      return new UInt16Mask((UInt16)(_mask | mask));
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
    /// Writes both bytes high first, then trims leading zero bytes: 0x0034 gives { 0x34 } and
    /// 0x1234 gives { 0x12, 0x34 }. Zero has no nonzero byte, so it returns both zero bytes.
    /// </summary>
    public override byte[] GetBigEndianBytes() {
      byte[] data = new byte[2];
      MemoryStream stream = new MemoryStream(data);
      EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Big,
					      stream);
      writer.Write(_mask);

      for(int i = 0; i < data.Length; i++) {
	if(data[i] != 0) {
	  int bytesLeft = data.Length - i;
	  byte[] trimmed = new byte[bytesLeft];
	  Array.Copy(data, i, trimmed, 0, bytesLeft);
	  return trimmed;
	}
      }
      return data;
    }

    /// <summary>
    /// No trimming happens here, so 0x0034 gives { 0x34, 0x00 }.
    /// </summary>
    public override byte[] GetLittleEndianBytes() {
      byte[] data = new byte[2];
      MemoryStream stream = new MemoryStream(data);
      EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Little, stream);

      writer.Write(_mask);
      return data;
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
    /// Values that uint16Range does not include fail before the cast, so 0x10034 does not match
    /// 0x0034 through truncation.
    /// </summary>
    public override bool EqualsInteger(UInt64 value) {
      if(uint16Range.Includes(value)) {
        UInt16 other = (UInt16) value;
        return (_mask == other);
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
