/*
 * Holds a return code and an arbitrary result object for responses.
 */
namespace GALBERA.VDS.Web
{
    public class ResponseEntity
    {
        public string retCode { get; set; }
        public object retObj { get; set; }
    }
}
