/*
 * Wraps a native USB serial driver handle as a port. Open opens device index 0 and applies the
 * stored baud rate, framing, flow control and optional USB transfer settings. It then starts a
 * highest-priority thread that waits for driver events, reads every reported byte into a queue and
 * raises DataReceived. Input takes bytes out of that queue, with InputLen limiting how many per
 * read, under the same lock the thread uses to add them. Most members return defaults or do
 * nothing while no handle is open; write, purge and baud-rate calls go straight to the driver, and
 * any non-Ok driver status becomes a UsbPortException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using TELDAREL.Devices.UART.DataTypes;
using TELDAREL.Devices.UART.Exceptions;
using TELDAREL.Devices.UART.Interop;

namespace TELDAREL.Devices.UART.DeviceInterface {
    public class UartLinkPort : IUartLinkPort, IDisposable {
        private readonly UartLinkConfig _portSettings;
        /// <summary>
        /// Received bytes in arrival order; filled by the event thread and drained by Input, both
        /// under _rxQueueLock.
        /// </summary>
        private readonly Queue<byte> _rxFifo;
        private readonly object _rxQueueLock;
        /// <summary>
        /// Lets Open block until the event thread has either registered for driver notifications or
        /// recorded why it could not.
        /// </summary>
        private readonly ManualResetEvent _threadStarted = new ManualResetEvent(false);
        private bool _brk;
        private bool _disposed;
        private bool _dtr;
        private Thread _eventThread;
        /// <summary>
        /// Maximum number of bytes one Input read takes; 0 means take everything queued.
        /// </summary>
        private int _inputLength;
        private IntPtr _hPort = IntPtr.Zero;
        /// <summary>
        /// Error from the event thread's notification setup, rethrown by Open on the caller's
        /// thread.
        /// </summary>
        private Exception _threadError;
        private bool _rts;
        /// <summary>
        /// Checked by the event thread between events; set by Dispose to end its loop.
        /// </summary>
        private bool _stopComms;

        public UartLinkPort(string portName, UartLinkConfig portSettings) {
            _portSettings = portSettings;
            _rxFifo = new Queue<byte>();
            _rxQueueLock = new object();
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public event EventHandler DataReceived;

        public bool Close() {
            Dispose(true);
            return true;
        }

        /// <summary>
        /// Write-only: sends the whole array through the driver in one write call; a non-Ok status
        /// throws.
        /// </summary>
        public byte[] Output {
            set {
                uint bytesWritten = 0;
                HandleApiError("Write", Ftd2XxNativeMethods.FT_Write(_hPort, value, (uint) value.Length, ref bytesWritten));
            }
        }

        public void SendImmediate(byte toSend) {
            Output = new[] {toSend};
        }

        /// <summary>
        /// Discards the driver's receive and transmit buffers; bytes already moved into _rxFifo are
        /// not affected.
        /// </summary>
        public bool Purge() {
            HandleApiError("Purge", Ftd2XxNativeMethods.FT_Purge(_hPort, UartPurgeFlags.FtPurgeRx | UartPurgeFlags.FtPurgeTx));
            return true;
        }

        /// <summary>
        /// Stores the rate in the settings first, so a later Open applies it too, then sets it on
        /// the current handle.
        /// </summary>
        public void SetBaudRate(int baudRate) {
            _portSettings.BaudRate = baudRate;
            HandleApiError("Port FT_SetBaudRate", Ftd2XxNativeMethods.FT_SetBaudRate(_hPort, (uint) _portSettings.BaudRate));
        }

        /// <summary>
        /// Returns true without doing anything if already open; otherwise the steps run in order,
        /// and any failure calls Close and then rethrows the original exception.
        /// </summary>
        public bool Open() {
            if (_hPort == IntPtr.Zero) {
                try {
                    HandleApiError("Port Open", Ftd2XxNativeMethods.FT_Open(0, ref _hPort));
                    HandleApiError("Port FT_SetBaudRate", Ftd2XxNativeMethods.FT_SetBaudRate(_hPort, (uint) _portSettings.BaudRate));
                    HandleApiError("Port FT_SetDataCharacteristics",
                                   Ftd2XxNativeMethods.FT_SetDataCharacteristics(_hPort, _portSettings.DataSize, (byte) _portSettings.StopBits,
                                                                                 (byte) _portSettings.Parity));
                    HandleApiError("Port FT_SetFlowControl",
                                   Ftd2XxNativeMethods.FT_SetFlowControl(_hPort, (ushort) _portSettings.FlowControl, _portSettings.Xon, _portSettings.XoffChar));
                    HandleApiError("Port FT_SetTimeouts", Ftd2XxNativeMethods.FT_SetTimeouts(_hPort, 0, 0));
                    if (_portSettings.BusSettings != null) {
                        ConfigureUsbParameters();
                    }
                    _stopComms = false;
                    _threadError = null;
                    // The event thread starts only after configuration, and Open waits on
                    // _threadStarted so a notification-setup error surfaces here as an exception.
                    _eventThread = new Thread(CommEventThread) {Priority = ThreadPriority.Highest};
                    _eventThread.Start();
                    _threadStarted.WaitOne();
                    if (_threadError != null) {
                        throw _threadError;
                    }
                    return true;
                }
                catch (Exception) {
                    Close();
                    throw;
                }
            }
            return true;
        }

        /// <summary>
        /// Asserts or releases a break condition on the line; while closed, setting is ignored and
        /// reading gives false, and the cached value changes only after the driver call succeeds.
        /// </summary>
        public bool Break {
            get {
                if (_hPort == IntPtr.Zero) {
                    return false;
                }
                return _brk;
            }
            set {
                if (_hPort == IntPtr.Zero) {
                    return;
                }
                if (value) {
                    HandleApiError("Break On", Ftd2XxNativeMethods.FT_SetBreakOn(_hPort));
                    _brk = true;
                }
                else {
                    HandleApiError("Break Off", Ftd2XxNativeMethods.FT_SetBreakOff(_hPort));
                    _brk = false;
                }
            }
        }

        public int InputLen {
            get { return _inputLength; }
            set { _inputLength = value; }
        }

        public bool DtrEnable {
            get { return _dtr; }
            set {
                if (_hPort == IntPtr.Zero) {
                    return;
                }
                if (value) {
                    HandleApiError("DTR On", Ftd2XxNativeMethods.FT_SetDtr(_hPort));
                    _dtr = true;
                }
                else {
                    HandleApiError("DTR Off", Ftd2XxNativeMethods.FT_ClrDtr(_hPort));
                    _dtr = false;
                }
            }
        }

        /// <summary>
        /// Bytes queued but not yet read through Input; 0 while closed.
        /// </summary>
        public int InBufferCount {
            get {
                if (_hPort == IntPtr.Zero) {
                    return 0;
                }
                return _rxFifo.Count;
            }
        }

        /// <summary>
        /// Dequeues min(InputLen, queued) bytes, or all queued bytes when InputLen is 0; e.g.
        /// InputLen 4 with 10 queued returns 4 and leaves 6. Returns null while closed and an empty
        /// array when nothing is queued.
        /// </summary>
        public byte[] Input {
            get {
                if (_hPort == IntPtr.Zero) {
                    return null;
                }
                byte[] rxBuffer;
                lock (_rxQueueLock) {
                    int bytesToDequeue;
                    if (_inputLength == 0) {
                        bytesToDequeue = _rxFifo.Count;
                    }
                    else {
                        bytesToDequeue = (_inputLength < _rxFifo.Count) ? _inputLength : _rxFifo.Count;
                    }
                    rxBuffer = new byte[bytesToDequeue];
                    for (var i = 0; i < bytesToDequeue; i++) {
                        rxBuffer[i] = _rxFifo.Dequeue();
                    }
                }
                return rxBuffer;
            }
        }

        /// <summary>
        /// The cached value is written after either branch, and only once the driver call has not
        /// thrown.
        /// </summary>
        public bool RtsEnable {
            get { return _rts; }
            set {
                if (_hPort == IntPtr.Zero) {
                    return;
                }
                if (value) {
                    HandleApiError("RTS On", Ftd2XxNativeMethods.FT_SetRts(_hPort));
                }
                else {
                    HandleApiError("RTS Off", Ftd2XxNativeMethods.FT_ClrRts(_hPort));
                }
                _rts = value;
            }
        }

        /// <summary>
        /// Lists the devices the driver reports, pairing each description with its location id; the
        /// buffers are pinned so the driver can fill them through raw pointers, and they are reused
        /// for every device.
        /// </summary>
        public static unsafe ReadOnlyCollection<UartUsbLinkInfo> GetUsbPorts() {
            var devices = new List<UartUsbLinkInfo>();

            var descBuffer = new byte[64];
            var serialBuffer = new byte[16];

            uint count = 0;
            HandleApiError("Get Device Count", Ftd2XxNativeMethods.FT_CreateDeviceInfoList(ref count));
            for (uint i = 0; i < count; i++) {
                fixed (byte* pDescBuffer = descBuffer) {
                    fixed (byte* pSerialBuffer = serialBuffer) {
                        var handle = IntPtr.Zero;
                        uint flags = 0;
                        var type = UartDeviceType.FtDevice232Bm;
                        uint pid = 0;
                        uint lcId = 0;
                        HandleApiError("Get Device Info Detail",
                                       Ftd2XxNativeMethods.FT_GetDeviceInfoDetail(i, ref flags, ref type, ref pid, ref lcId, new IntPtr(pSerialBuffer),
                                                                                  new IntPtr(pDescBuffer), ref handle));

                        devices.Add(new UartUsbLinkInfo(ConvertBytesToString(descBuffer), (int) lcId));
                    }
                }
            }
            return devices.AsReadOnly();
        }

        /// <summary>
        /// Decodes ASCII up to the first zero byte, e.g. 'A','B',0 gives "AB"; with no zero byte
        /// the whole buffer is decoded.
        /// </summary>
        private static string ConvertBytesToString(byte[] stringBytes) {
            var ae = new System.Text.ASCIIEncoding();
            var length = 0;
            foreach (var b in stringBytes) {
                if (b == 0) {
                    break;
                }
                length++;
            }
            return ae.GetString(stringBytes, 0, length);
        }

        /// <summary>
        /// Runs for the life of the open port. It sets _threadStarted on both success and setup
        /// failure, so Open is released either way; afterwards each driver signal leads to a status
        /// query and, when bytes are waiting, a read of exactly that many.
        /// </summary>
        private void CommEventThread() {
            var eventStatus = UartEventNotificationFlags.FtEventRxchar;
            var eventHandle = new AutoResetEvent(false);
            try {
                try {
                    HandleApiError("SetEventNotification",
                                   Ftd2XxNativeMethods.FT_SetEventNotification(_hPort, UartEventNotificationFlags.FtEventRxchar | UartEventNotificationFlags.FtEventModemStatus,
                                                                               eventHandle.SafeWaitHandle));
                }
                catch (Exception ex) {
                    _threadError = ex;
                    _threadStarted.Set();
                    return;
                }
                _threadStarted.Set();

                while (!_stopComms) {
                    // Blocks until the driver signals a receive or modem-status event; _stopComms
                    // is checked only after a wake, which is why Dispose joins with a timeout and
                    // then aborts.
                    eventHandle.WaitOne();

                    uint rxBytes = 0;
                    uint txBytes = 0;
                    HandleApiError("GetStatus", Ftd2XxNativeMethods.FT_GetStatus(_hPort, ref rxBytes, ref txBytes, ref eventStatus));

                    if ((eventStatus & UartEventNotificationFlags.FtEventModemStatus) == UartEventNotificationFlags.FtEventModemStatus) {
                        var modemStatus = UartModemStatus.Cts;
                        HandleApiError("GetModemStatus", Ftd2XxNativeMethods.FT_GetModemStatus(_hPort, ref modemStatus));
                    }


                    if (rxBytes != 0) {
                        HandleRecieve(rxBytes);
                    }
                }
            }
            finally {
                eventHandle.Close();
            }
        }

        /// <summary>
        /// Reads rxBytes bytes from the driver, appends them to the queue under the lock, then
        /// raises DataReceived on this thread after the lock is released.
        /// </summary>
        private void HandleRecieve(uint rxBytes) {
            var inputBuffer = new byte[rxBytes];
            uint rxDone = 0;
            HandleApiError("Read", Ftd2XxNativeMethods.FT_Read(_hPort, inputBuffer, rxBytes, ref rxDone));

            lock (_rxQueueLock) {
                foreach (var b in inputBuffer) {
                    _rxFifo.Enqueue(b);
                }
            }
            if (DataReceived != null) {
                DataReceived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Applies the latency timer and the USB in and out transfer sizes from the bus settings;
        /// Open calls it only when those settings are present.
        /// </summary>
        private void ConfigureUsbParameters() {
            HandleApiError("Set LatencyTimer", Ftd2XxNativeMethods.FT_SetLatencyTimer(_hPort, _portSettings.BusSettings.Value.LatencyTimer));
            HandleApiError("Set USB Parameters",
                           Ftd2XxNativeMethods.FT_SetUSBParameters(_hPort, _portSettings.BusSettings.Value.InTransferSize, _portSettings.BusSettings.Value.OutTransferSize));
        }


        /// <summary>
        /// Turns any status other than Ok into a UsbPortException naming the operation and the
        /// status.
        /// </summary>
        private static void HandleApiError(string message, UartStatus status) {
            if (status != UartStatus.Ok) {
                throw new UsbPortException(string.Format("Message: {0} Reason: {1}", message, status));
            }
        }

        ~UartLinkPort() {
            Dispose(false);
        }

        /// <summary>
        /// On the Dispose path it signals the thread to stop, waits up to 1000 ms and aborts the
        /// thread if it is still running, then closes the handle. The field is cleared before
        /// FT_Close, so members treat the port as closed even if that call throws. The finaliser
        /// path releases nothing.
        /// </summary>
        protected virtual void Dispose(Boolean disposing) {
            if (!_disposed) {
                if (disposing) {
                    _stopComms = true;
                    if (_eventThread != null) {
                        var exited = _eventThread.Join(1000);
                        if (!exited) {
                            _eventThread.Abort();
                        }
                    }

                    if (_hPort != IntPtr.Zero) {
                        var handle = _hPort;
                        _hPort = IntPtr.Zero;
                        HandleApiError("Close", Ftd2XxNativeMethods.FT_Close(handle));
                    }

                    if (_threadStarted != null) {
                        _threadStarted.Close();
                    }
                }
                _disposed = true;
            }
        }
    }
}
