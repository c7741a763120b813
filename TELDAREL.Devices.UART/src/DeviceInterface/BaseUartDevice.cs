/*
 * Base class for devices on a serial link. The constructor subscribes to the port's DataReceived
 * event and starts a high-resolution timer, and the timer's ticks drive Wait. WaitForBytes blocks
 * on an event that the data-received handler sets, then takes a fixed count of bytes from the
 * port's queue. InitaliseEcu uses Break and Wait to clock an address byte out as slow serial bits,
 * and CollateResponses joins response fragments. Dispose unhooks and closes the port, stops the
 * timer and closes the wait handles.
 */
#region

using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

using TELDAREL.Devices.UART.DeviceInterface;
using TELDAREL.Devices.UART.Timing;

#endregion

namespace TELDAREL.Devices.UART.DeviceInterface {
    ///<summary>
    ///      A basis for all diagnostic devices
    ///   </summary>
    public abstract class BaseUartDevice : IDisposable {
        protected const int InitreadbackTimeout = 5000;
        /// <summary>
        /// When true, Dispose also disposes the port if it implements IDisposable; otherwise the
        /// port is only closed.
        /// </summary>
        private readonly bool _disposePort;
        /// <summary>
        /// Serialises WaitForBytes' count check and Reset against the handler's Set, so a signal
        /// raised for newly queued bytes is not wiped by a Reset made just after it.
        /// </summary>
        private readonly object _lockObject = new object();
        private ManualResetEvent _comPortRxDone;
        private ManualResetEvent _comPortTxDone;
        private HiResTimer _highResolutionTimer;

        /// <summary>
        /// Timer.
        /// </summary>
        private ManualResetEvent _timerSignal;

        /// <summary>
        /// Number of pending one-tick waits; Wait increments it, and OnTimer releases a waiter only
        /// when it is exactly one.
        /// </summary>
        private int _waiting;

        protected IUartLinkPort Port;

        /// <summary>
        /// Backhing variable that indicates the state of disposal (false by default). If Dispose(true) is called it is set to true.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// port must be non-null because its DataReceived event is subscribed here; the timer
        /// starts at once with the minimum period its capabilities report, so it ticks even when
        /// nobody waits.
        /// </summary>
        protected BaseUartDevice(IUartLinkPort port, bool disposePort) {
            Port = port;
            _disposePort = disposePort;

            _comPortTxDone = new ManualResetEvent(false);
            _comPortRxDone = new ManualResetEvent(false);

            _timerSignal = new ManualResetEvent(false);

            //setup the call back for data received
            port.DataReceived += ComPortDataReceived;
            _highResolutionTimer = new HiResTimer(OnTimer, null, HiResTimer.Capabilities.PeriodMin, 0);
            _highResolutionTimer.Start();
        }

        /// <summary>
        /// Blocks for ms timer ticks: each pass resets the signal, registers as waiting and sleeps
        /// until OnTimer sets it, so the real delay is ms times the timer period; zero or negative
        /// ms returns at once.
        /// </summary>
        protected internal void Wait(int ms) {
            for (var i = 0; i < ms; i++) {
                _timerSignal.Reset();
                Interlocked.Increment(ref _waiting);
                _timerSignal.WaitOne();
            }
        }

        /// <summary>
        /// Decrements before setting, so the count is back to zero before the released waiter does
        /// its next Reset and increment.
        /// </summary>
        protected internal void OnTimer(object sender) {
            if (_waiting == 1) {
                Interlocked.Decrement(ref _waiting);
                _timerSignal.Set();
            }
        }

        /// <summary>
        /// Returns exactly numberBytesToRead bytes dequeued from the port, or null if they have not
        /// all arrived within waitTimeout milliseconds; a partial arrival stays in the port's
        /// queue.
        /// </summary>
        protected byte[] WaitForBytes(int numberBytesToRead, int waitTimeout) {
            byte[] received = null;
            var totaltime = 0d;
            double recTimeout = waitTimeout;
            var startTime = DateTime.Now;
            // Each pass waits for the receive event up to the time left; e.g. with waitTimeout
            // 100, a wake after 40 ms with too few bytes leaves 60 ms for the next pass, and the
            // loop ends when that reaches zero or the bytes are taken.
            while (recTimeout > 0) {
                lock (_lockObject) {
                    // Pre-set the event when enough bytes are already queued so WaitOne returns at
                    // once; otherwise clear it so only a new arrival wakes the wait.
                    if (Port.InBufferCount < numberBytesToRead) {
                        _comPortRxDone.Reset();
                    }
                    else {
                        _comPortRxDone.Set();
                    }
                }
                _comPortRxDone.WaitOne((int) recTimeout, false);
                if (Port.InBufferCount >= numberBytesToRead) {
                    // InputLen caps how many bytes Input dequeues; it is put back to 0 afterwards
                    // so later Input reads drain the whole queue again.
                    Port.InputLen = numberBytesToRead;
                    received = Port.Input;
                    Port.InputLen = 0;
                    recTimeout = 0;
                }
                else {
                    var thisWait = DateTime.Now.Subtract(startTime).TotalMilliseconds;
                    totaltime += thisWait;
                    recTimeout -= thisWait;
                    startTime = DateTime.Now;
                }
            }
            var receivedBytes = 0;
            if (received != null) {
                receivedBytes = received.Length;
            }
            if (EnableTrace) {
                Trace.WriteLine(string.Format("Expected Bytes: {0} Received Bytes: {1} Total wait time: {2} ms",
                    numberBytesToRead, receivedBytes,
                    totaltime));
            }
            return received;
        }

        /// <summary>
        /// Sends ecuId as ten 200-tick bit slots by toggling break: a start bit (break on), eight
        /// data bits least significant first, then a stop bit (break off), with the port purged
        /// before and after. For ecuId 0x05 the slots are 0,1,0,1,0,0,0,0,0,1, and break is on for
        /// every 0 slot.
        /// </summary>
        protected void InitaliseEcu(byte ecuId) {
            Port.Purge();
            var buff = Port.Input;
            var startBits = new bool[10];
            var bit = 1;
            startBits[0] = false;
            for (var j = 1; j <= 8; j++) {
                startBits[j] = ((ecuId & bit) == bit);
                bit = bit << 1;
            }
            startBits[9] = true;
            foreach (var toSend in startBits) {
                Port.Break = !toSend;
                Wait(200);
            }
            Port.Purge();
        }

        public bool EnableTrace { get; set; }

        /// <summary>
        /// Runs on the port's receive thread and only signals; WaitForBytes rechecks the buffer
        /// count itself after waking.
        /// </summary>
        private void ComPortDataReceived(object sender, EventArgs e) {
            lock (_lockObject) {
                _comPortRxDone.Set();
            }
        }

        /// <summary>
        /// Concatenates byte arrays in list order, e.g. fragments of 2 and 3 bytes give 5 bytes
        /// with the second starting at offset 2; an empty list gives an empty array, and an element
        /// that is not a byte array throws InvalidCastException.
        /// </summary>
        protected internal static byte[] CollateResponses(ArrayList responses) {
            if (responses == null) {
                throw new ArgumentNullException("responses");
            }
            var messageLength = 0;
            var block = 0;
            //find out total response length
            foreach (byte[] response in responses) {
                messageLength += response.Length;
            }
            var output = new byte[messageLength];
            foreach (byte[] response in responses) {
                Buffer.BlockCopy(response, 0, output, block, response.Length);
                block += response.Length;
            }
            return output;
        }

        #region IDisposable Support

        //Implement IDisposable. Do not make this method virtual.
        //A derived class should not be able to override this method.

        public void Dispose() {
            Dispose(true);
            //Take yourself off the Finalization queue
            //to prevent finalization, this object is being cleaned up by the
            ////programmer calling Dispose and finalization is not needed.
            GC.SuppressFinalize(this);
        }

        //Implement Finalize only if Dispose requires finalization logic.
        ~BaseUartDevice() {
            Dispose(false);
        }

        #endregion

        public void Close() {
            Dispose(true);
        }

        ///<summary>
        ///      Releases the port, the timer and the wait handles.
        ///   </summary>
        ///<param name="disposing"> If true Dispose() has been called else called from finaliser.</param>
        private void Dispose(bool disposing) {
            // Managed objects are released only on the Dispose path; from the finaliser nothing is
            // touched, and either way the object is marked disposed so later calls do nothing.
            if (!_disposed) {
                //If disposing equals true, dispose all managed resources.
                if (disposing) {
                    //free managed objects.
                    if (Port != null) {
                        // Unhook first so no further data-received callbacks reach this object
                        // while its wait handles are closed below.
                        Port.DataReceived -= ComPortDataReceived;
                        Port.Close();
                        if (_disposePort) {
                            var i = Port as IDisposable;
                            if (i != null) {
                                i.Dispose();
                            }
                        }
                        Port = null;
                    }
                    if (_highResolutionTimer != null) {
                        _highResolutionTimer.Stop();
                        _highResolutionTimer.Dispose();
                        _highResolutionTimer = null;
                    }
                    if (_timerSignal != null) {
                        _timerSignal.Close();
                        _timerSignal = null;
                    }
                    if (_comPortTxDone != null) {
                        _comPortTxDone.Close();
                        _comPortTxDone = null;
                    }
                    if (_comPortRxDone != null) {
                        _comPortRxDone.Close();
                        _comPortRxDone = null;
                    }
                }
            }
            _disposed = true;
        }
    }
}
