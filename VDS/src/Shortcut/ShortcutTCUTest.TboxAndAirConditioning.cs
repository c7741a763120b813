/*
 * Runs four T-BOX and IMU diagnostic routines on a vehicle family's action ECU, and reports each
 * outcome as a bool plus localized text appended to a caller-supplied StringBuilder. Each public
 * method resolves the family and, when it has no action ECU, asks SelectECUByUser for one and
 * stores the choice on the family for later calls. It then opens a middleware transaction: three
 * methods apply the SecurityProperty and seed/key themselves, while SCS_IMU uses
 * StartTransactionCanLine. Hex request strings go through GALBERAHexa, and replies are judged by
 * prefix and fixed character offsets, with three methods polling a results request in a bounded
 * loop. A NegativeResponseException is shown in a message box as well as appended, and a finally
 * block ends the transaction on each exit from the try block.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Utils;
using VDS.Dico;
using VDS.Common.Utils;
using VDS.Units;
using VDS.Ctrls;

namespace VDS.Shortcut
{
    /// <summary>
    /// TCU自检
    /// </summary>
    partial class ShortcutTCUTest
    {

        /// <summary>
        /// Resets the action ECU by sending "1101" after unlocking security. In UDS this is
        /// ECUReset (service 0x11), so a positive reply starts with 0x51; the method then returns
        /// true with text 3289, and any other reply returns false.
        /// </summary>
        public bool TBOXReset_EP11(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];

            // ActionEcu is kept on the family, so once an ECU is chosen here, later calls on the
            // same family reuse it without asking again.
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            // Covers SelectECUByUser also yielding null. This return happens before the try block,
            // so no request is sent and no transaction is ended.
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }

            try
            {
                // A nonzero galberaResult means the transaction did not open. Returning here still
                // runs the finally block, so SAICECUEndTransaction is called after a failed begin
                // too.
                int beginCode = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true).galberaResult;
                if (beginCode != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                // The security property is applied before SetSeedKey, which gets the same sp. A
                // false result stops with text 1946 before any routine request is sent.
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }
                // Only the first response byte is checked; the rest of the reply is ignored.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1101", true, true);
                if (hexaResult.hexaString.StartsWith("51"))
                {
                    resultMess.Append(VdsString.GetVdsString(3289));
                    return true;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(3303) + VdsString.GetVdsString(3304));
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // Negative responses are reported twice: appended for the caller and shown in a
                // message box, which the using block disposes once showTransparentForm returns.
                // Other exception types are not caught and propagate after the finally block runs.
                resultMess.Append(ex.Message);
                using (VDS.Forms.MyMessageBox2 msgbox = new VDS.Forms.MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgbox);
                }
                return false;
            }
            finally
            {
                // Runs on each exit from the try block, including a failed begin, a failed
                // seed/key, early returns and exceptions.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// TCU-T-BOX激活测试
        /// </summary>
        /// <returns></returns>
        public bool TBOXActivate(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];

            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                // This method reports a missing ECU with text 1619, where the other methods use
                // 1602.
                resultMess.Append(VdsString.GetVdsString(1619));
                return false;
            }

            try
            {
                int beginCode = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true).galberaResult;
                if (beginCode != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }

                GALBERAHexaResult hexaResult;
                // Only the 0x71 positive-response prefix is checked; any routine status bytes in
                // the reply are not examined.
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AF09");
                if (!hexaResult.hexaString.ToString().StartsWith("71"))
                {
                    resultMess.Append(VdsString.GetVdsString(4253));
                    return false;
                }

                int readLimit = 12;
                // The first status read happens before the loop; each later read is taken at the
                // end of an iteration that chose to retry.
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B210");
                // The limit is up to 11 status reads. When i reaches 11 (readLimit - 2 = 10) the method
                // reports a timeout, before parsing. With the 10 s sleep between reads, the whole
                // wait is about 100 s.
                for (int i = 0; i < readLimit; i++)
                {
                    if (i > readLimit - 2)
                    {
                        resultMess.Append(VdsString.GetVdsString(3294));
                        return false;
                    }

                    if (string.IsNullOrEmpty(hexaResult.hexaString))
                    {
                        resultMess.Append(VdsString.GetVdsString(4253));
                        return false;
                    }

                    // The status byte sits at characters 6-7, after the three-byte response
                    // header, so a reply shorter than 8 characters is reported as unexpected.
                    if (hexaResult.hexaString.Length < 8)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(1354));
                        return false;
                    }

                    // Parses the first data byte as hex; for example "62B21087" gives 0x87.
                    int statusByte = int.Parse(hexaResult.hexaString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    bool retry = false;
                    // 135 is 0x87, so success needs bits 0, 1, 2 and 7 all set. 0x87 and 0x8F
                    // succeed, while 0x81 has bit 0 but lacks the rest and goes to the retry
                    // branch.
                    if ((statusByte & 135) == 135)
                    {
                        resultMess.Append(VdsString.GetVdsString(4243) + VdsString.GetVdsString(162));
                        return true;
                    }
                    else if ((statusByte & 1) == 1)
                    {
                        // Bit 0 set without the full 0x87 pattern is treated as not finished, so
                        // this is the only branch that leads to another read.
                        retry = true;
                    }
                    else if (statusByte == 0)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4245));
                        return false;
                    }
                    else if ((statusByte & 1) == 1)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4246));
                        return false;
                    }
                    else if ((statusByte & 2) == 2)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4247));
                        return false;
                    }
                    else if ((statusByte & 3) == 3)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4248));
                        return false;
                    }
                    else if ((statusByte & 4) == 4)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4249));
                        return false;
                    }
                    else if ((statusByte & 5) == 5)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4250));
                        return false;
                    }
                    else if ((statusByte & 6) == 6)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(4251));
                        return false;
                    }
                    else if ((statusByte & 7) == 7)
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(162));
                        return false;
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(1354));
                        return false;
                    }

                    if (retry)
                    {
                        // The 10-second sleep blocks the calling thread. Application.DoEvents then
                        // lets pending window messages be processed before the next read.
                        System.Threading.Thread.Sleep(10000);
                        Application.DoEvents();
                        hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B210");
                    }
                    else
                    {
                        break;
                    }
                }
                resultMess.Append(VdsString.GetVdsString(3292) + VdsString.GetVdsString(1354));
                return false;
            }
            catch (NegativeResponseException ex)
            {
                resultMess.Append(ex.Message);
                using (VDS.Forms.MyMessageBox2 msgbox = new VDS.Forms.MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgbox);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// T-BOX空调电池目标值获取
        /// </summary>
        public bool EP11Airconditioning(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                int beginCode = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true).galberaResult;
                if (beginCode != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }

                GALBERAHexaResult hexaResult;
                // The start reply is overwritten without being checked, and the 500 ms pause comes
                // before the first results request.
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F000");
                System.Threading.Thread.Sleep(500);
                hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F000");
                // Allows up to 80 polls with a 50 ms pause between them, so the wait is about 4 s
                // plus request time.
                for (int i = 0; i < 80; i++)
                {
                    // "7103F000020202" is used only for its length: 14 characters, meaning the
                    // 8-character "7103F000" header plus three status bytes.
                    if (string.IsNullOrEmpty(hexaResult.hexaString) || (hexaResult.hexaString.Length < "7103F000020202".Length))
                    {
                        resultMess.Append(VdsString.GetVdsString(3279) + VdsString.GetVdsString(2985));
                        return false;
                    }
                    if (!hexaResult.hexaString.StartsWith("7103F000"))
                    {
                        resultMess.Append(VdsString.GetVdsString(3279) + VdsString.GetVdsString(1354));
                        return false;
                    }
                    // Status bytes start at character 8; for "7103F000010202" this gives "010202".
                    string statusBytes = hexaResult.hexaString.Substring(8);

                    bool stillRunning = false;
                    // Only the first three status bytes are examined. In the example above the
                    // first byte is 01, so stillRunning becomes true and the results are requested
                    // again.
                    for (int j = 0; j < 3; j++)
                    {
                        int statusValue = Convert.ToInt32(statusBytes.Substring(j * 2, 2), 16);
                        // 需求：若有一个结果值为"1：运行",则需要等待一定时间后，再次进行请求
                        if (statusValue == 1)
                        {
                            stillRunning = true;
                            break;
                        }
                    }
                    if (!stillRunning)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F000");
                }

                // The loop ends either when no byte is 1 or after 80 polls. Only a reply whose
                // three status bytes are all 02 counts as success.
                if (hexaResult.hexaString.StartsWith("7103F000020202"))
                {
                    resultMess.Append(VdsString.GetVdsString(2784));
                    return true;
                }
                else
                {
                    // The bytes at offsets 0, 2 and 4 are decoded and labelled with texts 3790,
                    // 3791 and 2991. For "020001" the three lines show texts 2890, 700 and 2881.
                    string bitResultCode = hexaResult.hexaString.Substring(8);

                    resultMess.Append(VdsString.GetVdsString(3279) + "\r\n" +

                        VdsString.GetVdsString(3790) + "：" + TransAirconditioningCodeToVdsString(bitResultCode, 0) + "\n" +
                        VdsString.GetVdsString(3791) + "：" + TransAirconditioningCodeToVdsString(bitResultCode, 2) + "\n" +
                        VdsString.GetVdsString(2991) + "：" + TransAirconditioningCodeToVdsString(bitResultCode, 4) + "\n"
                        );
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                resultMess.Append(ex.Message);
                using (VDS.Forms.MyMessageBox2 msgbox = new VDS.Forms.MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgbox);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 空调状态码转成VDS语句
        /// </summary>
        /// <param name="bitResultCode"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private string TransAirconditioningCodeToVdsString(string bitResultCode, int startIndex)
        {
            // Reads two hex characters at startIndex. Substring throws ArgumentOutOfRangeException
            // if fewer than startIndex + 2 characters remain, and base-16 Convert.ToInt32 throws
            // FormatException on non-hex text. Values 0, 1 and 2 map to their own texts, and any
            // other value, such as 0x03 or 0xFF, maps to 2882.
            int statusCode = Convert.ToInt32(bitResultCode.Substring(startIndex, 2), 16);
            if (statusCode.Equals(0x00))
            {
                return VdsString.GetVdsString(700);
            }
            else if (statusCode.Equals(0x01))
            {
                return VdsString.GetVdsString(2881);
            }
            else if (statusCode.Equals(0x02))
            {
                return VdsString.GetVdsString(2890);
            }
            else
            {
                return VdsString.GetVdsString(2882);
            }
        }

        /// <summary>
        /// IMU标校
        /// </summary>
        public bool SCS_IMU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                // StartTransactionCanLine takes the place of the explicit begin and security steps
                // used by the other methods. When it returns false, the finally block still ends
                // the transaction.
                if (!StartTransactionCanLine(family, sp, resultMess))
                {
                    return false;
                }
                string step = "";
                string state = "";
                int pollCount = 0;
                // The start reply must equal "7101302101" exactly; any other reply, including a
                // longer one, is reported as unexpected.
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31013021").hexaString == "7101302101")
                {
                    do
                    {
                        // There is no delay between polls; the loop is bounded only by the
                        // 5000-poll counter below.
                        GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31033021");
                        // Fourteen characters cover the 8-character "71033021" header and three
                        // more bytes. Step is the second of these bytes (characters 10-11) and
                        // state the third (12-13).
                        if (galberaHexaResult.hexaString.Length < 14)
                        {
                            resultMess.Append(VdsString.GetVdsString(1354));
                            return false;
                        }
                        step = galberaHexaResult.hexaString.Substring(10, 2);
                        state = galberaHexaResult.hexaString.Substring(12, 2);
                        pollCount++;
                        if (pollCount > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(1975));
                            return false;
                        }
                    }
                    while (step == "01");

                    // Any step other than 00 or 01 is read as finished, and state selects the
                    // message. Only state 00 returns true; for example step 02 with state 03
                    // appends 2392, leaves the switch and reaches the final return false.
                    if (step != "00" && step != "01")
                    {
                        switch (state)
                        {
                            case "00":
                                resultMess.Append(VdsString.GetVdsString(2388));
                                return true;
                            case "01":
                                resultMess.Append(VdsString.GetVdsString(2389));
                                break;
                            case "02":
                                resultMess.Append(VdsString.GetVdsString(2391));
                                break;
                            case "03":
                                resultMess.Append(VdsString.GetVdsString(2392));
                                break;
                            case "04":
                                resultMess.Append(VdsString.GetVdsString(2393));
                                break;
                            case "05":
                                resultMess.Append(VdsString.GetVdsString(2394));
                                break;
                            case "06":
                                resultMess.Append(VdsString.GetVdsString(2395));
                                break;
                            case "07":
                                resultMess.Append(VdsString.GetVdsString(2396));
                                break;
                            default:
                                resultMess.Append(VdsString.GetVdsString(1354));
                                break;
                        }
                    }
                    else
                    {
                        // Step 00 appends 2389, the same text as state 01, and then also falls
                        // through to the final return false.
                        if (step == "00")
                        {
                            resultMess.Append(VdsString.GetVdsString(2389));
                        }
                        else
                        {
                            resultMess.Append(VdsString.GetVdsString(1354));
                            return false;
                        }
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(1354));
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                resultMess.Append(ex.Message);
                using (VDS.Forms.MyMessageBox2 msgbox = new VDS.Forms.MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgbox);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Reached after each path inside the try block that does not return, so every outcome
            // except state 00 reports false.
            return false;
        }
    }
}
