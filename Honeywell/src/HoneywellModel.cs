using System.Collections.Generic;

namespace Honeywell
{
    /// <summary>
    /// What the wizard needs to open a fault case: the vehicle, the ECU and the codes read on it.
    /// </summary>
    public interface IHoneywellModel
    {
        string ServiceCenterName { get; set; }
        string UserName { get; set; }
        string PriDTCFault { get; set; }
        string Vin { get; set; }
        List<string> DTCList { get; set; }
        List<string> FaultList { get; set; }
        string VehicleType { get; set; }
        long Odo { get; set; }
        string ECUName { get; set; }
        string VDSAccount { get; set; }
        string ECUHdNum { get; set; }
        string LanguageCode { get; set; }
    }

    public class HoneywellModel : IHoneywellModel
    {
        public string ServiceCenterName { get; set; }
        public string UserName { get; set; }
        public string PriDTCFault { get; set; }
        public string Vin { get; set; }
        public List<string> DTCList { get; set; } = new List<string>();
        public List<string> FaultList { get; set; } = new List<string>();
        public string VehicleType { get; set; }
        public long Odo { get; set; }
        public string ECUName { get; set; }
        public string VDSAccount { get; set; }
        public string ECUHdNum { get; set; }
        public string LanguageCode { get; set; }
    }
}
