/*
 * Declares static P/Invoke bindings into the native FTD2XX.dll so the managed UART code can
 * enumerate, open, configure, read, write and close FTDI devices. Every binding returns a
 * UartStatus code rather than throwing, so success must be checked after each call. Most functions
 * take the IntPtr handle that FT_Open or FT_OpenEx writes back through its ref parameter, and that
 * handle stays valid until FT_Close is called on it. Enumeration by index works against the list
 * that FT_CreateDeviceInfoList builds, so that call comes first.
 */
using System;
using System.Runtime.InteropServices;
using TELDAREL.Devices.UART.DataTypes;
using Microsoft.Win32.SafeHandles;

namespace TELDAREL.Devices.UART.Interop
{
    /// <summary>
    /// This class contains bindings to native methods within the FTD2XX.DLL library.
    /// </summary>
    internal class Ftd2XxNativeMethods
    {
        /// <summary>
        /// The two IntPtr arguments are untyped because what they point to depends on dwFlags, so
        /// the caller must marshal buffers that match the chosen flag.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_ListDevices(IntPtr pvArg1, IntPtr pvArg2,
            UartListFlags dwFlags);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Open(uint iDevice, ref IntPtr ftHandle);

        /// <summary>
        /// pvArg1 points to a serial number, description or location, and dwFlags tells the driver
        /// which of these to match against.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_OpenEx(IntPtr pvArg1, UartOpenByType dwFlags,
            ref IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Close(IntPtr ftHandle);

        /// <summary>
        /// lpBuffer must hold at least dwBytesToRead bytes; lpdwBytesReturned reports how many were
        /// actually read, which can be fewer when the read timeout set through FT_SetTimeouts
        /// expires.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Read(IntPtr ftHandle, byte[] lpBuffer,
            uint dwBytesToRead, ref uint lpdwBytesReturned);

        /// <summary>
        /// lpdwBytesWritten reports how many bytes the driver accepted, which can be fewer than
        /// dwBytesToWrite.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Write(IntPtr ftHandle, byte[] lpBuffer,
            uint dwBytesToWrite, ref uint lpdwBytesWritten);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_ResetDevice(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetBaudRate(IntPtr ftHandle, uint dwBaudRate);

        /// <summary>
        /// The char is marshalled as an unsigned 16-bit value, so the divisor crosses as two bytes
        /// rather than as a text character.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetDivisor(IntPtr ftHandle,
            [MarshalAs(UnmanagedType.U2)] char usDivisor);

        /// <summary>
        /// Parameters are raw bytes, so DataSize passes straight through while enum values such as
        /// UartStopBit and UartParity need casting to byte.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetDataCharacteristics(IntPtr ftHandle,
            byte uWordLength, byte uStopBits, byte uParity);

        /// <summary>
        /// uXon and uXoff only take effect when usFlowControl selects XON/XOFF; the other modes
        /// ignore them.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetFlowControl(IntPtr ftHandle, ushort usFlowControl,
            byte uXon, byte uXoff);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetDtr(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_ClrDtr(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetRts(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_ClrRts(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetModemStatus(IntPtr ftHandle,
            ref UartModemStatus lpdwModemStatus);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetChars(IntPtr ftHandle, byte uEventCh,
            byte uEventChEn, byte uErrorCh, byte uErrorChEn);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Purge(IntPtr ftHandle, UartPurgeFlags purgeFlags);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetTimeouts(IntPtr ftHandle, uint dwReadTimeout,
            uint dwWriteTimeout);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetQueueStatus(IntPtr ftHandle,
            ref uint lpdwAmountInRxQueue);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetBreakOn(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetBreakOff(IntPtr ftHandle);

        /// <summary>
        /// Returns the receive count, the transmit count and the pending event flags together in
        /// one call.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetStatus(IntPtr ftHandle,
            ref uint lpdwAmountInRxQueue, ref uint lpdwAmountInTxQueue,
            ref UartEventNotificationFlags lpdwEventStatus);

        /// <summary>
        /// The SafeWaitHandle is marshalled as the native event handle, which the driver signals
        /// whenever an event in dwEventMask occurs.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetEventNotification(IntPtr ftHandle,
            UartEventNotificationFlags dwEventMask, SafeWaitHandle pvArg);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetWaitMask(IntPtr ftHandle, uint dwMask);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_WaitOnMask(IntPtr ftHandle, uint dwMask);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetDeviceInfo(IntPtr ftHandle,
            ref UartDeviceType pftType, ref uint lpdwID, string pcSerialNumber,
            string pcDescription, IntPtr pvDummy);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetResetPipeRetryCount(IntPtr ftHandle, uint dwCount);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_StopInTask(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_RestartInTask(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_ResetPort(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_CyclePort(IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_CreateDeviceInfoList(ref uint lpdwNumDevs);

        /// <summary>
        /// This overload shares its name with the per-handle FT_GetDeviceInfo above but binds to
        /// the native list entry point; it fills pDest for the list built by
        /// FT_CreateDeviceInfoList.
        /// </summary>
        [DllImport("FTD2XX.dll", EntryPoint = "FT_GetDeviceInfoList")]
        public static extern UartStatus FT_GetDeviceInfo(ref UartDeviceListInfoNode pDest,
            ref uint lpdwNumDevs);

        /// <summary>
        /// dwIndex must be below the count returned by FT_CreateDeviceInfoList; the two IntPtr
        /// string arguments must point to caller-allocated unmanaged buffers that the driver fills.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetDeviceInfoDetail(uint dwIndex, ref uint lpdwFlags,
            ref UartDeviceType lpdwType, ref uint lpdwID, ref uint lpdwLocId, IntPtr pcSerialNumber,
            IntPtr pcDescription, ref IntPtr ftHandle);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetDriverVersion(IntPtr ftHandle,
            ref uint lpdwDriverVersion);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetLibraryVersion(ref uint lpdwDriverVersion);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetDeadmanTimeout(IntPtr ftHandle,
            uint dwDeadmanTimeout);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Rescan();

        /// <summary>
        /// Takes the USB vendor and product IDs as 16-bit values.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_Reload(ushort wVID, ushort wPID);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetLatencyTimer(IntPtr ftHandle, ref byte pucTimer);

        /// <summary>
        /// ucTimer is a single byte, so the latency value is limited to 0–255.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetLatencyTimer(IntPtr ftHandle, byte ucTimer);

        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_GetBitMode(IntPtr ftHandle, ref byte pucMode);

        /// <summary>
        /// ucMask sets the direction of each pin, and ucEnable chooses the bit mode.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetBitMode(IntPtr ftHandle, byte ucMask,
            byte ucEnable);

        /// <summary>
        /// The two sizes set the USB IN and OUT transfer sizes in bytes.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        public static extern UartStatus FT_SetUSBParameters(IntPtr ftHandle, uint dwInTransferSize,
            uint dwOutTransferSize);

        /// <summary>
        /// The private constructor prevents instances, because every member is a static extern.
        /// </summary>
        private Ftd2XxNativeMethods()
        {
        }
    }
}
