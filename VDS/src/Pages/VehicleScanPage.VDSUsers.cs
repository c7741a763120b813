namespace VDS.Pages
{
    public partial class VehicleScanPage
    {
        /// <summary>A user entry of the users file (/root/user): the VDS account it is for, its login, whether it is active, its HDR address and UI type.</summary>
        public class VDSUsers
        {
            public string VDSuser { get; set; }
            public string user { get; set; }
            public string password { get; set; }
            public string active { get; set; }
            public string hdrURL { get; set; }
            public string uiType { get; set; }
        }

        /// <summary>The security access found for an ECU (kept per ECU by the scan).</summary>
        public class SecurityInfoFunctor
        {
        }

        /// <summary>The data reported on the "ISADataReporting" topic.</summary>
        public class ISAData
        {
        }
    }
}
