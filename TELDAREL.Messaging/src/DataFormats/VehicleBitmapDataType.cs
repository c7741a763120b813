namespace TELDAREL.Messaging.DataFormats
{
    /// <summary>
    /// The vehicle bitmap data type.
    /// </summary>
    public class VehicleBitmapDataType : EncodedDataType
    {
        /// <summary>
        /// The feature key byte length.
        /// </summary>
        private const int FeatureKeyByteLength = 20;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VehicleBitmapDataType"/> class.
        /// </summary>
        public VehicleBitmapDataType()
            : base("FeatureKey", FeatureKeyByteLength)
        {
            this.AllowNullOrEmptyData = false;

            // Each Raw Byte will get written as 2 characters...
            this.SetByteToCharRatio(2, 0);

            // All the bytes in the string are HEX...
            this.ConfigureEncodingMap(DataEncodingFormat.Hex);

            // The DID is fixed here rather than passed in. 20 bytes at two characters each give a
            // 40-character hex string.
            this.DiagnosticDataIdentifier = 0xF1A8;
        }

        #endregion
    }
}
