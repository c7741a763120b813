namespace TELDAREL.Kernel.CanNodes
{
    /// <summary>
    /// Class containing necessary information to define a DataLink configured to the 
    /// CanBusService such that each DataLink can isolate itself with respect to timing 
    /// and message segmentation.
    /// </summary>
    public class CanBusDataLinkPort
    {
        /// <summary>
        /// The DataLinkProtocol supports multiple links each with their own baudrate.
        /// </summary>
        public int LinkBaudRate { get; protected set; }

        /// <summary>
        /// The DataLinkProtocol supports Multi-Link, so each link needs to be 
        /// distinguishable by the CanBusService
        /// </summary>
        public int LinkLayerId { get; protected set; }

        /// <summary>
        /// The data link use (i.e. "Powertain")
        /// </summary>
        public string UseDescription { get; protected set; }

        /// <summary>
        /// Default consutrctor.
        /// </summary>
        /// <param name="baudRate">The Baud Rate of the link.</param>
        /// <param name="layerId">The integer is representative of the link's physical channe (i.e. 0, 1, 2, 3...)</param>
        /// <param name="desc">The Link's Description (i.e. "Powertrain")</param>
        public CanBusDataLinkPort(int baudRate, int layerId, string desc)
        {
            // Values are stored exactly as given, with no range check on the baud rate or layer id
            // and no null check on the description. They can only be changed later through a
            // subclass.
            LinkBaudRate = baudRate;
            LinkLayerId = layerId;
            UseDescription = desc;
        }
    }
}
