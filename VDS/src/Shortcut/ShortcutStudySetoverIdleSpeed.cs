/*
 * Reads or adjusts an engine idle-speed setpoint over diagnostic requests, choosing a routine from
 * the vehicle's internal model name. SetoverIdleSpeedVehicle dispatches to a model routine that
 * finds the engine ECU, prompting when none is stored yet, and opens a middleware transaction. For
 * a write it runs a seed/key security exchange and sends an input-output control request carrying
 * the speed divided by 10 in hex. Reads decode the first data byte of a read-by-identifier reply
 * and multiply it by 10. Results come back as a bool, a localized message and, for reads, the
 * speed string; the chosen ECU stays on the shared Family object for later calls, and the BP12 and
 * BP13 routines show their own dialogs instead of returning a message.
 */
using System;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    internal class ShortcutStudySetoverIdleSpeed
    {
        /// <summary>
        /// Serves a model with two engine ECU variants. It resolves the EMS ECU, then hands off to
        /// the ZP11 routine only for ECM_11015000 and to the ZP11EU routine for any other ECU.
        /// Because ActionEcu is stored on the shared Family, the called routine finds it already
        /// set and does not run the selection step again.
        /// </summary>
        private bool ZP11MY13(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                // The result of SelectECUByUser is stored on the Family, so it persists for later
                // operations on this family.
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            // Still null means no ECU was chosen; both out values must be assigned before
            // returning, so stepIdleValue is set to empty here.
            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(1603);
                stepIdleValue = "";
                return false;
            }

            if (emsFamily.ActionEcu.Name == "ECM_11015000")
            {
                return SetoverIdleSpeed_ZP11(out msg, out stepIdleValue, nowValue, isRead);
            }
            else
            {
                return SetoverIdleSpeed_ZP11EU(out msg, out stepIdleValue, nowValue, isRead);
            }
        }

        /// <summary>
        /// Public entry point. isRead equal to 1 asks for the current value in stepIdleValue; any
        /// other value writes nowValue, a decimal speed string. The result is true only on a
        /// confirmed read or write, and msg carries the localized text to show in either case.
        /// </summary>
        public bool SetoverIdleSpeedVehicle(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            // Both outs are preset so the default branch can return them empty, together with
            // false, for any model not listed below.
            msg = "";
            stepIdleValue = "";
            // InternalModel is matched exactly, so a model string differing only in case falls to
            // the default branch.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11MY13":
                   return ZP11MY13(out msg, out stepIdleValue, nowValue, isRead);
                case "ZP11":
                    return SetoverIdleSpeed_ZP11(out msg, out stepIdleValue, nowValue, isRead);
                case "ZP11EU":
                    return SetoverIdleSpeed_ZP11EU(out msg, out stepIdleValue, nowValue, isRead);
                case "AP12":
                    return SetoverIdleSpeed_AP12(out msg, out stepIdleValue, nowValue, isRead);
                case "AP11":
                    return SetoverIdleSpeed_AP11(out msg, out stepIdleValue, nowValue, isRead);
                // IP2XMY13 shares the IP21MCE routine by falling through to the same case.
                case "IP2XMY13":
                case "IP21MCE":
                    return SetoverIdleSpeed_IP21MCE(out msg,out stepIdleValue, nowValue, isRead);
                case "IP22EU":
                    return SetoverIdleSpeed_IP22EU(out msg, out stepIdleValue, nowValue, isRead);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the ECM family, while the other routines look up EMS. A read needs only the open
        /// transaction; a write first performs security access, then sends service 2F with
        /// identifier E800 on EMS_11018100 or 0330 on every other ECU, each with control parameter
        /// 03.
        /// </summary>
        private bool SetoverIdleSpeed_IP21MCE(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["ECM"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(1603);
                return false;
            }
            // The finally block ends the transaction on each exit from this try, including the
            // early returns and the delegated read.
            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                // A non-null return from CommonCheckResult is used directly as the failure
                // message, taking priority over the generic 711 message below.
                var errorMessage = MiddleWareHelper.CommonCheckResult(beginResult, emsFamily.ActionEcu.Name);
                if (errorMessage != null)
                {
                    msg = errorMessage;
                    return false;
                }

                // A result that passed the common check can still be null or carry a non-success
                // code; both count as a failed session start.
                if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(711);
                    return false;
                }

                //判断读取还是设定
                if (isRead == 1)
                {
                    // Reading happens before any security access, so a read never needs the
                    // seed/key step.
                    return ReadSteoverIdleSpeed_IP21MCE(emsFamily, out msg, out stepIdleValue);
                }

                // 2701 and 2702 are the UDS SecurityAccess request-seed and send-key
                // sub-functions; the property describes a 4-byte seed and selects key algorithm 2.
                // It is stored on the ECU, and a false return from SetSeedKey aborts with message
                // 1946.
                SecurityProperty securityProperty = new SecurityProperty
                {
                    Name = "ZP11_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    return false;
                }

                // 把输入的转速值转16进制
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16);
                // The speed string above is divided by 10 with integer truncation and written in
                // lowercase hex: "800" gives 80, "50", so the request becomes 2F03300350; "805"
                // also gives 80. A non-numeric nowValue makes Convert.ToInt32 throw, and only the
                // finally block runs.
                GALBERAHexaResult writeReply = new GALBERAHexaResult();
                // EMS_11018100 uses identifier E800 and other ECUs 0330; the read helper makes the
                // same ECU-name split when choosing its identifier.
                if (emsFamily.ActionEcu.Name == "EMS_11018100")
                {
                    writeReply = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2FE80003" + hexIdleSpeed), false);
                }
                else
                {
                    writeReply = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2F033003" + hexIdleSpeed), false);
                }
                var hexaErrorMessage = MiddleWareHelper.CommonCheckHexaResult(writeReply, emsFamily.ActionEcu.Name);
                if (hexaErrorMessage != null)
                {
                    msg = hexaErrorMessage;
                    return false;
                }

                // 7F2F is a negative response to service 2F, so it counts as a failed write; an
                // empty reply is treated the same way.
                if (writeReply.hexaString.StartsWith("7F2F") || String.IsNullOrEmpty(writeReply.hexaString))
                {
                    msg = VdsString.GetVdsString(489);
                    return false;
                }

                // Success is judged by the middleware result code here, not by looking for a 6F
                // reply.
                if (writeReply.galberaResult == (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(488);
                    return true;
                }

                string errcode = writeReply.hexaString.Substring(4, 2);
                if (errcode.Length < 6)
                {
                    msg = VdsString.GetVdsString(489);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return false;
                }
                string error13 = VdsString.GetVdsString(658);
                string error22 = VdsString.GetVdsString(659);
                string error31 = VdsString.GetVdsString(660);
                string error33 = VdsString.GetVdsString(661);
                switch (errcode)
                {
                    case "13":
                        msg = error13;
                        break;
                    case "22":
                        msg = error22;
                        break;
                    case "31":
                        msg = error31;
                        break;
                    case "33":
                        msg = error33;
                        break;
                }
            }
            finally
            {
                // Runs after every return above, closing the transaction with the same family and
                // ECU names used to open it.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion
            // Reached when the write reply was neither a negative response nor a success code; msg
            // then holds whatever the steps above assigned.
            return false;
        }

        /// <summary>
        /// Same flow as IP21MCE but on the EMS family, with 424 as the no-ECU message, no
        /// CommonCheckResult step on the session start or the write reply, and the single write
        /// identifier 0330 whatever the ECU. Reads reuse the IP21MCE helper, which still splits its
        /// identifier on EMS_11018100.
        /// </summary>
        private bool SetoverIdleSpeed_IP22EU(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(711);
                    return false;
                }

                //判断读取还是设定
                if (isRead == 1)
                {
                    return ReadSteoverIdleSpeed_IP21MCE(emsFamily, out msg, out stepIdleValue);
                }

                // Only the Name differs from the properties in the other 2F routines; algorithm 2
                // and the 2701/2702 sub-functions are the same.
                SecurityProperty securityProperty = new SecurityProperty()
                {
                    Name = "IP22EU_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    return false;
                }

                // 把输入的转速值转16进制
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16);
                // Example: nowValue "700" gives 70, hex "46", so the request is 2F03300346.
                GALBERAHexaResult writeReply = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2F033003" + hexIdleSpeed), false);
                if (writeReply.hexaString.StartsWith("7F2F") || String.IsNullOrEmpty(writeReply.hexaString))
                {
                    msg = VdsString.GetVdsString(489);
                    return false;
                }

                // Without the common hexa check, a failed call shows up only through the
                // hexaString and galberaResult tests in this method.
                if (writeReply.galberaResult == (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(488);
                    return true;
                }

                string errcode = writeReply.hexaString.Substring(4, 2);
                if (errcode.Length < 6)
                {
                    msg = VdsString.GetVdsString(489);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return false;
                }
                string error13 = VdsString.GetVdsString(658);
                string error22 = VdsString.GetVdsString(659);
                string error31 = VdsString.GetVdsString(660);
                string error33 = VdsString.GetVdsString(661);
                switch (errcode)
                {
                    case "13":
                        msg = error13;
                        break;
                    case "22":
                        msg = error22;
                        break;
                    case "31":
                        msg = error31;
                        break;
                    case "33":
                        msg = error33;
                        break;
                }
            }
            finally
            {
                // Closes the transaction on each path out of the try, including the delegated
                // read.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion
            return false;
        }

        /// <summary>
        /// Called with the transaction already open and without security access. It sends a
        /// ReadDataByIdentifier request, B135 for EMS_11018100 and 014F otherwise, validates the
        /// reply in two stages and decodes a single byte. It serves reads for both IP21MCE and
        /// IP22EU.
        /// </summary>
        private bool ReadSteoverIdleSpeed_IP21MCE(Family family, out string msg, out string stepIdleValue)
        {
            msg = "";
            stepIdleValue = "";
            GALBERAHexaResult galberaHexaResult = new GALBERAHexaResult();
            if (family.ActionEcu.Name == "EMS_11018100")
            {
                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B135", false);
            }
            else
            {
                galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22014F", false);
            }
            // A non-null common-check result becomes msg; CheckHexaResult then rejects replies
            // that helper judges unsuccessful, reported as 487.
            var errorMessage = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (errorMessage != null)
            {
                msg = errorMessage;
                return false;
            }

            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }

            // Eight hex characters cover the three-byte header, the 62 reply code plus the
            // two-byte identifier, and one data byte; a shorter reply has no value to decode.
            if (galberaHexaResult.hexaString.Length < 8)
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }

            // Every unit scales the byte by 10, the inverse of the write's divide. For a byte of
            // 0x32, each unit returns "500".
            int value = Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16);
            if (family.ActionEcu.Name == "EMS_11018100")
            {
                stepIdleValue = (Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16) * 10).ToString();
            }
            else
            {
                stepIdleValue = (value * 10).ToString();
            }

            // Only one byte is decoded, so the reported speed ranges from 0 to 2550 in steps of
            // 10.
            return true;
        }

        /// <summary>
        /// ZP11 passes an extra leading flag to GALBERAHexa. Negative responses can then arrive as
        /// NegativeResponseException rather than as a 7F string, so both forms are handled.
        /// </summary>
        private bool SetoverIdleSpeed_ZP11(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(1603);
                return false;
            }
            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                var errorMessage = MiddleWareHelper.CommonCheckResult(beginResult, emsFamily.ActionEcu.Name);
                if (errorMessage != null)
                {
                    msg = errorMessage;
                    return false;
                }
                if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(711);
                    return false;
                }

                //判断读取还是设定
                if (isRead == 1)
                {
                    // Reads happen before security access and use the ZP11 helper, which queries
                    // identifier 014F whatever the ECU.
                    return ReadSteoverIdleSpeed_ZP11(emsFamily, out msg, out stepIdleValue);
                }

                SecurityProperty securityProperty = new SecurityProperty
                {
                    Name = "ZP11_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    return false;
                }

                // 把输入的转速值转16进制
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16);
                GALBERAHexaResult writeReply =
                    VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2F033003" + hexIdleSpeed), true, false);
                var hexaErrorMessage = MiddleWareHelper.CommonCheckHexaResult(writeReply, emsFamily.ActionEcu.Name);
                if (hexaErrorMessage != null)
                {
                    msg = hexaErrorMessage;
                    return false;
                }
                // An empty reply is a failed write; testing it first means the prefix checks below
                // never run on a null string.
                if (string.IsNullOrEmpty(writeReply.hexaString))
                {
                    msg = VdsString.GetVdsString(489);
                    return false;
                }

                // 6F is the positive response to 2F, followed by the echoed identifier. Success is
                // judged by this prefix, not by galberaResult.
                if (writeReply.hexaString.StartsWith("6F033003"))
                {
                    msg = VdsString.GetVdsString(488);
                    return true;
                }
                // A 7F2F reply carries its negative response code at characters 4 and 5: 13, 22,
                // 31 and 33 map to messages 658 to 661, and any other code leaves msg empty.
                if (writeReply.hexaString.StartsWith("7F2F"))
                {
                    string errcode = writeReply.hexaString.Substring(4, 2);
                    string error13 = VdsString.GetVdsString(658);
                    string error22 = VdsString.GetVdsString(659);
                    string error31 = VdsString.GetVdsString(660);
                    string error33 = VdsString.GetVdsString(661);
                    switch (errcode)
                    {
                        case "13":
                            msg = error13;
                            break;
                        case "22":
                            msg = error22;
                            break;
                        case "31":
                            msg = error31;
                            break;
                        case "33":
                            msg = error33;
                            break;
                    }
                }
                else
                {
                    // Any other non-empty reply, neither 6F033003 nor 7F2F, reports 1354; this
                    // case and the 7F2F case both fall through to return false.
                    msg = VdsString.GetVdsString(1354);
                }
            }
            catch (NegativeResponseException ex)
            {
                // Example: an exception response of 7F2F22 yields code 22 and message 659 through
                // ShowErrorResult, and the method then returns false after the finally block. Any
                // other exception response returns ex.Message directly.
                if (ex.Response.StartsWith("7F2F") && ex.Response.Length > 4)
                {
                    msg = ShowErrorResult(ex.Response.Substring(4, 2));
                }
                else
                {
                    msg = ex.Message;
                    return false;
                }
            }
            finally
            {
                // Ends the transaction after success, failure or a caught negative response alike.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion

            return false;
        }

        /// <summary>
        /// 处理错误码
        /// </summary>
        private string ShowErrorResult(string reasonCode)
        {
            // These are UDS negative response codes: 12 sub-function not supported, 13 incorrect
            // message length or format, 22 conditions not correct, 31 request out of range, 33
            // security access denied. Unlike the inline switches, this adds 12, mapped to 1641,
            // and gives any other code the fallback 211 instead of an empty string.
            string error = "";
            switch (reasonCode)
            {
                case "13":
                    error = VdsString.GetVdsString(658);
                    break;
                case "22":
                    error = VdsString.GetVdsString(659);
                    break;
                case "31":
                    error = VdsString.GetVdsString(660);
                    break;
                case "33":
                    error = VdsString.GetVdsString(661);
                    break;
                case "12":
                    error = VdsString.GetVdsString(1641);
                    break;
                default:
                    error = VdsString.GetVdsString(211);
                    break;
            }
            return error;
        }

        /// <summary>
        /// Queries identifier 014F whatever the ECU and decodes the first data byte times 10, so a
        /// reply 62014F4B gives 75 times 10, "750".
        /// </summary>
        private bool ReadSteoverIdleSpeed_ZP11(Family family, out string msg, out string stepIdleValue)
        {
            msg = "";
            stepIdleValue="";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22014F", false);
            var errorMessage = MiddleWareHelper.CommonCheckHexaResult(galberaHexaResult, family.ActionEcu.Name);
            if (errorMessage != null)
            {
                msg = errorMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }
            // Same eight-character minimum as the IP21MCE reader: a three-byte header plus one
            // data byte.
            if (galberaHexaResult.hexaString.Length < 8)
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }
            int value = Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16)*10;
            stepIdleValue = value.ToString();
            return true;
        }

        /// <summary>
        /// Returns nothing and reports only through message boxes. Order: prompt 486, select the
        /// ECU, open the transaction, unlock with algorithm 14, read the permitted range with
        /// 309201, let the user pick a value in IdleSpeedForm, send 306007 plus that value, then
        /// send 306000. There is no try/finally, so each exit after a successful session start ends
        /// the transaction itself; a failed start returns without ending it.
        /// </summary>
        private void SetoverIdleSpeed_BP12()
        {
            // The 486 prompt appears before anything else, even when no ECU ends up selected.
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(486));
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                return;
            }

            GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
            {
                // The message joins three localized strings with Chinese full-width punctuation.
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(399) + "。" + VdsString.GetVdsString(487) + "，" +
                                    VdsString.GetVdsString(431));
                return;
            }

            // This routine uses key algorithm 14; every other routine in this class uses algorithm
            // 2.
            SecurityProperty securityProperty = new SecurityProperty
            {
                Name = "BP12_IdleSpeed",
                Logic = true,
                SeedLength = 4,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = 14
            };
            emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
            if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1946));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }

            #endregion

            #region 读取发动机怠速值

            GALBERAHexaResult idleResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, "309201", false);
            if (!MiddleWareHelper.CheckHexaResult(idleResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(487));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }

            // Fourteen characters hold a three-byte header and two 16-bit values, the minimum and
            // maximum read below.
            if (idleResult.hexaString.Length < 14)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(487));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }

            #endregion

            #region 发送调节怠速值

            // Example: if characters 6 to 13 are 02580384, idleMin is 0258, or 600, and idleMax is
            // 0384, or 900; these bound the dialog.
            string idleMin = idleResult.hexaString.Substring(6, 4);
            string idleMax = idleResult.hexaString.Substring(10, 4);

            int min = Convert.ToInt32(idleMin, 16);
            int max = Convert.ToInt32(idleMax, 16);

            // The dialog receives box, and box.Value is read after the form is disposed, so box
            // carries the user's choice out of the form.
            ValueBox box = new ValueBox();
            using (IdleSpeedForm idleSpeedForm = new IdleSpeedForm(min, max, box))
            {
                MyFlatForm.showTransparentForm(idleSpeedForm);
            }

            // The chosen value goes out as hex without the divide by 10 used by the 2F routines.
            string hexIdleSpeed = Convert.ToString(Convert.ToInt32(box.Value), 16);
            GALBERAHexaResult setResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("306007" + hexIdleSpeed), false);
            if (!MiddleWareHelper.CheckHexaResult(setResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(489));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }
            // 306000 is sent only after a successful set; its failure reports 736 and its success
            // 735, after which the transaction is closed.
            GALBERAHexaResult reSetResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("306000"), false);
            if (!MiddleWareHelper.CheckHexaResult(reSetResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(736));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(735));
            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            #endregion
        }

        /// <summary>
        /// Same sequence as BP12, differing only in the security property, which here uses
        /// algorithm 2 and the name BP13_IdleSpeed.
        /// </summary>
        private void SetoverIdleSpeed_BP13()
        {
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(486));
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }
            if (emsFamily.ActionEcu == null)
            {
                return;
            }

            GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(399) + "。" + VdsString.GetVdsString(487) + "，" + VdsString.GetVdsString(431));
                return;
            }

            SecurityProperty securityProperty = new SecurityProperty
            {
                Name = "BP13_IdleSpeed",
                Logic = true,
                SeedLength = 4,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = 2
            };
            emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
            if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1946));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }
            #endregion

            #region 读取发动机怠速值

            // Same range layout as BP12: minimum at characters 6 to 9 and maximum at 10 to 13,
            // both read as 16-bit hex.
            GALBERAHexaResult idleResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, "309201", false);
            if (!MiddleWareHelper.CheckHexaResult(idleResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(487));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }

            if (idleResult.hexaString.Length < 14)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(487));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }

            #endregion

            #region 发送调节怠速值

            string idleMin = idleResult.hexaString.Substring(6, 4);
            string idleMax = idleResult.hexaString.Substring(10, 4);

            int min = Convert.ToInt32(idleMin, 16);
            int max = Convert.ToInt32(idleMax, 16);

            ValueBox box = new ValueBox();
            using (IdleSpeedForm idleSpeedForm = new IdleSpeedForm(min, max, box))
            {
                MyFlatForm.showTransparentForm(idleSpeedForm);
            }

            string hexIdleSpeed = Convert.ToString(Convert.ToInt32(box.Value), 16);
            GALBERAHexaResult setResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("306007" + hexIdleSpeed), false);
            if (!MiddleWareHelper.CheckHexaResult(setResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(489));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }
            GALBERAHexaResult reSetResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("306000"), false);
            if (!MiddleWareHelper.CheckHexaResult(reSetResult))
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(736));
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                return;
            }
            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(735));
            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            #endregion
        }

        /// <summary>
        /// Reads or writes over the EMS family with no common result checks. Negative replies are
        /// split: a 7F2F reply is decoded by its code, any other 7F reply is turned into text by
        /// getSevenFErrorInfo, and both return false; a reply without 7F succeeds only if
        /// galberaResult is ERR_NONE.
        /// </summary>
        private bool SetoverIdleSpeed_AP12(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(711);
                    return false;
                }

                //判断读取还是设定
                if (isRead == 1)
                {
                    // Reads use the AP12 helper before any security access.
                    return ReadSteoverIdleSpeed_AP12(emsFamily, out msg, out stepIdleValue);
                }

                SecurityProperty securityProperty = new SecurityProperty
                {
                    Name = "AP12_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    return false;
                }

                // 把输入的转速值转16进制
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16);
                // Example: nowValue "900" gives 90, hex "5a", so the request is 2F0330035a.
                GALBERAHexaResult writeReply =
                    VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2F033003" + hexIdleSpeed), false);

                // Empty replies are rejected first, so the 7F prefix tests never see a null
                // string.
                if (string.IsNullOrEmpty(writeReply.hexaString))
                {
                    msg = VdsString.GetVdsString(489);
                    return false;
                }

                if (writeReply.hexaString.StartsWith("7F"))
                {
                    if (writeReply.hexaString.StartsWith("7F2F"))
                    {
                        string errcode = writeReply.hexaString.Substring(4, 2);

                        if (writeReply.hexaString.Length < 6)
                        {
                            msg = VdsString.GetVdsString(489);
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                            return false;
                        }
                        string error13 = VdsString.GetVdsString(658);
                        string error22 = VdsString.GetVdsString(659);
                        string error31 = VdsString.GetVdsString(660);
                        string error33 = VdsString.GetVdsString(661);
                        switch (errcode)
                        {
                            case "13":
                                msg = error13;
                                break;
                            case "22":
                                msg = error22;
                                break;
                            case "31":
                                msg = error31;
                                break;
                            case "33":
                                msg = error33;
                                break;
                        }
                    }
                    else
                    {
                        // Negative replies to other services go to getSevenFErrorInfo, which
                        // builds msg from the whole reply string.
                        msg = MiddleWareHelper.getSevenFErrorInfo(writeReply.hexaString);
                    }
                    return false;
                }
                // A reply that is neither empty nor 7F and whose code is not ERR_NONE leaves msg
                // empty and falls to return false.
                if (writeReply.galberaResult == (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(488);
                    return true;
                }
            }
            finally
            {
                // Ends the transaction on every path out of the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion
            return false;
        }

        /// <summary>
        /// AP12 scales the raw byte by 10, the inverse of its write's divide by 10. For
        /// example, writing 800 and reading back gives "800".
        /// </summary>
        private bool ReadSteoverIdleSpeed_AP12(Family family, out string msg, out string stepIdleValue)
        {
            // No CommonCheckHexaResult step here: only CheckHexaResult and the length check guard
            // the decode.
            msg = "";
            stepIdleValue = "";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22014F", false);
            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }
            if (galberaHexaResult.hexaString.Length < 8)
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }

            int value = Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16) * 10;
            stepIdleValue = value.ToString();
            return true;
        }

        /// <summary>
        /// Shares the AP12 read helper and security property name. The write path follows IP21MCE's
        /// non-EMS_11018100 branch without the CommonCheckResult steps, so a 7F2F or empty reply
        /// reports 489 and only ERR_NONE counts as success.
        /// </summary>
        private bool SetoverIdleSpeed_AP11(out string msg, out string stepIdleValue, string nowValue,
            int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }

            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                if (beginResult == null || beginResult.galberaResult != (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(711);
                    return false;
                }

                //判断读取还是设定
                if (isRead == 1)
                {
                    // Reads go through the AP12 helper, which queries identifier 014F.
                    return ReadSteoverIdleSpeed_AP12(emsFamily, out msg, out stepIdleValue);
                }

                SecurityProperty securityProperty = new SecurityProperty
                {
                    Name = "AP12_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    return false;
                }

                // 把输入的转速值转16进制
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16);
                // Example: nowValue "850" gives 85, hex "55", so the request is 2F03300355.
                GALBERAHexaResult writeReply =
                    VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2F033003" + hexIdleSpeed), false);

                if (writeReply.hexaString.StartsWith("7F2F") || String.IsNullOrEmpty(writeReply.hexaString))
                {
                    msg = VdsString.GetVdsString(489);
                    return false;
                }

                if (writeReply.galberaResult == (int)definitionGalberaResult.ERR_NONE)
                {
                    msg = VdsString.GetVdsString(488);
                    return true;
                }

                string errcode = writeReply.hexaString.Substring(4, 2);
                if (errcode.Length < 6)
                {
                    msg = VdsString.GetVdsString(489);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return false;
                }
                string error13 = VdsString.GetVdsString(658);
                string error22 = VdsString.GetVdsString(659);
                string error31 = VdsString.GetVdsString(660);
                string error33 = VdsString.GetVdsString(661);
                switch (errcode)
                {
                    case "13":
                        msg = error13;
                        break;
                    case "22":
                        msg = error22;
                        break;
                    case "31":
                        msg = error31;
                        break;
                    case "33":
                        msg = error33;
                        break;
                }
            }
            finally
            {
                // Closes the transaction after the success return, the 489 returns and the
                // security failure alike.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion
            return false;

        }

        /// <summary>
        /// Same request and decoding as the AP12 reader: identifier 014F, one data byte at
        /// characters 6 and 7, multiplied by 10.
        /// </summary>
        private bool ReadSteoverIdleSpeed_AP11(Family family, out string msg, out string stepIdleValue)
        {
            msg = "";
            stepIdleValue = "";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22014F",
                false);
            if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult))
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }
            if (galberaHexaResult.hexaString.Length < 8)
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }

            // Example: reply 62014F5A gives 0x5A, which is 90, and so "900".
            int value = Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16) * 10;
            stepIdleValue = value.ToString();
            return true;
        }

        /// <summary>
        /// Unlike the other 2F routines, it ignores the session-start result, performs security
        /// access before a read as well as before a write, and judges a write only by an exact echo
        /// of the request. It uses identifier E028 and, on a confirmed write, waits 15 seconds
        /// before reporting 735. A NegativeResponseException is shown in a MyMessageBox2 dialog as
        /// well as returned in msg.
        /// </summary>
        private bool SetoverIdleSpeed_ZP11EU(out string msg, out string stepIdleValue, string nowValue, int isRead)
        {
            msg = "";
            stepIdleValue = "";
            #region 读取并写入EMS的密钥
            Family emsFamily = VDSCenter.Vehicle["EMS"];
            if (emsFamily.ActionEcu == null)
            {
                emsFamily.ActionEcu = emsFamily.SelectECUByUser();
            }
            if (emsFamily.ActionEcu == null)
            {
                msg = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                // The return value of this overload is not inspected; a failed start shows up only
                // through the later steps.
                VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsFamily.ActionEcu.Name, true, false);

                // Uses the same property values as the BP13 routine, including its name; algorithm
                // 2 and the 2701/2702 sub-functions match the other routines.
                SecurityProperty securityProperty = new SecurityProperty
                {
                    Name = "BP13_IdleSpeed",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(securityProperty);
                if (!emsFamily.ActionEcu.SetSeedKey(securityProperty))
                {
                    msg = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return false;
                }

                // Reads come after the seed/key step here, so a failed unlock blocks reads too.
                if (isRead == 1)
                {
                    return ReadSteoverIdleSpeed_ZP11EU(emsFamily, out msg, out stepIdleValue);
                }
                // ToUpper keeps the hex digits in the same case as the expected echo built next:
                // "750" gives 75, "4B", request 2FE028034B and expected reply 6FE028034B. The
                // string comparison is case-sensitive, so the reply must match exactly.
                string hexIdleSpeed = Convert.ToString((Convert.ToInt32(nowValue)) / 10, 16).ToUpper();
                GALBERAHexaResult writeReply =
                    VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsFamily.ActionEcu.Name, ("2FE02803" + hexIdleSpeed), true, false);
                // Any other reply, including a positive response with different trailing data,
                // reports 657.
                if (writeReply.hexaString== ("6FE02803" + hexIdleSpeed))
                {
                    // The calling thread blocks for the full 15 seconds before success is
                    // reported.
                    System.Threading.Thread.Sleep(15000);//延时15秒
                    msg = VdsString.GetVdsString(735);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return true;
                }
                else
                {
                    msg = VdsString.GetVdsString(657);
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // The exception text is both shown through showTransparentForm and returned in
                // msg.
                msg = ex.Message;
                using (VDS.Forms.MyMessageBox2 box = new VDS.Forms.MyMessageBox2(msg))
                {
                    MyFlatForm.showTransparentForm(box);
                }
                return false;
            }
            finally
            {
                // Ends the transaction after the success, mismatch, security-failure and exception
                // paths alike.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }
            #endregion
        }

        /// <summary>
        /// Queries identifier BA04 with the same extra-argument overload as the write and decodes
        /// one byte times 10 without a CheckHexaResult step. Because it is called inside the
        /// caller's try, a NegativeResponseException thrown here is handled by the caller's catch.
        /// Example: a reply 62BA0450 gives 80, "800".
        /// </summary>
        private bool ReadSteoverIdleSpeed_ZP11EU(Family family, out string msg, out string stepIdleValue)
        {
            msg = "";
            stepIdleValue = "";

            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22BA04", true, false);
            // The length check is the only guard, so any reply of eight or more characters is
            // decoded.
            if (galberaHexaResult.hexaString.Length < 8)
            {
                msg = VdsString.GetVdsString(487);
                return false;
            }
            int value = Convert.ToInt32(galberaHexaResult.hexaString.Substring(6, 2), 16)*10;
            stepIdleValue = value.ToString();
            return true;
        }
    }
}
