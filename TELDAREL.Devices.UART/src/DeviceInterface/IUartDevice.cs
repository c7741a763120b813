using System.Collections.ObjectModel;
using TELDAREL.Devices.UART.Comms;
using TELDAREL.Devices.UART.DataTypes;

namespace TELDAREL.Devices.UART.DeviceInterface
{
    /// <summary>
    /// A control module protocol spoken over a serial link.
    /// </summary>
    public interface IUartDevice
    {
        byte[] KeyBytes { get; }
        ReadOnlyCollection<byte[]> IdentificationData { get; }
        UartResponse SendCommandWithInit(byte ecuId, byte testerId, byte[] commandToSend, UartDeviceInitType type);
        UartResponse SendCommand(byte ecuId, byte testerId, byte[] commandToSend);
        int RequestInterByteTime { get; set; }
        int EcuResponseTimeout { get; set; }
        int EcuResponseInterbyteTimeout { get; set; }
    }
}
