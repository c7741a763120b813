using System;
using System.Runtime.InteropServices;

// The FTDI D2XX types that the K-line driver marshals, and the driver's own link settings.
namespace TELDAREL.Devices.UART.DataTypes
{
    public enum UartStatus : uint
    {
        Ok = 0, InvalidHandle, DeviceNotFound, DeviceNotOpened, IoError, InsufficientResources, InvalidParameter, InvalidBaudRate,
        DeviceNotOpenedForErase, DeviceNotOpenedForWrite, FailedToWriteDevice, EepromReadFailed, EepromWriteFailed, EepromEraseFailed,
        EepromNotPresent, EepromNotProgrammed, InvalidArgs, NotSupported, OtherError
    }

    [Flags]
    public enum UartPurgeFlags : uint { FtPurgeRx = 1, FtPurgeTx = 2 }

    [Flags]
    public enum UartListFlags : uint { FtListNumberOnly = 0x80000000, FtListByIndex = 0x40000000, FtListAll = 0x20000000 }

    public enum UartOpenByType : uint { FtOpenBySerialNumber = 1, FtOpenByDescription = 2, FtOpenByLocation = 4 }

    [Flags]
    public enum UartModemStatus : uint { Cts = 0x10, Dsr = 0x20, Ri = 0x40, Dcd = 0x80 }

    [Flags]
    public enum UartEventNotificationFlags : uint { FtEventRxchar = 1, FtEventModemStatus = 2 }

    public enum UartDeviceType : uint { FtDeviceBm = 0, FtDeviceAm, FtDevice100Ax, FtDeviceUnknown, FtDevice2232C, FtDevice232R, FtDevice232Bm = FtDeviceBm }

    public enum UartParity : byte { None = 0, Odd, Even, Mark, Space }

    public enum UartStopBit : byte { One = 0, Two = 2 }

    public enum UartFlowControl : ushort { FtFlowNone = 0x0000, FtFlowRtsCts = 0x0100, FtFlowDtrDsr = 0x0200, FtFlowXonXoff = 0x0400 }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct UartDeviceListInfoNode
    {
        public uint Flags;
        public UartDeviceType Type;
        public uint Id;
        public uint LocId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string SerialNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string Description;
        public IntPtr FtHandle;
    }

    /// <summary>
    /// USB transfer settings of an FTDI link.
    /// </summary>
    public struct UartLinkUsbConfig
    {
        public byte LatencyTimer;
        public uint InTransferSize;
        public uint OutTransferSize;
    }

    /// <summary>
    /// A USB serial link found on this machine: its description and location.
    /// </summary>
    public class UartUsbLinkInfo
    {
        public UartUsbLinkInfo(string description, int locationId)
        {
            Description = description;
            LocationId = locationId;
        }

        public string Description { get; private set; }
        public int LocationId { get; private set; }
    }

    /// <summary>
    /// How a K-line control module is woken: five-baud address (Standard) or fast init (Extended).
    /// </summary>
    public enum UartDeviceInitType { Standard, Extended }
}
