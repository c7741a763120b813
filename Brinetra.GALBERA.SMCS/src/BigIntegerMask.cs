using System;
using System.IO;

namespace Brinetra.GALBERA.SMCS
{
		/// <summary>
		/// A mask implementation that is backed by an immutable BigInteger
		/// object.
		/// </summary>
		public class BigIntegerMask : Mask
		{
				/// <summary>
				/// The BigInteger object which backs this mask.
				/// </summary>
				private BigInteger _mask;
			
				/// <summary>
				/// Creates a new mask instance based off of the BigInteger object supplied.
				/// </summary>
				/// <param name="mask">The BigInteger object to base this mask off of.</param>
				public BigIntegerMask(BigInteger mask)
				{
						_mask = mask;
				}

				/// <summary>
				/// Gets a value indicating if this mask has a value of zero currently.
				/// </summary>
				public override bool IsZero 
				{
						// Zero is tested by value through EqualsInteger, so a mask parsed from a
						// string like "000" also counts as zero.
						get { return EqualsInteger(0); }
				}

				public BigIntegerMask (string mask, int radix)
				{
						// The string is read in the given radix, for example "FF" with radix 16
						// gives 255.
						_mask = new BigInteger(mask, radix);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied mask and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask And(Mask mask)
				{
						// Hands off to the other mask's AndBigInteger, so the other mask's type
						// does the work. The result is always a new mask, and this one is never
						// changed.
						return mask.AndBigInteger(_mask);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask AndByte(byte mask)
				{
						// The byte widens as an unsigned value, so the result has no bits above
						// bit 7. For example, 0x1FF AND 0x0F gives 0x0F.
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask & bi);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask AndInt16(ushort mask)
				{
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask & bi);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask AndInt32(uint mask)
				{
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask & bi);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask AndInt64(ulong mask)
				{
						BigInteger bi = new BigInteger(mask);
						// The ulong widens as an unsigned value, so a high bit in the argument
						// stays a magnitude bit and is not read as a sign.
						return new BigIntegerMask(_mask & bi);
				}

				/// <summary>
				/// Functions as a bitwise and (&) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to and with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask AndBigInteger(BigInteger mask)
				{
						return new BigIntegerMask(_mask & mask);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied mask and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask Or(Mask mask)
				{
						// Hands off to the other mask's OrBigInteger in the same way as And.
						// Because OR is commutative, the order of the operands does not matter.
						return mask.OrBigInteger(_mask);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask OrByte(byte mask)
				{
						BigInteger bi = new BigInteger(mask);
						// OR keeps every bit already set in the backing value. For example, 0x100
						// OR 0x0F gives 0x10F.
						return new BigIntegerMask(_mask | bi);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask OrInt16(ushort mask)
				{
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask | bi);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask OrInt32(uint mask)
				{
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask | bi);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask OrInt64(ulong mask)
				{
						BigInteger bi = new BigInteger(mask);
						return new BigIntegerMask(_mask | bi);
				}

				/// <summary>
				/// Functions as a bitwise or (|) with the other supplied value and
				/// the value stored in memory from this mask.
				/// </summary>
				/// <param name="mask">The other mask to or with.</param>
				/// <returns>The resulting mask.</returns>
				public override Mask OrBigInteger(BigInteger mask)
				{
						return new BigIntegerMask(_mask | mask);
				}

				/// <summary>
				/// Gets the bytes of this mask in the big-endian format where the least significant
				/// byte is the final element in the array.
				/// </summary>
				/// <returns>The bytes of this mask in big-endian sorted order.</returns>
				public override byte[] GetBigEndianBytes()
				{
						return _mask.GetBytes();
				}

				/// <summary>
				/// Gets the bytes of this mask in the little-endian format where the least significant
				/// byte is the first element in the array.
				/// </summary>
				/// <returns>The bytes of this mask in little-endian sorted order.</returns>
				public override byte[] GetLittleEndianBytes()
				{
						byte[] maskBytes = _mask.GetBytes();
						byte[] ret = new byte[maskBytes.Length];
						MemoryStream stream = new MemoryStream(ret);
						EndianBinaryWriter writer = new EndianBinaryWriter(EndianBitConverter.Little, stream);
						writer.Write(maskBytes);
						Array.Reverse(ret);
						return ret;
				}

				/// <summary>
				/// Determines if the specified object is equal to this one by calling the mask methods.
				/// </summary>
				/// <param name="obj">The object to compare against.</param>
				/// <returns>True if its equal to this object, false if not.</returns>
				public override bool Equals (object obj)
				{
						bool ret = false;
						// Any Mask type can be equal to this one, since the check is passed on to
						// the other mask's EqualsBigInteger. A null or a non-mask object always
						// gives false.
						if (obj != null && obj is Mask)
						{
								Mask mask = (Mask) obj;
								ret = mask.EqualsBigInteger(_mask);
						}
						return ret;
				}

				/// <summary>
				/// Determines if the integer supplied is equal to this object.
				/// </summary>
				/// <param name="value">The value to compare.</param>
				/// <returns>True if its equal to this object, false if not.</returns>
				public override bool EqualsInteger(ulong value)
				{
						// The ulong is widened before the compare, so this is a numeric
						// comparison, not a comparison by reference.
						return _mask.Equals(new BigInteger(value));
				}

				/// <summary>
				/// Determines if the BigInteger supplied is equal to this object.
				/// </summary>
				/// <param name="value">The value to compare.</param>
				/// <returns>True if its equal to this object, false if not.</returns>
				public override bool EqualsBigInteger(BigInteger value)
				{
						return _mask.Equals(value);
				}

				/// <summary>
				/// Calculates the hash code of this mask instance.
				/// </summary>
				/// <returns>The calculated hash for this mask.</returns>
				public override int GetHashCode ()
				{
						// The hash comes from the backing value, so masks that are equal by value
						// give the same hash, as Equals requires.
						return _mask.GetHashCode();
				}
		}
}
