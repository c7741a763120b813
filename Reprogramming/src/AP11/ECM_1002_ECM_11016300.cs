/*
 * Runs one ECM reprogramming session. The constructor picks key algorithm 3 and the read strings.
 * _InnerDownloadProcess switches the middleware to PROG_VEH, opens an ECU transaction, enters
 * session 10 02 and sets up seed and key access. It then calls DownloadStart, _PostWriteReprData
 * and DownloadFinished in that order. Each failure is reported through _ChangeStatus and ends the
 * run.
 */
using System;
using System.Threading;
using Rush;

namespace Reprogramming.AP11
{
    class ECM_1002_ECM_11016300 : NewDownload
    {
        public ECM_1002_ECM_11016300()
            : base()
        {
            KeyAlgorithm(3);
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_Prog";
            m_odoRequest = "22E102";
            m_odoResponse = "62E102";
            m_NCRNumRequest = "22F1A2";
            m_NCRNumResponse = "62F1A2";
        }
        protected override void _InnerDownloadProcess()
        {
            PreWriteReprData();
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            // Closing first leaves only PROG_VEH open, and a nonzero result stops the run before
            // any ECU traffic.
            GALBERAReturnResult rrze = VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (rrze.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "switch vehicle failed", "");
                return;
            }
            _PrelogFunc();
            Thread.Sleep(500);
            Thread.Sleep(5000);//防止sess切换过快导致的ecu未知nrc
            GALBERAReturnResult rr = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction
                (Rush.Data.DataContainer.Conf.strFamily, Rush.Data.DataContainer.Conf.strVariant);
            if (rr.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            try
            {
                Thread.Sleep(1000);
                // 10 02 requests the UDS programming session; its reply is kept in _rRes but is
                // not inspected.
                string strReq = "1002";
                GALBERAHexaResult _rRes;
                _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, strReq, false);
                rr = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                    m_keyRequest, m_keyAlgorithm);
                // There is one retry after a 15 s pause, and only a second nonzero result ends the
                // run with ErrSKV.
                if (rr.galberaResult != 0)
                {
                    //try again
                    Thread.Sleep(15000);
                    rr = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                        Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                        m_keyRequest, m_keyAlgorithm);
                    if (rr.galberaResult != 0)
                    { 
                        _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrSKV, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                // Any nonzero code from DownloadStart is reported here as ErrProgCommunication
                // instead of its own value.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                    return;
                }
                // The return value of _PostWriteReprData does not gate DownloadFinished.
                _PostWriteReprData();
                DownloadFinished();
            }
            catch (Exception)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This runs on every exit from the try, including its early returns and the catch,
                // so the transaction is ended and Vehicle is reopened.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
