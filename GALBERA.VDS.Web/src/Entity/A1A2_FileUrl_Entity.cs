/*
 * Holds a response code and two file descriptors, vehicle and resource, which share the same shape
 * of url, size and crc32.
 */
namespace GALBERA.VDS.Web.Entity
{
    public class A1A2_FileUrl_Entity
    {
        public string responseCode { get; set; }
        public VehicleFileInfo vehicleFileInfo { get; set; }
        public ResourceFileInfo resourceFileInfo { get; set; }
    }

    public class VehicleFileInfo
    {
        public string url { get; set; }
        /// <summary>
        /// Size and checksum are kept as strings, so numeric checks need parsing first.
        /// </summary>
        public string fileSize { get; set; }
        public string crc32 { get; set; }
    }

    public class ResourceFileInfo
    {
        public string url { get; set; }
        public string fileSize { get; set; }
        public string crc32 { get; set; }
    }

}
