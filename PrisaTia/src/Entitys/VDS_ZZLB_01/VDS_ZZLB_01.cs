using System.Collections.Generic;

namespace PrisaTia.Entitys.VDS_ZZLB_01
{
    /// <summary>
    /// Reply of the symptom list inquiry.
    /// </summary>
    public class VDS_ZZLB_01
    {
        public string responseCode { get; set; }
        public string errMsg { get; set; }
        public List<zzlb> zzlb { get; set; }
    }

    public class zzlb
    {
        public string symptomCode { get; set; }
        public string symptomName { get; set; }
    }
}
