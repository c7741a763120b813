/*
 * Runs service routines on individual vehicle ECUs through the diagnostic middleware: SAS unlock,
 * IMU calibrations, a TCU memory query, battery ID writes, resets, start-stop repair and TPMS
 * zeroing. Each method resolves a Family and asks the user for an ECU if none is set. It then
 * opens a transaction and applies the security property and seed-key, directly or through
 * StartTransactionCanLine. Next it sends hex request strings and judges the reply text by prefix
 * or exact match. Outcomes go back as a bool plus localized VdsString texts in the caller's
 * StringBuilder; NegativeResponseException is caught and shown in a MyMessageBox2 dialog, and a
 * finally block ends the transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Units;
using VDS.Units.Data;
using VDS.Utils;
using VDS.Forms;
using VDS.Ctrls;
using System.Threading;
using VDS.Dico;


using VDS.TreeEdit.Code;
using VDS.TreeEdit.Winform;
using System.ServiceProcess;
using System.CodeDom.Compiler;
using System.Security.Cryptography;
using System.Runtime.Remoting.Metadata;
using VDS.Common;
using VDS.Logging;
using Reprogramming;

namespace VDS.Shortcut
{
    partial class ShortcutTCUTest
    {

        /// <summary>
        /// SAS模块解锁
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool SASDeCalibration_ZP11EU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Start-then-poll routine: a start request, a fixed 3 s wait, then repeated result
            // requests while the reply carries C6 after the echo; the final byte then selects
            // success (C3) or an error report (C4).
            Family fam = VDSCenter.Vehicle["SAS"];
            // An ECU already set on the family is reused; only when none is set is the user asked,
            // and the choice is stored on the family's ActionEcu.
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            // Null here means no ECU was picked; returning before the try means no transaction is
            // begun or ended for this call.
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1605));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                //设置安全等级
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                // A non-zero galberaResult means the session could not be opened; the finally
                // block still calls SAICECUEndTransaction on this exit.
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));//开启会话 + 启动诊断模式失败
                    return false;
                }
                // The security property is set before SetSeedKey is given the same property; a
                // false result stops the method before any routine request is sent.
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));//安全算法
                    return false;
                }
                // Requests follow UDS RoutineControl: 31 01 starts a routine and 31 03 asks for
                // its results, and a positive reply echoes the request with 0x40 added to the
                // service byte, so 31 becomes 71.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AC0C00", true, false);
                // Any reply that does not begin with the positive echo of the start request goes
                // to the outer else and returns false.
                if (reply.hexaString.StartsWith("7101AC0C"))
                {
                    // One fixed pause before the first result request; the poll loop itself sends
                    // its requests back to back with no delay.
                    Thread.Sleep(3000);
                    int i = 0;
                    do
                    {
                        reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3103AC0C", true, false);
                        i++;
                        // i counts result requests: the 5001st request ends the method with false
                        // before its reply is examined.
                        if (i > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(2131));//解锁完成
                            return false;
                        }
                    }
                    while (reply.hexaString.StartsWith("7103AC0CC6"));
                    // After the loop the fifth reply byte is no longer C6; C4 means the routine
                    // ended with an error whose code is the following byte.
                    if (reply.hexaString.StartsWith("7103AC0CC4"))
                    {
                        // The error byte sits at characters 10-11, so a C4 reply shorter than 12
                        // characters cannot be read and is reported as lost response data.
                        if (reply.hexaString.Length < 12)
                        {
                            resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                            return false;
                        }
                        // Example: reply 7103AC0CC402 gives "02", which appends 2131, 1916 and the
                        // checksum text 2184.
                        string strErrorCode = reply.hexaString.Substring(10, 2);
                        // Codes 01 to 07 each append 2131 and 1916 followed by their own text; any
                        // other code appends only 1458, and every path out of this switch returns
                        // false.
                        switch (strErrorCode)
                        {
                            case "01":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2183));//解锁完成 + 错误，SAS匹配异常
                                break;
                            case "02":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2184));//解锁完成 + 错误，SAS匹配校验和错误
                                break;
                            case "03":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2185));//解锁完成 + 错误，解锁超时错误
                                break;
                            case "04":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2186));//解锁完成 + 错误，安全等级读取失败
                                break;
                            case "05":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2187));//解锁完成 + 错误，安全等级等于0x01
                                break;
                            case "06":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2188));//解锁完成 + 错误，匹配关系不一致
                                break;
                            case "07":
                                resultMess.Append(VdsString.GetVdsString(2131) + VdsString.GetVdsString(1916) + VdsString.GetVdsString(2189));//解锁完成 + 错误，VIN未匹配
                                break;
                            default:
                                resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                                break;
                        }
                        return false;
                    }
                    else if (reply.hexaString.StartsWith("7103AC0CC3"))
                    {
                        // C3 is the only final byte treated as success.
                        resultMess.Append(VdsString.GetVdsString(2150));//解锁成功
                        return true;
                    }
                    else
                    {
                        // Final replies that are neither C3 nor C4, such as a negative or
                        // truncated reply, return false with only the 2131 text.
                        resultMess.Append(VdsString.GetVdsString(2131));//解锁完成
                        return false;
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2131));//解锁完成
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // Only NegativeResponseException is caught; its message goes into resultMess and
                // into a dialog shown through showTransparentForm, and the using block disposes
                // the dialog afterwards.
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                // Runs on every exit from the try, early returns included; this method also stops
                // the StrongLogManager log before ending the transaction, which no other method
                // here does.
                VDSCore.StrongLogManager.StopLog(true);
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }

        /// <summary>
        /// IMU校准
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool IMU_Calibration(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Family comes from familyName here. Flow: start routine 3021, wait 10 s, then request
            // results every 100 ms while the reply carries 02 after the echo; 01 there means
            // success.
            Family fam = VDSCenter.Vehicle[familyName];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1605));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                //设置安全等级
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                // Begin failure returns false with 711 only; the finally block still ends the
                // transaction.
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    // 711, the literal "(2)," and 1945 are joined into one message.
                    resultMess.Append(VdsString.GetVdsString(711) + "(2),"+ VdsString.GetVdsString(1945));//执行2级安全算法失败
                    return false;
                }
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "31013021", true, false);
                if (reply.hexaString.StartsWith("71013021"))
                {
                    // The 10 s wait happens once; each poll adds its own 100 ms sleep, so the
                    // give-up point is about 10 s plus 5001 × 100 ms, roughly 510 s, before
                    // request time is counted.
                    Thread.Sleep(10000);
                    int i = 0;
                    do
                    {
                        Thread.Sleep(100);
                        reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "31033021", true, false);
                        i++;
                        // The 5001st result request ends the method with false before its reply is
                        // examined.
                        if (i > 5000)
                        {
                            // The timeout path uses text 1931, while the other failure paths in
                            // this method use 2256.
                            resultMess.Append(VdsString.GetVdsString(1931));//校准失败
                            return false;
                        }
                    }
                    while (reply.hexaString.StartsWith("7103302102"));
                    // Only a reply starting 7103302101 is success; any other reply after the loop
                    // is reported as failure 2256.
                    if (reply.hexaString.StartsWith("7103302101"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2255));//校准成功
                        return true;
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(2256));//校准失败
                        return false;
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2256));//校准失败
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                // Ends the transaction on every exit from the try; no log is stopped here, unlike
                // the SAS method.
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
        public bool ReadSubRomData1(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Works on the TCM family and sends one start request and one result request with no
            // polling; a routine still running at that moment is reported as a failure with the
            // delay notice.
            Family fam = VDSCenter.Vehicle["TCM"];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                //设置安全等级
                VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                
                 // Security property then seed-key, as in the other methods; a seed-key failure
                 // yields 711, "(2)," and 1945.
                 fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(711) + "(2)," + VdsString.GetVdsString(1945));//执行2级安全算法失败
                    return false;
                }

                // The empty-reply and galberaResult checks come before any prefix test, so a
                // failed exchange never reaches the reply comparisons below.
                GALBERAHexaResult SAICresult = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101CF0501",false);
                if (SAICresult.hexaString == "" || SAICresult.galberaResult != 0)
                {
                    resultMess.AppendLine(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                // The negative form 7F3122 is tested before the positive echo; requiring at least
                // 8 characters means at least one byte follows that header before the whole reply
                // is passed to GetSpecificErrorDescription and its text appended.
                if (SAICresult.hexaString.StartsWith("7F3122") && SAICresult.hexaString.Length >= 8)
                {
                    string strError = GetSpecificErrorDescription(SAICresult.hexaString);
                    resultMess.AppendLine(strError);//错误码具体描述
                    return false;
                }
                //查询执行状态
                if (SAICresult.hexaString.StartsWith("7101CF05"))
                {
                    // The result reply is read once and compared by exact equality, so a reply
                    // with extra trailing bytes falls into the unknown-error branch.
                    GALBERAHexaResult SAICresult2 = null;
                    SAICresult2 = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3103CF05",true,false);
                    // The last byte after 7103CF0540 selects the outcome: 42 success, 41 the delay
                    // notice, 43 the Netlist check failure.
                    if (SAICresult2.hexaString == "7103CF054042")
                    {
                        resultMess.Append(VdsString.GetVdsString(3712));//检测结果成功
                        return true;
                    }
                    else if (SAICresult2.hexaString == "7103CF054041")
                    {
                        // Failure paths use AppendLine, so each text ends its own line, while the
                        // success path uses Append.
                        resultMess.AppendLine(VdsString.GetVdsString(3710));//查询TCU内存数据
                        resultMess.AppendLine(VdsString.GetVdsString(2159));//延时中
                        return false;
                    }
                    else if (SAICresult2.hexaString == "7103CF054043")
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(3710));//查询TCU内存数据
                        resultMess.AppendLine(VdsString.GetVdsString(3685));//Netlist校验无法通过
                        return false;
                    }
                    else
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(3710));//查询TCU内存数据
                        resultMess.AppendLine(VdsString.GetVdsString(1354));//Unknown Error
                        return false;
                    }
                }
                else
                {
                    // Reached when the start reply is neither a usable 7F3122 negative reply nor
                    // the positive echo, for example a bare six-character 7F3122.
                    resultMess.AppendLine(VdsString.GetVdsString(3710));//查询TCU内存数据
                    resultMess.AppendLine(VdsString.GetVdsString(1354));//Unknown Error
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                // Ends the transaction on every exit from the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
        /// <summary>
        /// ZP11EU电池ID记忆
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool WriteBatteryID_ZP11EU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Works on the EMS family. Three values (battery ID, battery code, PTC ID) are read
            // and shown in a dialog, then the fixed ID is written and read back; after the dialog
            // the method returns true as long as the write and re-read raise no
            // NegativeResponseException.
            Family fam = VDSCenter.Vehicle["EMS"];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));//安全算法
                    return false;
                }
                // This reading text sits in resultMess only while the three requests run and is
                // cleared right after; if one of them throws, the catch appends the exception
                // message to it.
                resultMess.Append(VdsString.GetVdsString(3746) + "，" + VdsString.GetVdsString(3221));//读取 -电池ID信息 & 读取中
                GALBERAHexaResult batteryIdReply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF4", true, false);
                GALBERAHexaResult batteryCodeReply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF5", true, false);
                GALBERAHexaResult ptcIdReply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF6", true, false);
                resultMess.Remove(0, resultMess.Length);
                // Each minimum is the 8-character echo (7101AEF4, 7101AEF5, 7101AEF6) plus the
                // payload taken below: 2 characters for the ID, 40 for the code, 8 for the PTC ID.
                // All three requests run before any length is checked.
                if (batteryIdReply.hexaString.Length < 10 || batteryCodeReply.hexaString.Length < 48 || ptcIdReply.hexaString.Length < 16)
                {
                    // On a short reply the user sees the reading title in a dialog; resultMess was
                    // just emptied, so the caller gets false with no text.
                    using (MyMessageBox2 myMessage = new MyMessageBox2(VdsString.GetVdsString(3746)))//读取 - 电池ID信息
                    {
                        MyFlatForm.showTransparentForm(myMessage);
                    }

                    return false;
                }
                // The byte after the echo is parsed as hex and shown in decimal: reply 7101AEF40B
                // gives ID 11, shown as "11".
                int ID = Convert.ToInt16(batteryIdReply.hexaString.Substring(8, 2), 16);//电池ID
                string BATID = ID.ToString();
                // Characters 8-47 are 20 bytes of hex passed to HexSext2ASCII; the PTC ID takes
                // the 8 characters (4 bytes) after its own echo.
                string BATCODE = VDSCenter.HexSext2ASCII((batteryCodeReply.hexaString).Substring(8, 40));//电池编码
                string PTCID = VDSCenter.HexSext2ASCII((ptcIdReply.hexaString).Substring(8, 8));//PTCID
                // Display only: nothing read from the dialog feeds the write that follows.
                using (MyMessageBoxID MessageBoxIDForm = new MyMessageBoxID(BATID,BATCODE,PTCID))
                {
                    MyFlatForm.showTransparentForm(MessageBoxIDForm);
                }
                resultMess.Append(VdsString.GetVdsString(3747) + "，" + VdsString.GetVdsString(3221));//写入 - 动力电池信息 & 写入中
                // The written value is the fixed 0B at the end of the request, not the ID read
                // above.
                VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF70B", true, false);//升级电池ID 0B
                resultMess.Remove(0, resultMess.Length);
                resultMess.Append(VdsString.GetVdsString(3746) + "，" + VdsString.GetVdsString(3221));//读取 - 电池ID信息 & 读取中
                // Re-read of the battery ID; its reply is neither compared nor shown.
                VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF4", true, false);
                resultMess.Remove(0, resultMess.Length);
                resultMess.Append(VdsString.GetVdsString(854));//操作成功
                return true;
            }
            catch (NegativeResponseException ne)
            {
                resultMess.Append(ne.Message);
                // The dialog shows resultMess as a whole, so an in-progress reading or writing
                // text may appear in front of the exception message.
                using (MyMessageBox2 myMessage = new MyMessageBox2(resultMess.ToString()))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
        /// <summary>
        /// AP11电池ID记忆
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool WriteBatteryID_AP11(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Same write on the EMS family as the ZP11EU variant, but every step must return its
            // positive echo, the read values are not shown, and the re-read must end in the
            // written 0B for success.
            Family fam = VDSCenter.Vehicle["EMS"];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));//安全算法
                    return false;
                }
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF4", true, false);
                // A missing echo at any of the three steps returns false with 1458; the
                // transaction is still ended in finally.
                if (!reply.hexaString.StartsWith("7101AEF4"))
                {
                    resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                    return false;
                }
                reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF70B", true, false);//升级电池ID 0B
                if (!reply.hexaString.StartsWith("7101AEF7"))
                {
                    resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                    return false;
                }
                reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEF4", true, false);
                if (!reply.hexaString.StartsWith("7101AEF4"))
                {
                    resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                    return false;
                }
                // The last two characters of the re-read reply are compared with the fixed 0B that
                // was sent; any other value returns false with 357.
                if (reply.hexaString.EndsWith("0B"))
                {
                    resultMess.Append(VdsString.GetVdsString(854));//操作成功
                    return true;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(357));//参考指定范围
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // Negative replies of the form 7F3122 are read at characters 6-7, the byte after
                // the 22. Example: 7F312209 yields "09", so 1131 and then 2238 are appended.
                if(ne.Response.StartsWith("7F3122")&&ne.Response.Length>6)
                {
                    resultMess.Append(VdsString.GetVdsString(1131));//负响应
                    switch (ne.Response.Substring(6,2))
                    {
                        case "09":
                            resultMess.Append(VdsString.GetVdsString(2238));//发动机已启动
                            break;
                        case "0A":
                            resultMess.Append(VdsString.GetVdsString(2241));//车窗未正常关闭
                            break;
                        case "0B":
                            resultMess.Append(VdsString.GetVdsString(2236));//车辆未静止
                            break;
                        case "04":
                            resultMess.Append(VdsString.GetVdsString(2237));//电量不足
                            break;
                        // Any other byte, including a known one in lower case, gets 211, because
                        // string switch cases compare case-sensitively.
                        default:
                            resultMess.Append(VdsString.GetVdsString(211));//不支持
                            break;
                    }
                }
                else
                {
                    // Other negative responses contribute only the exception message, with no 1131
                    // header.
                    resultMess.Append(ne.Message);
                }
                // The dialog shows the whole resultMess, so the 1131 header and the decoded text
                // appear together.
                using (MyMessageBox2 myMessage = new MyMessageBox2(resultMess.ToString()))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }

        }
        /// <summary>
        /// 重置拖车冲击信息
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool ResetEngineImpactInfo_AP11(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // checkMessage receives the text from MiddleWareHelper.CheckHexaResult for negative
            // codes not listed below.
            Family fam = VDSCenter.Vehicle["EMS"];
            string checkMessage = "";
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));//安全算法
                    return false;
                }
                // This call passes false, true where most calls here pass true, false; negative
                // replies are then handled from the returned reply text below.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEFC", false, true);
                // Upper-casing lets a lower-case reply match; the comparison is exact, so a
                // positive reply with extra data bytes goes to the final else.
                if (reply.hexaString.ToUpper() == "7101AEFC")
                {
                    resultMess.Append(VdsString.GetVdsString(854));//操作成功
                    return true;
                }
                else if (reply.hexaString.StartsWith("7F31"))
                {
                    // For a 7F31 reply, 2368 and a newline are appended, then the last two
                    // characters select the same texts that checkError gives for codes 81 to 93.
                    resultMess.Append(VdsString.GetVdsString(2368));//ECU返回负响应错误码
                    resultMess.Append("\n");
                    if (reply.hexaString.EndsWith("81"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2377));
                    }
                    else if (reply.hexaString.EndsWith("82"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2378));
                    }
                    else if (reply.hexaString.EndsWith("88"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2379));
                    }
                    else if (reply.hexaString.EndsWith("89"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2380));
                    }
                    else if (reply.hexaString.EndsWith("8A"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2381));
                    }
                    else if (reply.hexaString.EndsWith("8B"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2382));
                    }
                    else if (reply.hexaString.EndsWith("92"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2383));
                    }
                    else if (reply.hexaString.EndsWith("93"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2384));
                    }
                    else
                    {
                        // Codes outside the list go through CheckHexaResult and are thrown as
                        // NegativeResponseException; the catch below empties resultMess, so the
                        // 2368 header and checkMessage are replaced by the exception message.
                        MiddleWareHelper.CheckHexaResult(reply,fam.Name,fam.ActionEcu.Name,out checkMessage);
                        resultMess.Append(checkMessage);
                        throw new NegativeResponseException(checkMessage);
                    }
                    // Reached only for listed codes; the header and the code text stay in
                    // resultMess.
                    return false;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // The buffer is emptied first, so text appended earlier in this call does not sit
                // next to the exception message.
                resultMess.Remove(0, resultMess.Length);
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }

        }
        /// <summary>
        /// 恢复节气门自学习值
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool ResetThrottleAdaptiveValue_AP11(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // EMS family; one start request, 3101AE0800, and an exact upper-cased match on the
            // four-byte echo decide success.
            Family fam = VDSCenter.Vehicle["EMS"];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                GALBERAResultStruct beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(fam.Name, fam.ActionEcu.Name, true, false);
                if (beginResult.galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));//启动诊断模式失败
                    return false;
                }
                fam.ActionEcu.SetSecurityProperty(sp);
                if (!fam.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));//安全算法
                    return false;
                }
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AE0800", true, false);
                // A positive reply with further bytes does not equal 7101AE08 and is reported as
                // 1458.
                if (reply.hexaString.ToUpper() == "7101AE08")
                {
                    resultMess.Append(VdsString.GetVdsString(854));//操作成功
                    return true;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // For a 7F31 negative response the code at characters 4-5 is turned into text by
                // checkError, after 2373 and a newline, and no dialog is shown. Example: 7F3122
                // gives "22", not in checkError's list, so 1354 is appended.
                if (ne.Response != null && ne.Response.StartsWith("7F31") && ne.Response.Length > 4)
                {
                    resultMess.Append(VdsString.GetVdsString(2373));//ECU返回负响应码，错误如下
                    resultMess.Append("\n");
                    resultMess.Append(checkError(ne.Response.Substring(4, 2)));
                }
                else
                {
                    // Responses that are null or not of the 7F31 form fall back to the exception
                    // message and a dialog.
                    resultMess.Append(ne.Message);
                    using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                    {
                        MyFlatForm.showTransparentForm(myMessage);
                    }
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
        /// <summary>
        /// 发动机启停修复
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool EMSStarStop(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Session, security and seed-key setup are done by StartTransactionCanLine; when it
            // returns false, this method returns false without adding text of its own.
            Family fam = VDSCenter.Vehicle[familyName];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                if (StartTransactionCanLine(fam, sp, resultMess))
                {
                    // Both flags are true here; success needs the reply to equal 7101AEFA exactly,
                    // letter case included, since no ToUpper is applied.
                    GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AEFA", true, true);
                    if (reply.hexaString == "7101AEFA")
                    {
                        resultMess.Append(VdsString.GetVdsString(2375));//已成功设置ECU相关的参数
                        return true;
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(2376));//设置参数失败
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // As in the throttle reset, 7F31 replies are turned into text by checkError from
                // characters 4-5 with no dialog, but here no 2373 header comes first; other
                // responses show the message in a dialog.
                if (ne.Response.StartsWith("7F31") && ne.Response.Length > 4)
                {
                    resultMess.Append(checkError(ne.Response.Substring(4, 2)));
                }
                else
                {
                    resultMess.Append(ne.Message);
                    using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                    {
                        MyFlatForm.showTransparentForm(myMessage);
                    }
                }

                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }


        }
        /// <summary>
        /// 错误code转换文本
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static string checkError(string res)
        {
            // Takes the two-character hex code as text and matches it case-sensitively: "8A" maps
            // to 2381, while "8a" or null falls to the default 1354.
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
                    return VdsString.GetVdsString(1354);//不知名错误
            }
        }
        /// <summary>
        /// TPMS传感器归零设置
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool TPMSRest(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Same shape as EMSStarStop: StartTransactionCanLine, one start request, exact match
            // on the echo 7101AC01 for success, and 2387 for any other reply.
            Family fam = VDSCenter.Vehicle[familyName];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                if (StartTransactionCanLine(fam, sp, resultMess))
                {
                    GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AC01", true, false);
                    if (reply.hexaString == "7101AC01")
                    {
                        resultMess.Append(VdsString.GetVdsString(2386));//传感器归零设置成功
                        return true;
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(2387));//传感器归零设置失败
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // Every negative response, whatever its code, goes to the exception message and a
                // dialog.
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
        /// <summary>
        /// EMS - IMU校准
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool EMS_IMU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Start-then-poll routine on the family named by familyName: after
            // StartTransactionCanLine, the start reply must be exactly 7101AC0001 before status is
            // polled; any other start reply returns 1354.
            Family fam = VDSCenter.Vehicle[familyName];
            if (fam.ActionEcu == null)
            {
                fam.ActionEcu = fam.SelectECUByUser();
            }
            if (fam.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));//您没有选择ECU，测试结束
                return false;
            }
            try
            {
                if (StartTransactionCanLine(fam, sp, resultMess))
                {
                    GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3101AC00", true, false);
                    if (reply.hexaString == "7101AC0001")
                    {
                        int i = 0;
                        string routineState;
                        string detailCode;
                        do
                        {

                            // Status requests are sent back to back with no delay; the loop
                            // repeats while the state is 01.
                            GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(fam.Name, fam.ActionEcu.Name, "3103AC00", true, false);
                            // Characters 10-11 are the routine state and 12-13 the detail code
                            // after the 71 03 AC00 echo plus one byte. A reply shorter than 14
                            // characters is reported as missing response data.
                            if (statusReply.hexaString.Length < 14)
                            {
                                resultMess.Append(VdsString.GetVdsString(1458));//延续响应码信息丢失
                                return false;
                            }
                            routineState = statusReply.hexaString.Substring(10, 2);
                            detailCode = statusReply.hexaString.Substring(12, 2);
                            // The counter rises only after the length check, so the 5001st
                            // well-formed status reply ends the method with the timeout text 1975.
                            i++;
                            if (i > 5000)
                            {
                                resultMess.Append(VdsString.GetVdsString(1975));//执行超时
                                return false;
                            }
                        }
                        while (routineState == "01");
                        // A final state other than 00 or 01 carries its reason in detailCode.
                        if (routineState != "00" && routineState != "01")
                        {
                            // Detail code 00 is the only success in this branch. Example:
                            // 7103AC00000203 gives state 02 and detail 03, so 2392 is appended and
                            // false returned.
                            switch (detailCode)
                            {
                                case "00":
                                    resultMess.Append(VdsString.GetVdsString(2388));//已标定
                                    return true;
                                case "01":
                                    resultMess.Append(VdsString.GetVdsString(2389));//读取失败
                                    break;
                                case "02":
                                    resultMess.Append(VdsString.GetVdsString(2391));//车辆未静止
                                    break;
                                case "03":
                                    resultMess.Append(VdsString.GetVdsString(2392));//档位未挂入N档
                                    break;
                                case "04":
                                    resultMess.Append(VdsString.GetVdsString(2393));//超时
                                    break;
                                case "05":
                                    resultMess.Append(VdsString.GetVdsString(2394));//发动机未启动
                                    break;
                                case "06":
                                    resultMess.Append(VdsString.GetVdsString(2395));//车辆进入坡道
                                    break;
                                case "07":
                                    resultMess.Append(VdsString.GetVdsString(2396));//标定失败
                                    break;
                                default:
                                    resultMess.Append(VdsString.GetVdsString(1354));//未知错误
                                    break;
                            }
                            return false;
                        }
                        else
                        {
                            // After the loop routineState cannot be 01, so this branch handles state 00.
                            if (routineState == "00")
                            {
                                // State 00 ends the method as a read failure, 2389.
                                resultMess.Append(VdsString.GetVdsString(2389));//读取失败
                                return false;
                            }
                            else
                            {
                                resultMess.Append(VdsString.GetVdsString(1354));//未知错误
                                return false;
                            }
                        }
                    }
                    else
                    {
                        resultMess.Append(VdsString.GetVdsString(1354));//未知错误
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (NegativeResponseException ne)
            {
                // Negative responses from the start or any status request land here, and polling
                // stops at that point.
                resultMess.Append(ne.Message);
                using (MyMessageBox2 myMessage = new MyMessageBox2(ne.Message))
                {
                    MyFlatForm.showTransparentForm(myMessage);
                }
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including when StartTransactionCanLine returned
                // false.
                VDSCore.MiddleWare.SAICECUEndTransaction(fam.Name, fam.ActionEcu.Name);
            }
        }
    }


}
