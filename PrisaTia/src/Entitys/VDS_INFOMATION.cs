namespace PrisaTia.Entitys
{
    /// <summary>
    /// The vehicle, ECU, user and service addresses of one guided diagnosis, sent with every call.
    /// </summary>
    public class VDS_INFOMATION
    {
        public string TaskNo { get; set; }
        public string Vin { get; set; }
        public string Model { get; set; }
        public string ECU { get; set; }
        public string ECU_NAME { get; set; }
        public string BM { get; set; }
        public string LanguageType { get; set; }
        public string LogonCredentials { get; set; }
        public string salerName { get; set; }
        public string userName { get; set; }
        public string snwUrl { get; set; }
        public string hdrUrl { get; set; }
    }
}
