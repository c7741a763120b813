/*
 * Pairs a node's CAN address with its name mnemonic; subclasses may change both, and Supplier
 * stays null until a caller assigns it.
 */
namespace TELDAREL.Messaging.Networks
{
    public class BusNodeInfo
    {
        public uint CanAddress { get; protected set; }

        public string NameMnemonic { get; protected set; }

        public string Supplier { get; set; }

        public BusNodeInfo(uint canId, string ecuName)
        {
            CanAddress = canId;
            NameMnemonic = ecuName;
        }
    }
}
