namespace TELDAREL.Messaging.EcuIdent
{
    using TELDAREL.Messaging.DataFormats;

    /// <summary>
    /// The ecu ident data.
    /// </summary>
    public class EcuIdentData
    {
        /// <summary>
        /// Gets or sets data identifier description.
        /// </summary>
        public string DataIdentifierDescription { get; set; }

        /// <summary>
        /// Gets or sets data identifier.
        /// </summary>
        public ushort DataIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the data encoding.
        /// </summary>
        public EcuIdentEncodingTypes DataEncoding { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public EncodedDataType Data { get; set; }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            // X2 pads to at least two uppercase hex digits, so 0x0A prints as 0A and 0xF190 as
            // F190. The encoding prints as its enum name.
            var returnVal = "DID [{0:X2}] - [{1}] - [{2} Encoded]";
            return string.Format(returnVal, this.DataIdentifier, this.DataIdentifierDescription, this.DataEncoding);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EcuIdentData"/> class.
        /// </summary>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="did">
        /// The did.
        /// </param>
        /// <param name="encodingType">
        /// The encoding type.
        /// </param>
        public EcuIdentData(string description, ushort did, EcuIdentEncodingTypes encodingType)
        {
            // The properties are set before the switch because the switch and the
            // GenericHexDataType constructor read them.
            this.DataEncoding = encodingType;
            this.DataIdentifierDescription = description;
            this.DataIdentifier = did;

            switch (this.DataEncoding)
            {
                case EcuIdentEncodingTypes.GenericHex:
                    this.Data = new GenericHexDataType(this.DataIdentifierDescription, this.DataIdentifier);
                    break;
                // Every encoding other than GenericHex leaves Data null, so callers must check it.
                // Setting DataEncoding later does not rebuild Data.
                default:
                    this.Data = null;
                    break;
            }
        }
    }
}
