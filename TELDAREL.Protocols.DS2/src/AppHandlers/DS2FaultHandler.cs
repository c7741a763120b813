/*
 * Builds a fault code decoder from the configuration dictionary selected by the configuration's
 * current category.
 */
using TELDAREL.Messaging;
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Protocols.DS2.AppHandlers 
{
    public class DS2FaultHandler : FaultCodeDecoder 
    {
        public DS2FaultHandler(TeldarelConfig config) : base(config.GetDictionary(config.CurrentCategory)) {}
    }    
}
