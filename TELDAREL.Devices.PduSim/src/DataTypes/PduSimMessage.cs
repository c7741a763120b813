/*
 * Holds the simulator's protocol and result codes, and a message type that pairs a protocol with a
 * byte payload and its length.
 */
using TELDAREL.Support.Conversion;

namespace TELDAREL.Devices.PduSim.DataTypes
{
    public enum PduSimCommsProtocol
    {
        CAN = 0,
        Keyword2000 = 1,
        DS2 = 2
    };

    public enum PduSimResults
    {
        NoError = 0,
        Timeout = 1,
        NullResponse = 2,
        CommsError = 3,
    }

    public class PduSimMessage
    {
        public PduSimCommsProtocol ProtocolId;
        public uint DataSize;
        public byte[] Data;

        /// <summary>
        /// Leaves Data null, DataSize 0 and ProtocolId set to CAN, the enum's zero value.
        /// </summary>
        public PduSimMessage(){}

        public PduSimMessage(string buildFromString)
        {
            byte[] bytes = ConvertUtil.ToByteArray(buildFromString);
            ProtocolId = PduSimCommsProtocol.Keyword2000;
            DataSize = (uint)bytes.Length;
            Data = bytes;
        }

        /// <summary>
        /// Keeps the caller's array itself, so later changes to it show in Data.
        /// </summary>
        public PduSimMessage(byte[] buildFromByteArray)
        {
            ProtocolId = PduSimCommsProtocol.Keyword2000;
            DataSize = (uint)buildFromByteArray.Length;
            Data = buildFromByteArray;
        }
    }
}
