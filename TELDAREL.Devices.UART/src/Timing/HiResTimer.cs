/*
 * Wraps a native timer that invokes a TimerCallback with a fixed state object, either on every
 * period or just once. The static constructor reads the timer capabilities once, and the Period
 * setter checks each new value against their bounds. Start registers one of two private handlers
 * through TimeSetEvent and keeps the returned id, which Stop later passes to TimeKillEvent.
 * Changing Mode, Period or Resolution while the timer runs stops and restarts it, and the one-shot
 * handler stops the timer itself after its single callback.
 */
using System;
using System.Runtime.InteropServices;
using TELDAREL.Devices.UART.Exceptions;
using TELDAREL.Devices.UART.Interop;

namespace TELDAREL.Devices.UART.Timing
{
    public sealed class HiResTimer : IDisposable
    {
        /// <summary>
        /// Id from the last successful Start; Stop passes it to TimeKillEvent.
        /// </summary>
        private int                                           _timerId;
        private HiResTimerMode                                _mode;
        private int                                           _period;
        private int                                           _resolution;
        /// <summary>
        /// True only between a successful Start and the next Stop, so Stop kills a given id just
        /// once.
        /// </summary>
        private bool                                          _running;
        /// <summary>
        /// Holding the handler delegates in fields keeps them reachable as long as this object is,
        /// since the native side keeps only a pointer to the callback.
        /// </summary>
        private readonly HiResTimerNativeMethods.TimeProc     _timeProcPeriodic;
        private readonly HiResTimerNativeMethods.TimeProc     _timeProcOneShot;
        private readonly TimerCallback                        _callback;
        private readonly object                               _state;

        /// <summary>
        /// Shared by every instance; filled once by the static constructor and used as the bounds
        /// for Period.
        /// </summary>
        private static HiResTimerCapabilities                 _caps;

        static HiResTimer()                                                          // Need timer capabilities to set timer limits.
        {
            // Marshal.SizeOf supplies the unmanaged size of the struct in bytes for the native
            // call.
            HiResTimerNativeMethods.TimeGetDevCaps(ref _caps, Marshal.SizeOf(_caps));
        }

        /// <summary>
        /// Mode is set before Period and Resolution; nothing is running yet, so the setters only
        /// validate, and an out-of-range period throws from the constructor.
        /// </summary>
        public HiResTimer(TimerCallback callback, object state, int period, int resolution)
        {                                                                            // Periodic timer.
            _callback = callback;
            _state = state;
            _timeProcPeriodic = OnTimerPeriodicEvent;
            _timeProcOneShot = OnTimerOneShotEvent;
            Mode = HiResTimerMode.Periodic;
            Period = period;
            Resolution = resolution;
        }

        public HiResTimer(TimerCallback callback, object state, int period, int resolution, HiResTimerMode mode)
        {                                                                            // Periodic or OneShot.
            _callback = callback;
            _state = state;
            _timeProcPeriodic = OnTimerPeriodicEvent;
            _timeProcOneShot = OnTimerOneShotEvent;
            Mode = mode;
            Period = period;
            Resolution = resolution;
        }

        ~HiResTimer()
        {
            // Releases the native timer if the object is collected without Dispose.
            if (_running)
            {
                Stop();
            }
        }

        public void Start()
        {
            // Stopping first means a second Start replaces the native timer instead of leaving two
            // running.
            if (_running)
            {
                Stop();
            }
            // Mode picks which handler is registered, and its integer value is also passed as the
            // final argument.
            _timerId = _mode == HiResTimerMode.Periodic ?
                HiResTimerNativeMethods.TimeSetEvent(Period, Resolution, _timeProcPeriodic, 0, (int)Mode) :
                HiResTimerNativeMethods.TimeSetEvent(Period, Resolution, _timeProcOneShot, 0, (int)Mode);
            // A zero id means the native call failed; _running stays false and the caller gets
            // TimerStartException.
            if (_timerId != 0)
            {
                _running = true;
            }
            else
            {
                throw new TimerStartException("TimerStartFailed");
            }
        }

        public void Stop()
        {
            if (_running)
            {
                HiResTimerNativeMethods.TimeKillEvent(_timerId);
                _running = false;
            }
        }

        public Boolean IsRunning()
        {
            return _running;
        }

        private void OnTimerPeriodicEvent(int id, int msg, int user, int param1, int param2)
        {
            _callback(_state);

        }

        private void OnTimerOneShotEvent(int id, int msg, int user, int param1, int param2)
        {
            _callback.Invoke(_state);
            // Stopping after the callback clears _running, so IsRunning reports false once the
            // single shot has fired.
            Stop();
        }

        public HiResTimerMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                // A running timer is restarted so the change applies at once; a stopped one just
                // keeps the value for the next Start.
                if (IsRunning())
                {
                    Stop();
                    Start();
                }
            }
        }

        public int Period
        {
            get { return _period; }
            set
            {
                // E.g. if PeriodMin were 1, setting 0 would leave the old period, stop any running
                // timer and throw.
                if (value >= _caps.PeriodMin && value <= _caps.PeriodMax)
                {
                    _period = value;
                    if (IsRunning())
                    {
                        Stop();
                        Start();
                    }
                }
                else
                {
                    Stop();
                    throw new ArgumentOutOfRangeException("value", value, "TimerPeriodOutOfRange");
                }
            }
        }

        public int Resolution
        {
            get { return _resolution; }
            set
            {
                // Only negative values are rejected; no upper bound is checked here.
                if (value >= 0)
                {
                    _resolution = value;
                    if (IsRunning())
                    {
                        Stop();
                        Start();
                    }
                }
                else
                {
                    Stop();
                    throw new ArgumentOutOfRangeException("value", value, "TimerResolutionOutOfRange");
                }
            }
        }

        public static HiResTimerCapabilities Capabilities
        {
            get { return _caps; }
        }

        // Implementation of IDisposable pattern.
        public void Dispose()
        {
            // With finalization suppressed, the finalizer never runs after Dispose, so the native
            // timer is stopped here instead.
            GC.SuppressFinalize(this);
            if (_running)
            {
                Stop();
            }
        }
    }
}
