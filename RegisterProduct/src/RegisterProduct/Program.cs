/*
 * Reads the TEMPDIR value from the App Paths\VDS key under LocalMachine and passes it to
 * InstallShell.RegProduct as the work folder; any failure ends the program silently.
 */
using System;

namespace RegisterProduct
{
    using VDS.Utils;

    using Microsoft.Win32;

    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                RegistryKey lm = Registry.LocalMachine;
                using (RegistryKey myrk = lm.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\VDS"))
                {
                    string workPath = myrk.GetValue("TEMPDIR").ToString();
                    InstallShell.RegProduct(workPath);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
