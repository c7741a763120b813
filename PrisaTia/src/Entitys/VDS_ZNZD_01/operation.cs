namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    /// <summary>
    /// The technician's answer to a corrective action or test of the diagnosis (its GUID and the
    /// chosen status), sent back to refine the diagnosis.
    /// </summary>
    public class operation
    {
        public string GUID { get; set; }
        public string key { get; set; }
        public string value { get; set; }
        public string description { get; set; }
    }
}
