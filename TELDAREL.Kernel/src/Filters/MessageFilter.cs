namespace TELDAREL.Kernel.Filters
{
    /// <summary>
    /// A receive filter a protocol asks the device to set on its link.
    /// </summary>
    public abstract class MessageFilter
    {
        protected MessageFilter(string ecuName, MessageFilterTypes filterType)
        {
            EcuName = ecuName;
            FilterType = filterType;
        }

        public string EcuName { get; private set; }

        public MessageFilterTypes FilterType { get; private set; }

        /// <summary>
        /// The id the device gave the filter when it was set; null until then.
        /// </summary>
        public int? FilterId { get; set; }

        /// <summary>
        /// How many links use the filter.
        /// </summary>
        public int FilterCount { get; set; }
    }

    /// <summary>
    /// ISO 15765 flow control pairing: frames from the ECU identifier are received and flow
    /// control goes back to the tester identifier; 29-bit and routed forms carry their base.
    /// </summary>
    public class CanFlowControlFilter : MessageFilter
    {
        public CanFlowControlFilter(string ecuName, ushort baseAddress, int testerAddress, int ecuAddress, bool is29Bit)
            : base(ecuName, MessageFilterTypes.FlowControl)
        {
            BaseAddress = baseAddress;
            TesterAddress = testerAddress;
            EcuAddress = ecuAddress;
            Is29Bit = is29Bit;
        }

        public CanFlowControlFilter(string ecuName, ushort baseAddress, int testerAddress, int extendedTesterAddress, int ecuAddress, int extendedEcuAddress, bool is29Bit)
            : this(ecuName, baseAddress, testerAddress, ecuAddress, is29Bit)
        {
            ExtendedTesterAddress = extendedTesterAddress;
            ExtendedEcuAddress = extendedEcuAddress;
        }

        public CanFlowControlFilter(string ecuName, ushort testerBase, int testerAddress, int extendedTesterAddress, ushort ecuBase, int ecuAddress, int extendedEcuAddress, bool is29Bit)
            : this(ecuName, testerBase, testerAddress, extendedTesterAddress, ecuAddress, extendedEcuAddress, is29Bit)
        {
            EcuBaseAddress = ecuBase;
        }

        public CanFlowControlFilter(string ecuName, uint routedBase, byte ecuAddress, byte testerAddress, ushort subNetMask, ushort mainNetworkAddress, ushort subNetworkAddress)
            : this(ecuName, 0, testerAddress, ecuAddress, true)
        {
            RoutedBase = routedBase;
            SubNetMask = subNetMask;
            MainNetworkAddress = mainNetworkAddress;
            SubNetworkAddress = subNetworkAddress;
        }

        public uint BaseAddress { get; private set; }
        public uint EcuBaseAddress { get; private set; }
        public int TesterAddress { get; private set; }
        public int EcuAddress { get; private set; }
        public int ExtendedTesterAddress { get; private set; }
        public int ExtendedEcuAddress { get; private set; }
        public bool Is29Bit { get; private set; }
        public uint RoutedBase { get; private set; }
        public ushort SubNetMask { get; private set; }
        public ushort MainNetworkAddress { get; private set; }
        public ushort SubNetworkAddress { get; private set; }
    }

    /// <summary>
    /// A mask and pattern filter on K-line frames between a tester and an ECU address.
    /// </summary>
    public class KLineMessageFilter : MessageFilter
    {
        public KLineMessageFilter(string ecuName, int testerAddress, int ecuAddress, byte[] mask, byte[] pattern, MessageFilterTypes filterType)
            : base(ecuName, filterType)
        {
            TesterAddress = testerAddress;
            EcuAddress = ecuAddress;
            Mask = mask;
            Pattern = pattern;
        }

        public int TesterAddress { get; private set; }
        public int EcuAddress { get; private set; }
        public byte[] Mask { get; private set; }
        public byte[] Pattern { get; private set; }
    }

    /// <summary>
    /// A mask and pattern filter on DS2 frames of one ECU address.
    /// </summary>
    public class DS2MessageFilter : MessageFilter
    {
        public DS2MessageFilter(string ecuName, int ecuAddress, byte[] mask, byte[] pattern, MessageFilterTypes filterType)
            : base(ecuName, filterType)
        {
            EcuAddress = ecuAddress;
            Mask = mask;
            Pattern = pattern;
        }

        public int EcuAddress { get; private set; }
        public byte[] Mask { get; private set; }
        public byte[] Pattern { get; private set; }
    }
}
