/*
 * Holds an ECU's name, protocol, ushort address and application id in public fields, filled by the
 * constructor.
 */
namespace Brinetra.GALBERA.SMCS
{
    public class ECUMappingContainer
    {
        public string protocol;
        public ushort address;
        public int appId;
        public string _name;
        
        /// <summary>
        /// Arguments are stored as given, with no checks, so null strings are kept.
        /// </summary>
        public ECUMappingContainer(string name, string prot, ushort addr, int applicationId)
        {
            _name = name;
            protocol = prot;
            address = addr;
            appId = applicationId;
        }
    }
}
