/*
 * Runs service routines on the vehicle's transmission control unit ("TCM"), electronic parking
 * brake ("EPB") and "ICE" units through the diagnostic middleware, and turns each raw hex reply
 * into a localized message plus a pass/fail flag. Each public method resolves the unit's active
 * ECU, asking the user to pick one when none is set, and opens a middleware transaction. It then
 * unlocks UDS security access with a 2701/2702 seed-key exchange and starts a routine with service
 * 31 sub-function 01; most methods then fetch the outcome with 31 03. Every method closes the
 * transaction in a finally block. Replies are checked in a fixed order: the special negative
 * response 7F3122 first, then the shared middleware checks, then other 7F replies, then exact or
 * prefix matches on positive replies. The private lookup methods take two hex characters at a
 * fixed offset of a reply and map them to VdsString codes, and true is returned only on a
 * recognized success reply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using UIResources;
using VDS.Ctrls;
using VDS.Dico;
using VDS.KeyGenEx;
using VDS.Properties;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    internal partial class ShortcutTCUTest
    {


        /// <summary>
        /// 档位选择处理
        /// </summary>
        /// <param name="resultMsg"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool TCUTest(out string resultMsg, string order)
        {
            // Runs the TCM routine selected by order ("01", "02" or "03", appended to routine
            // CF02) and returns true only when the results reply is exactly 7103CF021012; every
            // other outcome returns false with an explanatory resultMsg.
            resultMsg = "";

            #region 变量定义

            // The chosen ECU is stored on the family's ActionEcu, so later calls on the same
            // vehicle reuse it without asking the user again.
            Family tcu = VDSCenter.Vehicle["TCM"];
            if (tcu.ActionEcu == null)
                tcu.ActionEcu = tcu.SelectECUByUser();
            // This return sits before the try block, so the finally, which reads ActionEcu.Name,
            // is never reached with a null ECU.
            if (tcu.ActionEcu == null)
            {
                resultMsg = VdsString.GetVdsString(VdsStringCode._1605);
                return false;
            }
            #endregion
            try
            {


                // From here on, every return, including the two begin-failure returns just below,
                // passes through the finally that ends this transaction.
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(tcu.Name, tcu.ActionEcu.Name);//启动ECU诊断
                // A non-null string from the shared check is already a user-facing message and is
                // passed through unchanged.
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, tcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMsg = checkMessage;
                    return false;
                }


                // Catches a non-zero result that the shared check let through, reporting it with
                // the generic _711 message.
                if (beginResult.galberaResult != 0)
                {
                    resultMsg = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                //需要进行安全认证
                int AlgorithmID = 0;
                // For all other models AlgorithmID stays 0 in this method, while the two listed
                // models use 44.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    AlgorithmID = 44;
                // In UDS, 2701 requests the seed and 2702 sends the computed key; the seed is 4
                // bytes long, and AlgorithmNum carries the ID chosen above.
                SecurityProperty securityProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = AlgorithmID };
                tcu.ActionEcu.SetSecurityProperty(securityProperty);
                // The property is registered on the ECU before the exchange runs; if the exchange
                // fails, no routine request is sent and _1946 is returned.
                if (!tcu.ActionEcu.SetSeedKey(securityProperty))
                {
                    //请求种子密钥失败
                    resultMsg = VdsString.GetVdsString(VdsStringCode._1946);
                    return false;
                }
                // Collects one order-specific header line; it is read only on the two fall-through
                // failure paths near the end. An order outside 01 to 03 leaves it empty.
                StringBuilder builder = new StringBuilder();
                if (order == "01")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1680));
                else if (order == "02")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1681));
                else if (order == "03")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._3680));
                // Order 02 on models other than the two listed gets a precheck that reads data
                // identifier E40D (UDS service 22) before the routine may start.
                if (order == "02" && VDSCenter.Vehicle.InternalModel != "IP21MCE" && VDSCenter.Vehicle.InternalModel != "IP2XMY13") //文件模型变更：M385换挡执行器诊断-IP23危险驾驶检测IP19中回P档时IP23不符合预期
                {
                    string readRequest = "22E40D";
                    GALBERAHexaResult readReply = VDSCore.MiddleWare.GALBERAHexa(tcu.Name, tcu.ActionEcu.Name, readRequest, false);
                    // Entered when either the transport succeeded or some reply text came back; a
                    // transport failure with empty text is left to the test below.
                    if ((readReply.galberaResult == 0 || readReply.hexaString != ""))
                    {
                        // A positive reply echoes 62E40D, and characters 6 and 7 hold the first
                        // data byte. A bare "62E40D" of six characters fails the length test and
                        // goes to the else branch.
                        if (readReply.hexaString.StartsWith("62E40D") && readReply.hexaString.Length >= 8)
                        {
                            // The comparison is numeric: "62E40D5A" gives 0x5A = 90, and 90 <= 90
                            // fails with _2153, while "62E40D5B" gives 91 and lets the sequence
                            // continue.
                            if (VDSCenter.HexStr2Dec(readReply.hexaString.Substring(6, 2)) <= VDSCenter.HexStr2Dec("5A"))
                            {
                                //车辆电子执行器匹配异常
                                resultMsg = VdsString.GetVdsString(VdsStringCode._2153);
                                return false;
                            }
                        }
                        else
                        {
                            //电子执行器匹配异常 + " 且 " + 变速箱执行器匹配异常 方法
                            resultMsg = VdsString.GetVdsString(VdsStringCode._1545) + "," + VdsString.GetVdsString(VdsStringCode._2152);
                            // Any other reply, including a 7F negative response, is reported as
                            // the combined two-part failure joined by a comma.
                            return false;
                        }
                    }
                    // This second test catches a transport failure with an empty reply, which the
                    // block above lets through when galberaResult is non-zero and the string is
                    // empty.
                    if (readReply.galberaResult != 0 || readReply.hexaString == "")
                    {
                        resultMsg = VdsString.GetVdsString(VdsStringCode._1545) + "," + VdsString.GetVdsString(VdsStringCode._2152);
                        return false;
                    }
                }
                // The order is appended verbatim, so order "03" sends "3101CF0203", and an
                // unexpected value is still sent as-is.
                string startRequest = string.Format("3101CF02{0}", order);
                GALBERAHexaResult hexResult = VDSCore.MiddleWare.GALBERAHexa(tcu.Name, tcu.ActionEcu.Name, startRequest, false);
                // 7F3122 (negative response to service 31 with code 22) is examined before the
                // shared checks so that the extra byte the TCU appends at characters 6 and 7 can
                // be decoded.
                if ((hexResult.galberaResult == 0 || hexResult.hexaString != ""))
                {
                    if (hexResult.hexaString.StartsWith("7F3122"))
                    {
                        // Order 03 uses the clutch table, which needs the whole result object; the
                        // other orders use the string-only table.
                        if ("03".CompareTo(order) == 0)
                        {
                            resultMsg = GetClutchPressurePointSpecificErrorDescription(hexResult, tcu.Name, tcu.ActionEcu.Name);

                        }
                        else
                        {
                            resultMsg = GetSpecificErrorDescription(hexResult.hexaString);
                        }
                        return false;
                    }
                }
                // Runs only after the 7F3122 case, so the shared check never sees that reply when
                // it carries text.
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(hexResult, tcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMsg = checkMessage;
                    return false;
                }
                // Past this point galberaResult is 0 and the reply is non-empty, so the prefix
                // tests below work on real reply text.
                if (hexResult.galberaResult != 0 || hexResult.hexaString == "")
                {
                    resultMsg = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                // For order 03 a plain three-byte negative reply such as "7F3133" is only six
                // characters long, so the clutch method hands it to the shared hexa check instead
                // of its table.
                if (hexResult.hexaString.StartsWith("7F") && !hexResult.hexaString.StartsWith("7F3122"))
                {
                    if ("03".CompareTo(order) == 0)
                    {
                        resultMsg = GetClutchPressurePointSpecificErrorDescription(hexResult, tcu.Name, tcu.ActionEcu.Name);
                    }
                    else
                    {
                        resultMsg = MiddleWareHelper.getSevenFErrorInfo(hexResult.hexaString);
                    }
                    return false;
                }
                // The start reply must match exactly; a positive reply with trailing bytes such as
                // "7101CF0200" skips this block and ends at the final failure message.
                if (hexResult.hexaString == "7101CF02")
                {

                    // Requests the routine results (31 03) on CF02 without the order byte; the
                    // order only matters in how the reply is worded.
                    GALBERAHexaResult resultReply = VDSCore.MiddleWare.GALBERAHexa(tcu.Name, tcu.ActionEcu.Name, "3103CF02", false);

                    // Unlike the start check above, this requires both a zero result and non-empty
                    // text before looking for 7F3122.
                    if ((resultReply.galberaResult == 0 && resultReply.hexaString != "") && resultReply.hexaString.StartsWith("7F3122"))
                    {
                        if ("03".CompareTo(order) == 0)
                        {
                            resultMsg = GetClutchPressurePointSpecificErrorDescription(resultReply, tcu.Name, tcu.ActionEcu.Name);

                        }
                        else
                        {
                            resultMsg = GetSpecificErrorDescription(resultReply.hexaString);
                        }
                        return false;
                    }
                    // A non-null message from the shared check ends the attempt with that message.
                    checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultReply, tcu.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        resultMsg = checkMessage;
                        return false;
                    }
                    // Transport failure or empty results reply ends with the generic _711 message.
                    if (resultReply.galberaResult != 0 || resultReply.hexaString == "")
                    {
                        resultMsg = VdsString.GetVdsString(VdsStringCode._711);
                        return false;
                    }
                    // Any remaining negative response is decoded per order, in the same way as for
                    // the start reply.
                    if (resultReply.hexaString.StartsWith("7F"))
                    {
                        if ("03".CompareTo(order) == 0)
                        {
                            resultMsg = GetClutchPressurePointSpecificErrorDescription(resultReply, tcu.Name, tcu.ActionEcu.Name);
                        }
                        else
                        {
                            resultMsg = MiddleWareHelper.getSevenFErrorInfo(resultReply.hexaString);
                        }
                        return false;
                    }
                    // Status bytes 1012 mean success; if order is none of the three known values,
                    // true is returned with resultMsg left empty.
                    if (resultReply.hexaString == "7103CF021012")
                    {
                        if (order == "01")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._1686);
                        else if (order == "02")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._1687);
                        else if (order == "03")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._3683);
                        return true;

                    }
                    else if (resultReply.hexaString == "7103CF021011")
                    {
                        // Status bytes 1011 are the explicit routine failure, reported with a
                        // separate message for each order.
                        if (order == "01")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._2155);
                        else if (order == "02")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._2156);
                        else if (order == "03")
                            resultMsg = VdsString.GetVdsString(VdsStringCode._3681);
                        return false;
                    }
                    else
                    {
                        // Any other results reply gives the order header followed by _1624, for
                        // example _1680 then _1624 for order 01.
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1624));
                        resultMsg = builder.ToString();
                        return false;
                    }
                }
                // Reached when the start reply was a positive reply other than 7101CF02, so the
                // message has two lines, for example _1681 then _1683 for order 02.
                if (order == "01")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1682));
                else if (order == "02")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1683));
                else if (order == "03")
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._3682));
                resultMsg = builder.ToString();
                return false;


            }
            finally
            {
                // Ends the transaction on every path inside the try, including thrown exceptions,
                // which still propagate afterward.
                VDSCore.MiddleWare.SAICECUEndTransaction(tcu.Name, tcu.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Decodes the extra byte of a 7F3122 reply for the sensor routine, reading characters 6
        /// and 7: "7F3122C5" gives "C5" and returns _1477.
        /// </summary>
        private string GetSpecificErrorDescription1(string errorResponse)
        {
            // A reply shorter than 8 characters yields an empty code, which falls to the default
            // message instead of letting Substring throw.
            string code = errorResponse.Length >= 8 ? errorResponse.Substring(6, 2) : string.Empty;
            string errorStr = string.Empty;
            switch (code)
            {
                case "C1":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1473); // "变速箱温度传感器诊断,变速箱温度信号输入过高,请更换变速箱温度传感器";
                    break;
                case "C2":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1474); // "变速箱温度传感器诊断,变速箱温度信号输入过低,请更换变速箱温度传感器";
                    break;
                case "C3":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2263);// "变速箱温度采样值错误,请更换变速箱温度传感器";
                    break;
                case "C4":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2264);// "变速箱温度采样值极限错误,变速箱过热或冷却环境恶劣,请降低变速箱的工作负荷或改善冷却环境";
                    break;
                case "C5":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1477);// "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过高,请检查变速箱输入轴转速传感器";
                    break;
                case "C6":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1478);// "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过低,请检查变速箱输入轴转速传感器";
                    break;
                case "C7":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1479);// "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过高,请检查变速箱输入轴转速传感器";
                    break;
                case "C8":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1480);// "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过低,请检查变速箱输入轴转速传感器";
                    break;
                case "C9":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1481);// "输入轴传感器最小采样电压统计错误,请检查变速箱输入轴转速传感器";
                    break;
                case "CA":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1482);//"输入轴传感器频率校验错误,请检查变速箱输入轴转速传感器";
                    break;
                case "CB":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1483);// "变速箱输入轴传感器信号丢失,请检查变速箱输入轴转速传感器";
                    break;
                case "CC":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1484);// "变速箱输入轴传感器信号不合理,请检查变速箱输入轴转速传感器";
                    break;
                case "A1":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2265);// "单片机记录的最大运行温度值错误,请检查变速箱温度传感器";
                    break;
                case "A2":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2266);// "单片机记录的最小运行温度值错误,请检查变速箱温度传感器";
                    break;
                case "A3":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2267);// "传感器温度跨度值过小或过大,请检查变速箱温度传感器";
                    break;
                case "A4":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2268);// "传感器温度统计数据不满足单片机软件更新条件,请检查变速箱温度传感器";
                    break;
                case "CD":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1450);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度慢自更新失败,请检查变速箱输入轴转速传感器";
                    break;
                case "CE":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1451);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度快自更新失败,请检查变速箱输入轴转速传感器";
                    break;
                case "CF":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2269);// "变速箱输入轴转速传感器统计数据不满足单片机软件更新条件,请检查变速箱输入轴转速传感器";
                    break;
                // Unlisted codes, and the empty code from a short reply, all map to _1354.
                default:
                    errorStr = VdsString.GetVdsString(VdsStringCode._1354);
                    break;

            }
            return errorStr;
        }

        /// <summary>
        /// Same offset and fallback as the sensor table, but with a different table used by the
        /// gear routine for orders 01 and 02; CD, CE and CF map to _1716 to _1718 here rather than
        /// to _1450, _1451 and _2269.
        /// </summary>
        private string GetSpecificErrorDescription(string errorResponse)
        {
            string code = errorResponse.Length >= 8 ? errorResponse.Substring(6, 2) : string.Empty;
            string errorStr = string.Empty;
            switch (code)
            {
                case "B1":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1702); // "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过高,请检查变速箱输入轴转速传感器";
                    break;
                case "B2":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1703); // "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过低,请检查变速箱输入轴转速传感器";
                    break;
                case "B3":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1704);// "变速箱输出轴转速传感器诊断,变速箱输出轴转速Pic输入频率过高,请检查变速箱输出轴转速传感器";
                    break;
                case "B4":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1705);// "变速箱输出轴转速传感器诊断,变速箱输出轴转速Pic输入频率过低,请检查变速箱输出轴转速传感器";
                    break;
                case "B5":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1706);// "手动换挡开关诊断,多个换挡开关异常,请检查手动换挡开关";
                    break;
                case "B6":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1707);// "手动换挡开关诊断,两个换挡开关异常,请检查手动换挡开关";
                    break;
                case "B7":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1708);// "手动换挡开关诊断,单个换挡开关异常,请检查手动换挡开关";
                    break;
                case "B8":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1709);// "手动换挡开关诊断,信号输入不合理,请检查手动换挡开关";
                    break;
                case "B9":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1710);// "输入轴传感器最小采样电压统计错误,请检查变速箱输入轴转速传感器";
                    break;
                case "BA":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1711);// "输出轴传感器最小采样电压统计错误,请检查变速箱输出轴转速传感器";
                    break;
                case "BB":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1712);//"输入轴传感器频率校验错误,请检查变速箱输入轴转速传感器";
                    break;
                case "BC":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1713);// "输出轴传感器频率校验错误,请检查变速箱输出轴转速传感器";
                    break;
                case "BD":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1714);// "输入轴传感器最大采样电压统计错误,请检查变速箱输入轴转速传感器";
                    break;
                case "CD":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1716);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度慢自更新失败,请检查变速箱输入轴转速传感器";
                    break;
                case "CE":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1717);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度快自更新失败,请检查变速箱输入轴转速传感器";
                    break;
                case "CF":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1718);// "变速箱输入轴转速传感器统计数据不满足单片机软件更新条件,请检查变速箱输入轴转速传感器";
                    break;
                case "94":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1719);// "输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器";
                    break;
                case "95":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1720);// "变速箱输出轴转速传感器诊断,变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器";
                    break;
                case "96":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1721);// "输出轴传感器频率校验错误,请检查变速箱输出轴转速传感器";
                    break;
                case "97":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1722);// "输出轴传感器最小采样电压统计错误,请检查变速箱输出轴转速传感器";
                    break;
                case "98":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1723);// "输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器";
                    break;
                case "99":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1724);// "变速箱输入轴转速传感器诊断,变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器";
                    break;
                case "9A":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1725);// "输出轴传感器统计数据不满足单片机软件更新条件,请检查变速箱输出轴转速传感器";
                    break;
                case "F1":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1726);// "输出轴传感器信号丢失,请检查变速箱输出轴转速传感器";
                    break;
                case "F2":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1727); ;// "输出轴传感器信号不合理,请检查变速箱输出轴转速传感器";
                    break;
                case "F3":
                    errorStr = VdsString.GetVdsString(VdsStringCode._1728);// "输入轴传感器信号不合理,请检查变速箱输入轴转速传感器";
                    break;
                case "D1":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2260);// "变速箱油泵电流诊断,变速箱油泵盘温度值过高,变速箱油泵过热,请调整冷却环境或由授权的博世服务商专业更换变速箱油泵";
                    break;
                case "D2":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2261);// "变速箱油泵电流诊断,变速箱油泵盘温度值过低,请调整冷却环境";
                    break;
                case "D3":
                    errorStr = VdsString.GetVdsString(VdsStringCode._2262);// "变速箱油泵电流诊断,变速箱油泵盘温度值错误,请进行变速箱软件维护";
                    break;

                // Unlisted codes, and the empty code from a reply under 8 characters, return
                // _1354.
                default:
                    errorStr = VdsString.GetVdsString(VdsStringCode._1354);
                    break;

            }
            return errorStr;
        }

        /// <summary>
        /// Decodes failures of the clutch routine (order 03). It takes the full result so that
        /// short replies can go to the shared check, and family is used only in the default branch.
        /// </summary>
        private string GetClutchPressurePointSpecificErrorDescription(GALBERAHexaResult sendRes, string family, string strECUName)
        {
            /*
            离合器压力点基准点设定请求码D1： 变速箱油泵电流诊断 -> 变速箱油泵盘温度值过高,变速箱油泵过热,请，调整冷却环境或由授权的博世服务商专业更换变速箱油泵
            离合器压力点基准点设定请求码D2： 变速箱油泵电流诊断 -> 变速箱油泵盘温度值过低,请调整冷却环境
            离合器压力点基准点设定请求码D3： 变速箱油泵电流诊断 -> 变速箱油泵盘温度值错误,请进行变速箱软件维护
            离合器压力点基准点设定请求码94： 输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码95： 变速箱输出轴转速传感器诊断 -> 变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码96： 输出轴传感器频率校验错误,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码97： 输出轴传感器最小采样电压统计错误,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码98： 输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码99： 变速箱输入轴转速传感器诊断 -> 变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器
            离合器压力点基准点设定请求码9A： 输出轴传感器统计数据不满足单片机软件更新条件,请检查变速箱输出轴转速传感器
            */
            string replyHex = sendRes.hexaString;
            // Empty or short replies, such as the six-character "7F3133", return whatever the
            // shared hexa check produces, without looking up a code.
            if (string.IsNullOrEmpty(replyHex) || replyHex.Length < 8)
                return MiddleWareHelper.CommonCheckHexaResult(sendRes, strECUName);
            // For "7F3122A9" the code is "A9", which returns _3277.
            string code = replyHex.Substring(6, 2);
            switch (code)
            {
                // Codes A5 to AA appear only in this table; B1 to BD, CD to CF, D1 to D3 and 94 to
                // 9A reuse the string codes of GetSpecificErrorDescription.
                case "A5":
                    return VdsString.GetVdsString(VdsStringCode._3043);//3043 = "软件版本信息不合理，请更新TCU软件"
                case "A6":
                    return VdsString.GetVdsString(VdsStringCode._3044); //3044 = "IC有效性验证失败，请更新TCU软件",
                case "A7":
                    return VdsString.GetVdsString(VdsStringCode._3045); //3045 = "原厂环境测试使能状态检查失败，请更新TCU软件",
                case "A8":
                    return VdsString.GetVdsString(VdsStringCode._3046); //3046 = "动力系统内部错误，请更新TCU软件",
                case "A9":
                    return VdsString.GetVdsString(VdsStringCode._3277);//3277 = "离合器压力点基准设定失败，请尝试变速箱引导传动策略调试",
                case "AA":
                    return VdsString.GetVdsString(VdsStringCode._3278); // 3278 = "档位检查错误类型、档位运行时间错误类型或离合力调整错误类型错误，请尝试变速箱引导传动策略调试"
                case "B1":
                    return VdsString.GetVdsString(VdsStringCode._1702); // "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过高,请检查变速箱输入轴转速传感器";
                case "B2":
                    return VdsString.GetVdsString(VdsStringCode._1703); // "变速箱输入轴转速传感器诊断,变速箱输入轴转速Pic输入频率过低,请检查变速箱输入轴转速传感器";
                case "B3":
                    return VdsString.GetVdsString(VdsStringCode._1704);// "变速箱输出轴转速传感器诊断,变速箱输出轴转速Pic输入频率过高,请检查变速箱输出轴转速传感器";
                case "B4":
                    return VdsString.GetVdsString(VdsStringCode._1705);// "变速箱输出轴转速传感器诊断,变速箱输出轴转速Pic输入频率过低,请检查变速箱输出轴转速传感器";
                case "B5":
                    return VdsString.GetVdsString(VdsStringCode._1706);// "手动换挡开关诊断,多个换挡开关异常,请检查手动换挡开关";
                case "B6":
                    return VdsString.GetVdsString(VdsStringCode._1707);// "手动换挡开关诊断,两个换挡开关异常,请检查手动换挡开关";
                case "B7":
                    return VdsString.GetVdsString(VdsStringCode._1708);// "手动换挡开关诊断,单个换挡开关异常,请检查手动换挡开关";
                case "B8":
                    return VdsString.GetVdsString(VdsStringCode._1709);// "手动换挡开关诊断,信号输入不合理,请检查手动换挡开关";
                case "B9":
                    return VdsString.GetVdsString(VdsStringCode._1710);// "输入轴传感器最小采样电压统计错误,请检查变速箱输入轴转速传感器";
                case "BA":
                    return VdsString.GetVdsString(VdsStringCode._1711);// "输出轴传感器最小采样电压统计错误,请检查变速箱输出轴转速传感器";
                case "BB":
                    return VdsString.GetVdsString(VdsStringCode._1712);//"输入轴传感器频率校验错误,请检查变速箱输入轴转速传感器";
                case "BC":
                    return VdsString.GetVdsString(VdsStringCode._1713);// "输出轴传感器频率校验错误,请检查变速箱输出轴转速传感器";
                case "BD":
                    return VdsString.GetVdsString(VdsStringCode._1714);// "输入轴传感器最大采样电压统计错误,请检查变速箱输入轴转速传感器";
                case "CD":
                    return VdsString.GetVdsString(VdsStringCode._1716);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度慢自更新失败,请检查变速箱输入轴转速传感器";
                case "CE":
                    return VdsString.GetVdsString(VdsStringCode._1717);// "变速箱输入轴转速传感器诊断,变速箱输入轴速度快自更新失败,请检查变速箱输入轴转速传感器";
                case "CF":
                    return VdsString.GetVdsString(VdsStringCode._1718);// "变速箱输入轴转速传感器统计数据不满足单片机软件更新条件,请检查变速箱输入轴转速传感器";
                case "D1":
                    return VdsString.GetVdsString(VdsStringCode._2260);// "变速箱油泵电流诊断,变速箱油泵盘温度值过高,变速箱油泵过热,请调整冷却环境或由授权的博世服务商专业更换变速箱油泵";
                case "D2":
                    return VdsString.GetVdsString(VdsStringCode._2261);// ",变速箱油泵电流诊断,变速箱油泵盘温度值过低,请调整冷却环境";
                case "D3":
                    return VdsString.GetVdsString(VdsStringCode._2262);// "变速箱油泵电流诊断,变速箱油泵盘温度值错误,请进行变速箱软件维护";
                case "94":
                    return VdsString.GetVdsString(VdsStringCode._1719);// "输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器";
                case "95":
                    return VdsString.GetVdsString(VdsStringCode._1720);// "变速箱输出轴转速传感器诊断,变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器";
                case "96":
                    return VdsString.GetVdsString(VdsStringCode._1721);// "输出轴传感器频率校验错误,请检查变速箱输出轴转速传感器";
                case "97":
                    return VdsString.GetVdsString(VdsStringCode._1722);// "输出轴传感器最小采样电压统计错误,请检查变速箱输出轴转速传感器";
                case "98":
                    return VdsString.GetVdsString(VdsStringCode._1723);// "输出轴传感器最大采样电压统计错误,请检查变速箱输出轴转速传感器";
                case "99":
                    return VdsString.GetVdsString(VdsStringCode._1724);// "变速箱输入轴转速传感器诊断,变速箱输出轴自更新失败,请检查变速箱输出轴转速传感器";
                case "9A":
                    return VdsString.GetVdsString(VdsStringCode._1725);// "输出轴传感器统计数据不满足单片机软件更新条件,请检查变速箱输出轴转速传感器";
                default:
                    // For an unlisted code, CheckHexaResult fills failedMessage, which is shown in
                    // a message box here and also returned to the caller; this is the only lookup
                    // that opens UI itself.
                    string failedMessage = "";
                    MiddleWareHelper.CheckHexaResult(sendRes, strECUName, family, out failedMessage);
                    VDSCore.ShowVDSMessageBox(failedMessage);
                    return failedMessage;
            }
        }


        /// <summary>
        /// Runs sensor routine CF03 on the TCM and returns true only when the results reply starts
        /// with 7103CF032022.
        /// </summary>
        internal bool TCUSensorTest(out string resultMess)
        {
            resultMess = "";

            #region 变量定义

            // Same ECU resolution as TCUTest; the assignment to ActionEcu persists on the family.
            Family tcu = VDSCenter.Vehicle["TCM"];
            if (tcu.ActionEcu == null)
                tcu.ActionEcu = tcu.SelectECUByUser();
            if (tcu.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(VdsStringCode._1605);
                return false;
            }

            #endregion
            try
            {
                // From here on, the finally ends this transaction on every return.
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(tcu.Name, tcu.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, tcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }

                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                //需要进行安全认证
                int AlgorithmID = 22;
                // This method starts from 22 and uses 44 for the two listed models.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    AlgorithmID = 44;
                SecurityProperty securityProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = AlgorithmID };
                tcu.ActionEcu.SetSecurityProperty(securityProperty);
                if (!tcu.ActionEcu.SetSeedKey(securityProperty))
                {
                    //请求种子密钥失败
                    resultMess = VdsString.GetVdsString(VdsStringCode._1946);
                    return false;
                }
                #region 控制辅助继电器

                // Fixed routine start request; unlike TCUTest, no order byte is appended.
                string startRequest = "3101CF03";
                GALBERAHexaResult hexResult = VDSCore.MiddleWare.GALBERAHexa(tcu.Name, tcu.ActionEcu.Name, startRequest, false);
                // 7F3122 replies are decoded with GetSpecificErrorDescription1, the sensor table,
                // before the shared checks run.
                if ((hexResult.galberaResult == 0 || hexResult.hexaString != ""))
                {
                    if (hexResult.hexaString.StartsWith("7F3122"))
                    {
                        resultMess = GetSpecificErrorDescription1(hexResult.hexaString);
                        return false;
                    }
                }
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(hexResult, tcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                // Past this point the reply is non-empty and the transport succeeded.
                if (hexResult.galberaResult != 0 || hexResult.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                // Any other negative reply is turned into text by getSevenFErrorInfo.
                if (hexResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(hexResult.hexaString);
                    return false;
                }
                // Requires the exact positive start reply; anything else goes to the two-line
                // failure in the else branch.
                if (hexResult.hexaString == "7101CF03")
                {
                    // 获取结果
                    GALBERAHexaResult resultReply = VDSCore.MiddleWare.GALBERAHexa(tcu.Name, tcu.ActionEcu.Name, "3103CF03", false);
                    // The null test runs first because StartsWith would throw on null, and the
                    // length test ensures the table lookup has a code to read.
                    if ((resultReply.hexaString != null && resultReply.galberaResult == 0 && resultReply.hexaString.StartsWith("7F3122")) && resultReply.hexaString.Length >= 8)
                    {
                        resultMess = GetSpecificErrorDescription1(resultReply.hexaString);
                        return false;
                    }
                    // The results reply uses CommonCheckHexaResultNew, a different helper from the
                    // one used for the start reply.
                    checkMessage = MiddleWareHelper.CommonCheckHexaResultNew(resultReply, tcu.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        resultMess = checkMessage;
                        return false;
                    }
                    if (resultReply.galberaResult != 0 || resultReply.hexaString == "")
                    {
                        resultMess = VdsString.GetVdsString(VdsStringCode._711);
                        return false;
                    }
                    if (resultReply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(resultReply.hexaString);
                        return false;
                    }
                    // A prefix match, so trailing bytes are accepted: "7103CF03202200" still
                    // counts as success and returns _854.
                    if (resultReply.hexaString.StartsWith("7103CF032022"))
                    {
                        resultMess = VdsString.GetVdsString(VdsStringCode._854);
                        return true;
                    }
                    else if (resultReply.hexaString.StartsWith("7103CF032021"))
                    {
                        // Status 2021 is the reported routine failure, shown as the single line
                        // _2160.
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._2160));
                        resultMess = builder.ToString();
                        return false;
                    }
                    else
                    {
                        // Any other results reply gives _2161 followed by _1458.
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._2161));
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1458));
                        resultMess = builder.ToString();
                        return false;
                    }
                }
                else
                {
                    // The start reply was not exactly 7101CF03, so _2161 is followed by _1434
                    // instead of _1458.
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._2161));
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1434));
                    resultMess = builder.ToString();
                    return false;
                }

                #endregion


            }
            finally
            {
                // Ends the transaction on every path inside the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(tcu.Name, tcu.ActionEcu.Name);
            }


        }

        /// <summary>
        /// Reads characters 8 and 9, such as "1A" from "7101CF031A", which gives _1445. There is no
        /// default branch, so unlisted codes return "", and input shorter than 10 characters makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string getErrorMsg1(string Instruction)
        {
            string msg = "";
            switch (Instruction.Substring(8, 2))
            {
                case "11":
                    msg = VdsString.GetVdsString(VdsStringCode._1436);
                    break;
                case "12":
                    msg = VdsString.GetVdsString(VdsStringCode._1437);
                    break;
                case "13":
                    msg = VdsString.GetVdsString(VdsStringCode._1438);
                    break;
                case "14":
                    msg = VdsString.GetVdsString(VdsStringCode._1439);
                    break;
                case "15":
                    msg = VdsString.GetVdsString(VdsStringCode._1440);
                    break;
                case "16":
                    msg = VdsString.GetVdsString(VdsStringCode._1441);
                    break;
                case "17":
                    msg = VdsString.GetVdsString(VdsStringCode._1442);
                    break;
                case "18":
                    msg = VdsString.GetVdsString(VdsStringCode._1443);
                    break;
                case "19":
                    msg = VdsString.GetVdsString(VdsStringCode._1444);
                    break;
                case "1A":
                    msg = VdsString.GetVdsString(VdsStringCode._1445);
                    break;
                case "1B":
                    msg = VdsString.GetVdsString(VdsStringCode._1446);
                    break;
                case "1C":
                    msg = VdsString.GetVdsString(VdsStringCode._1447);
                    break;
                case "1D":
                    msg = VdsString.GetVdsString(VdsStringCode._1448);
                    break;
                case "1E":
                    msg = VdsString.GetVdsString(VdsStringCode._1449);
                    break;
                case "2D":
                    msg = VdsString.GetVdsString(VdsStringCode._1450);
                    break;
                case "2E":
                    msg = VdsString.GetVdsString(VdsStringCode._1451);
                    break;
                case "2F":
                    msg = VdsString.GetVdsString(VdsStringCode._1452);
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Same table as getErrorMsg1, but reads characters 6 and 7 and returns "" explicitly for
        /// unlisted codes; input shorter than 8 characters makes Substring throw.
        /// </summary>
        private string getSevenFError(string Instruction)
        {
            string msg = "";
            switch (Instruction.Substring(6, 2))
            {
                case "11":
                    msg = VdsString.GetVdsString(VdsStringCode._1436);
                    break;
                case "12":
                    msg = VdsString.GetVdsString(VdsStringCode._1437);
                    break;
                case "13":
                    msg = VdsString.GetVdsString(VdsStringCode._1438);
                    break;
                case "14":
                    msg = VdsString.GetVdsString(VdsStringCode._1439);
                    break;
                case "15":
                    msg = VdsString.GetVdsString(VdsStringCode._1440);
                    break;
                case "16":
                    msg = VdsString.GetVdsString(VdsStringCode._1441);
                    break;
                case "17":
                    msg = VdsString.GetVdsString(VdsStringCode._1442);
                    break;
                case "18":
                    msg = VdsString.GetVdsString(VdsStringCode._1443);
                    break;
                case "19":
                    msg = VdsString.GetVdsString(VdsStringCode._1444);
                    break;
                case "1A":
                    msg = VdsString.GetVdsString(VdsStringCode._1445);
                    break;
                case "1B":
                    msg = VdsString.GetVdsString(VdsStringCode._1446);
                    break;
                case "1C":
                    msg = VdsString.GetVdsString(VdsStringCode._1447);
                    break;
                case "1D":
                    msg = VdsString.GetVdsString(VdsStringCode._1448);
                    break;
                case "1E":
                    msg = VdsString.GetVdsString(VdsStringCode._1449);
                    break;
                case "2D":
                    msg = VdsString.GetVdsString(VdsStringCode._1450);
                    break;
                case "2E":
                    msg = VdsString.GetVdsString(VdsStringCode._1451);
                    break;
                case "2F":
                    msg = VdsString.GetVdsString(VdsStringCode._1452);
                    break;
                default:
                    msg = "";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Reads characters 10 and 11; for "7103CF032021" that is "21", which gives _1684, and "23"
        /// gives _1685. Input shorter than 12 characters makes Substring throw.
        /// </summary>
        private string getErrorMsg2(string Instruction)
        {
            string msg = "";
            switch (Instruction.Substring(10, 2))
            {
                case "21":
                    msg = VdsString.GetVdsString(VdsStringCode._1684);
                    break;
                case "23":
                    msg = VdsString.GetVdsString(VdsStringCode._1685);
                    break;
                default:
                    // Joins four strings, with a CRLF line break between the second and third.
                    msg = VdsString.GetVdsString(VdsStringCode._1359) + VdsString.GetVdsString(VdsStringCode._163) + "\r\n" + VdsString.GetVdsString(VdsStringCode._1916) + VdsString.GetVdsString(VdsStringCode._1624);
                    break;
            }

            return msg;
        }

        /// <summary>
        /// 制动闸瓦检测
        /// </summary>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        internal bool BrakeLiningInspection(out string resultMess)
        {
            // Runs routine ACE2 on the EPB unit; the outcome is in the start reply itself, so no
            // results request is sent.
            resultMess = "";

            #region 变量定义

            // When no EPB ECU can be found, _1602 is returned before the transaction opens.
            Family epb = VDSCenter.Vehicle["EPB"];
            if (epb.ActionEcu == null)
                epb.ActionEcu = epb.SelectECUByUser();
            if (epb.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(VdsStringCode._1602);
                return false;
            }

            #endregion
            try
            {
                // This overload takes two extra flags, and only galberaResult is checked; no
                // shared CommonCheckResult runs here.
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(epb.Name, epb.ActionEcu.Name, true, false);
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                //需要进行安全认证
                int AlgorithmID = 22;
                // Starts from 22 and uses 50 for the two listed models.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    AlgorithmID = 50;
                SecurityProperty securityProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = AlgorithmID };
                epb.ActionEcu.SetSecurityProperty(securityProperty);
                if (!epb.ActionEcu.SetSeedKey(securityProperty))
                {
                    //请求种子密钥失败
                    resultMess = VdsString.GetVdsString(VdsStringCode._1946);
                    return false;
                }
                #region 制动闸瓦检测




                // The overload with an extra flag is used; any reply text is judged directly
                // below, with no shared hexa check.
                GALBERAHexaResult hexResult = VDSCore.MiddleWare.GALBERAHexa(epb.Name, epb.ActionEcu.Name, "3101ACE2", true, false);
                // Transport failure or empty text reports _1465 rather than the generic _711 used
                // by the other methods.
                if ((hexResult.galberaResult != 0 || hexResult.hexaString == ""))
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._1465);
                    return false;
                }
                // Negative replies are decoded by getSevenFErrorInfo.
                if (hexResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(hexResult.hexaString);
                    return false;
                }
                // Exact matches on the final byte: 10 is success with _1592, 40 gives _1365 and C0
                // gives _1564. A reply with any other or extra bytes falls to the else branch.
                if (hexResult.hexaString == "7101ACE210")
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._1592);
                    return true;
                }
                else if (hexResult.hexaString == "7101ACE240")
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._1365);
                    return false;
                }
                else if (hexResult.hexaString == "7101ACE2C0")
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._1564);//uds操作条件不正确（比如电机不在停车位置、EPB没处于工作模式等等），-真实需求是EPB已锁止
                    return false;
                }
                else
                {
                    // Unrecognized positive replies give _1462 followed by _1458.
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1462));
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1458));
                    resultMess = builder.ToString();
                    return false;
                }

                #endregion


            }
            catch (NegativeResponseException ex)
            {
                // This is the only method here that catches NegativeResponseException; its Message
                // becomes resultMess, and the finally still ends the transaction.
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                // Ends the EPB transaction on every path, including the caught exception.
                VDSCore.MiddleWare.SAICECUEndTransaction(epb.Name, epb.ActionEcu.Name);
            }
        }

        /// <summary>
        /// IP+娱乐主机
        /// </summary>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        internal bool EntertainmentTest(out string resultMess)
        {
            // Runs routine AF01 on the unit registered as "ICE" (held in the local named epb) and
            // polls its results until it stops reporting the running status.
            resultMess = "";

            #region 变量定义

            // When no ECU can be resolved, _1606 is returned before the transaction opens.
            Family epb = VDSCenter.Vehicle["ICE"];
            if (epb.ActionEcu == null)
                epb.ActionEcu = epb.SelectECUByUser();
            if (epb.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(VdsStringCode._1606);
                return false;
            }

            #endregion
            try
            {

                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(epb.Name, epb.ActionEcu.Name);
                // A non-null string from the shared check is returned as the message.
                string result = MiddleWareHelper.CommonCheckResult(beginResult, epb.ActionEcu.Name);
                if (result != null)
                {
                    resultMess = result;
                    return false;
                }

                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(VdsStringCode._711);
                    return false;
                }
                //需要进行安全认证
                int AlgorithmID = 22;
                // Starts from 22 and uses 77 for the two listed models.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    AlgorithmID = 77;
                SecurityProperty securityProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = AlgorithmID };
                epb.ActionEcu.SetSecurityProperty(securityProperty);
                if (!epb.ActionEcu.SetSeedKey(securityProperty))
                {
                    //请求种子密钥失败
                    resultMess = VdsString.GetVdsString(VdsStringCode._1946);
                    return false;
                }
                #region 相机雨刷系统

                // Only the shared hexa check guards this reply; there is no separate test of
                // galberaResult or of empty text before the exact match.
                GALBERAHexaResult hexResult = VDSCore.MiddleWare.GALBERAHexa(epb.Name, epb.ActionEcu.Name, "3101AF01", false);
                result = MiddleWareHelper.CommonCheckHexaResult(hexResult, epb.ActionEcu.Name);
                if (result != null)
                {
                    resultMess = result;
                    return false;
                }
                // Only the exact start reply 7101AF0101 leads to polling; anything else gives
                // _1470 followed by _1471.
                if (hexResult.hexaString == "7101AF0101")
                {
                    // Counts results requests so that polling cannot go on without end.
                    int polls = 0;
                    GALBERAHexaResult resultReply = null;
                    do
                    {
                        // Each pass sends a fresh results request, and any message from the shared
                        // check stops polling at once.
                        resultReply = VDSCore.MiddleWare.GALBERAHexa(epb.Name, epb.ActionEcu.Name, "3103AF01", false);
                        result = MiddleWareHelper.CommonCheckHexaResult(resultReply, epb.ActionEcu.Name);
                        if (result != null)
                        {
                            resultMess = result;
                            return false;
                        }

                        polls++;
                        // The count is checked before the reply: the 5001st request sets polls to
                        // 5001 and returns the timeout _1975, even if that reply was final.
                        if (polls > 5000)
                        {
                            resultMess = VdsString.GetVdsString(VdsStringCode._1975);
                            return false;
                        }

                    } while ((resultReply.hexaString == "7103AF0101"));
                    // Polling ends on the first reply other than 7103AF0101; only 7103AF0100 is
                    // success and returns _854.
                    if (resultReply.hexaString == "7103AF0100")
                    {
                        resultMess = VdsString.GetVdsString(VdsStringCode._854);
                        return true;
                    }
                    else
                    {
                        // Any other final status gives _1470 followed by _1458.
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1470));
                        builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1458));
                        resultMess = builder.ToString();
                        return false;
                    }
                }
                else
                {
                    // The start reply was not 7101AF0101, so _1470 is paired with _1471.
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1470));
                    builder.AppendLine(VdsString.GetVdsString(VdsStringCode._1471));
                    resultMess = builder.ToString();
                    return false;
                }


                #endregion


            }
            finally
            {
                // Ends the transaction on every path inside the try, including the polling
                // timeout.
                VDSCore.MiddleWare.SAICECUEndTransaction(epb.Name, epb.ActionEcu.Name);
            }
        }
    }

}
