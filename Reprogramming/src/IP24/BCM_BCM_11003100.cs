/*
 * Reprograms one ECU through the MiddleWare vehicle layer by overriding steps of NewDownload1.
 * _InnerDownloadProcess switches to PROG_VEH for _PrelogFunc and then back to Vehicle. It then
 * opens an ECU transaction, enters session 1002 and sets up seed-key access before handing the
 * block transfer to DownloadStart. SendTransExit checks the transfer-exit reply for that transfer.
 * After a successful DownloadStart, _PostWriteReprData writes part and serial identifiers, and
 * then DownloadFinished runs. The finally block closes the transaction and reopens Vehicle, so
 * early returns and exceptions also leave Vehicle selected.
 */
using System;
using System.Threading;
using VDS.Utils.Log;
using VDS.Common;
using VDS.Common.VehicleInfo;
using VDS.Common.FlashHexFile;
using VDS.Reprogramming.Algorithm;
using VDS.Reprogramming;
using VDS.Hex;
using Microsoft.Win32;

using static VDS.Utils.VDSCore;
using VDS.Utils.CommFunc;
using VDS.Utils.Constant;
using VDS.Utils.CsWrapFunc;
using VDS.Utils;

namespace Reprogramming.IP24
{
    class BCM_BCM_11003100 : NewDownload1
    {
        /// <summary>
        /// These are settings the base download reads: seed-key algorithm 20, the IPK strings,
        /// m_odoRequest with its expected reply 62B101, and an m_NCRCharCount of 18.
        /// </summary>
        public BCM_BCM_11003100()
        {
            KeyAlgorithm(20);
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
            m_NCRCharCount = 18;
        }
        protected override void _InnerDownloadProcess()
        {
            if (!this.PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            try
            {
                // The vehicle is closed before each open, so each switch starts with no vehicle
                // open. If an open fails, the method returns at once, but the finally block still
                // reopens Vehicle.
                MiddleWare.GALBERACloseVehicle();
                GALBERAOpenVehicleResult result = MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
                if (result.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }
                _PrelogFunc();
                MiddleWare.GALBERACloseVehicle();
                result = MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                if (result.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }
                Thread.Sleep(500);
                GALBERARes res = MiddleWare.SAICECUBeginTransaction(this.Conf.strFamily, this.Conf.strVariant);
                if (res.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // The link gets 500 ms before the transaction and 5 s after it. The reply to the
                // 1002 session request is not checked, so a failed session change only shows up in
                // the seed-key step.
                Thread.Sleep(5000);
                string sessionData = "1002";
                MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, sessionData, false);
                Thread.Sleep(500);
                // Configures seed-key access with m_seedRequest, m_keyRequest and m_keyAlgorithm.
                // On failure it waits 15 s and tries exactly once more before reporting status
                // 160.
                GALBERARes sec_res = MiddleWare.GALBERASetSKVConf(this.Conf.strFamily, this.Conf.strVariant, "zhb", 0x2EC65C5, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                if (sec_res.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    Thread.Sleep(15000);
                    sec_res = MiddleWare.GALBERASetSKVConf(this.Conf.strFamily, this.Conf.strVariant, "zhb", 0x2EC65C5, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                    if (sec_res.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                if (DownloadStart() != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // The identifier writes run only after DownloadStart succeeds, and their result is
                // ignored before DownloadFinished is called.
                this._PostWriteReprData();
                DownloadFinished();
                return;
            }
            catch (Exception ex)
            {
                // An exception reports the same status and text as a failed transaction start.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                MiddleWare.SAICECUEndTransaction(this.Conf.strFamily, this.Conf.strVariant);
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        /// <summary>
        /// Sends the transfer-exit request 37 with no parameter. Progress is (elapsedFrs + 1) * 100
        /// / TotalFirmwareLength; for example, elapsedFrs 999 of 2000 gives 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int galberaResult, error_code;
            string requestStr = "37";
            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, 2, requestStr, hexaRes.hexaString);
            if (hexaRes.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
            {
                // A failed result with an empty reply is reported as a link problem with error
                // code 1. Otherwise the code from CheckResponseCompletely is stored, and
                // FormatTransExitErrorCode works from the reply text.
                if (hexaRes.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + 1) /
                        TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }

                BeginChangeStatus();
                m_Status.error_code = error_code;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            // A successful result whose reply does not start with 77 still fails, with error code
            // 2.
            if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            return true;
        }
        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            // m_strNCFRef is read after these two calls. An empty reference gives a serial of 18 F
            // characters.
            GetNCRRefNumber();
            GetVCISerialNumber();

            // The serial string is the reference padded with F and cut to its last 18 characters.
            string serial_number = "FFFFFFFFFFFFFFFFFFFFFFFF" + m_strNCFRef;
            serial_number = serial_number.Substring(serial_number.Length - 18);

            // The part number is padded to exactly 10 characters. For example, "12345678" becomes
            // "FF12345678", which splits into "FF123456" for BCDToAscii and "78" appended as is. A
            // longer part number keeps only its last 10 characters.
            string part_number = "FFFFFFFFFF" + this.Conf.strPartNumber;
            part_number = part_number.Substring(part_number.Length - 10);
            string part_pre8 = part_number.Substring(0, 8);
            string part_last2 = part_number.Substring(8);

            string step_1 = (string.Format("2EF187{0}{1}", CommonFunction.BCDToAscii(part_pre8), part_last2));
            // None of the three write replies is checked, so the method returns true even if the
            // ECU rejects a write.
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            // F110 gets the 10-character part number plus fixed F fill. F121 gets the 18-character
            // serial plus fill.
            step_1 = (string.Format("2EF110{0}FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", part_number));
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            step_1 = (string.Format("2EF121{0}FFFFFFFFFFFFFF", serial_number));
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            return true;
        }
    }
}
