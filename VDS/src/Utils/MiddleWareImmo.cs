using Immo;

namespace VDS.Utils
{
    /// <summary>The immobiliser synchronisation called on the middleware, run by Immo's ImmoManager for the identified vehicle.</summary>
    public static class MiddleWareImmo
    {
        public static GALBERAResult GALBERAImmoSync(this MiddleWare middleWare, GALBERAImmoSyncConf conf)
        {
            ImmoManager manager = new ImmoManager();
            if (!manager.Initialize(MiddleWare.vehicleModel))
            {
                return new GALBERAResult { galberaResult = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined, message = MiddleWare.vehicleModel };
            }
            return manager.GALBERAImmoSync(conf);
        }
    }
}
