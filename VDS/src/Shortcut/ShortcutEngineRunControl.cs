/*
 * Runs an engine-run routine sequence on the HCU and reads injector correction values from the
 * ECM, sending UDS requests as hex strings through the middleware. For the HCU, EngineRunControl
 * picks the ECU, opens a transaction, unlocks the ECU with a seed/key exchange and then calls
 * EngineStep1. EngineStep2 to EngineStep4 expect the ECU already chosen and unlocked by that call.
 * Each step sends one routine request, then polls the routine status until the ECU reports FF,
 * reports any status other than 00, or an error occurs. The steps share the family's ActionEcu and
 * the open middleware transaction, which each step ends itself on failure and which EndTransaction
 * can close from outside. CheckReadSuccess separately unlocks the ECM, reads DID F1F7 and decodes
 * its payload with HexToInjectorNo into four seven-character strings.
 */
using System;
using System.Linq;

namespace VDS.Shortcut
{
    /// <summary>
    /// Drives an HCU engine-run test as UDS routine control: EngineRunControl unlocks the ECU and
    /// starts routine E000, EngineStep2 starts E001, EngineStep3 stops E001 and EngineStep4 stops
    /// E000. The steps share one open transaction, and every failure path that ends it also sets a
    /// message.
    /// </summary>
    class ShortcutEngineRunControl : CCommunicationState
    {
        /// <summary>
        /// 发动机扭矩控制
        /// </summary>
        /// <param name="family"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool EngineRunControl(out VDS.Units.Family family,out string resultMess)
        {
            // Vehicle is indexed by family name. The HCU family is also handed back through the
            // out parameter, so later steps and EndTransaction can reuse its ActionEcu.
            family = Utils.VDSCenter.Vehicle["HCU"];

            // Reuses an ECU already chosen for the family; the user is only asked when none is
            // set, and cancelling leaves ActionEcu null.
            if(family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            // Checked again after selection because SelectECUByUser can return null. No
            // transaction has been opened yet, so nothing needs ending on this path.
            if (family.ActionEcu == null)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1604);
                return false;
            }

            // Opens the middleware transaction that every later HCU request runs inside. It stays
            // open through successful calls of EngineStep1 to EngineStep3.
            GALBERAResult beginResult = SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
            // CommonCheckResult returns null when the begin call is acceptable and error text
            // otherwise. The transaction is ended even on this path, before the method returns
            // false.
            String error = Utils.MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
            if (error != null)
            {
                resultMess = error;
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            // A non-zero middleware code still fails the unlock even when CommonCheckResult found
            // no error text.
            if (beginResult.galberaResult != 0)
            {
                // The same message 711 also starts the failure text when the ECM unlock fails in
                // CheckReadSuccess.
                resultMess = Dico.VdsString.GetVdsString(711);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
             

            // Security access uses UDS service 27: subfunction 01 requests a 4-byte seed and 02
            // sends the key. The key is computed by algorithm 29, so these values must match what
            // the HCU expects.
            VDS.Units.SecurityProperty securityProperty = new VDS.Units.SecurityProperty();
            securityProperty.Name = "HCUEngineRunControl";
            securityProperty.Logic = true;
            securityProperty.SeedLength = 4;
            securityProperty.SendKey = "2702";
            securityProperty.ReqSeed = "2701";
            securityProperty.AlgorithmNum = 29;
            
            // The property is stored on the ECU before SetSeedKey runs the seed/key exchange with
            // the same object.
            family.ActionEcu.SetSecurityProperty(securityProperty);
            // No routine request is sent unless the seed/key exchange succeeds; on failure message
            // 1946 is returned after the transaction is closed.
            if (!family.ActionEcu.SetSeedKey(securityProperty))
            {
                resultMess = Dico.VdsString.GetVdsString(1946);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }


            // EngineStep1 ends the transaction itself on every false return, so this method only
            // passes the result on. On true the transaction stays open for EngineStep2.
            if (!EngineStep1(family,out resultMess))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 关闭服务
        /// </summary>
        /// <param name="family"></param>
        public void EndTransaction(VDS.Units.Family family) {
            // Needs family.ActionEcu to be non-null, as left by EngineRunControl or
            // CheckReadSuccess. Use it to close a transaction that a successful step left open.
            SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        }
      
        /// <summary>
        ///  启动例程
        /// </summary>
        /// <returns></returns>
        public bool EngineStep1(VDS.Units.Family family,out string resultMess) {
            // Assigned first because the out parameter must be set on every path. On success it
            // stays empty, since only status 00 keeps the loop running and 00 maps to no message.
            resultMess = "";
      
             // 3101E000 is UDS RoutineControl subfunction 01 (start routine) for routine
             // identifier E000.
             GALBERAHexaResult hexaResult = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E000");
            // CommonCheckHexaResult reports communication-level problems as text. CheckHexaResult
            // below then judges the ECU reply itself.
            String error = Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, family.ActionEcu.Name);
            if (error != null)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = error;
                return false;
            }
            // A start request can pass the transport check and still be rejected by the ECU.
            // Either case ends the transaction.
            if (!Utils.MiddleWareHelper.CheckHexaResult(hexaResult))
            {
                // Message 900 covers a rejected start or stop request. Message 901 is used inside
                // the loop for an unusable status reply.
                resultMess = Dico.VdsString.GetVdsString(900);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }

            // Declared outside the loop so the while condition can read the last reply.
            GALBERAHexaResult statusReply = null;
            try
            {
                do
                {
                    // 3103E000 requests the results of routine E000. The same request is repeated
                    // on every pass of the loop.
                    statusReply = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103E000");
                    error = Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, family.ActionEcu.Name);

                    if (error != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        resultMess = error;
                        return false;
                    }

                    // Example: a positive reply 7103E00000 is exactly 10 characters and passes. A
                    // reply of only 7103E000 fails here with message 901.
                    if (!Utils.MiddleWareHelper.CheckHexaResult(statusReply) || statusReply.hexaString.Length < 10)
                    {
                        resultMess = Dico.VdsString.GetVdsString(901);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    // The status byte sits at characters 8-9, after the echoed 71 03 and the
                    // two-byte routine identifier, so the length check above must stay at 10 or
                    // more. FF means the routine finished and returns true. The transaction is
                    // deliberately left open so the following steps can keep using the unlocked
                    // session.
                    if (statusReply.hexaString.Substring(8, 2) == "FF")
                    {
                        return true;
                    }
                    else
                    {
                        // Any status other than FF is looked up. GetRountieError returns text only
                        // for the 8x and 9x codes it lists, so 00 leaves resultMess unchanged.
                        string statusByte = statusReply.hexaString.Substring(8, 2);
                        if (GetRountieError(statusByte) != "")
                        {
                            resultMess = GetRountieError(statusByte);
                        }
                    }
                } while (statusReply.hexaString.Substring(8, 2) == "00");

                // Reached when the status is neither FF nor 00. For example, with 7103E00080,
                // resultMess was set from message 903 in the loop; the transaction is then closed
                // and the method falls through to return false.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            catch(Exception e)
            {
                // Any exception inside the polling block, for example from a middleware call, ends
                // the transaction and replaces resultMess with message 577. The stack trace goes
                // to the console and to the VDS log.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = Dico.VdsString.GetVdsString(577);
                Console.WriteLine(e.ToString());
                VDS.Utils.VDSCore.Log.Append(e.ToString());
                return false;
            }
            // Only reached after the loop ends on a status other than 00 or FF.
            return false;
        }

        /// <summary>
        /// 执行例程
        /// </summary>
        /// <returns></returns>
        public bool EngineStep2(VDS.Units.Family family, out string resultMess)
        {
            // Same flow as EngineStep1, but it starts and polls routine E001. On FF it returns
            // true and leaves the transaction open for EngineStep3.
            resultMess = "";

            GALBERAHexaResult hexaResult = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E001");
            String error = Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, family.ActionEcu.Name);
            if (error != null)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = error;
                return false;
            }
            if (!Utils.MiddleWareHelper.CheckHexaResult(hexaResult))
            {
                resultMess = Dico.VdsString.GetVdsString(900);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }



            GALBERAHexaResult statusReply = null;
            try
            {
                do
                {
                    // Polls the results of E001, the routine just started, not E000.
                    statusReply = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103E001");
                    error = Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, family.ActionEcu.Name);

                    if (error != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        resultMess = error;
                        return false;
                    }

                    if (!Utils.MiddleWareHelper.CheckHexaResult(statusReply) || statusReply.hexaString.Length < 10)
                    {
                        resultMess = Dico.VdsString.GetVdsString(901);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    if (statusReply.hexaString.Substring(8, 2) == "FF")
                    {
                        return true;
                    }
                    else
                    {
                        string statusByte = statusReply.hexaString.Substring(8, 2);
                        if (GetRountieError(statusByte) != "")
                        {
                            resultMess = GetRountieError(statusByte);
                        }
                    }
                } while (statusReply.hexaString.Substring(8, 2) == "00");

                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            catch (Exception e)
            {
                // As in EngineStep1, any exception ends the transaction and returns message 577.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = Dico.VdsString.GetVdsString(577);
                Console.WriteLine(e.ToString());
                VDS.Utils.VDSCore.Log.Append(e.ToString());
                return false;
            }
            return false;
        }

        /// <summary>
        /// 停止例程
        /// </summary>
        /// <returns></returns>
        public bool EngineStep3(VDS.Units.Family family, out string resultMess)
        {
            // Stops routine E001, then polls E001 results the same way as the start steps. FF
            // counts as success, and the transaction is again left open.
            resultMess = "";
            // 3102E001 is RoutineControl subfunction 02 (stop routine) for E001.
            GALBERAHexaResult hexaResult = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3102E001");
            String error = Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, family.ActionEcu.Name);
            if (error != null)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = error;
                return false;
            }
            if (!Utils.MiddleWareHelper.CheckHexaResult(hexaResult))
            {
                resultMess = Dico.VdsString.GetVdsString(900);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }


            GALBERAHexaResult statusReply = null;
            try
            {
                do
                {
                    statusReply = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103E001");
                    error = Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, family.ActionEcu.Name);

                    if (error != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        resultMess = error;
                        return false;
                    }

                    if (!Utils.MiddleWareHelper.CheckHexaResult(statusReply) || statusReply.hexaString.Length < 10)
                    {
                        resultMess = Dico.VdsString.GetVdsString(901);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    if (statusReply.hexaString.Substring(8, 2) == "FF")
                    {
                        return true;
                    }
                    else
                    {
                        string statusByte = statusReply.hexaString.Substring(8, 2);
                        if (GetRountieError(statusByte) != "")
                        {
                            resultMess = GetRountieError(statusByte);
                        }
                    }
                } while (statusReply.hexaString.Substring(8, 2) == "00");

                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            catch (Exception e)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = Dico.VdsString.GetVdsString(577);
                Console.WriteLine(e.ToString());
                VDS.Utils.VDSCore.Log.Append(e.ToString());
                return false;
            }
            return false;
        }

        /// <summary>
        ///  释放控制权
        /// </summary>
        /// <returns></returns>
        public bool EngineStep4(VDS.Units.Family family, out string resultMess)
        {
            // Stops routine E000, the one EngineStep1 started, and polls E000 until a final
            // status.
            resultMess = "";
            GALBERAHexaResult hexaResult = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3102E000");
            String error = Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, family.ActionEcu.Name);
            if (error != null)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = error;
                return false;
            }
            if (!Utils.MiddleWareHelper.CheckHexaResult(hexaResult))
            {
                resultMess = Dico.VdsString.GetVdsString(900);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }


            GALBERAHexaResult statusReply = null;
            try
            {
                do
                {
                    // Polls E000 again, the routine this step asked to stop.
                    statusReply = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103E000");
                    error = Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, family.ActionEcu.Name);

                    if (error != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        resultMess = error;
                        return false;
                    }

                    if (!Utils.MiddleWareHelper.CheckHexaResult(statusReply) || statusReply.hexaString.Length < 10)
                    {
                        resultMess = Dico.VdsString.GetVdsString(901);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    if (statusReply.hexaString.Substring(8, 2) == "FF")
                    {
                        // This is the only success path in the class that ends the transaction.
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return true;
                    }
                    else
                    {
                        string statusByte = statusReply.hexaString.Substring(8, 2);
                        if (GetRountieError(statusByte) != "")
                        {
                            resultMess = GetRountieError(statusByte);
                        }
                    }
                } while (statusReply.hexaString.Substring(8, 2) == "00");

                // A final status other than 00 or FF ends the transaction and returns false.
                // resultMess is set only if the code is in the GetRountieError table.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            catch (Exception e)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                resultMess = Dico.VdsString.GetVdsString(577);
                Console.WriteLine(e.ToString());
                VDS.Utils.VDSCore.Log.Append(e.ToString());
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps a routine status byte (two upper-case hex characters) to message text. Codes
        /// outside this list, including 00 and FF, return an empty string, which callers treat as
        /// "no message".
        /// </summary>
        private string GetRountieError(string statusByte)
        {
            // Matching is exact and case-sensitive, so a lower-case status such as 8a falls to the
            // default and yields an empty string.
            switch (statusByte)
            {
                case "80":
                    return Dico.VdsString.GetVdsString(903);

                case "81":
                    return Dico.VdsString.GetVdsString(904);

                case "82":
                    return Dico.VdsString.GetVdsString(905);

                case "83":
                    return Dico.VdsString.GetVdsString(906);

                case "84":
                    return Dico.VdsString.GetVdsString(907);

                case "85":
                    return Dico.VdsString.GetVdsString(908);

                case "86":
                    return Dico.VdsString.GetVdsString(909);

                case "87":
                    return Dico.VdsString.GetVdsString(910);

                case "88":
                    return Dico.VdsString.GetVdsString(911);

                case "89":
                    return Dico.VdsString.GetVdsString(912);

                case "8A":
                    return Dico.VdsString.GetVdsString(913);

                case "8B":
                    return Dico.VdsString.GetVdsString(914);

                case "8C":
                    return Dico.VdsString.GetVdsString(915);

                // No case exists for 8D, so it returns an empty string like any unlisted code.
                case "8E":
                    return Dico.VdsString.GetVdsString(916);

                // The 9x codes map to messages in descending order: 9C to 917, 9B to 918, 9A to
                // 919 and 99 to 920.
                case "9C":
                    return Dico.VdsString.GetVdsString(917);

                case "9B":
                    return Dico.VdsString.GetVdsString(918);

                case "9A":
                    return Dico.VdsString.GetVdsString(919);

                case "99":
                    return Dico.VdsString.GetVdsString(920);

                default: break;
            }

            return "";
        }
        /// <summary>
        /// 检查ECM控制单元动态流浏览维护单元
        /// </summary>
        /// <returns></returns>
        public bool CheckReadSuccess(out string resultMsg, out VDS.Units.Family family, out string VatFirstValue, out string VatThirdValue, out string VatFourthValue, out string VatSecondValue)
        {
            // All out strings are emptied first, so every return, including the early failures,
            // leaves them defined.
            resultMsg = "";
            VatFirstValue = "";
            VatThirdValue = "";
            VatFourthValue = "";
            VatSecondValue = "";
            
            // Uses the ECM family, separate from the HCU family used by the engine-run steps. An
            // ECU chosen earlier for this family is reused without asking.
            family=VDS.Utils.VDSCenter.Vehicle["ECM"];
            if(family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                // Message 1605 differs from the 1604 used when no HCU ECU is chosen.
                resultMsg = Dico.VdsString.GetVdsString(1605);
                return false;
            }
            try
            {
                // The catch below only handles NegativeResponseException. Any other exception
                // propagates to the caller and leaves the transaction open.
                SAICECUBeginTransaction(family.Name, family.ActionEcu.Name,true,true);

                // Uses the same seed request and key subfunctions as the HCU unlock, but with the
                // name MaintainSP and algorithm 74.
                VDS.Units.SecurityProperty securityProperty = new VDS.Units.SecurityProperty();
                securityProperty.Name = "MaintainSP";
                securityProperty.Logic = true;
                securityProperty.SeedLength = 4;
                securityProperty.SendKey = "2702";
                securityProperty.ReqSeed = "2701";
                securityProperty.AlgorithmNum = 74;
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    // The failure text joins message 711, the literal "(2),", and message 1945.
                    resultMsg = Dico.VdsString.GetVdsString(711) + "(2)," + Dico.VdsString.GetVdsString(1945);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                // 22F1F7 is UDS ReadDataByIdentifier for DID F1F7.
                GALBERAHexaResult hexaResult = Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22F1F7", true, true);
                // 62 is the positive response to service 22; the echoed DID F1F7 confirms the data
                // belongs to the request.
                if (!hexaResult.hexaString.StartsWith("62F1F7"))
                {
                    resultMsg = Dico.VdsString.GetVdsString(1354);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                // Substring(6) drops the 62F1F7 header, leaving only the data bytes as hex
                // characters.
                String strBlockData = hexaResult.hexaString.Substring(6);
                // The payload after the 6-character header must be exactly 96 hex characters,
                // which is four 16-character blocks of 8 bytes. HexToInjectorNo relies on this
                // length and would throw on a shorter string.
                if (strBlockData.Length != 96)
                {
                    resultMsg = Dico.VdsString.GetVdsString(1354);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }

                //22F1F7返回的96位数值转成4个喷油嘴的修正值（%）
                String strInjectorValue = HexToInjectorNo(strBlockData);
                // HexToInjectorNo always emits exactly three commas, so indexes 0-3 exist.
                string[] injectorValues = strInjectorValue.Split(',');
                // The four blocks go out in the order first, third, fourth, second: block 0 to
                // VatFirstValue, block 1 to VatThirdValue, block 2 to VatFourthValue and block 3
                // to VatSecondValue.
                VatFirstValue = injectorValues[0];
                VatThirdValue = injectorValues[1];
                VatFourthValue = injectorValues[2];
                VatSecondValue = injectorValues[3];

                // On success the ECM transaction is still open, because nothing in this method
                // ends it.
                return true;
            }
            catch (VDS.Ctrls.NegativeResponseException e)
            {
                // A negative response from the ECU ends the transaction and returns its text
                // through resultMsg. The same text is also shown in a message box.
                resultMsg = e.Message;
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                // The using block disposes the box once showTransparentForm returns.
                using (VDS.Forms.MyMessageBox2 msgBox = new Forms.MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }
                return false;
            }
        }

        /// <summary>
        /// Splits the 96 hex characters into four 16-character blocks and converts each block to a
        /// bit string. Seven 5-bit fields are taken from each block at offsets 0, 5, 10, 15, 20, 25
        /// and 32. Each field is an integer from 0 to 31 and is appended as one character from
        /// get10To32. Blocks are joined with commas, giving seven characters per block, for example
        /// "ABCDEFG,...".
        /// </summary>
        private string HexToInjectorNo(string blockData)
        {
            // Grows by concatenation. If get10To32 returns one character per field, four blocks
            // give 4 × 7 characters plus three commas, which is 31 characters in all.
            String injectorCodes = "";
            // Block i covers hex characters 16*i through 16*i+15. For i = 3 that is characters 48
            // to 63.
            for (int i = 0; i < 4; i++)
            { 
                //转二进制
                string blockBits = VDS.Utils.VDSCore.HexStr2Sec(blockData.Substring(16 * i, 16));
                //从低位到高位依次提取数据
                int bitOffset = 0;
                for (int field = 0; field < 7; field++)
                {
                    // Fields 0 to 5 start at offsets 0, 5, 10, 15, 20 and 25 and read five bits
                    // each, so together they cover bits 0 to 29.
                    bitOffset = 5 * field;
                    // The last field skips two bits: 5 * 6 = 30, plus 2 gives offset 32, so bits
                    // 30-31 are not read.
                    if (field == 6)
                    {
                        bitOffset = bitOffset + 2;
                    }
                    // Convert.ToInt32 with base 2 parses the five characters as a binary number,
                    // so 10011 becomes 19, which is then passed to get10To32. Any character other
                    // than 0 or 1 would make it throw.
                    injectorCodes += Utils.VDSCenter.get10To32(Convert.ToInt32(blockBits.Substring(bitOffset, 5), 2));
                }
                // A comma follows only blocks 0 to 2, so the result has no trailing comma.
                if (i < 3)
                {
                    injectorCodes += ",";
                }
            }
            return injectorCodes;
        }
    }
}
