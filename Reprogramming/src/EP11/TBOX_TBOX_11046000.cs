/*
 * Reflashes the TBOX by reusing the AS21 TBOX download steps, with key algorithm 105 and its own
 * session flow. _InnerDownloadProcess runs the pre-write and prelog steps, reopens the vehicle as
 * EP11 and starts an ECU transaction. It then sends 1002, passes seed/key, hands the transfer to
 * DownloadStart, and finishes with the post-write data and DownloadFinished. Every failure reports
 * through _ChangeStatus and returns; once the transaction is open, the finally block ends it and
 * reopens the configured Vehicle.
 */
using System;
using VDS.Common;
using VDS.LogComponent;
using System.Threading;
using VDS.Utils;
using VDS.Common.FileRead;
using VDS.Common.Status;
using VDSAPI;
using MWStub;

using Reprogramming.AS21;

namespace Reprogramming.EP11
{
    class TBOX_TBOX_11046000 : AS21.TBOX_1002_TBOX_11043000
    {
        public TBOX_TBOX_11046000()
        {
            KeyAlgorithm(105);
        }

        #region inner download process
        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }

            // Closing first lets the middleware switch to the literal EP11 vehicle; the later
            // recovery and cleanup paths reopen the Vehicle field instead.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            // open vehicle
            GALBERAResult galberaDIDResult = VDSCore.MiddleWare.GALBERAOpenVehicle("EP11", 1);
            if (galberaDIDResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }

            if (!_PrelogFunc())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            Thread.Sleep(500);

            galberaDIDResult = VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            if (galberaDIDResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                galberaDIDResult = VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                galberaDIDResult = VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            }
            if (galberaDIDResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            try
            {
                #region 5 switch Boot
                Thread.Sleep(5000);
                const string upmode_VCU = "1002";
                // The 1002 reply is not checked, so only the seed/key step below can detect a
                // failed switch.
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, upmode_VCU);

                Thread.Sleep(500);
                // Seed request, key request and algorithm come from inherited fields; a failure is
                // retried once after 15 s before reporting code 160.
                galberaDIDResult = VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, m_seedRequest,
                    m_keyRequest, m_keyAlgorithm);
                if (galberaDIDResult.galberaResult != SAICMW.GALBERA_SUCCESS)
                {
                    Thread.Sleep(15000);//挂钩的控制器把握速度
                    galberaDIDResult = VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb",
                            0x2ECDB585, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                    if (galberaDIDResult.galberaResult != SAICMW.GALBERA_SUCCESS)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                #endregion

                #region 6 transmit
                // Any nonzero return from DownloadStart aborts the job, and the finally block
                // still closes the transaction.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                #endregion

                _PostWriteReprData();

                // DownloadFinished runs regardless of what _PostWriteReprData returned.
                DownloadFinished();
            }
            catch (Exception e)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs after success, early returns and exceptions alike, leaving the Vehicle
                // connection open for the next job.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        #endregion

    }
}
