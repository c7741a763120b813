/*
 * Holds process-wide static values (a main form, a device name, a path, a vehicle name, a
 * simulation flag and a language) that any caller may read or overwrite at any time.
 */
using System.Windows.Forms;

namespace SYMELOR.Support
{
    public class GlobalSetting
    {
        public static Form SYRINEX_System_MainForm = null;
        public static string CurrentSettedDeviceName = string.Empty;

        public static string A2Path = string.Empty;
        public static string VehicleName = string.Empty;
        public static bool CurrentDeviceSimu = false;

        public static string Language = "";
    }
}
