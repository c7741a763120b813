using System;
using System.Linq;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class VehicleScanPage
    {
        /// <summary>Whether the signed-in account is an active user of the fault-case (HDR) service: the main window's check.</summary>
        private bool CheckVSDUser()
        {
            return VDSCenter.VDSForm.CheckVSDUser();
        }

        /// <summary>Whether the signed-in account is an active user of the Mino report (lstMino).</summary>
        private bool CheckVSDMino()
        {
            var account = VDSCenter.RefreshCurrentActiveAccount();
            return account != null && VDSCenter.CheckCurrentAccountVaild()
                && lstMino.Any(u => u.VDSuser != null && account.UserName.Contains(u.VDSuser) && "Y".Equals(u.active, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The vehicle type the fault-case service knows this vehicle by: the main window's look-up.</summary>
        private string GetVehicleTypeHDR()
        {
            return VDSCenter.VDSForm.GetVehicleTypeHDR();
        }
    }
}
