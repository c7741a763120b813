using System.Runtime.InteropServices;

namespace TELDAREL.Devices.UART.Timing
{
    public delegate void TimerCallback(object state);

    /// <summary>
    /// The multimedia timer's event types (TIME_ONESHOT, TIME_PERIODIC).
    /// </summary>
    public enum HiResTimerMode { OneShot = 0, Periodic = 1 }

    /// <summary>
    /// The shortest and longest period the multimedia timer supports, in ms (TIMECAPS).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HiResTimerCapabilities
    {
        public int PeriodMin;
        public int PeriodMax;
    }
}

namespace TELDAREL.Devices.UART.Interop
{
    using TELDAREL.Devices.UART.Timing;

    /// <summary>
    /// The multimedia timer of winmm.dll.
    /// </summary>
    internal static class HiResTimerNativeMethods
    {
        public delegate void TimeProc(int id, int msg, int user, int param1, int param2);

        [DllImport("winmm.dll", EntryPoint = "timeGetDevCaps")]
        public static extern int TimeGetDevCaps(ref HiResTimerCapabilities caps, int sizeOfTimerCaps);

        [DllImport("winmm.dll", EntryPoint = "timeSetEvent")]
        public static extern int TimeSetEvent(int delay, int resolution, TimeProc proc, int user, int mode);

        [DllImport("winmm.dll", EntryPoint = "timeKillEvent")]
        public static extern int TimeKillEvent(int id);
    }
}
