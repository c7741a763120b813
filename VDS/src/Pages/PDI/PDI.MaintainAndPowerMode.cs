/*
 * Drives three step-by-step wizards on the PDI page: maintenance (mileage) reset, changing the
 * instrument display mode through the BCM, and clearing all stored DTCs. Each wizard keeps its
 * current step in a field (m_PDIMaintainStep, m_iPowerModeStep, m_iDTCStep). Its Next handler acts
 * only on step 1, where it asks for confirmation through a MyMessageBox1 and ValueBox pair, runs
 * the vehicle work, then selects a success or failure tab and stops the StrongLogManager log with
 * the outcome. Any later click returns to the startup page. The ECU helpers share one sequence:
 * resolve the family's ECU, begin a transaction, unlock security with a model-dependent algorithm
 * number, send hex requests and check their reply prefixes, end the transaction, and return an
 * integer code.
 */
using System;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages.PDI
{
    /// <summary>
    /// 文件名称:PDIPage
    /// 文件功能描述: PDIPage
    /// </summary>
    public partial class PDI : BaseUserControl
    {
        #region 控制电源模式
        /// <summary>
        /// Moves the power-mode wizard to its failure page. Setting the step to 3 makes the next
        /// btnPowerNext click go to GotoStartup. The message is picked by using the ChangeMode*
        /// return code as an array index. Index 0 is empty because 0 means success. For example,
        /// code 3 (security access failed) selects string 1946 in every branch.
        /// </summary>
        private void GotoPowerMode3(int iErrorCode)
        {
            m_iPowerModeStep = 3;

            string strMessage = string.Empty;
            // The IP22EU table has nine entries (indexes 0–8) and puts the combined 1468/456/457
            // text at index 5. The other two tables have ten entries, with string 1027 at index 5.
            // The same code can therefore show different text depending on the model.
            if (VDSCenter.Vehicle.InternalModel == "IP22EU")
            {
                string[] strErrorMessages = { "", VdsString.GetVdsString(1025), VdsString.GetVdsString(711), VdsString.GetVdsString(1946), 
                                              VdsString.GetVdsString(1026), VdsString.GetVdsString(1468) + "," + VdsString.GetVdsString(456) + "," + VdsString.GetVdsString(457), 
                                              VdsString.GetVdsString(1356), VdsString.GetVdsString(1947), VdsString.GetVdsString(1937) };
                strMessage = strErrorMessages[iErrorCode];
            }
             else if (VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                string[] strErrorMessages = { "", VdsString.GetVdsString(1025), VdsString.GetVdsString(711), VdsString.GetVdsString(1946), 
                                              VdsString.GetVdsString(1026), VdsString.GetVdsString(1027), VdsString.GetVdsString(1468) + "," + VdsString.GetVdsString(456) + "," + VdsString.GetVdsString(457), 
                                              VdsString.GetVdsString(1356), VdsString.GetVdsString(1947), VdsString.GetVdsString(1937) };
                strMessage = strErrorMessages[iErrorCode];
            }
           
            else
            {
                string[] strErrorMessages = { "", VdsString.GetVdsString(1025), VdsString.GetVdsString(711), VdsString.GetVdsString(1946), 
                                              VdsString.GetVdsString(1026), VdsString.GetVdsString(1027), VdsString.GetVdsString(1028), 
                                              VdsString.GetVdsString(1356), VdsString.GetVdsString(1947), VdsString.GetVdsString(1937) };
                strMessage = strErrorMessages[iErrorCode];
            }


            // The label gets a fixed heading line (1023) followed by the model-specific detail
            // line.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1023));
            sb.AppendLine(strMessage.ToString());

            labelPowerFailed.Text = sb.ToString();

            // Only Next stays on the failure page, relabelled with string 24, so the user can
            // leave only through the startup path.
            btnPowerExit.Enabled = false;
            btnPowerExit.Visible = false;
            btnPowerNext.Text = VdsString.GetVdsString(24);
            tabControlPower.SelectTab("tabPagePower3");

            // Repaints the outer tab control so the newly selected inner page is drawn straight
            // away.
            tabControlPDI.Invalidate();
        }
        #endregion


        #region 重设功能
        /// <summary>
        /// Opens step 1 of the DTC-clearing wizard. It selects the outer DTC tab first and then its
        /// first inner page, so that btnDTCNext_Click sees m_iDTCStep == 1 and runs the
        /// confirm-and-clear path.
        /// </summary>
        private void GotoDTC()
        {
            btnDTCExit.Text = VdsString.GetVdsString(43);
            btnDTCExit.Enabled = true;
            btnDTCExit.Visible = true;
            tabControlPDI.SelectTab("tabPageDTC");

            m_iDTCStep = 1;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // AppendLine on an empty builder returns just Environment.NewLine, so the label shows
            // string 1029 and string 368 on two lines.
            labelDTC1.Text = VdsString.GetVdsString(1029) + sb.AppendLine().ToString() + VdsString.GetVdsString(368);
            tabControlDTC.SelectTab("tabPageDTC1");

            tabControlPDI.Invalidate();
        }

        /// <summary>
        /// Success path of the DTC wizard. The main form is sent to its DTC information view, and
        /// this page is reset through GotoStartup so it is ready for the next use.
        /// </summary>
        private void GotoDTC2()
        {
            m_iDTCStep = 2;

            VDSCenter.VDSForm.GotoViewDTCInfo();
            GotoStartup();
        }

        /// <summary>
        /// Failure page of the DTC wizard. Step 3 means the next btnDTCNext click falls through to
        /// GotoStartup. The label is set to string 711 whatever iErrorCode holds.
        /// </summary>
        private void GotoDTC3(int iErrorCode)
        {
            m_iDTCStep = 3;

            labelDTCFailed.Text = VdsString.GetVdsString(711);
            btnDTCNext.Text = VdsString.GetVdsString(24);
            tabControlDTC.SelectTab("tabPageDTC3");

            tabControlPDI.Invalidate();
        }
        #endregion

        /// <summary>
        /// Cancels the maintenance wizard and returns it to step 1.
        /// </summary>
        private void btnMaintainExit_Click(Object sender, EventArgs e)
        {
            //Cancel
            GotoStartupPDI();

            // Removing both handlers before adding one back leaves btnMaintainNext with exactly
            // one btnMaintainNext_Click subscription and no BtnNextClick, whatever was attached
            // before. Removing a handler that is not attached does nothing.
            btnMaintainNext.Click -= BtnNextClick;
            btnMaintainNext.Click -= btnMaintainNext_Click;
            btnMaintainNext.Click += btnMaintainNext_Click;
        }

        /// <summary>
        /// 保养复位
        /// </summary>
        private int Maintain()
        {
            // Uses the IPK family's ECU. If none has been chosen yet, the user is asked to pick
            // one. Code 1 is returned when no ECU can be had.
            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            int errorCode = 0;
            if (ipk.ActionEcu == null)
            {
                return 1;
            }

            global::GALBERAResult sr;
            try
            {
                #region 开启SAIC诊断仪功能列车通信
                // From here on, any NegativeResponseException yields code 2. The finally block
                // ends the transaction on every return inside the try, including the early failure
                // exits.
                sr = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name, true, false);
                //执行不成功
                if (sr.galberaResult != 0)
                {
                    return 2;
                }
                #endregion 开启SAIC诊断仪功能列车通信

                #region 进入安全模式
                // The security algorithm number is 22 by default, 11 for ZP11, and 35 for AP12 and
                // AP11.
                int algorithmNum = 22;

                if (VDSCenter.Vehicle.InternalModel == "ZP11")
                {
                    algorithmNum = 11;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP12")
                {
                    algorithmNum = 35;
                }
                else if (VDSCenter.Vehicle.InternalModel == "AP11")
                {
                    algorithmNum = 35;
                }


                //安全访问SecurityProperty
                SecurityProperty sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum
                };
                //获取SecurityProperty
                ipk.ActionEcu.SetSecurityProperty(sp);

                // Seed/key exchange using the 2701/2702 request pair set above. On failure the
                // transaction is ended and 3 is returned.
                if (!ipk.ActionEcu.SetSeedKey(sp))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return 3;
                }
                #endregion 进入安全模式

                #region 请求易激发是服务
                // The start request for routine 700B must be answered with the same identifier
                // echoed after 71, i.e. "7101700B". Otherwise 4 is returned.
                GALBERAHexaResult shr = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3101700B", true, false);
                if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7101700B")))
                {
                    return 4;
                }
                #endregion 请求易激发是服务

                #region 进入易激发是主程序
                // Asks for the routine's result. A reply not starting with "7103700B" first shows
                // a message box and then returns 5.
                shr = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3103700B", true, false);
                if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7103700B")))
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(436) + "。" + VdsString.GetVdsString(342));
                    return 5;
                }

                //00：表示公里数没有超尤
                //02：表示超尤需要保养
                //FF：表示公里数达到VDS设置的保养临界值，需要提前提示要保养
                if (shr.hexaString.Length < 10)
                {
                    return 5;
                }
                // The status byte is the first byte after the eight-character echoed header. For
                // example, "7103700B02" gives "02", which maps to 433. "FF" maps to 438. "00", and
                // any unlisted value, leaves errorCode at its initial 0.
                string result = shr.hexaString.Substring(8, 2);
                switch (result)
                {
                    case "02":
                        errorCode = 433;
                        break;
                    case "FF":
                        errorCode = 438;
                        break;
                    case "00":
                        errorCode = 0;
                        break;
                }
                return errorCode;
                #endregion 进入易激发是主程序
            }
            catch (NegativeResponseException) { return 2; }
            finally { VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name); }
        }

        /// <summary>
        /// 保养复位
        /// </summary>
        private int Maintain_ZP11()
        {
            // Same IPK security-and-routine sequence as Maintain, with two differences. The
            // default algorithm number is 22, changed only for ZP11 (11). Every exit ends the
            // transaction explicitly instead of relying on a finally block.
            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                return 1;
            }
            #region 开启SAIC诊断仪功能列车通信
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name).galberaResult != 0)//开启SAIC诊断仪功能列车通信
            {
                return 2;
            }
            #endregion 开启SAIC诊断仪功能列车通信
            #region 进入安全模式
            int algorithmNum = 22;
            if (VDSCenter.Vehicle.InternalModel == "ZP11")
            {
                algorithmNum = 11;
            }
            SecurityProperty sp = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum }; //安全访问SecurityProperty
            ipk.ActionEcu.SetSecurityProperty(sp);//获取SecurityProperty

            if (!ipk.ActionEcu.SetSeedKey(sp))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return 3;
            }
            #endregion 进入安全模式
            #region 请求易激发是服务
            // This variant uses the GALBERAHexa overload with a single trailing flag for both
            // routine requests.
            GALBERAHexaResult shr = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3101700B", false);
            if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7101700B")))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);//关闭SAIC诊断仪功能列车通信
                return 4;
            }
            #endregion 请求易激发是服务
            #region 进入易激发是主程序
            shr = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "3103700B", false);
            if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7103700B")))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);//关闭SAIC诊断仪功能列车通信
                return 5;
            }
            //00：表示公里数没有超尤
            //02：表示超尤需要保养
            //FF：表示公里数达到VDS设置的保养临界值，需要提前提示要保养
            if (shr.hexaString.Length < 10)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return 5;
            }
            // Status byte mapping: "00" gives 0, "02" gives 6, "FF" gives 7, and anything else
            // gives 5. For example, "7103700BFF" returns 7.
            string result = shr.hexaString.Substring(8, 2);
            switch (result)
            {
                case "00":
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return 0;
                case "02":
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return 6;
                case "FF":
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return 7;
                default:
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return 5;
            }
            #endregion 进入易激发是主程序
        }

        //保养维修
        private void btnMaintainNext_Click(Object sender, EventArgs e)
        {
            // The main form stays disabled while the confirmation dialog and the reset run.
            VDSCenter.VDSForm.Enabled = false;

            ValueBox vb = new ValueBox();
            string message = VdsString.GetVdsString(846);

            // Only step 1 performs the reset. Once the result page is shown the step is 2, so the
            // next click just returns to the start.
            if (m_PDIMaintainStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, vb))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (vb.IsTrue)
                {
                    // DoMileageReset fills resultStatus and resultMess, which the branch below
                    // reads. The step becomes 2 whether the reset succeeded or failed.
                    DoMileageReset();

                    m_PDIMaintainStep = 2;
                    if (resultStatus)
                    {
                        tabControlMaintain.SelectTab("tabPageMaintain2");
                        btnMaintainNext.Text = VdsString.GetVdsString(836);
                        labelMaintain2.Text = VdsString.GetVdsString(964);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        // On failure, the message returned by ShortcutMaintain is shown on the
                        // failure page, and the log is closed as unsuccessful.
                        labelMaintain3.Text = resultMess;
                        tabControlMaintain.SelectTab("tabPageMaintain3");
                        btnMaintainNext.Text = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    GotoStartupPDI();
                }
            }
            else
            {
                GotoStartupPDI();
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Resets the maintenance wizard to step 1 and shows the PDI startup page. The log is
        /// stopped as unsuccessful, and shortcut navigation is re-enabled through
        /// TabLogicJumpHelper. The inner maintenance tab is first set to tabPageMaintain3 before
        /// the outer control switches to the startup page.
        /// </summary>
        private void GotoStartupPDI()
        {
            VDSCore.StrongLogManager.StopLog(false);
            //设到第一步
            m_PDIMaintainStep = 1;
            tabControlMaintain.SelectTab("tabPageMaintain3");
            tabControlPDI.SelectTab("tabPageStartup");
            btnMaintainNext.Text = VdsString.GetVdsString(268);

            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// 执行P101保养11复位.Rule9005
        /// </summary>

        public void DoMileageReset()
        {
            // The control is registered in VDSCenter.ListUserControl only while the reset dialog
            // is open. The finally block removes it even if the dialog or the reset throws.
            try
            {
                VDSCenter.ListUserControl.Add(this);
                #region AutoactiForm外包事件处理的操作
                // The delegate's only effect is to store ExecuteMaintain's outcome in
                // resultStatus. AutoactiForm is given this delegate and is shown modally, so
                // resultStatus is set once ShowDialog returns, provided the form invokes the
                // delegate.
                MethodInvoker mi = () =>
                {
                    resultStatus = ExecuteMaintain();
                };

                using (AutoactiForm form = new AutoactiForm(VdsString.GetVdsString(961), mi))
                {
                    form.ShowDialog();
                }
                #endregion
            }
            finally
            {
                VDSCenter.ListUserControl.Remove(this);
            }
        }

        /// <summary>
        /// 使用新方式保养复位
        /// </summary>
        /// <returns></returns>
        public bool ExecuteMaintain()
        {

            // Resets the message, then delegates the whole reset to
            // ShortcutMaintain.MaintainVehicle. That method returns success and writes its message
            // into resultMess through the out parameter.
            resultMess = "";
            return new ShortcutMaintain().MaintainVehicle(out resultMess);
        }

        /// <summary>
        /// 将仪表模式
        /// </summary>
        /// <param name="currentMode"></param>
        public static string Mode_Hex2Str(string currentMode)
        {
            // Maps a two-character mode code made of 0/1 digits ("00", "01", "10", "11") to its
            // display string (113–116). Any other input, including an empty string or the "2" that
            // GetCurrentMode returns on failure, yields an empty string.
            string result = string.Empty;
            switch (currentMode)
            {
                case "00":
                    result = VdsString.GetVdsString(113);
                    break;
                case "01":
                    result = VdsString.GetVdsString(114);
                    break;
                case "10":
                    result = VdsString.GetVdsString(115);
                    break;
                case "11":
                    result = VdsString.GetVdsString(116);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取当前仪表模式
        /// </summary>
        private string GetCurrentMode()
        {
            // Returns "" when no BCM ECU is available or a step fails plainly. Returns "2" when
            // MiddleWareHelper's common check flags the response or security validation fails.
            // Otherwise returns the two-character mode code.
            string currentMode = string.Empty;
            Family bcm = VDSCenter.Vehicle["BCM"];
            if (bcm.ActionEcu == null)
            {
                bcm.ActionEcu = bcm.SelectECUByUser();
            }
            if (bcm.ActionEcu == null)
            {
                return currentMode;
            }
            #region 开启SAIC诊断仪功能列车通信
            GALBERAResult resultSR = VDSCore.MiddleWare.SAICECUBeginTransaction(bcm.Name, bcm.ActionEcu.Name);
            // A non-null result from CommonCheckResult is handled before the raw galberaResult
            // test. Both paths end the transaction before returning.
            if (MiddleWareHelper.CommonCheckResult(resultSR, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return "2";
            }
            else if (resultSR.galberaResult != 0)//执行不成功
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return currentMode;
            }
            #endregion 开启SAIC诊断仪功能列车通信
            #region 进入安全模式
            // The algorithm number is 8 for the ZP11 variants, AP12, AP11, IS12_18T and EP11. It
            // is 19 for every other model; the IP21/IP22 and IP21MCE/IP2XMY13 branches assign the
            // default value explicitly.
            int algorithmNum = 19;
            if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "AP12")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "AP11" || VDSCenter.Vehicle.InternalModel == "IS12_18T")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                algorithmNum = 19;
            }
            //IP21,IP22
            else if (VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP22")
            {
                algorithmNum = 19;
            }

            SecurityProperty sp = new SecurityProperty { Name = "PDITransportSP", Logic = true,
                SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };//安全访问SecurityProperty
            bcm.ActionEcu.SetSecurityProperty(sp);//获取SecurityProperty
            bool isSuccess = false;
            // Security validation is tried up to three times, with a 501 ms pause after each
            // failed attempt, so an ECU that keeps refusing costs about 1.5 s before the error is
            // shown.
            for (int i = 0; i < 3; i++)
            {
                resultSR = VDSCore.MiddleWare.SAICSKValidate(bcm.Name, bcm.ActionEcu.Name, sp.Name);
                isSuccess = resultSR.galberaResult == 0;
                if (isSuccess)
                { 
                    break; 
                }
                System.Threading.Thread.Sleep(501);
            }
            //SK 验证失败
            if (!isSuccess)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                MiddleWareHelper.ShowMes();
                return "2";
            }
            #endregion 进入安全模式
            #region 读取当前仪表显示模式
            // Reads data identifier D201. The reply needs at least 14 hex characters so that the
            // byte at characters 12–13 exists.
            GALBERAHexaResult shr = VDSCore.MiddleWare.GALBERAHexa(bcm.Name, bcm.ActionEcu.Name, "22D201", false);
            if (MiddleWareHelper.CommonCheckHexaResult(shr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return "2";
            }
            else if ((shr.galberaResult != 0) || (shr.hexaString.Length < 14))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return currentMode;
            }
            // That byte is converted with HexStr2Sec, and only the first two characters are kept.
            // Those two characters are the mode code that Mode_Hex2Str understands.
            currentMode = VDSCore.HexStr2Sec(shr.hexaString.Substring(12, 2)).Substring(0, 2);
            VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
            #endregion 读取当前仪表显示模式
            return currentMode;
        }

        /// <summary>
        /// Generic BCM mode change, used for models not routed elsewhere. Return codes: 0 success;
        /// 1 no ECU; 2 communication or common-check failure; 3 security validation failed; 4 start
        /// request rejected; 5 result request rejected; 6 result status not "00". These codes index
        /// the message tables in GotoPowerMode3.
        /// </summary>
        private int ChangeMode(string changeMode)
        {
            Family bcm = VDSCenter.Vehicle["BCM"];
            if (bcm.ActionEcu == null)
            {
                bcm.ActionEcu = bcm.SelectECUByUser();
            }
            if (bcm.ActionEcu == null)
            {
                return 1;
            }
            global::GALBERAResult sr;
            #region 开启SAIC诊断仪功能列车通信
            sr = VDSCore.MiddleWare.SAICECUBeginTransaction(bcm.Name, bcm.ActionEcu.Name);
            if (MiddleWareHelper.CommonCheckResult(sr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            else if (sr.galberaResult != 0)//执行不成功
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            #endregion 开启SAIC诊断仪功能列车通信
            #region 进入安全模式
            // Only ZP11, AP12 and AP11 use algorithm 8 here. Every other model that reaches this
            // method uses 19.
            int algorithmNum = 19;
            if (VDSCenter.Vehicle.InternalModel == "ZP11")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "AP12")
            {
                algorithmNum = 8;
            }
            else if (VDSCenter.Vehicle.InternalModel == "AP11")
            {
                algorithmNum = 8;
            }

            SecurityProperty sp = new SecurityProperty { Name = "PDITransportSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };//安全访问SecurityProperty
            bcm.ActionEcu.SetSecurityProperty(sp);//获取SecurityProperty
            bool isSuccess = false;
            for (int i = 0; i < 3; i++)
            {
                sr = VDSCore.MiddleWare.SAICSKValidate(bcm.Name, bcm.ActionEcu.Name, sp.Name);
                isSuccess = sr.galberaResult == 0;
                if (isSuccess) { break; }
                System.Threading.Thread.Sleep(501);
            }
            //SK 验证失败
            if (!isSuccess)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                MiddleWareHelper.ShowMes();
                return 3;
            }
            #endregion 进入安全模式
            #region 特发性改变仪表显示模式
            // The mode code is appended to the start request. For example, changeMode "03" sends
            // "3101700A03".
            GALBERAHexaResult shr = VDSCore.MiddleWare.GALBERAHexa(bcm.Name, bcm.ActionEcu.Name, string.Format("3101700A{0}", changeMode), false);
            if (MiddleWareHelper.CommonCheckHexaResult(shr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            else if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7101700A")))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 4;
            }
            shr = VDSCore.MiddleWare.GALBERAHexa(bcm.Name, bcm.ActionEcu.Name, "3103700A", false);
            if (MiddleWareHelper.CommonCheckHexaResult(shr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            else if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7103700A")))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 5;
            }
            int result = 0;
            string strresult = string.Empty;
            // When the result reply is shorter than ten characters, strresult stays empty, so the
            // result is 6 rather than an exception.
            if (shr.hexaString.Length >= 10)
            {
                strresult = shr.hexaString.Substring(8, 2);
            }
            if (strresult == "00")
            {
                result = 0;
            }
            else
            {
                result = 6;   
            }
            VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
            return result;
            #endregion 特发性改变仪表显示模式
        }


        /// <summary>
        /// BCM mode change for the models listed first in btnPowerNext_Click. It returns the same
        /// codes as ChangeMode, except that no 6 is produced. The result request is made only for
        /// the models named at the second model check. ZP11 and EP11 reach here but succeed as soon
        /// as the start request is acknowledged.
        /// </summary>
        private int ChangeMode_ZP11(string changeMode)
        {
            Family bcm = VDSCenter.Vehicle["BCM"];
            if (bcm.ActionEcu == null)
            {
                bcm.ActionEcu = bcm.SelectECUByUser();
            }
            if (bcm.ActionEcu == null)
            {
                return 1;
            }
            global::GALBERAResult sr;
            #region 开启SAIC诊断仪功能列车通信
            sr = VDSCore.MiddleWare.SAICECUBeginTransaction(bcm.Name, bcm.ActionEcu.Name);
            if (MiddleWareHelper.CommonCheckResult(sr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            else if (sr.galberaResult != 0)//执行不成功
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            #endregion 开启SAIC诊断仪功能列车通信
            #region 进入安全模式
            int algorithmNum = 19;
            // Algorithm 8 covers ZP11, ZP11MY13, EP11, ZP11EU and IP22EUD. IP21, IP22 and IP22EU
            // use 19.
            if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "ZP11MY13" || VDSCenter.Vehicle.InternalModel == "EP11" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD")
            {
                algorithmNum = 8;
            }

            SecurityProperty sp = new SecurityProperty { Name = "PDITransportSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };//安全访问SecurityProperty
            bcm.ActionEcu.SetSecurityProperty(sp);//获取SecurityProperty
            bool isSuccess = false;
            for (int i = 0; i < 3; i++)
            {
                sr = VDSCore.MiddleWare.SAICSKValidate(bcm.Name, bcm.ActionEcu.Name, sp.Name);
                isSuccess = sr.galberaResult == 0;
                if (isSuccess) { break; }
                System.Threading.Thread.Sleep(501);
            }
            //SK 验证失败
            if (!isSuccess)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                MiddleWareHelper.ShowMes();
                return 3;
            }
            #endregion 进入安全模式
            #region 特发性改变仪表显示模式
            GALBERAHexaResult shr = VDSCore.MiddleWare.GALBERAHexa(bcm.Name, bcm.ActionEcu.Name, string.Format("3101700A{0}", changeMode), false);
            if (MiddleWareHelper.CommonCheckHexaResult(shr, bcm.ActionEcu.Name) != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 2;
            }
            else if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7101700A")))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                return 4;
            }

            if (VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP22" || VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                shr = VDSCore.MiddleWare.GALBERAHexa(bcm.Name, bcm.ActionEcu.Name, "3103700A", false);
                if (MiddleWareHelper.CommonCheckHexaResult(shr, bcm.ActionEcu.Name) != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                    return 2;
                }
                else if ((shr.galberaResult != 0) || (!shr.hexaString.StartsWith("7103700A00")))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
                    return 5;
                }
            }
            int result = 0;
            VDSCore.MiddleWare.SAICECUEndTransaction(bcm.Name, bcm.ActionEcu.Name);
            return result;
            #endregion 特发性改变仪表显示模式
        }
        /// <summary>
        /// Step 1 asks for confirmation, applies the chosen mode, and then shows success
        /// (GotoPowerMode2) or failure (GotoPowerMode3). Any other step, or declining the dialog,
        /// returns to startup. The form is re-enabled in finally, even if a mode change throws.
        /// </summary>
        private void btnPowerNext_Click(Object sender, EventArgs e)
        {
            try
            {
                VDSCenter.VDSForm.Enabled = false;

                if (1 == m_iPowerModeStep)
                {
                    ValueBox vb = new ValueBox();
                    string message = VdsString.GetVdsString(850);
                    using (MyMessageBox1 dlg = new MyMessageBox1(message, vb))
                    {
                        MyFlatForm.showTransparentForm(dlg);
                    }
                    if (vb.IsTrue)
                    {
                        //获取当前仪表显示模式
                        string currentMode = (string)labelCurrentMode.Tag;
                        // The mode starts from the current mode stored in labelCurrentMode.Tag.
                        // The first checked radio button's Tag, in the order 1, 2, 3, replaces it.
                        if (radioButton1.Checked)
                        {
                            currentMode = (string)radioButton1.Tag;
                        }
                        else if (radioButton2.Checked)
                        {
                            currentMode = (string)radioButton2.Tag;
                        }
                        else if (radioButton3.Checked)
                        {
                            currentMode = (string)radioButton3.Tag;
                        }
                        if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                        {
                            if (radioButton3.Checked)
                            {
                                currentMode = (string)radioButton3.Tag;
                            }
                        }
                        // The Tag holds a binary string, which is parsed as base 2 and written as
                        // a decimal digit with a leading "0". For example, "10" → 2 → "02" and
                        // "11" → 3 → "03". This two-character value is appended to the 3101700A
                        // request.
                        currentMode = "0" + Convert.ToInt32(currentMode, 2).ToString();
                        int iErrorCode = 0;

                        #region 根据是否合并获取相应的方法       
                        // The model decides which ChangeMode variant runs. IS12_18T shares the
                        // AP11 variant, and unlisted models use the generic ChangeMode.
                        if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" || VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "EP11" || VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP22" || VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD")
                        {
                            iErrorCode = ChangeMode_ZP11(currentMode);
                        }
                        else if (VDSCenter.Vehicle.InternalModel == "AP12")
                        {
                            iErrorCode = ChangeMode_AP12(currentMode);
                        }
                        else if (VDSCenter.Vehicle.InternalModel == "AP11")
                        {
                            iErrorCode = ChangeMode_AP11(currentMode);
                        }
                        else if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                        {
                            iErrorCode = ChangeMode_IP21MCE(currentMode);
                        }
                        else if (VDSCenter.Vehicle.InternalModel == "IS12_18T")
                        {
                            iErrorCode = ChangeMode_AP11(currentMode);
                        }
                        else
                        {
                            iErrorCode = ChangeMode(currentMode);
                        }
                        #endregion 根据是否合并获取相应的方法
                        // On success the page shows the checked radio button's text as the new
                        // mode. If no radio button is checked, no page change occurs, but the log
                        // is still closed as successful.
                        if (iErrorCode == 0)
                        {
                            if (radioButton1.Checked)
                            {
                                GotoPowerMode2(radioButton1.Text);
                            }
                            else if (radioButton2.Checked)
                            {
                                GotoPowerMode2(radioButton2.Text);
                            }
                            else if (radioButton3.Checked)
                            {
                                GotoPowerMode2(radioButton3.Text);
                            }
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else
                        {
                            GotoPowerMode3(iErrorCode);
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }
                    else
                    {
                        GotoStartup();
                    }
                }
                else
                {
                    GotoStartup();
                }

            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        private void btnPowerExit_Click(Object sender, EventArgs e)
        {
            GotoStartup();
        }

        /// <summary>
        /// Next stays disabled until a radio button selection fires this handler for the first
        /// time.
        /// </summary>
        private void radioButton1_CheckedChanged(Object sender, EventArgs e)
        {
            if (!btnPowerNext.Enabled)
            {
                btnPowerNext.Enabled = true;
            }
        }
        /// <summary>
        /// Runs inside the MyMessageBox3 progress dialog and reports through m_iRemoveDTC: 0 on
        /// success, -1 on failure. The field starts at -1. It becomes 0 only when ClearAllDTC
        /// returns something other than -1 without throwing. Any exception is swallowed and
        /// reported as -1.
        /// </summary>
        private void RemoveDTC()
        {
            m_iRemoveDTC = -1;

            try
            {
                // The control is listed in VDSCenter.ListUserControl only for the duration of the
                // clear. The finally block removes it on every exit path, including the early
                // returns.
                VDSCenter.ListUserControl.Add(this);
                Int32 errorCode = VDSCenter.Vehicle.ClearAllDTC();
                if (errorCode == -1)
                {
                    m_iRemoveDTC = -1;
                    return;
                }
                m_iRemoveDTC = 0;
            }
            catch
            {
                m_iRemoveDTC = -1;
                return;
            }
            finally
            {
                VDSCenter.ListUserControl.Remove(this);
            }
        }
        #region 重设DTC 2
        /// <summary>
        /// Step 1 confirms (string 847), checks CheckOnOff, then clears the DTCs inside a
        /// MyMessageBox3 dialog. Declining, a false CheckOnOff, or any other step returns to
        /// startup. The form is re-enabled in finally.
        /// </summary>
        private void btnDTCNext_Click(Object sender, EventArgs e)
        {
            try
            {
                VDSCenter.VDSForm.Enabled = false;
                if (1 == m_iDTCStep)
                {
                    ValueBox vb = new ValueBox();
                    string message = VdsString.GetVdsString(847);
                    using (MyMessageBox1 dlg = new MyMessageBox1(message, vb))
                    {
                        MyFlatForm.showTransparentForm(dlg);
                    }
                    if (vb.IsTrue)
                    {
                        if (CheckOnOff())
                        {
                            MethodInvoker mi = new MethodInvoker(RemoveDTC);
                            using (MyMessageBox3 dlg = new MyMessageBox3(VdsString.GetVdsString(848), mi))
                            {
                                MyFlatForm.showTransparentForm(dlg);
                            }
                            // The DTC count on the vehicle scan page is refreshed after every
                            // clear attempt, successful or not. This happens before the outcome
                            // decides which page to show.
                            VDSCenter.VDSForm.vehicleScanPage_Total1.RefreshDTCCount();

                            // m_iRemoveDTC is read only after the dialog has closed. It relies on
                            // RemoveDTC having set it while the dialog was open.
                            if (m_iRemoveDTC == 0)
                            {
                                GotoDTC2();
                                VDSCore.StrongLogManager.StopLog(true);
                            }
                            else
                            {
                                GotoDTC3(m_iRemoveDTC);
                                VDSCore.StrongLogManager.StopLog(false);
                            }
                        }
                        else
                        {
                            GotoStartup();
                        }
                    }
                    else
                    {
                        GotoStartup();
                    }
                }
                else
                {
                    GotoStartup();
                }

            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }
        #endregion 重设DTC

    }
}
