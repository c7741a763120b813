using System;
using System.IO;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// A mask backed by a 64-bit value.
	/// </summary>
	public class UInt64Mask : Mask
	{
		private UInt64 _mask;

		public override bool IsZero
		{
			get {
				return _mask == 0;
			}
		}

		public UInt64Mask(UInt64 mask)
		{
			_mask = mask;
		}

		public override Mask And(Mask mask)
		{
			return mask.AndInt64(_mask);
		}

		public override Mask AndByte(byte mask)
		{
			return new UInt64Mask(_mask & mask);
		}

		public override Mask AndInt16(UInt16 mask)
		{
			return new UInt64Mask(_mask & mask);
		}

		public override Mask AndInt32(UInt32 mask)
		{
			return new UInt64Mask(_mask & mask);
		}

		public override Mask AndInt64(UInt64 mask)
		{
			return new UInt64Mask(_mask & mask);
		}

		public override Mask AndBigInteger(BigInteger mask)
		{
			return new BigIntegerMask(new BigInteger(_mask) & mask);
		}

		public override Mask Or(Mask mask)
		{
			return mask.OrInt64(_mask);
		}

		public override Mask OrByte(byte mask)
		{
			return new UInt64Mask(_mask | mask);
		}

		public override Mask OrInt16(UInt16 mask)
		{
			return new UInt64Mask(_mask | mask);
		}

		public override Mask OrInt32(UInt32 mask)
		{
			return new UInt64Mask(_mask | mask);
		}

		public override Mask OrInt64(UInt64 mask)
		{
			return new UInt64Mask(_mask | mask);
		}

		public override Mask OrBigInteger(BigInteger mask)
		{
			return new BigIntegerMask(new BigInteger(_mask) | mask);
		}

		/// <summary>
		/// Most significant byte first, leading zero bytes dropped, as the narrower masks do.
		/// </summary>
		public override byte[] GetBigEndianBytes()
		{
			byte[] buffer = new byte[8];
			MemoryStream stream = new MemoryStream(buffer);
			EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Big, stream);
			writer.Write(_mask);

			for (int i = 0; i < buffer.Length; i++)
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
			byte[] buffer = new byte[8];
			MemoryStream stream = new MemoryStream(buffer);
			EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Little, stream);
			writer.Write(_mask);
			return buffer;
		}

		public override bool Equals(object obj)
		{
			bool isEqual = false;

			if ((obj != null) && (obj is Mask))
			{
				Mask o = (Mask) obj;
				isEqual = o.EqualsInteger(_mask);
			}

			return isEqual;
		}

		public override bool EqualsInteger(ulong value)
		{
			return _mask == value;
		}

		public override bool EqualsBigInteger(BigInteger value)
		{
			return new BigInteger(_mask).Equals(value);
		}

		public override int GetHashCode()
		{
			return _mask.GetHashCode();
		}
	}
}
