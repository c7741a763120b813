namespace TELDAREL.Messaging.DataFormats
{
    using System.Collections.Generic;

    /// <summary>
    /// The pif data type.
    /// </summary>
    public class PifDataType : EncodedDataType
    {
        #region Constants

        /// <summary>
        /// The pif data byte length.
        /// </summary>
        private const int PifDataByteLength = 16;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// 
        /// PIF is 16 bytes with mixed encoding.
        ///  The following bytes are encoded as BCD...
        ///  1-5
        /// 
        /// HEX 
        ///  Bytes 6 - 16
        ///       
        /// Initializes a new instance of the <see cref="PifDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public PifDataType(string description, ushort did)
            : base(description, PifDataByteLength, did)
        {
            this.AllowNullOrEmptyData = false;

            this.SetByteToCharRatio(1, 5);

            // 5 bytes are BCD,
            // the remaining 11 bytes are HEX.
            var includedSections = new Dictionary<int, EncodedDataSection>();
            // Starts are zero-based, and each section starts where the previous one ends. The
            // spans 0+5, 5+6, 11+3 and 14+2 sum to 16, matching PifDataByteLength. The summary
            // above counts the same bytes from 1.
            includedSections.Add(1, new EncodedDataSection(0, 5, DataEncodingFormat.BinaryCodedDecimal));
            includedSections.Add(2, new EncodedDataSection(5, 6, DataEncodingFormat.Hex));
            includedSections.Add(3, new EncodedDataSection(11, 3, DataEncodingFormat.Hex));
            includedSections.Add(4, new EncodedDataSection(14, 2, DataEncodingFormat.Hex));
            this.ConfigureEncodingMap(includedSections);
        }

        #endregion
    }
}
