using System;

namespace TELDAREL.Devices.UART.DeviceInterface
{
    /// <summary>
    /// A serial link to the vehicle as the UART devices drive it.
    /// </summary>
    public interface IUartLinkPort
    {
        event EventHandler DataReceived;
        bool Open();
        bool Close();
        byte[] Output { set; }
        void SendImmediate(byte toSend);
        bool Purge();
        void SetBaudRate(int baudRate);
        bool Break { get; set; }
        int InputLen { get; set; }
        bool DtrEnable { get; set; }
        bool RtsEnable { get; set; }
        int InBufferCount { get; }
        byte[] Input { get; }
    }
}
