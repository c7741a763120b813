/*
 * Groups four string fields, vehicle, family, ecu and parameter, into one record.
 */
namespace GALBERA.VDS.Web.Entity
{
    public class MileageEntity
    {
        public string vehicle { get; set; }

        public string family { get; set; }

        public string ecu { get; set; }

        public string parameter { get; set; }
    }
}
