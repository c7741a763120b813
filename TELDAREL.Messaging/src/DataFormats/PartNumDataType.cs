namespace TELDAREL.Messaging.DataFormats
{
    using System.Collections.Generic;

    /// <summary>
    /// The part number data type.
    /// </summary>
    public class PartNumDataType : EncodedDataType
    {
        /// <summary>
        /// The part num byte length.
        /// </summary>
        private const int PartNumByteLength = 6;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartNumDataType"/> class.
        /// </summary>
        public PartNumDataType()
            : base("PartNumberMixed", PartNumByteLength)
        {
            this.AllowNullOrEmptyData = false;

            // 6 Bytes total length.  3 are 
            // Encoded as ASCII the last 3 are
            // encoded as BCD.
            this.SetByteToCharRatio(1, 3);
            // Keys run 1, 2 in byte order: start 0 length 3 as ASCII, then start 3 length 3 as
            // BCD, together covering all six bytes. Changing PartNumByteLength needs these
            // sections changed to match.
            var includedSections = new Dictionary<int, EncodedDataSection>();
            includedSections.Add(1, new EncodedDataSection(0, 3, DataEncodingFormat.ASCII));
            includedSections.Add(2, new EncodedDataSection(3, 3, DataEncodingFormat.BinaryCodedDecimal));
            this.ConfigureEncodingMap(includedSections);
        }

        #endregion
    }
}
