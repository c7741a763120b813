/*
 * Holds a 32-bit mask and takes part in double dispatch between Mask types: And and Or pass this
 * value into the other mask's typed method, and that method builds the result. The result takes
 * the wider of the two widths, so combining with a 64-bit or BigInteger mask yields a UInt64Mask
 * or BigIntegerMask. Equality compares numeric values across widths, not types.
 */
using System;
using System.IO;
using Brinetra.GALBERA.SMCS;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// Summary description for UInt32Mask.
	/// </summary>
	public class UInt32Mask : Mask
	{
		#region Attributes.

		private UInt32 _mask;

		#endregion

		#region Mask Members.

		public override bool IsZero
		{
			get {
				return _mask == 0;
			}
		}

		#endregion

		#region Constructor.

		public UInt32Mask(UInt32 mask)
		{
			_mask = mask;
		}

		#endregion

		#region Mask Members.
		
		public override Mask And(Mask mask)
		{
			// The other mask combines its own value with this one and picks the result type, so
			// masks 0xF0 and 0x3C give 0x30.
			return mask.AndInt32(_mask);
		}

		public override Mask AndByte(byte mask)
		{
			// Byte and 16-bit arguments widen to 32 bits, so the result stays a UInt32Mask.
			return new UInt32Mask(_mask & mask);
		}

		public override Mask AndInt16(UInt16 mask)
		{
			return new UInt32Mask(_mask & mask);
		}

		public override Mask AndInt32(UInt32 mask)
		{
			return new UInt32Mask(_mask & mask);
		}

		public override Mask AndInt64(UInt64 mask)
		{
			// The value widens to UInt64 and the result becomes a UInt64Mask.
			return new UInt64Mask(_mask & mask);
		}

		public override Mask AndBigInteger(BigInteger mask)
		{
			BigInteger comparee = new BigInteger(mask);
			return new BigIntegerMask( _mask & comparee );
		}

		public override Mask Or(Mask mask)
		{
			return mask.OrInt32(_mask);
		}

		public override Mask OrByte(byte mask)
		{
			return new UInt32Mask(_mask | mask);
		}

		public override Mask OrInt16(UInt16 mask)
		{
			return new UInt32Mask(_mask | mask);
		}

		public override Mask OrInt32(UInt32 mask)
		{
			return new UInt32Mask(_mask | mask);
		}

		public override Mask OrInt64(UInt64 mask)
		{
			return new UInt64Mask(_mask | mask);
		}

		public override Mask OrBigInteger(BigInteger mask)
		{
			BigInteger comparee = new BigInteger(mask);
			return new BigIntegerMask( _mask | comparee );			
		}

		public override byte[] GetBigEndianBytes()
		{
			// The writer fills this four-byte array directly through the stream.
			byte[] buffer = new byte[4];
			MemoryStream stream = new MemoryStream(buffer);
			EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Big, stream);
			writer.Write(_mask);

			// Leading zero bytes are trimmed, so 0x00001234 gives {0x12, 0x34}; a zero mask has no
			// non-zero byte and returns all four zero bytes.
			for (int i=0;i<buffer.Length;i++) 
			{
				if (buffer[i] != 0) 
				{
					int length = buffer.Length - i;
					byte[] data = new byte[length];
					Array.Copy(buffer, i, data, 0, length);
					return data;
				}
			}
			return buffer;
		}

		public override byte[] GetLittleEndianBytes()
		{
			byte[] buffer = new byte[4];
			MemoryStream stream = new MemoryStream(buffer);
			EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Little, stream);
			writer.Write(_mask);
			// Unlike the big-endian form this keeps all four bytes, so 0x1234 gives {0x34, 0x12,
			// 0x00, 0x00}.
			return buffer;
		}

		#endregion

		#region Overrides.

		public override bool Equals(object obj)
		{
			bool isEqual = false;

			if ((obj != null) && (obj is Mask)) 
			{
				Mask o = (Mask) obj;
				// The other mask compares its own value against this one, so masks of different
				// widths holding the same number are equal.
				isEqual = o.EqualsInteger(_mask);
			}

			return isEqual;
		}

		public override bool EqualsInteger(ulong value)
		{
			// Values outside uint32Range are treated as unequal without comparing.
			if (uint32Range.Includes(value)) 
			{
				return _mask == value;
			}
			return false;
		}

		public override bool EqualsBigInteger(BigInteger value)
		{
			BigInteger bigint_this = new BigInteger(_mask);
			return bigint_this.Equals(value);
		}

		public override int GetHashCode()
		{
			return _mask.GetHashCode();
		}
		#endregion		
	}
}
