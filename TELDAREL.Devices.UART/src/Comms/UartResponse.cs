using System.Linq;

namespace TELDAREL.Devices.UART.Comms
{
    /// <summary>
    /// The payload a control module answered over the serial link.
    /// </summary>
    public abstract class UartResponse
    {
        protected UartResponse(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }

        /// <summary>
        /// The bytes as hex text for traces, e.g. "55 08 08".
        /// </summary>
        public static string DumpPacket(byte[] packet)
        {
            return string.Join(" ", packet.Select(b => b.ToString("X2")).ToArray());
        }
    }

    /// <summary>
    /// A KWP2000 reply: the data bytes of the frame, without header and checksum.
    /// </summary>
    public class UartKw2kResponse : UartResponse
    {
        public UartKw2kResponse(byte[] data) : base(data)
        {
        }
    }
}
