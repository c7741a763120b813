namespace TELDAREL.Messaging.DataFormats
{
    #region

    using TELDAREL.Messaging.DataFormats;

    #endregion

    /// <summary>
    /// The generic BCD data type.
    /// </summary>
    public class GenericBcdDataType : EncodedDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericBcdDataType"/> class.
        /// </summary>
        public GenericBcdDataType()
            : base("GenericBdc", 0)
        {
            // The three constructors repeat the same three setup calls. Change them together so
            // the type behaves the same whichever constructor built it.
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.BinaryCodedDecimal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericBcdDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public GenericBcdDataType(string description, ushort did)
            : base(description, did)
        {
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.BinaryCodedDecimal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericBcdDataType"/> class.
        /// </summary>
        /// <param name="did">
        /// The did.
        /// </param>
        public GenericBcdDataType(ushort did)
            : base(string.Format("DID [{0}] - Generic BCD", did), did)
        {
            // The description built above prints the DID in decimal, so 0xF190 appears as 61840.
            // EcuIdentData.ToString prints the DID in hex.
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.BinaryCodedDecimal);
        }
    }

    /// <summary>
    /// The generic hex data type.
    /// </summary>
    public class GenericHexDataType : EncodedDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericHexDataType"/> class.
        /// </summary>
        public GenericHexDataType()
            : base("GenericHex", 0)
        {
            // This is the same setup as GenericBcdDataType except that the encoding map is Hex.
            // Keep the three constructors in step.
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.Hex);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericHexDataType"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        public GenericHexDataType(string description, ushort did)
            : base(description, did)
        {
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.Hex);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericHexDataType"/> class.
        /// </summary>
        /// <param name="did">
        /// The did.
        /// </param>
        public GenericHexDataType(ushort did)
            : base(string.Format("DID [{0}] - Generic HEX", did), did)
        {
            // As above, the generated description shows the DID in decimal.
            this.AllowNullOrEmptyData = false;
            this.SetByteToCharRatio(1, 0);
            this.ConfigureEncodingMap(DataEncodingFormat.Hex);
        }
    }
}
