/*
 * Runs one reprogramming session for this body controller variant on top of NewDownload1. The
 * constructor picks key algorithm 20, the IPK family and name, the 22B101/62B101 odometer read
 * pair and an NCR character count. _InnerDownloadProcess runs the pre-write step, opens PROG_VEH
 * for _PrelogFunc, switches back to Vehicle, opens a transaction, requests session 1002, sets up
 * seed-key access and hands off to DownloadStart. On success _PostWriteReprData writes the F187,
 * F110 and F121 identifiers before DownloadFinished. SendTransExit sends a bare 37 request during
 * the transfer and accepts only a reply starting with 77.
 */
using System;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;
using System.Threading;

namespace Reprogramming.IP24
{
    class BCM_BCM_11000200 : Reprogramming.NewDownload1
    {
        public BCM_BCM_11000200()
        {
            // Key algorithm 20 is chosen in the constructor, so it is set before any session
            // starts.
            KeyAlgorithm(20);

            m_ipkFamily = "IPK_1002";
            m_ipkName = "IPK_11016400";
            m_odoRequest = "22B101";
            // 62B101 is the positive echo of the 22B101 read: the service byte plus 0x40, then the
            // same identifier.
            m_odoResponse = "62B101";
            m_NCRCharCount = 18;
        }

        /// <summary>
        /// Every step returns on its first failure after recording a status. Only a
        /// PreWriteReprData failure returns before try. All later returns pass through the finally
        /// block, even those before the transaction starts.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            try
            {
                // The current vehicle is closed before each open, so the PROG_VEH open starts with
                // no vehicle open.
                VDSCore.MiddleWare.GALBERACloseVehicle();

                if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }

                // The result of _PrelogFunc is not checked here, so the flow goes on even if the
                // prelog step fails.
                _PrelogFunc();

                VDSCore.MiddleWare.GALBERACloseVehicle();

                // All later requests, including the transaction, use Vehicle.
                if (VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1).galberaResult != 0)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }

                Thread.Sleep(500);

                if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }

                #region programming
                // A 5 s pause comes before the session 1002 request, and the reply to that request
                // is ignored.
                Thread.Sleep(5000);
                string strType = "1002";
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

                Thread.Sleep(500);
                // Seed-key setup is tried twice with 15 s between attempts. Only a second failure
                // stops the process, and it reports SAICAPIREAD + DEFAULTRESPONSE.
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant,
                                  "zhb", 0x2ECDB585, 0x04, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                {
                    Thread.Sleep(15000);
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant,
                                 "zhb", 0x2ECDB585, 0x04, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0)
                    {
                        _ChangeStatus(SAICAPIREAD + DEFAULTRESPONSE, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                // DownloadStart must return 0. Any other value ends the process.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }

                #endregion

                // The bool result of _PostWriteReprData is not checked, so DownloadFinished runs
                // regardless.
                _PostWriteReprData();
                DownloadFinished();
                return;
            }
            catch (Exception err)
            {
                // Any exception gets the same code and text as a failed transaction start. The
                // exception itself is not recorded.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This block runs after every return inside try. It ends the transaction and
                // reopens Vehicle even when the transaction never started.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        /// <summary>
        /// checkSum is not used. On failure, progress is (elapsedFrs + 1) * 100 /
        /// TotalFirmwareLength, truncated. For example, elapsedFrs 499 of 1000 gives 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error;
            string requestString = "37";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int galberaResult = hexaRes.galberaResult;
            // Only error is taken from this call. The branches below test hexaRes.galberaResult,
            // not the ref value that CheckResponseCompletely may rewrite.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, 0x02, requestString, hexaRes.hexaString);

            if (hexaRes.galberaResult != 0)
            {
                // A failure with an empty reply counts as a transmission problem. A non-empty
                // reply is decoded by FormatTransExitErrorCode.
                if (hexaRes.hexaString.Length == 0)
                {
                    _ChangeStatus((int)ResponseErrorCode.TRANSMISSIONFAILED, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = error;
                    m_Status.propotion = (int)(100.0f * ((elapsedFrs + 1)) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(hexaRes.hexaString);
                    return false;
                }
            }
            else if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ResponseErrorCode.GENERALREJECT;
                m_Status.propotion = (int)(100.0f * ((elapsedFrs + 1)) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);

                return false;
            }
            return true;
        }

        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            // These calls refresh m_strNCFRef and m_nVCISerialNumber before the payloads are built
            // from them.
            GetNCRRefNumber();
            GetVCISerialNumber();

            // The value gets 24 F's on the left before the tail is taken, so a short value comes
            // out F-filled. For example, "ABC" becomes 15 F's followed by ABC.
            string strNCFRef = "FFFFFFFFFFFFFFFFFFFFFFFF" + this.m_strNCFRef;
            // strNCFRef is trimmed to its last 18 characters for F121.
            strNCFRef = strNCFRef.Substring(strNCFRef.Length - 18);

            // The VCI serial is written as uppercase hex and left-filled with F to 12 characters.
            // For example, 0x1A2B gives FFFFFFFF1A2B.
            string strProgDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strProgDate = strProgDate.Substring(strProgDate.Length - 12);

            string strOdoValue = "FFFFFFFFFFFF" + m_strODOValue;
            strOdoValue = strOdoValue.Substring(strOdoValue.Length - 6);

            // The part number is F-padded and cut to its last 10 characters. The first 8 go
            // through BCDToAscii and the last 2 are sent as they are. For example, "12345678"
            // becomes FF12345678, giving digits FF123456 and suffix 78.
            string strTempPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strTempPartNumber = strTempPartNumber.Substring(strTempPartNumber.Length - 10);
            string strPartNumberDigits = strTempPartNumber.Substring(0, 8);
            string strPartNumberSuffix = strTempPartNumber.Substring(8);
            string sRequest = string.Format("2EF187{0}{1}", CommonFunction.BCDToAscii(strPartNumberDigits), strPartNumberSuffix);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            // F110 carries the 10-character part number followed by a fixed F fill.
            sRequest = string.Format("2EF110{0}FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", strTempPartNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            // F121 carries the 18-character NCF reference followed by 14 F's.
            sRequest = string.Format("2EF121{0}FFFFFFFFFFFFFF", strNCFRef);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);
            // The method returns true whatever the three writes answer.
            return true;
        }
    }
}
