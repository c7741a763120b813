using System.Windows.Forms;

namespace VDS.Utils
{
    /// <summary>
    /// The status bar's figures: the computer's battery, and the VCI's signal strength and the vehicle
    /// voltage it measures. No VCI is connected here (the vehicle is simulated): no signal, no voltage.
    /// </summary>
    public static class VdsPcInformation
    {
        /// <summary>"charging_percent", e.g. "1_75"; the percent is 100 where the machine has no battery.</summary>
        public static string getBatteryPercent1()
        {
            PowerStatus status = SystemInformation.PowerStatus;
            int percent = status.BatteryChargeStatus.HasFlag(BatteryChargeStatus.NoSystemBattery) || status.BatteryLifePercent > 1 ? 100 : (int)(status.BatteryLifePercent * 100);
            string charging = status.PowerLineStatus == PowerLineStatus.Offline ? "0" : "1";
            return charging + "_" + percent;
        }

        /// <summary>The vehicle voltage the VCI measures ("0.0" with none).</summary>
        public static string getVehicleVoltage()
        {
            return "0.0";
        }

        /// <summary>The wireless VCI's signal strength (0-3); -1 with no VCI.</summary>
        public static int getVCISignalStrength()
        {
            return -1;
        }
    }
}
