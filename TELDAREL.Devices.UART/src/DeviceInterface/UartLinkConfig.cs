using TELDAREL.Devices.UART.DataTypes;

namespace TELDAREL.Devices.UART.DeviceInterface
{
    /// <summary>
    /// This class holds the serial link settings as plain values and checks none of them; the code
    /// that applies them to a device decides what it accepts.
    /// </summary>
    public class UartLinkConfig
    {
        /// <summary>
        /// The defaults are no parity, 8 data bits, 200 baud, one stop bit, no flow control, zero
        /// XON/XOFF bytes and no USB transfer settings.
        /// </summary>
        public UartLinkConfig()
            : this(UartParity.None, 8, 200, UartStopBit.One,
                UartFlowControl.FtFlowNone, 0x00, 0x00, null)
        {

        }

        public UartLinkConfig(UartParity parity, byte dataSize, int baudRate,
            UartStopBit stopBits, UartFlowControl flowControl, byte xon, byte xoff,
            UartLinkUsbConfig? busSettings)
        {
            Parity = parity;
            DataSize = dataSize;
            BaudRate = baudRate;
            StopBits = stopBits;
            FlowControl = flowControl;
            Xon = xon;
            XoffChar = xoff;
            // A null value means no USB transfer settings are chosen.
            BusSettings = busSettings;
        }

        /// <summary>
        /// Gets or sets the UART communication parity
        /// </summary>
        public UartParity Parity { get; set; }

        /// <summary>
        /// Gets or sets number of data bits
        /// </summary>
        public byte DataSize { get; set; }

        /// <summary>
        /// Gets or sets communication baud rate
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        /// Gets or sets number of stop bits
        /// </summary>
        public UartStopBit StopBits { get; set; }

        /// <summary>
        /// Gets or sets UART host-device flow control
        /// </summary>
        public UartFlowControl FlowControl { get; set; }

        /// <summary>
        /// Gets or sets XON/XOFF control byte
        /// </summary>
        public byte Xon { get; set; }

        /// <summary>
        /// Gets or sets XON/XOFF control byte
        /// </summary>
        public byte XoffChar { get; set; }

        /// <summary>
        /// Gets or sets USB driver IO parameters.
        /// Value is an object of structure <see cref="UartLinkUsbConfig"></see>
        /// or <code>null</code> if not set.
        /// </summary>
        public UartLinkUsbConfig? BusSettings { get; set; }
    }
}
