using System;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// The endianess of the feature group.
    /// </summary>
    public enum Endianness
    {
        /// <summary>
        /// LittleEndian is 0, so a field that has not been assigned reads as little-endian.
        /// </summary>
        LittleEndian = 0,
        BigEndian = 1
    }

    /// <summary>
    /// The size of the feature group in bits.
    /// </summary>
    public enum FeatureGroupSize
    {
        /// <summary>
        /// Each member's value is its width in bits, so a cast gives the bit count. For example,
        /// (int)Word16 is 16.
        /// </summary>
        Byte = 8,
        Word16 = 16,
        Word32 = 32
    }

    /// <summary>
    /// The feature key field type of the feature.
    /// </summary>
    public enum FeatureTypes
    {
        Bitwise = 0,
        Value = 1
    }
}
