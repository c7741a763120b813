/*
 * Configures and drives the download for this ECM on top of NewDownload. The constructor sets the
 * IPK target, the read requests with their expected positive responses, and the key algorithm that
 * the seed/key step uses. _InnerDownloadProcess switches to PROG_VEH, opens a transaction, sends
 * 1002 and unlocks security access. It then leaves the block transfer to the inherited
 * DownloadStart, and the finally restores the Vehicle configuration.
 */
using System;
using System.Threading;
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.AP12
{
    class ECM_1002_ECM_11016300: NewDownload
    {
        public ECM_1002_ECM_11016300()
        {
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_Prog";

            // Each response string is its request with the first byte raised by 0x40, e.g. 22
            // becomes 62.
            m_NCRNumRequest = "22F1A2";
            m_NCRNumResponse = "62F1A2";

            m_odoRequest = "22E102";
            m_odoResponse = "62E102";

            KeyAlgorithm(0x03);
        }

        #region Private member functions

        protected override void _InnerDownloadProcess()
        {
            // Unlike the BCM path, a failed PreWriteReprData stops the download here.
            if (! PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                
                return;
            }
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                
                return;
            }
            _PrelogFunc();
            Thread.Sleep(500);
            if (VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "" );
                
                return ;
            }
            try
            {
                Thread.Sleep(5000);
                string szRequest = "1002";
                // The session request's result is never checked; only the seed/key step below
                // decides whether to go on.
                GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szRequest,false);
                Thread.Sleep(10000);
                // m_seedRequest, m_keyRequest and m_keyAlgorithm come from the base class and the
                // KeyAlgorithm call in the constructor. A first failure gets one retry after 15 s.
                if (VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                {
                    Thread.Sleep(15000);
                    if (VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                    {
                        _ChangeStatus(0xa0, 0, "Validate seed key failed!", "");
                        
                        return;
                    }
                }
                // Any nonzero code from DownloadStart is shown as the same generic communication
                // failure.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    
                    return;
                }
                // The result is ignored, so DownloadFinished runs even if writing the programming
                // records fails.
                _PostWriteReprData();
                
                DownloadFinished();
                return ;
            }
            catch (Exception)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                
                return ;
            }
            finally
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        #endregion
    }
}
