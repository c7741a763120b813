/*
 * Runs a periodic callback on a System.Threading.Timer that calls a caller-supplied delegate. When
 * that delegate reports an error, the callback stops the timer and raises
 * _noKeepAwakeResponseEvent with the failed result. StartKeepAlive creates the timer and arms it
 * through ResetKeepAliveTimer. ResetKeepAliveTimer pushes the next tick a full interval away,
 * ForceKeepAlive makes it fire at once, and StopKeepAlive disposes it. All four share
 * _keepAwakeTimer and _keepAwakeTimeout, and they report failures as Recoverable TeldarelResult
 * values instead of throwing.
 */
#region Imports

using System;
using System.Threading;
using TELDAREL.Support;
using TELDAREL.Messaging.Results;

#endregion

namespace TELDAREL.Messaging.Comms
{
    /// <summary>
    /// Abstracts a keep awake for a number of ECU communications protocols.
    /// </summary>
    public class CommsKeepAlive
    {
        #region Private Fields

        /// <summary>
        /// Interval in milliseconds, used as both the due time and the period. The only constructor
        /// overwrites this initial value with msInterval, and a new value set through
        /// KeepAwakeTimeout is applied at the next Start, Reset or Force call.
        /// </summary>
        private int _keepAwakeTimeout = 4500;
        /// <summary>
        /// Null before StartKeepAlive and after StopKeepAlive; ResetKeepAliveTimer and
        /// StopKeepAlive do nothing while it is null.
        /// </summary>
        private Timer _keepAwakeTimer;
        private TimerCallback keepAwakeDelegate = null;
        private keepAliveDelegate _testerPresentMethod;
        /// <summary>
        /// Lets only one tick run the tester-present call at a time.
        /// </summary>
        private Object keepAwakeLock;

        #endregion

        #region Public Properties

        public int KeepAwakeTimeout
        {
            get { return _keepAwakeTimeout; }
            set { _keepAwakeTimeout = value; }
        }

        #endregion

        #region Public Events

        public event NoKeepAliveResponseEventHandler _noKeepAwakeResponseEvent;

        public delegate void NoKeepAliveResponseEventHandler(object obj, CommsExceptionEventArgs e);
        #endregion

        #region Constructor

        public CommsKeepAlive(keepAliveDelegate testerPresentMethod, int msInterval)
        {
            _keepAwakeTimeout = msInterval;
            _testerPresentMethod = testerPresentMethod;
            keepAwakeLock = new Object();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The timer is created disarmed (due time Infinite) and then armed by ResetKeepAliveTimer,
        /// so the first tick comes one full interval after this call: with 4500 ms the delegate
        /// first runs after about 4.5 s and then every 4.5 s.
        /// </summary>
        public TeldarelResult StartKeepAlive()
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (null == keepAwakeDelegate)
                {
                    keepAwakeDelegate = KeepAliveCallback;
                }
                _keepAwakeTimer = new Timer(keepAwakeDelegate, null, Timeout.Infinite, _keepAwakeTimeout);
                if (null == _keepAwakeTimer)
                {
                    result = new TeldarelResult(null,
                                           ExceptionClassification.Recoverable,
                                           ExceptionNumber.Comms_ECUSystem_KeepAwakeStartFailed,
                                           "Failed to create _keepAwakeTimer.",
                                           "");
                }
                else
                {
                    // The reset result becomes the start result, so a failed Change is reported as
                    // KeepAwakeResetFailed, not KeepAwakeStartFailed.
                    result = ResetKeepAliveTimer();
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e,
                                       ExceptionClassification.Recoverable,
                                       ExceptionNumber.Comms_ECUSystem_KeepAwakeStartFailed,
                                       "Exception when starting keep awake.",
                                       "");
            }
            return result;
        }

        /// <summary>
        /// Change sets both due time and period to the interval and restarts the countdown, so
        /// calling this more often than the interval keeps the callback from firing. With 4500 ms,
        /// resets at t=0 and t=3000 move the next tick from 4500 to 7500.
        /// </summary>
        public TeldarelResult ResetKeepAliveTimer()
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (_keepAwakeTimer != null)
                {
                    if (false == _keepAwakeTimer.Change(_keepAwakeTimeout, _keepAwakeTimeout))
                    {
                        result = new TeldarelResult(null,
                                               ExceptionClassification.Recoverable,
                                               ExceptionNumber.Comms_ECUSystem_KeepAwakeResetFailed,
                                               "Failed to change keep awake timer.",
                                               "");
                    }
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e,
                                       ExceptionClassification.Recoverable,
                                       ExceptionNumber.Comms_ECUSystem_KeepAwakeResetFailed,
                                       "Exception when changing keep awake timer.",
                                       "");
            }
            return result;
        }

        /// <summary>
        /// Disposes and clears the timer so a later StartKeepAlive builds a new one; a second call
        /// finds null and does nothing. KeepAliveCallback also calls this when the tester-present
        /// call fails.
        /// </summary>
        public TeldarelResult StopKeepAlive()
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                if (_keepAwakeTimer != null)
                {
                    _keepAwakeTimer.Dispose();
                    _keepAwakeTimer = null;
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e,
                                       ExceptionClassification.Recoverable,
                                       ExceptionNumber.Comms_ECUSystem_KeepAwakeStopFailed,
                                       "Exception when attempting to stop keep awake.",
                                       "");
            }
            return result;
        }

        /// <summary>
        /// Run the _keeeawaketimer.change()
        /// so we send keep awake immediately (0ms delay) and then it continues on the normal cadence
        /// </summary>
        /// <returns></returns>
        public TeldarelResult ForceKeepAlive()
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                    // A due time of 0 fires the callback now, and the period counts from there.
                    // With no timer, this call throws on the null field and the catch returns
                    // KeepAwakeResetFailed.
                    if (false == _keepAwakeTimer.Change(0, _keepAwakeTimeout))
                    {
                        result = new TeldarelResult(null,
                                               ExceptionClassification.Recoverable,
                                               ExceptionNumber.Comms_ECUSystem_KeepAwakeResetFailed,
                                               "Failed to change keep awake timer.",
                                               "");
                    }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e,
                                       ExceptionClassification.Recoverable,
                                       ExceptionNumber.Comms_ECUSystem_KeepAwakeResetFailed,
                                       "Exception when attempting to Force keep awake.",
                                       "");
            }
            return result;
        }
        private void KeepAliveCallback(Object state)
        {
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "KeepAwakeCallback";
            }

            // A tick that arrives while an earlier one still holds the lock returns at once
            // instead of waiting, so slow tester-present calls do not pile up.
            if (!Monitor.TryEnter(keepAwakeLock))
            {
                return;
            }
            try
            {
                if (null != _testerPresentMethod)
                {
                    TeldarelResult result = _testerPresentMethod();

                    // The timer is stopped before the event is raised, so no more ticks run;
                    // handlers get the failed result in CommsExceptionEventArgs, and only a new
                    // StartKeepAlive resumes.
                    if (result.ErrorOccurred)
                    {
                        StopKeepAlive();
                        if (null != _noKeepAwakeResponseEvent)
                        {
                            CommsExceptionEventArgs args = new CommsExceptionEventArgs(result);
                            _noKeepAwakeResponseEvent(this, args);
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(keepAwakeLock);
            }
        }
        #endregion
    }
}
