/*
 * Runs an engine-control reset routine over a diagnostic middleware and reports the outcome as a
 * bool plus a user-facing message. Reset_EMSVehicle picks a per-model routine from
 * VDSCenter.Vehicle.InternalModel. Each routine that talks to the ECU follows the same order:
 * resolve the family's ActionEcu (asking the user if none is set), open a middleware transaction,
 * register a SecurityProperty and unlock with seed/key, send one hex request, then decode the
 * reply. A finally block ends the transaction on every exit from those try blocks. ActionEcu is
 * stored on the shared Family object, so an ECU chosen once is reused by later calls.
 */
using System;
using System.Threading;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Functions;
using VDS.Io;
using VDS.Json;
using VDS.Reports;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    /// <summary>
    /// Holds no fields; all state lives in VDSCenter.Vehicle and the ECU objects it returns. The
    /// only public entry points are Reset_EMSVehicle and the static checkError.
    /// </summary>
    internal class ShortcutStudyReset_EMS
    {
        /// <summary>
        /// Dispatches ZP11MY13 vehicles by the ECU actually chosen rather than by model. The ECU is
        /// resolved here first, so the routine called next finds ActionEcu already set and does not
        /// prompt again.
        /// </summary>
        private bool ZP11MY13(out string resultMess,string keyNO)
        {
            // The ECU is looked up by the family key "EMS"; if the user cancels the selection,
            // ActionEcu stays null and the second check returns false.
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1603);
                return false;
            }
            // One ECU name goes to the ZP11 routine and one to the ZP11CN5 routine; any other ECU
            // name falls through to the ZP11EU routine, which also receives keyNO.
            if (famEMS.ActionEcu.Name == GalberaConstant.ECM_11015000)
            {
                return Reset_EMS_ZP11(out   resultMess);
            }
            else if(famEMS.ActionEcu.Name == "EMS_11029500")
            {
                return Reset_EMS_ZP11CN5(out   resultMess);
            }
            else
            {
                return Reset_EMS_ZP11EU(out   resultMess, keyNO);
            }
        }

        /// <summary>
        /// Public entry point. Returns true only when the selected routine reports success;
        /// resultMess carries the routine's message, which may be empty. keyNO is used only by the
        /// ZP11MY13, BP12, IS12_18T and ZP11EU paths, where it becomes part of the request bytes.
        /// </summary>
        public bool Reset_EMSVehicle(out string resultMess, string keyNO)
        {
            // Set before the switch so the out parameter is assigned even when the default branch
            // returns false.
            resultMess = "";

            // The match is exact and case-sensitive; an unknown model returns false with an empty
            // message and sends nothing to the ECU.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11MY13":
                    return ZP11MY13(out resultMess,keyNO);
                case "ZP11":
                    return Reset_EMS_ZP11(out resultMess);
                case "AP12":
                    return Reset_EMS_AP12(out resultMess);
                case "AP11":
                    return Reset_EMS_AP11(out resultMess);
                case "BP12":
                    return Reset_EMS_BP12(out resultMess, keyNO);
                case "BP13":
                    return Reset_EMS_BP13(out resultMess);
                // Two model names share one routine through case fall-through; likewise IS12_18T
                // and ZP11EU below.
                case "IP2XMY13":
                case "IP21MCE":
                    return Reset_EMS_IP21MCE(out resultMess);
                case "IP22EU":
                    return Reset_EMS_IP22EU(out resultMess);
                case "IS12_18T":
                case "ZP11EU":
                    return Reset_EMS_ZP11EU(out resultMess, keyNO);
                // Unlisted models fail silently, with no message for the caller to show.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlock with up to three seed/key validation attempts, then send request 2F0350. The
        /// reply 6F0350 (request service byte plus 0x40) means success. Both the transaction start
        /// and the request reply pass through MiddleWareHelper's common checks before their own
        /// status codes are examined.
        /// </summary>
        private bool Reset_EMS_IP21MCE(out string resultMess)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1603);
                return false;
            }

            // The finally block ends the transaction on every return inside the try, including the
            // early ones taken after a failed transaction start.
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                // A non-null text from the common check means the middleware already classified
                // the problem; it becomes the message and the routine stops before any status-code
                // check.
                string checkMessage = MiddleWareHelper.CommonCheckResult(galberaResult, famEMS.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                if (galberaResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Describes the unlock: 2701 requests a 4-byte seed and 2702 sends the computed
                // key. AlgorithmNum selects the key algorithm; Name is the key that SAICSKValidate
                // uses to find these settings after SetSecurityProperty registers them on the ECU.
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "IP21MCE_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                bool unlocked = false;
                // Makes at most three attempts, sleeping 501 ms after each failure, including the
                // last. Example: if attempts one and two fail and the third succeeds, two sleeps
                // run, about 1002 ms. If all three fail, about 1503 ms elapse before the failure
                // message.
                for (int i = 0; i < 3; i++)
                {
                    galberaResult = VDSCore.MiddleWare.SAICSKValidate(famEMS.Name, famEMS.ActionEcu.Name, securityProperty.Name);
                    unlocked = galberaResult.galberaResult == 0;
                    if (unlocked)
                    {
                        break;
                    }
                    Thread.Sleep(501);
                }
                if (!unlocked)
                {
                    resultMess = VdsString.GetVdsString(392);
                    // Shows the middleware's own message dialog in addition to setting resultMess.
                    MiddleWareHelper.ShowMes();
                    return false;
                }
                // The last argument is false; the ZP11, AP12, AP11, ZP11CN5 and ZP11EU routines
                // call an overload that takes an extra true before it.
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, "2F0350", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(galbeRaHexaResult, famEMS.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                if (!MiddleWareHelper.CheckHexaResult(galbeRaHexaResult))
                {
                    resultMess = VdsString.GetVdsString(783);
                    return false;
                }
                // An exact match is required, so a longer reply that starts with 6F0350 falls to
                // the final branch and is reported with string 1428.
                if (galbeRaHexaResult.hexaString == "6F0350")
                {
                    resultMess = VdsString.GetVdsString(1427);
                    return true;
                }
                // A reply beginning 7F is a negative response; the routine returns false without
                // setting a message, so resultMess stays as assigned at the start.
                if (galbeRaHexaResult.hexaString.StartsWith("7F"))
                {
                    return false;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(1428);
                    return false;
                }
            }
            finally
            {
                // Runs even when SAICECUBeginTransaction failed, so the end call is issued for a
                // transaction that may not have opened.
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Follows the same flow as the IP21MCE routine, but the transaction status and the hex
        /// reply skip MiddleWareHelper's common checks. A missing ECU yields string 424 instead of
        /// 1603, and the success and failure texts are Chinese literals, not looked up through
        /// VdsString.
        /// </summary>
        private bool Reset_EMS_IP22EU(out string resultMess)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                // Only the numeric status is tested; a non-zero value yields string 711.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }

                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "IP22EU_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                bool unlocked = false;
                for (int i = 0; i < 3; i++)
                {
                    unlocked = VDSCore.MiddleWare.SAICSKValidate(famEMS.Name, famEMS.ActionEcu.Name, securityProperty.Name).galberaResult == 0;
                    if (unlocked)
                    {
                        break;
                    }
                    Thread.Sleep(501);
                }
                if (!unlocked)
                {
                    resultMess = VdsString.GetVdsString(392);
                    MiddleWareHelper.ShowMes();
                    return false;
                }
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, "2F0350", false);
                // Without the common hexa check, any reply that CheckHexaResult accepts is
                // examined directly against 6F0350 and 7F.
                if (!MiddleWareHelper.CheckHexaResult(galbeRaHexaResult))
                {
                    resultMess = VdsString.GetVdsString(783);
                    return false;
                }
                if (galbeRaHexaResult.hexaString == "6F0350")
                {
                    // A fixed literal message, so it does not change with the language chosen in
                    // VdsString.
                    resultMess = "发动机管理系统自适应学习值调整成功";
                    return true;
                }
                if (galbeRaHexaResult.hexaString.StartsWith("7F"))
                {
                    return false;
                }
                else
                {
                    resultMess = "发动机管理系统自适应学习值调整失败，原因为：返回值非法";
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Sends request 3050 after unlocking, treating 7050 as success and 7F30xx as a negative
        /// response whose reason byte selects the message. The security failure uses string 711,
        /// the same text as a failed transaction start.
        /// </summary>
        private bool Reset_EMS_BP13(out string resultMess)
        {
            resultMess = "";
            Family famECM = VDSCenter.Vehicle["EMS"];
            if (famECM.ActionEcu == null)
                famECM.ActionEcu = famECM.SelectECUByUser();

            if (famECM.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1603);
                return false;
            }

            try
            {
                #region 建立诊断会话
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(famECM.Name, famECM.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(galberaResult, famECM.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                if (galberaResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                #endregion
                #region 安全访问
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP13_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famECM.ActionEcu.SetSecurityProperty(securityProperty);
                bool unlocked = false;
                for (int i = 0; i < 3; i++)
                {
                    galberaResult = VDSCore.MiddleWare.SAICSKValidate(famECM.Name, famECM.ActionEcu.Name, securityProperty.Name);

                    unlocked = galberaResult.galberaResult == 0;
                    if (unlocked)
                    {
                        break;
                    }
                    Thread.Sleep(501);
                }
                if (!unlocked)
                {
                    // A failed unlock reuses string 711 here, while the IP21MCE and IP22EU
                    // routines use 392.
                    resultMess = VdsString.GetVdsString(711);
                    MiddleWareHelper.ShowMes();
                    return false;
                }
                #endregion
                #region 重置
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famECM.Name, famECM.ActionEcu.Name, "3050", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(galbeRaHexaResult, famECM.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                // Exact match; 7050 is the request service byte 0x30 plus 0x40 followed by the
                // echoed 50.
                if (galbeRaHexaResult.hexaString == "7050")
                {
                    return true;
                }
                // Negative response layout: 7F, the rejected service byte, then the reason byte.
                // Example: reply 7F3022 gives reasonCode "22", which ShowErrorResult maps to
                // string 659.
                if (galbeRaHexaResult.hexaString.StartsWith("7F30"))
                {
                    // A reply shorter than six characters has no reason byte; returning here keeps
                    // Substring(4, 2) from throwing.
                    if (galbeRaHexaResult.hexaString.Length < 6)
                    {
                        resultMess = VdsString.GetVdsString(783);
                        return false;
                    }
                    string reasonCode = galbeRaHexaResult.hexaString.Substring(4, 2);
                    resultMess = ShowErrorResult(reasonCode);
                    return false;
                }
                // Any other reply sets string 783 and leaves through the finally block to the
                // return false below.
                resultMess = VdsString.GetVdsString(783);
                #endregion
            }
            #region Finally
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famECM.Name, famECM.ActionEcu.Name);
            }
            #endregion
            // Reached only when the try block completed without returning, meaning the reply
            // matched neither pattern.
            return false;
        }

        /// <summary>
        /// Unlocks with a 2-byte seed and algorithm 14, through a single SetSeedKey call instead of
        /// a retry loop. keyNo is spliced into both the request and the expected reply.
        /// </summary>
        private bool Reset_EMS_BP12(out string resultMess, string keyNo)
        {
            resultMess = "";

            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1603);
                return false;
            }

            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(galberaResult, famEMS.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                if (galberaResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }

                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ResetAll";
                securityProperty.SeedLength = 2;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 14;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                // SetSeedKey performs the unlock in one call. On failure the transaction is ended
                // here and then again by the finally block, so the end call runs twice on this
                // path.
                if (!famEMS.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                    return false;
                }
                // keyNo fills one position of the request. Example: keyNo "1" sends 305104 and
                // expects 705104. The caller must pass exactly one hex digit for the bytes to stay
                // aligned.
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, "305"+keyNo+"04", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(galbeRaHexaResult, famEMS.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = checkMessage; return false; };
                // Built the same way as the request with the leading 3 replaced by 7, which is the
                // positive-response form of service 0x30.
                string expectedReply = "705"+keyNo+"04";
                if (galbeRaHexaResult.hexaString == expectedReply)
                {
                    return true;
                }
                // Same negative-response handling as the BP13 routine: 7F3013 gives reason "13",
                // which maps to string 658.
                if (galbeRaHexaResult.hexaString.StartsWith("7F30"))
                {
                    if (galbeRaHexaResult.hexaString.Length < 6)
                    {
                        resultMess = VdsString.GetVdsString(783);
                        return false;
                    }
                    string reasonCode = galbeRaHexaResult.hexaString.Substring(4, 2);
                    resultMess = ShowErrorResult(reasonCode);
                    return false;
                }
                else
                {
                    // Any reply that is neither the expected echo nor a 7F30 negative response
                    // ends with string 1354 and reaches the return false after the finally block.
                    resultMess = VdsString.GetVdsString(1354);
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
            return false;
        }

        /// <summary>
        /// Unlocks through SetSeedKey with the SecurityProperty named BP12_ResetAll, sends 2F0350
        /// and expects 6F0350. When the common checks fail, string 711 replaces their text.
        /// NegativeResponseException is caught so that a 7F2F reply can be mapped to a reason
        /// message.
        /// </summary>
        private bool Reset_EMS_ZP11(out string resultMess)
        {
            resultMess = "";
            Family famECM = VDSCenter.Vehicle["EMS"];
            if (famECM.ActionEcu == null)
                famECM.ActionEcu = famECM.SelectECUByUser();

            if (famECM.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1603);
                return false;
            }

            try
            {
                #region 建立诊断会话
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(famECM.Name, famECM.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(galberaResult, famECM.ActionEcu.Name);
                // The transaction is ended here and again by the finally block on this path.
                if (checkMessage != null)
                { resultMess = VdsString.GetVdsString(711); VDSCore.MiddleWare.SAICECUEndTransaction(famECM.Name, famECM.ActionEcu.Name); return false; };

                if (galberaResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                #endregion
                #region 安全访问
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famECM.ActionEcu.SetSecurityProperty(securityProperty);
                if (!famECM.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(famECM.Name, famECM.ActionEcu.Name);
                    return false;
                }
                #endregion
                #region 重置
                // In this routine a negative reply may arrive as a NegativeResponseException
                // handled by the catch below, or as a returned hexaString beginning 7F6F, which is
                // examined after the status check.
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famECM.Name, famECM.ActionEcu.Name, "2F0350", true, false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(galbeRaHexaResult, famECM.ActionEcu.Name);
                if (checkMessage != null)
                { resultMess = VdsString.GetVdsString(711); VDSCore.MiddleWare.SAICECUEndTransaction(famECM.Name, famECM.ActionEcu.Name); return false; };
                // A non-zero status stops the routine before the reply text is examined.
                if (galbeRaHexaResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Example: 7F6F31 yields reason "31", which ShowErrorResult maps to string 660.
                if (galbeRaHexaResult.hexaString.StartsWith("7F6F"))
                {
                    if (galbeRaHexaResult.hexaString.Length < 6)
                    {
                        resultMess = VdsString.GetVdsString(783);
                        return false;
                    }
                    string reasonCode = galbeRaHexaResult.hexaString.Substring(4, 2);
                    resultMess = ShowErrorResult(reasonCode);
                    return false;
                }
                // Checked after the 7F6F test; anything else sets string 783 and falls through to
                // the final return false.
                if (galbeRaHexaResult.hexaString == "6F0350")
                {
                    return true;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(783);
                }
                #endregion
            }
            catch (NegativeResponseException ex)
            {
                // A 7F2F response maps its reason byte to a message and falls through to the final
                // return false. Any other response uses the exception's own message.
                if (ex.Response.StartsWith("7F2F") && ex.Response.Length > 4)
                {
                    string reasonCode = ex.Response.Substring(4, 2);
                    resultMess = ShowErrorResult(reasonCode);
                }
                else
                {
                    resultMess = ex.Message;
                    return false;
                }
            }
            #region Finally
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famECM.Name, famECM.ActionEcu.Name);
            }
            #endregion
            // Reached after a non-matching reply or a handled 7F2F exception; the finally block
            // has already ended the transaction.
            return false;
        }

        /// <summary>
        /// Maps a two-character negative-response reason code to a localized string. Only "13",
        /// "22", "31", "33" and "12" have their own strings; anything else, including lowercase
        /// hex, gives string 211. It never returns null or an empty string.
        /// </summary>
        private string ShowErrorResult(string reasonCode)
        {
            string message = "";
            switch (reasonCode)
            {
                case "13":
                    message = VdsString.GetVdsString(658);
                    break;
                case "22":
                    message = VdsString.GetVdsString(659);
                    break;
                case "31":
                    message = VdsString.GetVdsString(660);
                    break;
                case "33":
                    message = VdsString.GetVdsString(661);
                    break;
                case "12":
                    message = VdsString.GetVdsString(1641);
                    break;
                default:
                    message = VdsString.GetVdsString(211);
                    break;
            }
            return message;
        }

        /// <summary>
        /// Chooses the request from the ECU and model. For one ECU on the AP12 model it runs
        /// routine 3101AE0900, where 7101AE09 is success. Otherwise it sends 2F0350 and accepts any
        /// reply starting with 6F0350. A 7F31 negative response on AP12 is decoded through
        /// checkError.
        /// </summary>
        private bool Reset_EMS_AP12(out string resultMess)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                // This overload takes two extra flags; the transaction's status code is the only
                // thing checked.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name,true,false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                if (!famEMS.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);

                    VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                    return false;
                }

                // The ECU-and-model test is repeated after the request so that the reply is judged
                // against the request that was actually sent.
                string resetCommand = "";
                if (famEMS.ActionEcu.Name == GalberaConstant.EMS_11016000 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP12)
                {
                    resetCommand = "3101AE0900";
                }
                else
                {
                    resetCommand = "2F0350";
                }
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, resetCommand, true, false);
                if (famEMS.ActionEcu.Name == GalberaConstant.EMS_11016000 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP12)
                {
                    // Compared after ToUpper, so a lowercase reply from the middleware still
                    // matches.
                    if (galbeRaHexaResult.hexaString.ToUpper() == "7101AE09")
                    {
                        return true;
                    }
                    else
                    {
                        resultMess = VdsString.GetVdsString(1684);
                        return false;
                    }
                }
                // A prefix test, so extra bytes after 6F0350 are still accepted as success.
                if (galbeRaHexaResult.hexaString.StartsWith("6F0350"))
                {
                    return true;
                }
                resultMess = VdsString.GetVdsString(783);
            }
            catch (NegativeResponseException ex)
            {
                // Applies only when the model is AP12. Example: 7F3181 gives "81", which
                // checkError maps to string 2377. The length test is greater than 4, while
                // Substring(4, 2) reads two characters.
                if (ex.Response.StartsWith("7F31") && ex.Response.Length > 4 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP12)
                {
                    resultMess = checkError(ex.Response.Substring(4, 2));
                }
                else
                {
                    resultMess = ex.Message;
                    // For unrecognized responses the raw exception message is both returned and
                    // shown in a dialog. The using block disposes the form once
                    // showTransparentForm returns.
                    using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(ex.Message))
                    {
                        MyFlatForm.showTransparentForm(form);
                    }
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
            return false;
        }

        /// <summary>
        /// Always sends routine 3101AE0900 and treats 7101AE09 as the only success. It is reached
        /// for the EMS_11029500 ECU from both the ZP11MY13 dispatch and the ZP11EU routine, and its
        /// error handling branches on the vehicle model.
        /// </summary>
        private bool Reset_EMS_ZP11CN5(out string resultMess)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "EMS_ZP11CN5";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                if (!famEMS.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                    return false;
                }

                string resetCommand = "";
                // The initial empty assignment is overwritten at once; the command does not depend
                // on the ECU or the model.
                resetCommand = "3101AE0900";
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, resetCommand, true, false);
                // Any reply other than 7101AE09, compared after ToUpper, gives string 1684.
                if (galbeRaHexaResult.hexaString.ToUpper() == "7101AE09")
                {
                    return true;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(1684);
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // The two models that route here show every caught error in a dialog. Other models
                // show the checkError text without a dialog.
                if (VDSCenter.Vehicle.InternalModel  == "ZP11MY13" || VDSCenter.Vehicle.InternalModel == "ZP11EU")
                {
                    if (ex.Response.StartsWith("7F31") && ex.Response.Length >= 6)
                    {
                        // Only the eight reason codes that checkError maps to their own strings
                        // get those strings; any other reason byte falls back to the raw exception
                        // message. Example: 7F318A gives "8A", which maps to string 2381.
                        if (ex.Response.Substring(4, 2) == "81" || ex.Response.Substring(4, 2) == "82" || ex.Response.Substring(4, 2) == "88" || ex.Response.Substring(4, 2) == "89" || ex.Response.Substring(4, 2) == "8A" || ex.Response.Substring(4, 2) == "8B" || ex.Response.Substring(4, 2) == "92" || ex.Response.Substring(4, 2) == "93")
                        {
                            resultMess = checkError(ex.Response.Substring(4, 2));
                            using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(resultMess))
                            {
                                MyFlatForm.showTransparentForm(form);
                            }
                        }
                        else
                        {
                            resultMess = ex.Message;
                            using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(ex.Message))
                            {
                                MyFlatForm.showTransparentForm(form);
                            }
                        }
                    }
                    else
                    {
                        resultMess = ex.Message;
                        using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(ex.Message))
                        {
                            MyFlatForm.showTransparentForm(form);
                        }
                    }
                }
                else
                {
                    // For the remaining models a 7F31 response with a reason byte is decoded by
                    // checkError, which returns string 1354 for codes it does not list.
                    if (ex.Response.StartsWith("7F31") && ex.Response.Length >= 6)
                    {
                        resultMess = checkError(ex.Response.Substring(4, 2));
                    }
                    else
                    {
                        // Any other 7F negative response, for example one for a different service,
                        // is reported with string 1946, the same text used when SetSeedKey fails.
                        if (ex.Response.StartsWith("7F"))
                        {
                            resultMess = VdsString.GetVdsString(1946);
                            using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(resultMess))
                            {
                                MyFlatForm.showTransparentForm(form);
                            }
                        }
                        else
                        {
                            resultMess = ex.Message;
                            using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(ex.Message))
                            {
                                MyFlatForm.showTransparentForm(form);
                            }
                        }
                    }
                }
                // Every handled negative response returns false. Exceptions of other types are not
                // caught here; they pass to the caller after the finally block runs.
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Like the AP12 routine, but gated on the AP11 model. After the plain 2F0350 request,
        /// success is decided by the middleware status alone before the reply text is examined. A
        /// 7F6F reply with a reason byte goes through ShowErrorResult.
        /// </summary>
        private bool Reset_EMS_AP11(out string resultMess)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "BP12_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                if (!famEMS.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
                    return false;
                }
                string resetCommand = "";
                // Chooses between the routine request and the plain request; the same condition is
                // evaluated again after the send so that the reply is checked the right way.
                if (famEMS.ActionEcu.Name == GalberaConstant.EMS_11016000 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP11)
                {
                    resetCommand = "3101AE0900";
                }
                else
                {
                    resetCommand = "2F0350";
                }
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, resetCommand, true, false);
                if (famEMS.ActionEcu.Name == GalberaConstant.EMS_11016000 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP11)
                {
                    if (galbeRaHexaResult.hexaString.ToUpper() == "7101AE09")
                    {
                        return true;
                    }
                    else
                    {
                        resultMess = VdsString.GetVdsString(1684);
                        return false;
                    }
                }
                // Status 0 returns true without comparing the reply to 6F0350.
                if (galbeRaHexaResult.galberaResult == 0)
                {
                    return true;
                }
                // Reached only with a non-zero status. Example: 7F6F22 gives reason "22", which
                // maps to string 659.
                if (galbeRaHexaResult.hexaString.StartsWith("7F6F"))
                {
                    if (galbeRaHexaResult.hexaString.Length < 6)
                    {
                        resultMess = VdsString.GetVdsString(783);
                        return false;
                    }

                    string reasonCode = galbeRaHexaResult.hexaString.Substring(4, 2);

                    resultMess = ShowErrorResult(reasonCode);
                    return false;
                }
                resultMess = VdsString.GetVdsString(783);
                return false;
            }
            catch (NegativeResponseException ex)
            {
                // The 7F31 decoding applies only to the AP11 model; all other cases show the
                // exception message in a dialog.
                if (ex.Response.StartsWith("7F31") && ex.Response.Length > 4 && VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_AP11)
                {
                    resultMess = checkError(ex.Response.Substring(4, 2));
                }
                else
                {
                    resultMess = ex.Message;
                    using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(ex.Message))
                    {
                        MyFlatForm.showTransparentForm(form);
                    }
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Public and static, so it can be used without an instance. It maps the eight reason codes
        /// 81, 82, 88, 89, 8A, 8B, 92 and 93 to strings 2377 to 2384 in that order. Any other code,
        /// including lowercase "8a", returns string 1354.
        /// </summary>
        public static string checkError(string res)
        {
            switch (res)
            {
                case "81":
                    return VdsString.GetVdsString(2377);
                case "82":
                    return VdsString.GetVdsString(2378);
                case "88":
                    return VdsString.GetVdsString(2379);
                case "89":
                    return VdsString.GetVdsString(2380);
                case "8A":
                    return VdsString.GetVdsString(2381);
                case "8B":
                    return VdsString.GetVdsString(2382);
                case "92":
                    return VdsString.GetVdsString(2383);
                case "93":
                    return VdsString.GetVdsString(2384);
                default:
                    return VdsString.GetVdsString(1354);
            }
        }
        /// <summary>
        /// For IS12_18T it uses the "ECM" family instead of "EMS". The EMS_11029500 ECU is handed
        /// to the ZP11CN5 routine before any transaction opens here. Otherwise it unlocks with up
        /// to three validation attempts and runs routine AE05 with keyNo appended.
        /// </summary>
        private bool Reset_EMS_ZP11EU(out string resultMess, string keyNo)
        {
            resultMess = "";
            Family famEMS = VDSCenter.Vehicle["EMS"];
            // The family swap happens before the ECU check, so for IS12_18T ActionEcu is read from
            // and stored on the ECM family.
            if (VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_IS12_18T)
            {
                famEMS = VDSCenter.Vehicle["ECM"];
            }
            if (famEMS.ActionEcu == null)
                famEMS.ActionEcu = famEMS.SelectECUByUser();

            if (famEMS.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            // This redirect returns before the try block, so this routine neither opens nor ends a
            // transaction; the called routine manages its own.
            if (famEMS.ActionEcu.Name == "EMS_11029500")
            {
                return Reset_EMS_ZP11CN5(out resultMess);
            }

            try
            {
                // The status returned by the transaction start is ignored; a failed start surfaces
                // later through the unlock or the request.
                VDSCore.MiddleWare.SAICECUBeginTransaction(famEMS.Name, famEMS.ActionEcu.Name,true,false);
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "ZP11EU_ResetAll";
                securityProperty.SeedLength = 4;
                securityProperty.Logic = true;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 2;
                famEMS.ActionEcu.SetSecurityProperty(securityProperty);
                bool unlocked = false;
                for (int i = 0; i < 3; i++)
                {
                    unlocked = VDSCore.MiddleWare.SAICSKValidate(famEMS.Name, famEMS.ActionEcu.Name, securityProperty.Name).galberaResult == 0;
                    if (unlocked)
                    {
                        break;
                    }
                    Thread.Sleep(501);
                }
                if (!unlocked)
                {
                    resultMess = VdsString.GetVdsString(392);
                    MiddleWareHelper.ShowMes();
                    return false;
                }

                // keyNo is appended to the routine request as is. Example: keyNo "01" sends
                // 3101AE0501.
                GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(famEMS.Name, famEMS.ActionEcu.Name, "3101AE05" + keyNo, true, false);

                string expectedReply = "7101AE05";
                // For IS12_18T any positive RoutineControl reply, that is one starting with 71,
                // counts as success. Other models need the 7101AE05 prefix.
                if (VDSCenter.Vehicle.InternalModel == GalberaConstant.MODEL_IS12_18T)
                {
                    expectedReply = "71";
                }

                // A prefix test, so any bytes the ECU appends after the expected prefix do not
                // affect the result.
                if (galbeRaHexaResult.hexaString.StartsWith(expectedReply))
                {
                    resultMess = VdsString.GetVdsString(1427);
                    return true;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(1428);
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Every negative response is reported with the exception's message and shown in a
                // dialog. The finally block still ends the transaction afterwards.
                resultMess = ex.Message;
                using (Forms.MyMessageBox2 form = new Forms.MyMessageBox2(resultMess))
                {
                    MyFlatForm.showTransparentForm(form);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(famEMS.Name, famEMS.ActionEcu.Name);
            }
        }
    }
}
