/*
 * Reprograms a control unit by switching the middleware session from the current vehicle to
 * PROG_VEH, beginning an ECU transaction, sending 1002, setting up seed/key validation with one
 * retry, then running the download. Each failure reports through _ChangeStatus and returns. Once
 * the transaction has begun, the finally block ends it and reopens Vehicle on every exit path.
 */
using System;
using System.Threading;
using VDS.Utils;
using GALBERA.DataTypes;

namespace Reprogramming.AP11
{
    class TCU_1002_TCU_11016300 : AP11MCECommonDownload
    {
        public TCU_1002_TCU_11016300()
        {
            // Set at construction, so the key algorithm is in place before the seed/key step
            // passes m_keyAlgorithm to GALBERASetSKVConf.
            KeyAlgorithm(17);
        }

        protected override void _InnerDownloadProcess()
        {
            PreWriteReprData();

            VDSCore.MiddleWare.GALBERACloseVehicle();
            // If reopening on PROG_VEH fails, the method returns with the session closed and does
            // not reopen Vehicle.
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }

            // The return value is ignored here, unlike the other unit, which stops when this call
            // fails.
            _PrelogFunc();
            Thread.Sleep(500);

            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            try
            {
                // Waits for the unit to settle before 1002, whose reply is never checked.
                Thread.Sleep(5000);
                string request = "1002";
                GALBERAHexaResult ivec_result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                Thread.Sleep(500);

                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                {
                    // A failed first attempt is retried only after 15 seconds.
                    Thread.Sleep(15000);
                    // The retry passes the same arguments as the first attempt.
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }

                // Runs only after DownloadStart returns 0.
                _PostWriteReprData();
                // DownloadFinished is skipped if _PostWriteReprData throws.
                DownloadFinished();
            }
            catch (Exception)
            {
                // Any exception between the 1002 request and DownloadFinished is reported with the
                // same status as a failed DownloadStart.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs on success, on each early return and after any exception inside try.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
