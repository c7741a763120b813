using System;
using TELDAREL.Messaging.DataTypes;
using TELDAREL.Support.Conversion;

namespace TELDAREL.Devices.Sim.DataTypes
{
    /// <summary>
    /// SimMessage
    /// </summary>
    /// <remarks>
    /// Fields and properties are equivalent. Fields are used for COM support.
    /// </remarks>
    public class SimMessage
    {
        /// <summary>
        /// Communication protocol
        /// </summary>
        public SimCommsProtocol ProtocolId;
        /// <summary>
        /// Size of Data field
        /// </summary>
        public uint DataSize;
        /// <summary>
        /// Byte data array
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public SimMessage() { }

        /// <summary>
        /// Constructor for building SimMessage using a hex string
        /// </summary>
        /// <param name="buildFromString"></param>
        public SimMessage(string buildFromString)
        {
            // The string must be hex digits in pairs, two per byte.
            byte[] byteData = ConvertUtil.ToByteArray(buildFromString);

            // Messages built here are always tagged Keyword2000, even when they answer a CAN
            // request.
            ProtocolId = SimCommsProtocol.Keyword2000;
            // DataSize is set once and is not updated if Data is replaced later.
            DataSize = (uint)byteData.Length;
            Data = byteData;
        }

        /// <summary>
        /// Constructor for building SimMessage using a byte array
        /// </summary>
        /// <param name="buildFromByteArray"></param>
        public SimMessage(byte[] buildFromByteArray)
        {
            ProtocolId = SimCommsProtocol.Keyword2000;
            DataSize = (uint)buildFromByteArray.Length;
            // The array is stored as given, so later changes by the caller show up in this
            // message.
            Data = buildFromByteArray;
        }
    }

    /// <summary>
    /// SIM API error return types
    /// </summary>
    public enum SimResults
    {
        /// <summary>
        /// All remote commands are successfully executed.
        /// </summary>
        NoError,        // All remote commands are successfully executed
        /// <summary>
        /// Indicates that the SIM API waited until the Timeout elapsed, but no message was received.
        /// </summary>
        Timeout
    }

    /// <summary>
    /// SIM API communications protocols
    /// </summary>
    public enum SimCommsProtocol
    {
        /// <summary>
        /// WriteMessage strips and rewrites the 4-byte header only for CAN messages.
        /// </summary>
        CAN,
        Keyword2000
    }
}
