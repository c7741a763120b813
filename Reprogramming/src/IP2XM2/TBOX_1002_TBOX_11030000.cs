/*
 * Runs the download for this TBOX variant on IP2XM2Common with seed-key algorithm 105. The
 * transaction opens on PROG_VEH and the prelog result is checked. A failed transaction start is
 * retried once after ending the transaction and switching to Vehicle. Only the programming steps
 * sit inside try, so the finally cleanup covers only runs that got a transaction. On success,
 * IP2XM2Common's _PostWriteReprData writes the identifiers before DownloadFinished.
 */
using System;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;
using System.Threading;

namespace Reprogramming.IP2XM2
{
    class TBOX_1002_TBOX_11030000:IP2XM2Common
    {
        public TBOX_1002_TBOX_11030000()
        {
            KeyAlgorithm(105);
        }

        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }

            VDSCore.MiddleWare.GALBERACloseVehicle();

            GALBERAResult res = VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (res.galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;

            }

            // Unlike the IP24 BCM flow, a failed prelog stops the process here.
            if (!_PrelogFunc())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }

            Thread.Sleep(500);

            // The first start is tried on PROG_VEH. If it fails, the transaction is ended, the
            // vehicle is switched to Vehicle and one more start is tried. res then holds that
            // second result.
            res = VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            if (res.galberaResult != 0)
            {
                res = VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                res = VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            }
            if (res.galberaResult != 0)
            {

                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }

            try
            {
                #region programming

                // There is a 5 s pause before session 1002, and that request's reply is ignored.
                Thread.Sleep(5000);
                string strType = "1002";
                GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

                Thread.Sleep(500);
                // A failed seed-key setup is retried once after 15 s. Only the second failure
                // stops the process.
                res = VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant,
                                  "zhb", 0x2ECDB585, 0x04, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                if (res.galberaResult != 0)
                {
                    Thread.Sleep(15000);
                    res = VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant,
                                 "zhb", 0x2ECDB585, 0x04, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                    if (res.galberaResult != 0)
                    {
                        _ChangeStatus(SAICAPIREAD + DEFAULTRESPONSE, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }

                #endregion

                // The result of _PostWriteReprData is not checked before DownloadFinished.
                _PostWriteReprData();
                DownloadFinished();
                return;
            }
            catch (Exception err)
            {
                // Any exception is reported as a failed communication start.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This runs for every exit from try: it ends the transaction and returns to
                // Vehicle.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }

        }
    }
}
