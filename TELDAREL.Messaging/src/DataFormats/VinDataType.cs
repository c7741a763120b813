namespace TELDAREL.Messaging.DataFormats
{
    /// <summary>
    /// The vin data type.
    /// </summary>
    public class VinDataType : EncodedDataType
    {
        /// <summary>
        /// The vin byte length.
        /// </summary>
        private const int VinByteLength = 17;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VinDataType"/> class.
        /// </summary>
        public VinDataType()
            : base("VIN", VinByteLength)
        {
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.ASCII);

            // The DID is fixed at 0xF190. 17 bytes read as ASCII at one character each give a
            // 17-character string.
            this.DiagnosticDataIdentifier = 0xF190;
        }

        #endregion
    }
}
