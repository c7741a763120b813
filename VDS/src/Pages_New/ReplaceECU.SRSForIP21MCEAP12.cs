/*
 * Runs the SRS module replacement on worker threads. Three launcher methods pick a worker from
 * srsReplaceInfo.ProcessFlow and start it, and each worker drives the diagnostic middleware
 * through a fixed order of steps. Most workers disable the main form, open a transaction on the
 * family's ActionEcu and unlock it with seed-key access. They then read configuration, fill doc
 * through ConfigurationManage, run FireCycle, reopen the transaction, clear fault codes, run the
 * replacement requests and read back a status. Outcomes are shown by switching pages, with texts
 * fetched by number from VdsString, and a finally block restores the form and buttons on every
 * exit. UI changes go through ThreadSafetyUIHelper because the workers run off the UI thread.
 */
using VDS.Tips;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Threading;
using System.Windows.Forms;
using VDS.ASTDErrorCode.BusinessComponent;
using VDS.ASTDErrorCode.DataAccess;
using VDS.ASTDErrorCode.Units;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Config.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.License;
using VDS.Locutions;
using VDS.TELDAREL2Utility;
using VDS.ProgramAndCode;
using VDS.Resource;
using VDS.RTD.Config;
using VDS.RTD.Config.Pages;
using VDS.Shortcut;
using VDS.Sounds;
using VDS.Units;
using VDS.Utils;
using Point = System.Drawing.Point;

namespace VDS.Pages_New
{
public partial class ReplaceECU : BaseUserControl
    {
        #region 更换SRS

        /// <summary>
        /// 更换SRS
        /// </summary>
        void replaceSRS_IP21MCE()
        {
            Family fmy = null;
            try
            {
                GotoInitPage();
                // The whole main form stays disabled while the flow runs; the finally block at the
                // end turns it back on however the method exits, including early returns.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                // The family is looked up in the live vehicle by currentFamily's name, and its
                // ActionEcu is the ECU that every middleware call below addresses.
                fmy = VDSCenter.Vehicle[currentFamily.Name];
                ECU ecu = fmy.ActionEcu;
                // First session: open the transaction, unlock security access, then close it
                // before configuration is read. A failed begin still calls SAICECUEndTransaction
                // before going to GO27Fmain.
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, ecu.Name), ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }
                // Security access parameters are fixed for this flow: seed requested with 2701,
                // key sent with 2702, a 4-byte seed and algorithm number 13. The same sec object
                // is reused for the second unlock further down.
                SecurityProperty sec = new SecurityProperty()
                {
                    Name = "SeedKeySRS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 13
                };
                // The property is attached to the ECU before SetSeedKey runs; a false result from
                // SetSeedKey ends the transaction and returns to GO27Fmain.
                fmy.ActionEcu.SetSecurityProperty(sec);
                if (!fmy.ActionEcu.SetSeedKey(sec))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }
                // The first transaction is closed here, so ReadConfiguration and the configuration
                // lookup below run outside any middleware transaction.
                VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));

                // A failed ReadConfiguration is reported with info box 954 and the error page; no
                // transaction is open at this point, so none is ended.
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }
                // The exit button is hidden from here on and is shown again only by the finally
                // block.
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // _featureKey and _vin are class fields passed in, and the class field doc is
                // filled through the out parameter; the model passed is the vehicle's
                // DisplayModel.
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, currentFamily.Name, _featureKey, _vin, out doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1052));
                    return;
                }
                // After FireCycle.DoFireCycle, a false VDSCore.DeviceStatus sends the user to
                // GO27Fmain without any further middleware call.
                FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }
                // Second session: the transaction is reopened because the first one was already
                // closed, and security access is repeated below with the same sec object.
                GALBERAResult bg = VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, fmy.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(bg, fmy.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                // CheckResult may pass while galberaResult is still non-zero. A non-zero value is
                // reported with message 711 instead of going to GO27Fmain.
                if (bg.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }
                fmy.ActionEcu.SetSecurityProperty(sec);
                if (!fmy.ActionEcu.SetSeedKey(sec))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                // Fault codes are cleared, then read back. The read must succeed and return no
                // codes, otherwise message 2125 ends the flow.
                GALBERAResult ccFMR = VDSCore.MiddleWare.GALBERAClearDTC(fmy.Name, ecu.Name, "test");
                if (!MiddleWareHelper.CheckResultCTC(ccFMR, ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                GALBERAReadDTCResult rdFMR = VDSCore.MiddleWare.GALBERAReadDTC(fmy.Name, ecu.Name, false, true);
                if (!MiddleWareHelper.CheckResddtcResult(rdFMR, ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                // A null array counts the same as an empty one. For example, Length 0 passes on to
                // the routine, while Length 1 ends with 2125.
                if (rdFMR.vecArrayDTCInfo != null && rdFMR.vecArrayDTCInfo.Length !=0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(2125));
                    return;
                }
 
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1057));
                // 3101E201 is a routine control request: service 31, subfunction 01 to start, and
                // routine identifier E201, following the diagnostic request format the hexa
                // strings use.
                GALBERAHexaResult StartFmr = VDSCore.MiddleWare.GALBERAHexa(fmy.Name, fmy.ActionEcu.Name, "3101E201", false);
                // On models whose InternalModel starts with IP2, a reply starting 7F3122 is
                // accepted. The empty branch skips every check and goes straight to the wait and
                // the result request. The reply is upper-cased first, so "7f3122..." also matches.
                if ((VDSCenter.Vehicle.InternalModel.StartsWith("IP2") && !string.IsNullOrEmpty(StartFmr.hexaString) && StartFmr.hexaString.ToString().ToUpper().StartsWith("7F3122")))
                {

                }
                else
                {
                    // For other models or replies, the hexa result must pass CheckHexaResult and
                    // carry galberaResult 0, or the flow ends.
                    if (!MiddleWareHelper.CheckHexaResult(StartFmr, fmy.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    if (StartFmr.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1058));
                        return;
                    }
                    // Any other negative reply to service 31 ends the flow, and its code byte
                    // (characters 4-5) picks the text. Example: "7F3172" gives Substring(4,2) =
                    // "72", so the text is 1053 followed by 1060. An unlisted code leaves rs
                    // empty, and an empty message is shown.
                    if (StartFmr.hexaString.StartsWith("7F31") && !StartFmr.hexaString.StartsWith("7F3122"))
                    {
                        string rs = "";
                        // A reply shorter than 6 characters has no code byte, so Substring is
                        // never reached with a short string.
                        if (StartFmr.hexaString.Length < 6)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1058));
                            return;
                        }
                        switch (StartFmr.hexaString.Substring(4, 2))
                        {
                            case "22":
                                rs = VdsString.GetVdsString(1053) + VdsString.GetVdsString(1059);
                                break;
                            case "72":
                                rs = VdsString.GetVdsString(1053) + VdsString.GetVdsString(1060);
                                break;
                            default:
                                break;
                        }
                        // On this path the message page is shown before the transaction is ended.
                        GotoMessageInfo(rs);
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        return;
                    }

                }
                // A fixed six-second pause sits between starting the routine and asking for its
                // result. It blocks only this worker thread, not the UI thread.
                Thread.Sleep(6000);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1061));
                // 3103E201 asks for the same routine's results (subfunction 03). An empty reply
                // ends the flow with 1053 + 1062.
                StartFmr = VDSCore.MiddleWare.GALBERAHexa(fmy.Name, ecu.Name, "3103E201", false);
                if (!MiddleWareHelper.CheckHexaResult(StartFmr, ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                if (StartFmr.hexaString == "")
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                    return;
                }
                // A positive reply adds 0x40 to the service byte (0x31 + 0x40 = 0x71), so it
                // starts 7103E201, and the next byte carries the status. Any other reply ends with
                // 1062 alone.
                if (StartFmr.hexaString.StartsWith("7103E201"))
                {
                    string rs = "";
                    // Fewer than 10 characters means the status byte is missing. For example,
                    // "7103E201" alone has Length 8 and ends here.
                    if (StartFmr.hexaString.Length < 10)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                        return;
                    }
                    // Example: "7103E20101" gives st = "01". Codes "00" and "02" to "0A" map to
                    // texts 1064 and 1065 to 1073, and an unlisted code leaves rs empty.
                    string st = StartFmr.hexaString.Substring(8, 2);
                    switch (st)
                    {
                        case "01":
                            rs = VdsString.GetVdsString(1063);
                            break;
                        case "00":
                            rs = VdsString.GetVdsString(1064);
                            break;
                        case "02":
                            rs = VdsString.GetVdsString(1065);
                            break;
                        case "03":
                            rs = VdsString.GetVdsString(1066);
                            break;
                        case "04":
                            rs = VdsString.GetVdsString(1067);
                            break;
                        case "05":
                            rs = VdsString.GetVdsString(1068);
                            break;
                        case "06":
                            rs = VdsString.GetVdsString(1069);
                            break;
                        case "07":
                            rs = VdsString.GetVdsString(1070);
                            break;
                        case "08":
                            rs = VdsString.GetVdsString(1071);
                            break;
                        case "09":
                            rs = VdsString.GetVdsString(1072);
                            break;
                        case "0A":
                            rs = VdsString.GetVdsString(1073);
                            break;
                        default:
                            break;
                    }
                    // Only status 01 continues. It shows the SRS-correct page and goes on to a
                    // final clear, while every other code ends the transaction and shows its text.
                    if (st == "01")
                    {
                        GotoSRSCorrectPage();
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(rs);
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                    ccFMR = null;
                    // The final clear reuses ccFMR with the same "test" argument as the first
                    // clear.
                    ccFMR = VDSCore.MiddleWare.GALBERAClearDTC(fmy.Name, ecu.Name, "test");
                    if (!MiddleWareHelper.CheckResultCTC(ccFMR, ecu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    // The second clear also checks galberaResult. The first clear relied on
                    // CheckResultCTC alone.
                    if (ccFMR.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                        return;
                    }
                    // On success the transaction is closed and the log is stopped with true. This
                    // is the only path in this method that calls StopLog.
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    VDSCore.StrongLogManager.StopLog(true);
                }
                else
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1062));
                }
            }
            finally
            {
                // This block runs on every return and on exceptions alike, so the form, exit
                // button and next button are restored. There is no catch here, so an exception
                // still leaves the thread after this block.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }
        /// <summary>
        /// 启动更换SRS线程
        /// </summary>
        void GotoReplaceSRS_IP21MCE()
        {
            Thread thread = null;
            // Only these ProcessFlow values start replaceSRS_IP21MCE: an empty value, the IP24Name
            // constant and the four literals. Any other value leaves thread null, and the method
            // returns without doing anything.
            switch (srsReplaceInfo.ProcessFlow)
            {
                case "":
                case "IP21MCE":
                case "IP2XMY13":
                case IP24Name:
                case "IP2X_TT":
                case "IP2XM2":
                    thread = new Thread(new ThreadStart(replaceSRS_IP21MCE));
                    break;

            }
            if (thread != null)
            {
                // A background thread does not keep the process alive. It runs at below-normal
                // priority and is recorded in VDSCore.ListThread after it starts.
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }

        }

        #region AP12
        /// <summary>
        /// AP12 variant of the same sequence. Begin transaction takes two extra true flags, a
        /// failed unlock shows 392, and checks rely mostly on galberaResult. The start reply is not
        /// inspected, and a NegativeResponseException is caught and its message shown.
        /// </summary>
        void replaceSRS_AP12()
        {
            Family fmy = null;
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                fmy = VDSCenter.Vehicle[currentFamily.Name];
                ECU ecu = fmy.ActionEcu;
                VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, ecu.Name, true, true);
                SecurityProperty sec = new SecurityProperty()
                {
                    Name = "SeedKeySRS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 13
                };
                fmy.ActionEcu.SetSecurityProperty(sec);
                // A failed first unlock shows message 392 and returns; the finally block restores
                // the controls.
                if (!fmy.ActionEcu.SetSeedKey(sec))
                {
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));

                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, currentFamily.Name, _featureKey, _vin, out doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1052));
                    return;
                }
                FireCycle.DoFireCycle();
                // A false DeviceStatus returns with no page change; only the finally block runs.
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                // Only galberaResult is tested here; a non-zero value ends with 1053 + 711.
                GALBERAResult bg = VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, fmy.ActionEcu.Name, true, true);
                if (bg.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }
                fmy.ActionEcu.SetSecurityProperty(sec);
                if (!fmy.ActionEcu.SetSeedKey(sec))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                GALBERAResult ccFMR = VDSCore.MiddleWare.GALBERAClearDTC(fmy.Name, ecu.Name, "test");
                // A failed clear ends with 1053 + 778 instead of going to GO27Fmain.
                if (!MiddleWareHelper.CheckResultCTC(ccFMR, ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                    return;
                }
                GALBERAReadDTCResult rdFMR = VDSCore.MiddleWare.GALBERAReadDTC(fmy.Name, ecu.Name);


                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1057));
                // After the six-second pause, StartFmr is overwritten by the result request, which
                // passes two true flags.
                GALBERAHexaResult StartFmr = VDSCore.MiddleWare.GALBERAHexa(fmy.Name, fmy.ActionEcu.Name, "3101E201", false);
                Thread.Sleep(6000);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1061));
                StartFmr = VDSCore.MiddleWare.GALBERAHexa(fmy.Name, ecu.Name, "3103E201", true, true);
                if (StartFmr.hexaString == "")
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1062));
                    return;
                }
                // Uses the same 7103E201 prefix and status byte at characters 8-9 as the IP21MCE
                // flow, but failures show 1062 without the 1053 prefix.
                if (StartFmr.hexaString.StartsWith("7103E201"))
                {
                    string rs = "";
                    // Fewer than 10 characters means no status byte, so Substring(8,2) is never
                    // reached with a short reply.
                    if (StartFmr.hexaString.Length < 10)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1062));
                        return;
                    }
                    string st = StartFmr.hexaString.Substring(8, 2);
                    switch (st)
                    {
                        // Status 01 first clears the fault codes again. Success text 1063 is
                        // chosen only if that clear passes CheckResultCTC; otherwise the flow ends
                        // with 1053 + 778.
                        case "01":
                            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                            if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(fmy.Name, ecu.Name, "test"), ecu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                                GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                                return;
                            }
                            rs =VdsString.GetVdsString(1063);
                            break;
                        case "00":
                            rs = VdsString.GetVdsString(1064);
                            break;
                        case "02":
                            rs = VdsString.GetVdsString(1065);
                            break;
                        case "03":
                            rs = VdsString.GetVdsString(1066);
                            break;
                        case "04":
                            rs = VdsString.GetVdsString(1067);
                            break;
                        case "05":
                            rs = VdsString.GetVdsString(1068);
                            break;
                        case "06":
                            rs = VdsString.GetVdsString(1069);
                            break;
                        case "07":
                            rs = VdsString.GetVdsString(1070);
                            break;
                        case "08":
                            rs = VdsString.GetVdsString(1071);
                            break;
                        case "09":
                            rs = VdsString.GetVdsString(1072);
                            break;
                        case "0A":
                            rs = VdsString.GetVdsString(1073);
                            break;
                        default:
                            break;
                    }
                    if (st == "")
                    {
                        GotoSRSCorrectPage();
                    }
                    else
                    {
                        GotoMessageInfo(rs);
                    }
                    // The transaction is ended after the page change, whichever branch ran.
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                }
                else
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1062));
                }
            }
            catch (NegativeResponseException ex)
            {
                GotoMessageInfo(ex.Message);
                return;
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }

        void GotoReplaceSRS_AP12()
        {
            Thread thread = null;
            // Only an empty ProcessFlow or "AP12" starts replaceSRS_AP12; the thread is set up the
            // same way as in the IP21MCE launcher.
            switch (srsReplaceInfo.ProcessFlow)
            {
                case "":
                case "AP12":
                    thread = new Thread(new ThreadStart(replaceSRS_AP12));
                    break;

            }
            if (thread != null)
            {
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }

        }
        #endregion
        #region SDM
        /// <summary>
        /// Maps ProcessFlow "FlowA" or "FlowB" to its worker by exact, case-sensitive match. Any
        /// other value shows a message box on the calling thread and starts nothing. Unlike the
        /// other launchers, the thread is a foreground thread with default priority, so the process
        /// keeps running until it finishes.
        /// </summary>
        void GotoReplaceSRSFlow() 
        {
            Thread thread = null;
            switch (srsReplaceInfo.ProcessFlow)
            {
                case "FlowA":
                    thread = new Thread(new ThreadStart(replaceSRS_FlowA));
                    break;
                case "FlowB":
                    thread = new Thread(new ThreadStart(replaceSRS_FlowB));
                    break;
                default:
                    MessageBox.Show("与配置相对应的方法未定义");
                    break;
            }
            if (thread != null)
            {
                thread.IsBackground = false;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }
        /// <summary>
        /// SDM variant driven by srsReplaceInfo. It uses the fixed family "SDM", security
        /// parameters from configuration and a hardware number check, and it sends raw requests
        /// through ShortcutTCUTest.SendRequest instead of routine calls.
        /// </summary>
        void replaceSRS_FlowA()
        {
            Family fmy = null;
            // errMessage, requestOk and result are reused by every SendRequest call. Only the
            // write loop shows errMessage to the user.
            string errMessage = "";
            bool requestOk = false;
            try
            {
                GotoInitPage();
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                // The family is always "SDM" here, whatever currentFamily holds.
                fmy = VDSCenter.Vehicle["SDM"];
                ECU ecu = fmy.ActionEcu;
                VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, ecu.Name, true, false);
                // The security parameters are copied field by field from
                // srsReplaceInfo.SecurityProperty into a new object.
                SecurityProperty sec = new SecurityProperty()
                {
                    Name = this.srsReplaceInfo.SecurityProperty.Name,
                    Logic = this.srsReplaceInfo.SecurityProperty.Logic,
                    SeedLength = this.srsReplaceInfo.SecurityProperty.SeedLength,
                    SendKey = this.srsReplaceInfo.SecurityProperty.SendKey,
                    ReqSeed = this.srsReplaceInfo.SecurityProperty.ReqSeed,
                    AlgorithmNum = this.srsReplaceInfo.SecurityProperty.AlgorithmNum
                };
                GALBERAHexaResult result = new GALBERAHexaResult();
                string errorMsg = string.Empty;
                //硬件号校验
                GALBERAReadParameterResult ccFMR = VDSCore.MiddleWare.GALBERAReadParameter(fmy.Name, fmy.ActionEcu.Name, "HardwareVersionNumber");
                if (ccFMR.galberaResult == 0)
                {
                    errorMsg = ccFMR.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                }
                // An empty value, left by a failed read, is rejected by the second test whatever
                // Contains returns. Otherwise the value must be contained in
                // srsReplaceInfo.HardwareNumber, or the flow ends with 424 and 199.
                if (!srsReplaceInfo.HardwareNumber.Contains(errorMsg) || errorMsg == string.Empty)
                {
                    GotoMessageInfo(VdsString.GetVdsString(424)+"。"+VdsString.GetVdsString(199));
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    return;
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                }
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // The family name passed is the literal "SDM"; a failure shows 1053 + 1052.
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, "SDM", _featureKey, _vin, out doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053)+VdsString.GetVdsString(1052));
                    return;
                }
                FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                // The transaction is begun again after FireCycle with the same true, false flags,
                // and its galberaResult must be 0.
                GALBERAResult bg = VDSCore.MiddleWare.SAICECUBeginTransaction(fmy.Name, fmy.ActionEcu.Name, true, false);
                if (bg.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }
                fmy.ActionEcu.SetSecurityProperty(sec);
                if (!fmy.ActionEcu.SetSeedKey(sec))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(392));
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));

                // Each request is sent with the reply prefix it is checked against. A positive
                // reply adds 0x40 to the first byte, so 14 expects 54, 18 expects 58, 3B expects
                // 7B and 21 expects 61.
                requestOk = ShortcutTCUTest.SendRequest(fmy, "14FF00", "54", out errMessage);
                if (!requestOk)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                    return;
                }

                // Platform "IP21" sends 1804FF00, and any other platform sends 1800FF00. Both are
                // checked against 58, and a failure shows 1053 + 234.
                if (VDSCenter.Vehicle.Platform == "IP21")
                {
                    requestOk = ShortcutTCUTest.SendRequest(fmy, "1804FF00", "58", out errMessage);
                }
                else
                {
                    requestOk = ShortcutTCUTest.SendRequest(fmy, "1800FF00", "58", out errMessage);
                }
                if (!requestOk)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053)+VdsString.GetVdsString(234));
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1923));
                // If 3B7701 fails with a reply starting 7F3B22, it is resent while the reply keeps
                // that prefix, at most ten more times, and then 2177 is sent. The flow goes on to
                // the write loop whatever these replies are.
                requestOk = ShortcutTCUTest.SendRequest(fmy, "3B7701", "7B", out result, out errMessage);
                if (!requestOk)
                {
                    if (result.hexaString.StartsWith("7F3B22"))
                    { 
                        for (int i = 0; i < 10; i++)
                        {
                            if (!result.hexaString.StartsWith("7F3B22"))
                            { break; }
                            ShortcutTCUTest.SendRequest(fmy, "3B7701", "7B", out result, out errMessage);
                        }
                        ShortcutTCUTest.SendRequest(fmy, "2177", "61", out result, out errMessage);
                    }
                }

                // Up to four attempts (i = 0 to 3). Each attempt writes 3B2311223344, which must
                // succeed or the flow ends with errMessage. It then reads 2123 and needs a reply
                // starting 6123FF. A matching read leaves the loop, and a fourth mismatch ends
                // with 1053 + 20.
                for (int i = 0; i <= 3; i++)
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1055));
                    requestOk = ShortcutTCUTest.SendRequest(fmy, "3B2311223344", "7B", out result, out errMessage);
                    if (!requestOk)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) +errMessage);
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1924));
                    requestOk = ShortcutTCUTest.SendRequest(fmy, "2123", "6123FF", out result, out errMessage);
                    if (requestOk)
                    {
                        break;
                    }
                    if (i == 3)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) +VdsString.GetVdsString(20));
                        return;
                    }
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));

                // A final clear after the write; a failure shows 1053 + 778.
                requestOk = ShortcutTCUTest.SendRequest(fmy, "14FF00", "54", out errMessage);
                if (!requestOk)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053)+VdsString.GetVdsString(778));
                    return;
                }
                // The text is success message 1063.
                GotoMessageInfo(VdsString.GetVdsString(1063));
                VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                return;
            }
            catch (NegativeResponseException ex)
            {
                // fmy is declared before the try so that this catch can also end the transaction
                // after showing the exception's message.
                GotoMessageInfo(ex.Message);
                VDSCore.MiddleWare.SAICECUEndTransaction(fmy.Name, fmy.ActionEcu.Name);
                return;
            }
            finally
            {
                // Restores the form and buttons on every exit, including the return from inside
                // the catch.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }
        #endregion
        #endregion
    }
}
