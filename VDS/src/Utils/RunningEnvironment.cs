/*
 * Finds the processes named MCComm and VdsStart, and either kills every one of them or restarts
 * the first of each from its own executable path.
 */
using System.Diagnostics;
using System.Threading;

namespace VDS.Utils
{
    public static class RunningEnvironment
    {
        public static void Dispose()
        {
            Process[] process = Process.GetProcesses();
            foreach (Process p in process)
            {
                if (p.ProcessName == "MCComm" || p.ProcessName == "VdsStart")
                {
                    p.Kill();
                }
            }
        }
        public static void RestartMccAndMW()
        {
            Process[] MCC_Processes = Process.GetProcessesByName("MCComm");
            if (MCC_Processes.Length == 0)
            {
                return;
            }
            // Both paths are read before anything is killed, and a missing process returns early,
            // so neither one is stopped unless both can be started again.
            string MCC_FileName = MCC_Processes[0].MainModule.FileName;

            Process[] WM_Processes = Process.GetProcessesByName("VdsStart");
            if (WM_Processes.Length == 0)
            {
                return;
            }
            string WM_FileName = WM_Processes[0].MainModule.FileName;
            MCC_Processes[0].Kill();
            WM_Processes[0].Kill();
            // Kill does not wait for the process to exit, so this pause gives both time to end
            // before new ones start.
            Thread.Sleep(500);
            // The working directory is the module path minus its last 10 characters; the second
            // start trims 12 and hides its window.
            Process.Start(new ProcessStartInfo(MCC_FileName)
            {
                WorkingDirectory = MCC_FileName.Substring(0, MCC_FileName.Length - 10)
            });
            Process.Start(new ProcessStartInfo(WM_FileName) 
            { 
                WorkingDirectory = WM_FileName.Substring(0, WM_FileName.Length - 12),
                WindowStyle = ProcessWindowStyle.Hidden
            });

            Thread.Sleep(500);
        }

    }
}
