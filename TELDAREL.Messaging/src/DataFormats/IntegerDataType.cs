namespace TELDAREL.Messaging.DataFormats
{
    #region

    using TELDAREL.Messaging.DataFormats;

    #endregion

    /// <summary>
    /// The integer data type.
    /// </summary>
    public class IntegerDataType : EncodedDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerDataType"/> class.
        /// </summary>
        public IntegerDataType()
            : base("UINT", 1, 4, 0)
        {
            // This constructor uses description "UINT" and DID 0. It passes the same 1 and 4 to
            // the base and makes the same setup calls as the described constructor, so keep both
            // in step.
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.UnsignedNumeric);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public IntegerDataType(string description, ushort did)
            : base(description, 1, 4, did)
        {
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.UnsignedNumeric);
        }
    }
}
