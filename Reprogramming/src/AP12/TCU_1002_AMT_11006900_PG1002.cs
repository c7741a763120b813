/*
 * Runs a TCU reprogramming session. The constructor sets the IPK name, the read strings and the
 * key algorithm. _InnerDownloadProcess needs PreWriteReprData to succeed, switches to PROG_VEH,
 * opens an ECU transaction, waits, enters session 10 02 and sets up seed and key access. It then
 * calls DownloadStart, _PostWriteReprData and DownloadFinished. Each failure is reported through
 * _ChangeStatus and ends the run, and once the transaction is open the finally block ends it and
 * reopens Vehicle.
 */
using System;

namespace Reprogramming.AP12
{
    class TCU_1002_AMT_11006900_PG1002 : NewDownload
    {
        public TCU_1002_AMT_11006900_PG1002()
            : base()
        {
            m_ipkName = "IPK_Prog";
            m_odoRequest = "22E102";
            m_odoResponse = "62E102";
            m_NCRNumRequest = "22F1A2";
            m_NCRNumResponse = "62F1A2";
            // Selects seed and key algorithm 17 for GALBERASetSKVConf.
            KeyAlgorithm(17);
        }
        protected override void _InnerDownloadProcess()
        {
            // A false result stops the run before the vehicle switch.
            if (!PreWriteReprData())
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "PrelogFunc invoking failed", "");
                return;
            }
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            // Closing first leaves only PROG_VEH open, and a nonzero result means the switch
            // failed.
            GALBERAReturnResult rrze = VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (rrze.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "switch vehicle failed", "");
                return;
            }
            _PrelogFunc();
            System.Threading.Thread.Sleep(500);
            GALBERAReturnResult rr = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction
                (Rush.Data.DataContainer.Conf.strFamily, Rush.Data.DataContainer.Conf.strVariant);
            if (rr.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            try
            {
                // Waits 5 s inside the try, then sends 10 02 for the programming session and waits
                // 500 ms more before seed and key setup; the session reply is not read.
                System.Threading.Thread.Sleep(5000);
                string strReq = "1002";
                GALBERAHexaResult _rRes;
                _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, strReq, false);
                System.Threading.Thread.Sleep(500);
                rr = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                    m_keyRequest, m_keyAlgorithm);
                // Retried once after 15 s, and a second nonzero result ends the run with ErrSKV.
                if (rr.galberaResult != 0)
                {
                    //try again
                    System.Threading.Thread.Sleep(15000);
                    rr = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                        Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                        m_keyRequest, m_keyAlgorithm);
                    if (rr.galberaResult != 0)
                    { 
                        _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrSKV, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                // Any nonzero DownloadStart result is reported here as ErrProgCommunication.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                    return;
                }
                // Its return value does not stop DownloadFinished.
                _PostWriteReprData();
                DownloadFinished();
            }
            catch (Exception)
            {
                // An exception from any step in the try gets the same code and text as a failed
                // start.
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Reached on every exit from the try, including its returns and the catch.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
