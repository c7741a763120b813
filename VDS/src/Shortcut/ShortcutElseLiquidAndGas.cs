/*
 * Runs liquid-and-gas routines for several vehicle models against the ECU of a family looked up in
 * VDSCenter.Vehicle from the vehicle's InternalModel. Each model is driven in three stages. A
 * StepStart method picks the family, fills in ActionEcu when it is null, opens a session with
 * SAICECUBeginTransaction and applies a SecurityProperty through SetSeedKey; Step methods then
 * send hex requests through VDSCore.MiddleWare.GALBERAHexa and check each reply's result code and
 * text; a StepLast method, or a failing branch, ends the session with SAICECUEndTransaction.
 * Results come back as a Boolean plus a message, except IP21_StepStart, which appends lines to a
 * StringBuilder. The ZP11, BP13, AP12 and AP11 starts also store the family in a private field
 * that the BP13 step methods read, and LiquidAndGasVehicle takes a separate path that only shows
 * dialogs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Common;
using VDS.Ctrls;
using VDS.Utils;
using VDS.Units;
using VDS.Dico;
using VDS.Forms;
using System.Threading;

namespace VDS.Shortcut
{
    /// <summary>
    /// Failure handling differs by method. After a session is open, the reply-check failures of the
    /// ZP11 and BP13 starts, of the BP13 steps and of RepairCycle1 end it before returning false.
    /// RepairCycle2 returns without ending it and leaves that to the StepLast methods.
    /// </summary>
    class ShortcutElseLiquidAndGas : CCommunicationState
    {

        /// <summary>
        /// Family chosen by the last ZP11, BP13, AP12 or AP11 StepStart call on this instance. BP13
        /// Step1, Step3, Step4 and StepLast read it when they report a failed check and end the
        /// session, so one of those StepStart methods has to run first on the same instance.
        /// IP21_StepStart and IP21_TRW_StepStart assign their out parameter of the same name
        /// instead, which leaves this field untouched.
        /// </summary>
        private VDS.Units.Family family;

        // <summary>
        // 液体_气体洩漏测试
        // </summary>
        public void LiquidAndGasVehicle()
        {
            // Dispatch is an exact, case-sensitive match on InternalModel. BP13, IP21MCE and
            // IP2XMY13 all go to LiquidAndGas_BP13, which only calls LiquidAndGas_BP12, so the
            // four listed models show the same dialog sequence. Any other model does nothing,
            // including one that differs only in letter case, and no ECU is contacted on this
            // path.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "BP12":
                    LiquidAndGas_BP12();
                    break;
                case "BP13":
                    LiquidAndGas_BP13();
                    break;
                case "IP21MCE":
                    LiquidAndGas_BP13();
                    break;
                case "IP2XMY13":
                    LiquidAndGas_BP13();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens a session on the ABS/SCS family's ECU and unlocks it with the caller's
        /// SecurityProperty. The out parameter family shadows the class field, so the field keeps
        /// whatever value it had. On success the session stays open for later steps. It returns
        /// false with message 1601 when no ECU is available, with 711 when the session cannot be
        /// opened, and with 427 joined to 431 by a comma when SetSeedKey fails.
        /// </summary>
        public Boolean LiquidAndGas_IP21_TRW_StepStart(out Family family, SecurityProperty secData, out string outMessage)
        {
            outMessage = String.Empty;
            family = VDS.Utils.VDSCenter.Vehicle["ABS/SCS"];
            if (family.ActionEcu == null)
            {
                // SelectECUByUser is called only when no ECU is set yet, so an ECU left from an
                // earlier run is reused as is. A null result from the call ends the method before
                // any session is opened.
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                outMessage = VdsString.GetVdsString(1601);
                return false;
            }
            try
            {
                // The two true arguments are passed to SAICECUBeginTransaction unchanged. Only
                // galberaResult is tested here, whereas ZP11_StepStart also runs
                // MiddleWareHelper.CommonCheckResult on the begin result.
                var result = this.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, true);
                if (result.galberaResult != 0)
                {
                    outMessage = VdsString.GetVdsString(711);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;

                }
                // The property is attached to the ECU first and then used by SetSeedKey, the same
                // order as in every StepStart method here. A false from SetSeedKey ends the
                // session before returning.
                family.ActionEcu.SetSecurityProperty(secData);
                if (!family.ActionEcu.SetSeedKey(secData))
                {
                    outMessage = VdsString.GetVdsString(427) + "," + VdsString.GetVdsString(431);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

            }
            catch (NegativeResponseException ex)
            {
                // A NegativeResponseException raised inside the try becomes the out message and a
                // false result rather than reaching the caller.
                outMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks a family, opens a session, sends request 1003 and unlocks the ECU with an
        /// algorithm number chosen by model. On true the session is left open for
        /// LiquidAndGas_ZP11_Step and is closed by LiquidAndGas_ZP11_StepLast. Every failure after
        /// the session opens ends it before returning false.
        /// </summary>
        public Boolean LiquidAndGas_ZP11_StepStart(out Family outFamily, out string outMessage)
        {
            outFamily = null;
            outMessage = "";

            // The lookup order matters because the tests differ in strictness. BP12 is matched
            // case-insensitively and ZP11EU and ZP11MY13 exactly, then any model whose upper-cased
            // name starts with AP1 is matched, and everything else falls back to ABS. For example
            // zp11eu matches neither ZP11 test and ends up with ABS, while ap12 passes the AP1
            // test and gets ABS/SCS.
            if (VDSCenter.Vehicle.InternalModel.ToUpper().CompareTo("BP12") == 0)
            {
                this.family = VDSCenter.Vehicle["ABS/DSC"];
            }
            else if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
            {
                this.family = VDSCenter.Vehicle["SCS"];
            }
            else if (VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                this.family = VDSCenter.Vehicle["ABS"];
            }
            else if (VDSCenter.Vehicle.InternalModel.ToUpper().StartsWith("AP1"))
            {
                this.family = VDSCenter.Vehicle["ABS/SCS"];
            }
            else
            {
                this.family = VDSCenter.Vehicle["ABS"];
            }

            // outFamily is set before the ECU check, so even a false return hands the family back.
            // The StepLast methods test ActionEcu for null and skip the end call when no ECU was
            // found.
            outFamily = this.family;
            if (this.family.ActionEcu == null)
            {
                this.family.ActionEcu = this.family.SelectECUByUser();
            }
            if (this.family.ActionEcu == null)
            {
                outMessage = VdsString.GetVdsString(1601);
                return false;
            }
            else
            {
                outFamily = this.family;
            }
            var beginResult = this.SAICECUBeginTransaction(this.family.Name, this.family.ActionEcu.Name);
            // A non-null text from CommonCheckResult is passed back as the message after the
            // session is ended. A null text still leaves the galberaResult test below, which turns
            // any non-zero code into message 711.
            string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, this.family.ActionEcu.Name);
            if (checkMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = checkMessage;
                return false;
            }
            if (beginResult.galberaResult != 0)
            {
                outMessage = VdsString.GetVdsString(711);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }
            // Request 1003 is sent after the session opens and before the seed-key exchange. Only
            // its galberaResult is checked; the reply text is not examined.
            var retHeart = VDSCore.MiddleWare.GALBERAHexa(this.family.Name, this.family.ActionEcu.Name, "1003", false);
            if (retHeart.galberaResult != 0)
            {
                outMessage = VdsString.GetVdsString(711);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }
            // Algorithm number 7 is used for every model except EP11, which gets 25. The value
            // only travels inside the SecurityProperty to SetSeedKey.
            int Algorithm = 7;
            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                Algorithm = 25;
            }

            // The property has a SeedLength of 4, requests the seed with 2701 and sends the key
            // with 2702, using the algorithm number above. AP12_StepStart and AP11_StepStart build
            // the same values with algorithm 7.
            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name = "ElseLiquidAndGasSP";
            securityProperty.Logic = true;
            securityProperty.SeedLength = 4;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = Algorithm;

            this.family.ActionEcu.SetSecurityProperty(securityProperty);

            if (!this.family.ActionEcu.SetSeedKey(securityProperty))
            {
                // A failed seed-key exchange here reports message 1946, while the AP11 and AP12
                // starts report 427 joined to 431.
                outMessage = VdsString.GetVdsString(1946);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs RepairCycle1 and runs RepairCycle2 only if the first succeeds. outMessage comes
        /// from the last cycle run, so a failure in the first cycle keeps its own text. Together
        /// the cycles block the calling thread for over a minute: about 28 seconds of sleeps in
        /// RepairCycle1 and 18.5 seconds in each of RepairCycle2's two passes.
        /// </summary>
        public Boolean LiquidAndGas_ZP11_Step(Family Family, out string outMessage)
        {
            Boolean succeeded = false;
            //====1====
            succeeded = this.RepairCycle1(Family, out outMessage);
            if (succeeded == false)
            {
                return false;
            }
            //====2====
            succeeded = this.RepairCycle2(Family, out outMessage);
            return succeeded;
        }


        /// <summary>
        /// Ends the session opened by LiquidAndGas_ZP11_StepStart when the family and its ECU are
        /// set, and does nothing otherwise; outMessage is always empty. RepairCycle2 does not end
        /// the session on failure, so this call is what closes it after a failed second cycle.
        /// </summary>
        public void LiquidAndGas_ZP11_StepLast(Family family, out string outMessage)
        {
            outMessage = "";

            if (family != null && family.ActionEcu != null)
            {
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Opens a session on the chosen family and checks that the hardware number read with
        /// request 22F191 matches the HardwareVersionNumber parameter. It then checks the status
        /// returned for request 226304 and unlocks the ECU with algorithm 25. On true the session
        /// stays open for Step1 to Step4 and StepLast, and every failure after a confirmed session
        /// ends it before returning false.
        /// </summary>
        public Boolean LiquidAndGas_BP13_StepStart(out Family outFamily, out string outMessage)
        {
            outFamily = null;
            outMessage = "";

            // Unlike ZP11_StepStart, this method gives IP21MCE and IP2XMY13 ABS/SCS by exact
            // match, and ZP11 models fall through to ABS.
            if (VDSCenter.Vehicle.InternalModel.ToUpper().CompareTo("BP12") == 0)
            {
                this.family = VDSCenter.Vehicle["ABS/DSC"];
            }
            else if (
                VDSCenter.Vehicle.InternalModel == "IP21MCE" ||
                VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                this.family = VDSCenter.Vehicle["ABS/SCS"];
            }
            else if (VDSCenter.Vehicle.InternalModel.ToUpper().StartsWith("AP1"))
            {
                this.family = VDSCenter.Vehicle["ABS/SCS"];
            }
            else
            {
                this.family = VDSCenter.Vehicle["ABS"];
            }

            outFamily = this.family;
            if (this.family.ActionEcu == null)
            {
                this.family.ActionEcu = this.family.SelectECUByUser();
            }
            if (this.family.ActionEcu == null)
            {
                outMessage = VdsString.GetVdsString(1601);
                return false;
            }
            else
            {
                outFamily = this.family;
            }
            Boolean sessionOpened = false;

            // Opening the session is tried up to three times. A text from CommonCheckResult ends
            // the whole attempt at once, while a plain non-zero galberaResult only moves on to the
            // next try.
            for (int i = 0; i < 3; i++)
            {
                var beginResult = this.SAICECUBeginTransaction(this.family.Name, this.family.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, this.family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    outMessage = checkMessage;
                    return false;
                }

                // For these three models, request 1003 goes out on every attempt before the
                // attempt's galberaResult is tested, and its reply is ignored. IP2X_TT receives
                // this request too; the family selection above gives that model ABS.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" ||
                    VDSCenter.Vehicle.InternalModel == "IP2XMY13" ||
                    VDSCenter.Vehicle.InternalModel == "IP2X_TT")
                {
                    VDSCore.MiddleWare.GALBERAHexa(this.family.Name, this.family.ActionEcu.Name, "1003", false);
                }
                // A zero on, say, the second attempt leaves the loop without a third call.
                sessionOpened = beginResult.galberaResult == 0;
                if (sessionOpened)
                {
                    break;
                }
            }

            // Reaching this point with sessionOpened still false means all three attempts returned a
            // non-zero galberaResult. No session was confirmed, so no end-transaction call is made.
            if (!sessionOpened)
            {
                outMessage = VdsString.GetVdsString(399) + "," + VdsString.GetVdsString(427) + "," + VdsString.GetVdsString(431);
                return false;
            }

            GALBERAHexaResult reply = new GALBERAHexaResult();

            reply = VDSCore.MiddleWare.GALBERAHexa(this.family.Name, this.family.ActionEcu.Name, "22F191", false);

            // The 22F191 reply passes only when CommonCheckHexaResult returns null, galberaResult
            // is zero and the text starts with 62F191. Any other reply ends the session with
            // message 718.
            string versionCheckMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (versionCheckMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = versionCheckMessage;
                return false;
            }
            if (reply.galberaResult == 0 && reply.hexaString.StartsWith("62F191"))
            {
                // Substring(6, 8) needs at least 14 characters, so a shorter reply is rejected
                // first with message 718. For a reply of 62F191 followed by 12345678, hwNo becomes
                // 12345678.
                if (reply.hexaString.Length < 14)
                {
                    outMessage = VdsString.GetVdsString(718);
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    return false;
                }

                string hwNo = reply.hexaString.Substring(6, 8);

                string hwVer = string.Empty;

                // If the parameter read fails, hwVer stays empty and the test below fails. A
                // failed read is therefore reported like a mismatch, with messages 424 and 199
                // joined by a full-width stop. On success the value is taken from the first inner
                // entry of the first parameter entry.
                var hwVersionResult = VDSCore.MiddleWare.GALBERAReadParameter(this.family.Name, this.family.ActionEcu.Name, "HardwareVersionNumber");
                if (hwVersionResult.galberaResult == 0)
                {
                    hwVer = hwVersionResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                }
                // The match is exact and case-sensitive. For example, 1234ABCD from the ECU
                // against 1234abcd from the parameter fails.
                if (hwNo != hwVer || hwVer == string.Empty)
                {
                    outMessage = VdsString.GetVdsString(424) + "。" + VdsString.GetVdsString(199);
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    return false;
                }


            }
            else
            {
                outMessage = VdsString.GetVdsString(718);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }


            // The second check reuses reply. Request 226304 has to return a text that
            // CheckHexaResult accepts and that starts with 62630401; otherwise the status byte is
            // read and turned into a message.
            reply = VDSCore.MiddleWare.GALBERAHexa(this.family.Name, this.family.ActionEcu.Name, "226304", false);

            string statusCheckMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (statusCheckMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = statusCheckMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply) || !reply.hexaString.StartsWith("62630401"))
            {
                // A missing text, or one shorter than 8 characters, cannot hold the status byte at
                // characters 6 and 7. It gets message 707 instead of the bit breakdown.
                if (reply.hexaString == null || reply.hexaString.Length < 8)
                {
                    outMessage = VdsString.GetVdsString(707);
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    return false;
                }
                // The status byte bits are tested one by one, and each match adds a text ending in
                // #: bit 0 clear adds 2141, bit 1 set adds 2139 and bit 2 set adds 2140. For
                // example, 62630406 gives 0x06, so all three texts are added. A text of 62630401
                // rejected by CheckHexaResult gives 0x01 and adds none.
                int statusByte = Convert.ToInt32(reply.hexaString.Substring(6, 2), 16);
                if ((statusByte & 0x01) == 0x00)
                {
                    outMessage += VdsString.GetVdsString(2141/*"方向一临界寿命未达到"*/) + "#";
                }
                if ((statusByte & 0x02) == 0x02)
                {
                    outMessage += VdsString.GetVdsString(2139/*"警告方向一临界寿命"*/) + "#";
                }
                if ((statusByte & 0x04) == 0x04)
                {
                    outMessage += VdsString.GetVdsString(2140/*"需立刻更换方向一气泵"*/) + "#";
                }
                // outMessage is still empty before these appends, so splitting on # leaves one
                // extra empty element at the end. A#B#C# splits into A, B, C and empty, giving
                // 1,A; 2,B; 3,C; with a trailing space. A# splits into two elements and gives just
                // A. With no text the split has one empty element, and only message 2138 is shown.
                string[] strArray = outMessage.Split('#');
                string messageNew = "";
                if (strArray.Length > 2 && strArray[1] != "")
                {
                    for (int i = 0; i < strArray.Length - 1; i++)
                    {
                        messageNew += (i + 1).ToString() + "," + strArray[i] + "; ";
                    }

                }
                else
                {
                    messageNew += strArray[0];
                }
                outMessage = VdsString.GetVdsString(2138/*"检查结果不正确："*/) + messageNew;
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;

            }

            // Unlike the ZP11 start, this method always uses algorithm 25 and the name
            // ElseLiquidAndGasSPNew, and a failed exchange reports message 711.
            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name = "ElseLiquidAndGasSPNew";
            securityProperty.Logic = true;
            securityProperty.SeedLength = 4;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 25;

            this.family.ActionEcu.SetSecurityProperty(securityProperty);

            if (!this.family.ActionEcu.SetSeedKey(securityProperty))
            {
                outMessage = VdsString.GetVdsString(711);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends 3101F0020100 and accepts only a reply that passes both checks and starts with
        /// 7101F00201. The CommonCheckHexaResult path reads the class field family rather than the
        /// parameter, which is why LiquidAndGas_BP13_StepStart must have run on this instance. On
        /// true the session stays open; on failure it is ended.
        /// </summary>
        public Boolean LiquidAndGas_BP13_Step1(Family Family, out string outMessage)
        {
            outMessage = "";
            GALBERAHexaResult reply = new GALBERAHexaResult();

            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020100", false);
            string checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (checkMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = checkMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply) || !reply.hexaString.StartsWith("7101F00201"))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same check as Step1 with request 3101F0020200. Here the parameter named family
        /// hides the class field, so every family reference in this method, including the error
        /// path, uses the caller's argument. This method therefore does not depend on StepStart
        /// having set the field.
        /// </summary>
        public Boolean LiquidAndGas_BP13_Step2(Family family, out string outMessage)
        {
            outMessage = "";
            GALBERAHexaResult reply = new GALBERAHexaResult();
            reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F0020200", false);
            string checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, family.ActionEcu.Name);
            if (checkMessage != null)
            {
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                outMessage = checkMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply) || !reply.hexaString.StartsWith("7101F00201"))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the pattern of Step1 with request 3101F0020304, still accepting only replies
        /// that start with 7101F00201. Its CommonCheckHexaResult path again reads the class field.
        /// </summary>
        public Boolean LiquidAndGas_BP13_Step3(Family Family, out string outMessage)
        {
            outMessage = "";
            GALBERAHexaResult reply = new GALBERAHexaResult();

            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020304", false);
            string checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (checkMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = checkMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply) || !reply.hexaString.StartsWith("7101F00201"))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the pattern of Step3 with request 3101F0020404 and the same accepted reply
        /// prefix.
        /// </summary>
        public Boolean LiquidAndGas_BP13_Step4(Family Family, out string outMessage)
        {
            outMessage = "";
            GALBERAHexaResult reply = new GALBERAHexaResult();

            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020404", false);
            string checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (checkMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = checkMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply) || !reply.hexaString.StartsWith("7101F00201"))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Waits for the results query 3103F002 to report the expected value, then sends 1902FF,
        /// 14FFFFFF, 2E6300AA and 1101 in that order. It ends the session before returning true,
        /// and every false return also ends it first, so the caller has nothing to close
        /// afterwards.
        /// </summary>
        public Boolean LiquidAndGas_BP13_StepLast(Family Family, out string outMessage)
        {
            outMessage = "";
            int pollCount = 0;
            // The results query is sent up to four times, for pollCount from 0 to 3, with a 60 ms pause
            // between sends. The reply it waits for depends on the unit variant.
            do
            {
                GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3103F002", false);
                // A reply rejected by CheckHexaResult ends the method at once with message 711.
                // Only a reply that passes but carries the wrong prefix is retried.
                if (!MiddleWareHelper.CheckHexaResult(statusReply, this.family.ActionEcu.Name))
                {
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    outMessage = VdsString.GetVdsString(711);
                    return false;
                }
                //发送周期3次，第一次确认默认值为7103F00202是否正确，第一次正确后，第2次确认新值为7103F00201是否正确，如果收到7103F00200说明修正有问题，retry3次都是这样就报输出界面是否成功“检查结果不正确”
                if ((Family.ActionEcu.Name == "SCS_11021500"))
                {
                    // The ECU named SCS_11021500 must answer with the 01 variant, and every other
                    // ECU name must answer with 02. The name comparison is an exact string match.
                    if (statusReply.hexaString.StartsWith("7103F00201"))
                    {
                        break;
                    }
                }
                else
                {
                    if (statusReply.hexaString.StartsWith("7103F00202"))
                    {
                        break;
                    }
                }
                // When the fourth reply still does not match, the message is set, the session is
                // ended and false is returned without sending the clearing requests below.
                if (pollCount == 3)
                {
                    outMessage = VdsString.GetVdsString(707);
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;
                }
                // The loop only exits by break or by a return. The fourth send runs with pollCount
                // 3 and returns before the sleep, so at most three 60 ms pauses, 180 ms in all,
                // are spent waiting.
                Thread.Sleep(60);
                pollCount++;
            } while (pollCount <= 3);

            // Request 1902FF must pass both CommonCheckHexaResult and CheckHexaResult before the
            // clearing request 14FFFFFF is sent, and its reply content is not kept. 14FFFFFF then
            // gets the same two checks, and a failure returns the check text or message 707.
            GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "1902FF", false);

            string readDtcMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (readDtcMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = readDtcMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                return false;
            }

            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "14FFFFFF", false);
            string clearDtcMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (clearDtcMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = clearDtcMessage;
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(reply))
            {
                outMessage = VdsString.GetVdsString(707);
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                return false;
            }


            StringBuilder requestBuilder = new StringBuilder();

            // The reply to 2E6300AA is checked only by CommonCheckHexaResult; a null result from
            // it lets the method go on to 1101.
            requestBuilder.Append("2E6300AA");
            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, requestBuilder.ToString(), false);
            string writeMessage = MiddleWareHelper.CommonCheckHexaResult(reply, this.family.ActionEcu.Name);
            if (writeMessage != null)
            {
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                outMessage = writeMessage;
                return false;
            }

            // The session is ended here on the success path as well, so a caller does not end it
            // again after a true result.
            reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "1101", false);
            this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
            return true;

        }

        /// <summary>
        /// Shows a fixed sequence of message boxes and wait forms built from numbered VdsString
        /// texts, without talking to the ECU. The four numbered steps are labelled by appending 1
        /// to 4 after text 639. Each step box is followed by a MyWaitForm created with 25, 25, 99
        /// and 79 in turn. Any exception stops the rest of the sequence and is only written to the
        /// console and to VDSCore.Log.
        /// </summary>
        private void LiquidAndGas_BP12()
        {
            try
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(624) + @"...");

                // Each form from here on lives in its own using block and is disposed as soon as
                // showTransparentForm returns for it, before the next form is built. Texts inside
                // one box are joined by a semicolon and CRLF, so each index starts its own line.
                using (MyMessageBox2 mb0 = new MyMessageBox2(VdsString.GetVdsString(625) + ";\r\n" + VdsString.GetVdsString(626) + ";\r\n" + VdsString.GetVdsString(627)))
                {
                    MyFlatForm.showTransparentForm(mb0);
                }

                using (MyBigMessageBox2 mb1 = new MyBigMessageBox2(VdsString.GetVdsString(628) + ";\r\n" + VdsString.GetVdsString(629) + ";\r\n" + VdsString.GetVdsString(631) + ";\r\n" + VdsString.GetVdsString(630)))
                {
                    MyFlatForm.showTransparentForm(mb1);
                }

                using (MyBigMessageBox2 mb2 = new MyBigMessageBox2(VdsString.GetVdsString(639) + " 1:\r\n" + VdsString.GetVdsString(632) + ";\r\n" + VdsString.GetVdsString(633) + ";\r\n" + VdsString.GetVdsString(634) + "\r\n" + VdsString.GetVdsString(635)))
                {
                    MyFlatForm.showTransparentForm(mb2);
                }

                using (MyWaitForm wf0 = new MyWaitForm("", 25))
                {
                    MyFlatForm.showTransparentForm(wf0);
                }

                using (MyBigMessageBox2 mb3 = new MyBigMessageBox2(VdsString.GetVdsString(639) + " 2:\r\n" + VdsString.GetVdsString(636) + ";\r\n" + VdsString.GetVdsString(637) + ";\r\n" + VdsString.GetVdsString(638) + "\r\n" + VdsString.GetVdsString(635)))
                {
                    MyFlatForm.showTransparentForm(mb3);
                }

                using (MyWaitForm wf1 = new MyWaitForm("", 25))
                {
                    MyFlatForm.showTransparentForm(wf1);
                }

                using (MyBigMessageBox2 mb4 = new MyBigMessageBox2(VdsString.GetVdsString(639) + " 3:\r\n" + VdsString.GetVdsString(640) + ";\r\n" + VdsString.GetVdsString(641) + ";\r\n" + VdsString.GetVdsString(642)))
                {
                    MyFlatForm.showTransparentForm(mb4);
                }

                using (MyWaitForm wf2 = new MyWaitForm("", 99))
                {
                    MyFlatForm.showTransparentForm(wf2);
                }

                using (MyBigMessageBox2 mb5 = new MyBigMessageBox2(VdsString.GetVdsString(639) + " 4:\r\n" + VdsString.GetVdsString(643) + ";\r\n" + VdsString.GetVdsString(644) + ";\r\n" + VdsString.GetVdsString(645)))
                {
                    MyFlatForm.showTransparentForm(mb5);
                }

                using (MyWaitForm wf3 = new MyWaitForm("", 79))
                {
                    MyFlatForm.showTransparentForm(wf3);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
                VDSCore.Log.Append(err.ToString());
                
            }
        }

        /// <summary>
        /// BP13 and the models routed with it reuse the BP12 dialog sequence unchanged.
        /// </summary>
        private void LiquidAndGas_BP13()
        {
            LiquidAndGas_BP12();
            return;
        }

        /// <summary>
        /// Drives one timed actuation sequence, checking each reply twice. A CommonCheckHexaResult
        /// text is passed back as is, while a CheckHexaResult failure reports a step-specific
        /// message from 1199 to 1209. Each of these failures ends the session before returning
        /// false, whereas a NegativeResponseException only becomes the message. The sleeps add up
        /// to about 28 seconds on the calling thread.
        /// </summary>
        private Boolean RepairCycle1(Family family, out string outMsg)
        {
            outMsg = "";
            // Every request shares the prefix 2FD30103. Each paired name differs from its partner
            // in one byte only, which is FF in the first and 00 in the second, as with ctrl111 and
            // ctrl110; refill122 has no partner. RepairCycle2 repeats the same strings except
            // refill122, so a change here needs the same change there.
            string ctrl111 = "2FD30103FF00000020000000";
            string ctrl110 = "2FD301030000000020000000";
            string refill122 = "2FD301030000000000FF0000";
            string springE040pulse00050000 = "2FD3010300FF000000050000";
            string springE040pulse0005vOff0000 = "2FD301030000000000050000";
            string springE024pulse00050000 = "2FD3010300FF000000500000";
            string springE024pulse0005vOff0000 = "2FD301030000000000500000";
            string dumpE040pulse0001on000000 = "2FD301030000FF0000000100";
            string dumpE040pulse00010000 = "2FD301030000000000000100";
            string dumpE024pulse0002on000000 = "2FD301030000FF0000000200";
            string dumpE024pulse00020000 = "2FD301030000000000000200";


            try
            {
                // Three 100 ms sleeps give a 300 ms pause before the first request.
                Thread.Sleep(100);
                Thread.Sleep(100);
                Thread.Sleep(100);
                string checkMessage = "";
                // ZP11EU and ZP11MY13 skip the refill122 write but still wait through the 9.6 s
                // pause that follows it.
                if (VDSCenter.Vehicle.InternalModel != "ZP11EU" && VDSCenter.Vehicle.InternalModel != "ZP11MY13")
                {
                    var status = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, refill122, false);
                    checkMessage =
                        MiddleWareHelper.CommonCheckHexaResult(status, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        outMsg = checkMessage;
                        return false;
                    }
                    if (!MiddleWareHelper.CheckHexaResult(status))
                    {
                        outMsg = VdsString.GetVdsString(1199);
                        this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }

                }

                // 3000 + 3000 + 3000 + 600 ms gives a 9.6 s pause before the two spring writes.
                Thread.Sleep(3000);
                Thread.Sleep(3000);
                Thread.Sleep(3000);
                Thread.Sleep(600);

                // The on writes go out in this order: spring E040, spring E024, then after 1 s
                // dump E040 and dump E024. After a further 2 s the four off writes follow in the
                // same order.
                var statusSpringE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse00050000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE040On, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE040On))
                {
                    outMsg = VdsString.GetVdsString(1200);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                var statusSpringE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE024pulse00050000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE024On, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE024On))
                {
                    outMsg = VdsString.GetVdsString(1201);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                Thread.Sleep(1000);

                var statusDumpE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse0001on000000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusDumpE040On, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusDumpE040On))
                {
                    outMsg = VdsString.GetVdsString(1202);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                var statusDumpE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse0002on000000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusDumpE024On, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusDumpE024On))
                {
                    outMsg = VdsString.GetVdsString(1203);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                Thread.Sleep(2000);

                var statusSpringE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse0005vOff0000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE040Off, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE040Off))
                {
                    outMsg = VdsString.GetVdsString(1204);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                var statusSpringE024Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE024pulse0005vOff0000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE024Off, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE024Off))
                {
                    outMsg = VdsString.GetVdsString(1205);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                var statusDumpE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse00010000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusDumpE040Off, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusDumpE040Off))
                {
                    outMsg = VdsString.GetVdsString(1206);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                var statusDumpE024Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse00020000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusDumpE024Off, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusDumpE024Off))
                {
                    outMsg = VdsString.GetVdsString(1207);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // ctrl111 is written, held for 3 s, then cleared with ctrl110; a failed check
                // reports 1208 or 1209.
                var statusCtrl111 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusCtrl111, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusCtrl111))
                {
                    outMsg = VdsString.GetVdsString(1208);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                Thread.Sleep(3000);

                var statusCtrl110 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl110, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusCtrl110, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusCtrl110))
                {
                    outMsg = VdsString.GetVdsString(1209);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // 3000 × 3 + 1600 ms gives a 10.6 s pause before the final spring E040 on and off
                // writes. The two are separated by 1.5 s and reuse messages 1200 and 1204.
                Thread.Sleep(3000);
                Thread.Sleep(3000);
                Thread.Sleep(3000);
                Thread.Sleep(1600);

                statusSpringE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse00050000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE040On, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE040On))
                {
                    outMsg = VdsString.GetVdsString(1200);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                Thread.Sleep(1500);

                statusSpringE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse0005vOff0000, false);
                checkMessage =
                MiddleWareHelper.CommonCheckHexaResult(statusSpringE040Off, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(statusSpringE040Off))
                {
                    outMsg = VdsString.GetVdsString(1204);
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // True means every write in the sequence passed both checks; the session stays
                // open for RepairCycle2.
                return true;
            }
           catch (NegativeResponseException e)
            {
                // The exception text becomes the message, and false is returned.
                outMsg = e.Message;
                return false;
            }
        }


        /// <summary>
        /// Repeats a timed actuation pattern twice, resending ctrl111 twice at the start and after
        /// each group of writes, with the same two checks as RepairCycle1. None of its failure
        /// branches end the session; that is left to the StepLast methods. Each pass sleeps 18.5
        /// seconds in total, so the whole method waits about 37 seconds plus request time.
        /// </summary>
        private Boolean RepairCycle2(Family family, out string outMsg)
        {
            outMsg = "";

            string ctrl111 = "2FD30103FF00000020000000";
            string ctrl110 = "2FD301030000000020000000";
            string springE040pulse00050000 = "2FD3010300FF000000050000";
            string springE040pulse0005vOff0000 = "2FD301030000000000050000";
            string springE024pulse00050000 = "2FD3010300FF000000500000";
            string springE024pulse0005vOff0000 = "2FD301030000000000500000";
            string dumpE040pulse0001on000000 = "2FD301030000FF0000000100";
            string dumpE040pulse00010000 = "2FD301030000000000000100";
            string dumpE024pulse0002on000000 = "2FD301030000FF0000000200";
            string dumpE024pulse00020000 = "2FD301030000000000000200";
            try
            {
                // ctrl111 is sent twice in a row before the loop, and each reply is checked on its
                // own; a failed check of either returns message 1208.
                var ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                string checkMessage =
                 MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                {
                    outMsg = VdsString.GetVdsString(1208);
                    return false;
                }

                ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                checkMessage =
                 MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }

                if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                {
                    outMsg = VdsString.GetVdsString(1208);
                    return false;
                }

                // Each pass runs these groups, each followed by a ctrl111 write and then the
                // pause: dump E040 and E024 on (1 s); both off (0.5 s); spring E024 on (1.5 s);
                // spring E024 off (3 s); spring E040 on (1.5 s); spring E040 off (3 s); spring
                // E024 on (1.5 s); spring E040 off (1 s); dump pair on (1 s); dump pair off (1.5
                // s); spring E040 on (1.5 s); spring E040 off (1.5 s). ctrl110 then closes the
                // pass.
                for (int i = 0; i < 2; i++)
                {
                    var dumpE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse0001on000000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE040On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE040On))
                    {
                        outMsg = VdsString.GetVdsString(1202);
                        return false;
                    }

                    var dumpE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse0002on000000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE024On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE024On))
                    {
                        outMsg = VdsString.GetVdsString(1203);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1000);

                    var dumpE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse00010000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE040Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE040Off))
                    {
                        outMsg = VdsString.GetVdsString(1202);
                        return false;
                    }

                    var dumpE024Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse00020000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE024Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE024Off))
                    {
                        outMsg = VdsString.GetVdsString(1203);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(500);

                    var springE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE024pulse00050000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE024On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE024On))
                    {
                        outMsg = VdsString.GetVdsString(1201);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    var springE024Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE024pulse0005vOff0000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE024Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE024Off))
                    {
                        outMsg = VdsString.GetVdsString(1205);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(3000);

                    var springE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse00050000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE040On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE040On))
                    {
                        outMsg = VdsString.GetVdsString(1200);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    var springE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse0005vOff0000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE040Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE040Off))
                    {
                        outMsg = VdsString.GetVdsString(1204);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(3000);

                    springE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE024pulse00050000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE024On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE024On))
                    {
                        outMsg = VdsString.GetVdsString(1201);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    springE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse0005vOff0000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE040Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE040Off))
                    {
                        outMsg = VdsString.GetVdsString(1204);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1000);

                    // The second dump pair in each pass reports messages 1206 and 1207 when
                    // CheckHexaResult fails, where the first pair reports 1202 and 1203.
                    dumpE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse0001on000000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE040On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE040On))
                    {
                        outMsg = VdsString.GetVdsString(1206);
                        return false;
                    }

                    dumpE024On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse0002on000000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE024On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE024On))
                    {
                        outMsg = VdsString.GetVdsString(1207);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1000);

                    dumpE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE040pulse00010000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE040Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE040Off))
                    {
                        outMsg = VdsString.GetVdsString(1206);
                        return false;
                    }

                    dumpE024Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, dumpE024pulse00020000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(dumpE024Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(dumpE024Off))
                    {
                        outMsg = VdsString.GetVdsString(1207);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    springE040On = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse00050000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE040On, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE040On))
                    {
                        outMsg = VdsString.GetVdsString(1200);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    springE040Off = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, springE040pulse0005vOff0000, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(springE040Off, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(springE040Off))
                    {
                        outMsg = VdsString.GetVdsString(1204);
                        return false;
                    }

                    ctrl111Reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl111, false);
                    checkMessage =
                    MiddleWareHelper.CommonCheckHexaResult(ctrl111Reply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(ctrl111Reply))
                    {
                        outMsg = VdsString.GetVdsString(1208);
                        return false;
                    }

                    Thread.Sleep(1500);

                    // The closing ctrl110 reply is checked first with the ECU-name overload of
                    // CheckHexaResult, which reports 711. It is then checked with the plain
                    // overload, which reports 1209; CommonCheckHexaResult is not used for it.
                    var stCtrl110 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, ctrl110, false);
                    if (!MiddleWareHelper.CheckHexaResult(stCtrl110, family.ActionEcu.Name))
                    {
                        outMsg = VdsString.GetVdsString(711);
                        return false;
                    }

                    if (!MiddleWareHelper.CheckHexaResult(stCtrl110))
                    {
                        outMsg = VdsString.GetVdsString(1209);
                        return false;
                    }
                }
            }
            catch (NegativeResponseException e)
            {
                // The exception text becomes the message, and the session is left for StepLast to
                // end.
                outMsg = e.Message;
                return false;
            }

            // Reached only after both passes complete, with the session still open.
            return true;
        }

        /// <summary>
        /// Blocks the calling thread with three 1000 ms sleeps, about 3 seconds in all.
        /// </summary>
        private void Delay30Sec()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Blocks the calling thread with six 1000 ms sleeps, about 6 seconds in all.
        /// </summary>
        private void Delay60Sec()
        {
            for (int i = 0; i < 6; i++)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Picks the family, opens a session with the extra arguments true and false, and unlocks
        /// the ECU with algorithm 7. A missing ECU reports message 424 here rather than 1601. On
        /// true the session stays open for LiquidAndGas_AP12_Step and LiquidAndGas_AP12_StepLast.
        /// </summary>
        public Boolean LiquidAndGas_AP12_StepStart(out Family outFamily, out string outMessage)
        {
            outFamily = null;
            outMessage = "";

            // Uses the same family rules as the other starts without the ZP11 and IP21 cases: BP12
            // case-insensitively, then any AP1 prefix, otherwise ABS.
            if (VDSCenter.Vehicle.InternalModel.ToUpper().CompareTo("BP12") == 0)
            {
                this.family = VDSCenter.Vehicle["ABS/DSC"];
            }
            else if (VDSCenter.Vehicle.InternalModel.ToUpper().StartsWith("AP1"))
            {
                this.family = VDSCenter.Vehicle["ABS/SCS"];
            }
            else
            {
                this.family = VDSCenter.Vehicle["ABS"];
            }

            outFamily = this.family;
            if (this.family.ActionEcu == null)
            {
                this.family.ActionEcu = this.family.SelectECUByUser();
            }
            if (this.family.ActionEcu == null)
            {
                outMessage = VdsString.GetVdsString(424);
                return false;
            }
            else
            {
                outFamily = this.family;
            }
            try
            {
                // Only galberaResult is checked, with no CommonCheckResult call; a non-zero value
                // ends the session and reports 711.
                var beginResult = this.SAICECUBeginTransaction(this.family.Name, this.family.ActionEcu.Name,true, false);
                if (beginResult.galberaResult != 0)
                {
                    outMessage = VdsString.GetVdsString(711);
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    return false;

                }
                SecurityProperty securityProperty = new SecurityProperty();
                securityProperty.Name = "ElseLiquidAndGasSP";
                securityProperty.Logic = true;
                securityProperty.SeedLength = 4;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 7;

                this.family.ActionEcu.SetSecurityProperty(securityProperty);

                if (!this.family.ActionEcu.SetSeedKey(securityProperty))
                {
                    outMessage = VdsString.GetVdsString(427) + "," + VdsString.GetVdsString(431);
                    this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                    return false;
                }

            }
            catch (NegativeResponseException ex)
            {
                // A NegativeResponseException from the begin or seed-key calls becomes the message
                // and a false result.
                outMessage = ex.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs the same sequence as LiquidAndGas_ZP11_Step: RepairCycle1, then RepairCycle2 only
        /// if the first succeeded, with outMessage from the last cycle run.
        /// </summary>
        public Boolean LiquidAndGas_AP12_Step(Family Family, out string outMessage)
        {
            Boolean succeeded = false;
            //====1====
            succeeded = this.RepairCycle1(Family, out outMessage);
            if (succeeded == false)
            {
                return false;
            }
            //====2====
            succeeded = this.RepairCycle2(Family, out outMessage);
            return succeeded;
        }


        /// <summary>
        /// Ends the session from LiquidAndGas_AP12_StepStart when the family and ECU are set;
        /// outMessage is always empty.
        /// </summary>
        public void LiquidAndGas_AP12_StepLast(Family family, out string outMessage)
        {
            outMessage = "";

            if (family != null && family.ActionEcu != null)
            {
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Takes the same steps as LiquidAndGas_AP12_StepStart, but the begin call takes only the
        /// family and ECU names. There is no try block, so a NegativeResponseException from these
        /// calls reaches the caller instead of becoming the message.
        /// </summary>
        public Boolean LiquidAndGas_AP11_StepStart(out Family outFamily, out string outMessage)
        {
            outFamily = null;
            outMessage = "";

            if (VDSCenter.Vehicle.InternalModel.ToUpper().CompareTo("BP12") == 0)
            {
                this.family = VDSCenter.Vehicle["ABS/DSC"];
            }
            else if (VDSCenter.Vehicle.InternalModel.ToUpper().StartsWith("AP1"))
            {
                this.family = VDSCenter.Vehicle["ABS/SCS"];
            }
            else
            {
                this.family = VDSCenter.Vehicle["ABS"];
            }

            outFamily = this.family;
            if (this.family.ActionEcu == null)
            {
                this.family.ActionEcu = this.family.SelectECUByUser();
            }
            if (this.family.ActionEcu == null)
            {
                outMessage = VdsString.GetVdsString(424);
                return false;
            }
            else
            {
                outFamily = this.family;
            }
            // A non-zero galberaResult ends the session and reports 711; no CommonCheckResult text
            // is consulted.
            var beginResult = this.SAICECUBeginTransaction(this.family.Name, this.family.ActionEcu.Name);
            if (beginResult.galberaResult != 0)
            {
                outMessage = VdsString.GetVdsString(711);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }
            SecurityProperty securityProperty = new SecurityProperty();
            securityProperty.Name = "ElseLiquidAndGasSP";
            securityProperty.Logic = true;
            securityProperty.SeedLength = 4;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 7;

            this.family.ActionEcu.SetSecurityProperty(securityProperty);

            if (!this.family.ActionEcu.SetSeedKey(securityProperty))
            {
                outMessage = VdsString.GetVdsString(427) + "," + VdsString.GetVdsString(431);
                this.SAICECUEndTransaction(this.family.Name, this.family.ActionEcu.Name);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Does the same as the ZP11 and AP12 Step methods, written with an early return;
        /// outMessage comes from whichever cycle ran last.
        /// </summary>
        public Boolean LiquidAndGas_AP11_Step(Family Family, out string outMessage)
        {
            //====1====
            if (!this.RepairCycle1(Family, out outMessage))
            {
                return false;
            }
            //====2====
            return this.RepairCycle2(Family, out outMessage);
        }


        /// <summary>
        /// Ends the session from LiquidAndGas_AP11_StepStart when the family and ECU are set;
        /// outMessage is always empty.
        /// </summary>
        public void LiquidAndGas_AP11_StepLast(Family family, out string outMessage)
        {
            outMessage = "";

            if (family != null && family.ActionEcu != null)
            {
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        #region IP21液体气体
        /// <summary>
        /// Opens a session on ABS/SCS, or on ESP for IP22EU and IP22EUD, checks the status reply to
        /// 226304 and unlocks the ECU with the SecurityProperty passed in. Messages are appended as
        /// lines to the caller's StringBuilder, so several can build up in one call. The out
        /// parameter family shadows the class field, which stays unchanged. On true the session
        /// stays open for Step1 to Step4 and StepLast.
        /// </summary>
        public Boolean LiquidAndGas_IP21_StepStart(out Family family, StringBuilder outMessage, SecurityProperty security)
        {
            family = VDSCenter.Vehicle["ABS/SCS"];

            if (VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD")
            {
                family = VDSCenter.Vehicle["ESP"];
            }

            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                outMessage.AppendLine(VdsString.GetVdsString(1601));//没有可用通道！
                return false;
            }

            Boolean began = false;
            // The session open is retried up to three times. Only the galberaResult of the last
            // attempt decides the outcome.
            for (int i = 0; i < 3; i++)
            {
                // Each attempt's galberaResult is compared with zero on the spot, and the first
                // zero stops the loop.
                began = this.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult == 0;
                if (began)
                {
                    break;
                }
            }
            if (!began)
            {
                outMessage.AppendLine(VdsString.GetVdsString(399)+ "," + VdsString.GetVdsString(427) + "," + VdsString.GetVdsString(431));
                return false;
            }

            GALBERAHexaResult reply = new GALBERAHexaResult();


            reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "226304", true, true);
            // An empty reply, or one too short to hold the status byte, is treated the same as a
            // failed request.
            if (reply.galberaResult != 0 || reply.hexaString == "" || reply.hexaString.Length < 8)
            {
                outMessage.AppendLine(VdsString.GetVdsString(711));//与ECU通信未成功！
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            else
            {
                // The pass test is exact equality with 62630401, stricter than the StartsWith test
                // in LiquidAndGas_BP13_StepStart. For example, 6263040100 fails here and is read
                // for its status byte, 0x01.
                if (reply.hexaString != "62630401")
                {
                    // The check above guarantees the reply holds at least 8 hex characters.
                    int statusByte = Convert.ToInt32(reply.hexaString.Substring(6, 2), 16);
                    // Each status case appends its own line: bit 0 clear adds 2105, bit 1 set adds
                    // 2103, bit 2 set adds 2104 and bit 2 clear adds 1624. For example, 62630400
                    // gives 0x00 and appends 2105 then 1624. 62630406 gives 0x06 and appends 2105,
                    // 2103 and 2104.
                    if ((statusByte & 0x01) == 0x00)
                    {
                        outMessage.AppendLine(VdsString.GetVdsString(2105)/*"方向一临界寿命未达到"*/);
                    }
                    if ((statusByte & 0x02) == 0x02)
                    {
                        outMessage.AppendLine(VdsString.GetVdsString(2103)/*"警告方向一临界寿命"*/);
                    }
                    if ((statusByte & 0x04) == 0x04)
                    {
                        outMessage.AppendLine(VdsString.GetVdsString(2104)/*"需立刻更换方向一气泵"*/);
                    }
                    else
                    {
                        outMessage.AppendLine(VdsString.GetVdsString(1624)/*"气泵寿命未知"*/);
                    }
                    this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }

            // The caller's SecurityProperty is used as given; nothing here fills in its fields.
            SecurityProperty securityProperty = security;

            family.ActionEcu.SetSecurityProperty(securityProperty);
            if (!family.ActionEcu.SetSeedKey(securityProperty))
            {
                outMessage.AppendLine(VdsString.GetVdsString(427)+ "," + VdsString.GetVdsString(431));
                this.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }


            return true;
        }


        /// <summary>
        /// Sends 3101F0020100 and reads the two characters after the 7101F002 prefix as a status
        /// code. Only 01 returns true, with message 1921, and leaves the session open; 02 to 05 and
        /// any other code end the session with their own messages. A NegativeResponseException is
        /// rethrown and reaches the caller.
        /// </summary>
        public Boolean LiquidAndGas_IP21_Step1(Family Family, out string outMessage)
        {
            outMessage = "";
            try
            {
                var reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020100", true, true);
                if (reply.galberaResult != 0 || reply.hexaString == "" || !reply.hexaString.StartsWith("7101F002"))
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                else
                {
                    // For example, a reply of 7101F00203 gives the code 03 and returns message 647
                    // after ending the session.
                    switch (reply.hexaString.Substring(8, 2))
                    {
                        case "01":
                            {
                                outMessage = VdsString.GetVdsString(1921);
                                return true;
                            }
                        case "02":
                            {
                                outMessage = VdsString.GetVdsString(646);//主色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "03":
                            {
                                outMessage = VdsString.GetVdsString(647);//从色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "04":
                            {
                                outMessage = VdsString.GetVdsString(648);//主色和从色模块均未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "05":
                            {
                                outMessage = VdsString.GetVdsString(2102);//气泵寿命未知:
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        default:
                            {
                                outMessage = VdsString.GetVdsString(707);//检查结果不正确
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                    }
                }



            }
            catch (NegativeResponseException)
            {
                throw;
            }

        }

        /// <summary>
        /// Handles request 3101F0020200 the same way as Step1, including the rethrow of
        /// NegativeResponseException.
        /// </summary>
        public Boolean LiquidAndGas_IP21_Step2(Family Family, out string outMessage)
        {
            outMessage = "";
            try
            {
                var reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020200", true, true);
                if (reply.galberaResult != 0 || reply.hexaString == "" || !reply.hexaString.StartsWith("7101F002"))
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                else
                {
                    switch (reply.hexaString.Substring(8, 2))
                    {
                        case "01":
                            {
                                outMessage = VdsString.GetVdsString(1921);
                                return true;
                            }
                        case "02":
                            {
                                outMessage = VdsString.GetVdsString(646);//主色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "03":
                            {
                                outMessage = VdsString.GetVdsString(647);//从色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "04":
                            {
                                outMessage = VdsString.GetVdsString(648);//主色和从色模块均未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "05":
                            {
                                outMessage = VdsString.GetVdsString(2102);//气泵寿命未知:
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        default:
                            {
                                outMessage = VdsString.GetVdsString(707);//检查结果不正确
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                    }
                }



            }
            catch (NegativeResponseException)
            {
                throw;
            }

        }

        /// <summary>
        /// Applies the same status handling to request 3101F0020304, but the last extra argument to
        /// GALBERAHexa is false. A NegativeResponseException is caught and turned into the message
        /// with a false result.
        /// </summary>
        public Boolean LiquidAndGas_IP21_Step3(Family Family, out string outMessage)
        {
            outMessage = "";
            try
            {
                var reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020304", true, false);
                if (reply.galberaResult != 0 || reply.hexaString == "" || !reply.hexaString.StartsWith("7101F002"))
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                else
                {
                    switch (reply.hexaString.Substring(8, 2))
                    {
                        case "01":
                            {
                                outMessage = VdsString.GetVdsString(1921);
                                return true;
                            }
                        case "02":
                            {
                                outMessage = VdsString.GetVdsString(646);//主色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "03":
                            {
                                outMessage = VdsString.GetVdsString(647);//从色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "04":
                            {
                                outMessage = VdsString.GetVdsString(648);//主色和从色模块均未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "05":
                            {
                                outMessage = VdsString.GetVdsString(2102);//气泵寿命未知:
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        default:
                            {
                                outMessage = VdsString.GetVdsString(707);//检查结果不正确
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                    }
                }

            }
            catch (NegativeResponseException e)
            {
                // The exception text becomes the message, and false is returned.
                outMessage = e.Message;
                return false;
            }

        }


        /// <summary>
        /// Does the same as Step3 for request 3101F0020404, except that status 02 reports message
        /// 2102.
        /// </summary>
        public Boolean LiquidAndGas_IP21_Step4(Family Family, out string outMessage)
        {
            outMessage = "";
            try
            {
                var reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3101F0020404", true, false);
                if (reply.galberaResult != 0 || reply.hexaString == "" || !reply.hexaString.StartsWith("7101F002"))
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                else
                {
                    switch (reply.hexaString.Substring(8, 2))
                    {
                        case "01":
                            {
                                outMessage = VdsString.GetVdsString(1921);
                                return true;
                            }
                        case "02":
                            {
                                outMessage = VdsString.GetVdsString(2102);
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "03":
                            {
                                outMessage = VdsString.GetVdsString(647);//从色模块未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "04":
                            {
                                outMessage = VdsString.GetVdsString(648);//主色和从色模块均未清空
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        case "05":
                            {
                                outMessage = VdsString.GetVdsString(2102);//气泵寿命未知:
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                        default:
                            {
                                outMessage = VdsString.GetVdsString(707);//检查结果不正确
                                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                                return false;
                            }
                    }
                }

            }
            catch (NegativeResponseException e)
            {
                outMessage = e.Message;
                return false;
            }

        }

        /// <summary>
        /// Polls the results query, then requires status 02 before clearing with 14FFFFFF, reading
        /// with 1902FF, writing 2E6300AA and sending 1101. The finally block ends the session on
        /// every exit from the try, including the true result.
        /// </summary>
        public Boolean LiquidAndGas_IP21_StepLast(Family Family, out string outMessage)
        {
            outMessage = "";
            int pollCount = 0;
            GALBERAHexaResult statusReply = new GALBERAHexaResult();
            try
            {
                // The query repeats only while the reply is exactly 7103F00203, with no pause
                // between sends. pollCount is 1 after the first send, so the while test allows at
                // most four sends; after the fourth, pollCount is 4 and the loop stops even if the
                // reply is still 03.
                do
                {
                    //周期3次，第一次确认默认值为7103F00203是否正确
                    statusReply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "3103F002", true, false);
                    pollCount++;
                }
                while (pollCount <= 3 && (statusReply.hexaString == "7103F00203"));//IP21默认值是7103F00203


                // Of the status replies, only 7103F00202 lets the method go on. 01, 03, 04, 05 and
                // any other text return false with their own messages.
                if (statusReply.hexaString == "7103F00201")
                {
                    outMessage = VdsString.GetVdsString(1921);
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;

                }
                else if (statusReply.hexaString == "7103F00202")//如果为7103F00202则修正前已经是正常状态
                {
                    outMessage = VdsString.GetVdsString(646);//主色模块未清空
                }
                else if (statusReply.hexaString == "7103F00203")
                {
                    outMessage = VdsString.GetVdsString(647);//从色模块未清空
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;

                }
                else if (statusReply.hexaString == "7103F00204")
                {
                    outMessage = VdsString.GetVdsString(648);//主色和从色模块均未清空
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;

                }
                else if (statusReply.hexaString == "7103F00205")
                {
                    outMessage = VdsString.GetVdsString(2102);//气泵寿命未知:
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;

                }
                else
                {
                    outMessage = VdsString.GetVdsString(707);//检查结果不正确
                    this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
                    return false;
                }

                // 14FFFFFF must answer with a non-empty text starting with 54. Any other text is
                // turned into a message by MiddleWareHelper.getSevenFErrorInfo.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "14FFFFFF", true, false);
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                if (!reply.hexaString.StartsWith("54"))
                {
                    outMessage = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }

                // 1902FF is sent after the clear, and a non-zero galberaResult or empty text
                // returns 711.
                reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "1902FF", true, false);
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                if (!reply.hexaString.StartsWith("5902FF"))
                {
                    outMessage = VdsString.GetVdsString(711);
                }



                StringBuilder requestBuilder = new StringBuilder();

                requestBuilder.Append("2E6300AA");
                reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, requestBuilder.ToString(), true, false);

                // 1101 must answer with a text starting with 5101, and other texts go through
                // getSevenFErrorInfo. Passing this check is the only way to reach the true result.
                reply = VDSCore.MiddleWare.GALBERAHexa(Family.Name, Family.ActionEcu.Name, "1101", true, false);
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    outMessage = VdsString.GetVdsString(711);//与ECU通信未成功！
                    return false;
                }
                if (!reply.hexaString.StartsWith("5101"))
                {
                    outMessage = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                outMessage = e.Message;
                return false;
            }
            finally
            {
                // SAICECUEndTransaction runs on every path out of the try, whether it returns
                // true, returns false or catches the exception.
                this.SAICECUEndTransaction(Family.Name, Family.ActionEcu.Name);
            }
            return true;
        }

            #endregion

    }
}
