using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// Reads the program's own settings file, NULLconfig.ini beside VDS.exe: the blank fillers of a
    /// VIN or feature key ([VINConfiguration]), the log and live-data limits ([Logfile], [RTD]),
    /// the scan report ([VDSScanReport]) and the download skip ([SKIPFlash]).
    /// </summary>
    public class ReadNULLconfig
    {
        private static ReadNULLconfig instance = new ReadNULLconfig();

        [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        public static ReadNULLconfig Instance()
        {
            return instance;
        }

        /// <summary>The value of key in section, or "" where the file or the key is missing.</summary>
        public string GetConfig(string key, string section)
        {
            StringBuilder value = new StringBuilder(1024);
            GetPrivateProfileStringW(section, key, "", value, (uint)value.Capacity,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NULLconfig.ini"));
            return value.ToString();
        }
    }
}
