using System.Configuration;
using System.IO;
using System.Linq;
using VDS.Dico;

namespace VDS.Utils
{
    /// <summary>What the main window and its pages ask of the centre about the device, the licence file and the open vehicle.</summary>
    public static partial class VDSCenter
    {
        /// <summary>"0" when the VCI is a USB device (its removal is watched), "1" with the simulator.</summary>
        public static string GetUSBDevice()
        {
            string deviceClass = ConfigurationManager.AppSettings["DefaultDeviceClass"];
            return deviceClass == null || deviceClass == "Sim" ? "1" : "0";
        }

        /// <summary>The "VDS=" value of the decrypted licence file (js32Marshal.ini); "1" asks for a reset of the activation.</summary>
        public static string GetProjectVDSInfo()
        {
            foreach (string line in File.ReadAllLines("js32Marshal.ini"))
            {
                if (line.StartsWith("VDS="))
                {
                    return line.Substring(4).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>A vehicle is open: it must be closed (Home) before another one is identified.</summary>
        public static void ShowClickHomeBox()
        {
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(177));
        }

        /// <summary>ECU reset on every CAN network: that of each unit of the vehicle.</summary>
        public static void HardwareResetOnCan()
        {
            HardwareResetOnAllCan(Vehicle.Familys.Where(f => f.ActionEcu != null).Select(f => f.ActionEcu.Name).ToArray());
        }

        /// <summary>ECU reset on the networks of the named ECUs.</summary>
        public static void HardwareResetOnAllCan(params string[] ecus)
        {
            foreach (string ecu in ecus)
            {
                VDSCore.MiddleWare.HardwareResetOnAllCan(ecu);
            }
        }
    }
}
