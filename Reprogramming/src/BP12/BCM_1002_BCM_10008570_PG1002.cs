using System.Linq;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP12
{
    class BCM_1002_BCM_10008570_PG1002 : ZP11.BCMCommon
    {
        /// <summary>
        /// Mileage must be read before anything else, and failing to read it aborts. After that it
        /// opens the transaction and sends 1082 functionally.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            int rprCode = -1;
            if (!GetODO("22D974", out rprCode))
            {
                _ChangeStatus(rprCode, 0, "Get mileage from IPK failed", "");
                return false;
            }

            // B12 bcm no need unlock

            MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            // The functional 1082 reply is not checked.
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        protected override void PreviewSentData()
        {
            // Data is previewed in 0x100-byte chunks.
            _PreviewSentData(0x100);
        }


        /*
         * BCM will not need to send seed key
         */
        protected override void SetSKConf()
        {
        }

        /*
         * Because BCM is not need to send seed key
         */
        protected override void _SetWritingSKConf()
        {
        }
    }
}
