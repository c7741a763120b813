namespace TELDAREL.Messaging.DataFormats
{
    public enum DataEncodingFormat
    {
        Hex, ASCII, BinaryCodedDecimal, UnsignedNumeric, Boolean, Mixed
    }

    /// <summary>
    /// Base of the diagnostic data items.
    /// </summary>
    public abstract class DataItemType
    {
        public MnemonicType Mnemonic { get; protected set; }

        public string Description { get; protected set; }
    }
}
