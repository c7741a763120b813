/*
 * Runs the replacement procedure for an SRS ECU in three flows, BP11, BP13/BP12 and ZP11. Each
 * flow is a worker method started on a background thread by a small launcher method. A worker
 * disables the main form and finds the current family's action ECU. It reads configuration,
 * fetches a feature-key and VIN document into this.doc, runs a fire cycle and opens a middleware
 * transaction on that ECU. It then runs a seed/key exchange if configured, clears trouble codes
 * and sends fixed diagnostic requests. Progress text goes to lblTip2, and each result routes to
 * the correct-SRS page, a message page, the error page or GO27Fmain; a finally block restores the
 * UI.
 */
namespace VDS.Pages_New
{
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using VDS.Common.Forms;
    using VDS.Ctrls;
    using VDS.Dico;
    using VDS.ProgramAndCode;
    using VDS.Units;
    using VDS.Utils;
    using MyMessageBox2 = VDS.Forms.MyMessageBox2;

    public partial class ReplaceECU : BaseUserControl
    {

        /// <summary>
        /// Worker for the BP11 flow, started by GotoReplaceSRS_BP11. Unlike the BP13 worker, it
        /// opens a transaction and runs the seed/key exchange both before configuration is read and
        /// again after the fire cycle. It also stops when ClearSRSDTC_ReUse reports a positive
        /// clearFaultDTCFlag.
        /// </summary>
        private void replaceSRS_BP11()
        {
            Family tmpFamily = null;
            try
            {
                // The main form stays disabled until the finally block re-enables it, so it takes
                // no input while this thread talks to the ECU.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                // Indexes the vehicle by the selected family's name. The middleware calls below
                // address the ECU by this family's name plus the ActionEcu name.
                tmpFamily = VDSCenter.Vehicle[this.currentFamily.Name];
                var ecu = tmpFamily.ActionEcu;


                // If the transaction cannot be opened, message 1053+233 is shown,
                // SAICECUEndTransaction is still called, and control returns to GO27Fmain.
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(tmpFamily.Name, ecu.Name), ecu.Name))
                {
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(233));
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                // Copies the six security fields from srsReplaceInfo into a new local object, and
                // both seed/key loops below read only this copy.
                SecurityProperty security = new SecurityProperty()
                {
                    Name = srsReplaceInfo.SecurityProperty.Name,
                    Logic = srsReplaceInfo.SecurityProperty.Logic,
                    SeedLength = srsReplaceInfo.SecurityProperty.SeedLength,
                    SendKey = srsReplaceInfo.SecurityProperty.SendKey,
                    ReqSeed = srsReplaceInfo.SecurityProperty.ReqSeed,
                    AlgorithmNum = srsReplaceInfo.SecurityProperty.AlgorithmNum
                };

                // When Logic is false, the whole seed/key exchange is skipped and the flow goes
                // straight to reading configuration.
                if (security.Logic)
                {
                    // Allows at most three attempts. seedKeyFlag is reset to true at the start of
                    // each attempt and cleared by any failed step. A 500 ms pause follows each
                    // failed attempt, including the third. If every reply is "7F2737", each
                    // attempt also waits 15 s, so the loop can block for about 3 × 15.5 = 46.5 s.
                    bool seedKeyFlag = true;
                    for (int i = 0; i < 3; i++)
                    {
                        seedKeyFlag = true;
                        var resHexa = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, security.ReqSeed, false);
                        // A usable seed reply must start with "67" and be exactly 6 characters
                        // long; any other reply counts as a failed attempt.
                        if (!resHexa.hexaString.StartsWith("67") || resHexa.hexaString.Length != 6)
                        {
                            // ToUpper makes this match case-insensitive. On this reply the thread
                            // blocks for 15 seconds before the 500 ms pause and the next attempt.
                            if (resHexa.hexaString.ToUpper() == "7F2737")
                            {
                                System.Threading.Thread.Sleep(15 * 1000);
                            }
                            // After a bad seed reply, this first loop also sends security.SendKey
                            // with no key appended, and the result of that call is ignored.
                            VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, security.SendKey, false);
                            seedKeyFlag = false;
                        }
                        else
                        {
                            // Takes the 4 characters after "67", so a reply "671A2B" gives seed
                            // "1A2B". Seed2Key turns the seed into Key using the default key type.
                            // The request sent is SendKey followed by Key, so SendKey "2702" with
                            // key "C3D4" gives "2702C3D4".
                            string Seed = resHexa.hexaString.Substring(2, 4);
                            string Key = null;
                            MWStub.SA.instance.Seed2Key(MWStub.SA.KeyType.Default, Seed, out Key);
                            string SendKey = security.SendKey + Key;

                            resHexa = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, SendKey, false);
                            // Only the "67" prefix of the key reply is checked, not its length.
                            if (!resHexa.hexaString.StartsWith("67"))
                            {
                                if (resHexa.hexaString.ToUpper() == "7F2737")
                                {
                                    System.Threading.Thread.Sleep(15 * 1000);
                                }
                                seedKeyFlag = false;
                            }
                        }
                        if (seedKeyFlag)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(500);
                    }

                    // After three failed attempts, info box 392 is shown and the error page opens.
                    if (!seedKeyFlag)
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(392));
                        GotoErrorInfo();
                        return;
                    }
                }


                // Each step first puts its progress text in lblTip2. If ReadConfiguration fails,
                // info box 954 is shown and the error page opens.
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                // The exit button stays hidden from here on, and the finally block shows it again
                // on every way out.
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // Builds the document from the display model, the family name, _featureKey and
                // _vin, and stores it in the field this.doc. On failure the transaction is ended
                // and message 1053+1052 is shown.
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.currentFamily.Name, this._featureKey, this._vin, out this.doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1052));
                    return;
                }
                
                // DoFireCycle runs between the two transactions. If VDSCore.DeviceStatus is false
                // afterwards, the flow goes to GO27Fmain.
                VDS.Tips.FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }
                
                
                // A fresh transaction is opened after the fire cycle. The result must pass
                // CheckResult and also have galberaResult equal to 0. These two failures send the
                // technician to different pages.
                var beginTransRes = VDSCore.MiddleWare.SAICECUBeginTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                if (! MiddleWareHelper.CheckResult(beginTransRes,  tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                if (beginTransRes.galberaResult!= 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }

                // Runs the second seed/key exchange, inside the new transaction. It matches the
                // first loop except that a bad seed reply sends nothing further before the retry.
                if (security.Logic)
                {
                    bool seedKeyFlag = true;
                    for (int i = 0; i < 3; i++)
                    {
                        seedKeyFlag = true;

                        var resHexa = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, security.ReqSeed, false);
                        if (!resHexa.hexaString.StartsWith("67") || resHexa.hexaString.Length != 6)
                        {
                            if (resHexa.hexaString.ToUpper() == "7F2737")
                            {
                                System.Threading.Thread.Sleep(15 * 1000);
                            }
                            seedKeyFlag = false;
                        }
                        else
                        {
                            string Seed = resHexa.hexaString.Substring(2, 4);
                            string Key = null;
                            MWStub.SA.instance.Seed2Key(MWStub.SA.KeyType.Default, Seed, out Key);
                            string SendKey = security.SendKey + Key;

                            resHexa = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, SendKey, false);
                            if (!resHexa.hexaString.StartsWith("67"))
                            {
                                if (resHexa.hexaString.ToUpper() == "7F2737")
                                {
                                    System.Threading.Thread.Sleep(15 * 1000);
                                }
                                seedKeyFlag = false;
                            }
                        }
                        if (seedKeyFlag)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(500);
                    }

                    if (!seedKeyFlag)
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(392));
                        GotoErrorInfo();
                        return;
                    }
                }


                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                // ClearSRSDTC_ReUse reports through four out values. When it returns false,
                // errorInfo 1 aborts at once. Otherwise each non-null result, read-DTC and clear,
                // is re-checked, and the flow aborts only if one of them fails its check. A false
                // return with no failing check lets the flow continue.
                int clearFaultDTCFlag = 0;
                GALBERAResult galberaResultCTC = null;
                GALBERAReadDTCResult galberaResultReadDTCResult = null;
                int errorInfo = 0;
                if (!VDSCenter.Vehicle.ClearSRSDTC_ReUse(tmpFamily, out clearFaultDTCFlag, out galberaResultReadDTCResult, out galberaResultCTC, out errorInfo))
                {
                    if (errorInfo == 1)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                        GO27Fmain();
                        return;
                    }
                    else if (galberaResultReadDTCResult != null)
                    {
                        if (!MiddleWareHelper.CheckResddtcResult(galberaResultReadDTCResult, tmpFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                            GO27Fmain();
                            return;
                        }
                    }
                    if (galberaResultCTC != null)
                    {
                        if (!MiddleWareHelper.CheckResultCTC(galberaResultCTC, tmpFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                            GO27Fmain();
                            return;
                        }
                    }
                }
                // Checked whether or not ClearSRSDTC_ReUse returned true. A positive flag ends the
                // transaction, shows message 2125 in a transparent form (the box is disposed when
                // showTransparentForm returns) and goes to GO27Fmain.
                if (clearFaultDTCFlag > 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(2125)))
                    {
                        MyFlatForm.showTransparentForm(messageBox);
                    }
                    GO27Fmain();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1055));
                // Sends the fixed request "3BE1", and CheckHexaResult must accept the reply before
                // trouble codes are cleared.
                GALBERAHexaResult galberaHexa3be1 = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, "3BE1", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexa3be1, tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                // Clears trouble codes through the middleware, passing "test" as the third
                // argument. A result rejected by CheckResultCTC ends the transaction and goes to
                // GO27Fmain.
                var clearDTCCRes = VDSCore.MiddleWare.GALBERAClearDTC(tmpFamily.Name, tmpFamily.ActionEcu.Name, "test");

                if (!MiddleWareHelper.CheckResultCTC(clearDTCCRes, tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                // This is the only path to GotoSRSCorrectPage, and the transaction is ended just
                // before it.
                VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                GotoSRSCorrectPage();
            }
            finally
            {
                // Runs on every exit from the try, including each early return and an exception.
                // It re-enables the form, shows the exit button and enables the Next button.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
            }
        }

        /// <summary>
        /// Worker for the BP13 and BP12 flows, started by GotoReplaceSRS_BP13. Unlike the BP11
        /// worker, there is no transaction or seed/key exchange before configuration is read, and
        /// no seed/key exchange after the fire cycle. It never reads clearFaultDTCFlag after
        /// ClearSRSDTC_ReUse.
        /// </summary>
        private void replaceSRS_BP13()
        {
            Family tmpFamily = null;
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                tmpFamily = VDSCenter.Vehicle[this.currentFamily.Name];
                var ecu = tmpFamily.ActionEcu;

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // Fills this.doc as in the BP11 worker, but the failure message here is 1052 with
                // no 1053 prefix.
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.currentFamily.Name, this._featureKey, this._vin, out this.doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1052));
                    return;
                }

                // After the fire cycle, a false DeviceStatus sends the flow to GO27Fmain before
                // any transaction is opened.
                VDS.Tips.FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }


                // Both checks must pass. A CheckResult failure goes to GO27Fmain, while a nonzero
                // galberaResult shows message 1053+711 instead.
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                if (! MiddleWareHelper.CheckResult(galberaResult,  tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }
                if (galberaResult.galberaResult!= 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                int clearFaultDTCFlag = 0;
                GALBERAResult galberaResultCTC = null;
                GALBERAReadDTCResult galberaResultReadDTCResult = null;
                int errorInfo = 0;
                // Handles ClearSRSDTC_ReUse as in the BP11 worker: errorInfo 1 aborts, and each
                // non-null result must pass its check.
                if (!VDSCenter.Vehicle.ClearSRSDTC_ReUse(tmpFamily, out clearFaultDTCFlag, out galberaResultReadDTCResult, out galberaResultCTC, out errorInfo))
                {
                    if (errorInfo == 1)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                        GO27Fmain();
                        return;
                    }
                    else if (galberaResultReadDTCResult != null)
                    {
                        if (!MiddleWareHelper.CheckResddtcResult(galberaResultReadDTCResult, tmpFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                            GO27Fmain();
                            return;
                        }
                    }
                    if (galberaResultCTC != null)
                    {
                        if (!MiddleWareHelper.CheckResultCTC(galberaResultCTC, tmpFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                            GO27Fmain();
                            return;
                        }
                    }
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1055));
                // The "3BE1" request and the trouble-code clear follow, each aborting to GO27Fmain
                // if its check rejects the reply.
                GALBERAHexaResult galberaHexa3be1 = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, "3BE1", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexa3be1, tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                var clearDTCCRes = VDSCore.MiddleWare.GALBERAClearDTC(tmpFamily.Name, tmpFamily.ActionEcu.Name, "test");
                if (!MiddleWareHelper.CheckResultCTC(clearDTCCRes,tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                // Success ends the transaction and then opens the correct-SRS page.
                VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                GotoSRSCorrectPage();
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
            }
        }

        /// <summary>
        /// Starts replaceSRS_BP11 without looking at srsReplaceInfo.ProcessFlow.
        /// </summary>
        private void GotoReplaceSRS_BP11()
        {
            System.Threading.Thread thread = null;
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(replaceSRS_BP11));
            if (thread != null)
            {
                // As a background thread it does not keep the process alive. It runs at
                // below-normal priority and is registered in VDSCore.ListThread after it starts.
                thread.IsBackground = true;
                thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }

        /// <summary>
        /// Starts replaceSRS_BP13 only when ProcessFlow is "", "BP13" or "BP12". Any other value,
        /// null included, matches no case, so thread stays null and nothing starts or is shown.
        /// </summary>
        private void GotoReplaceSRS_BP13()
        {
            System.Threading.Thread thread = null;
            switch (this.srsReplaceInfo.ProcessFlow)
            {
                case "":
                case "BP13":
                case "BP12":
                    {
                        thread = new System.Threading.Thread(new System.Threading.ThreadStart(replaceSRS_BP13));
                        break;
                    }
            }

            if (thread != null)
            {
                thread.IsBackground = true;
                thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }

        /// <summary>
        /// Worker for the ZP11 flows, started by GotoReplaceSRS_ZP11. Instead of its own seed/key
        /// loop it calls SetSecurityProperty and SetSeedKey with a fixed security object, once
        /// before the fire cycle and again inside the new transaction. It then clears trouble codes
        /// and reads them back unless the model is ZP11EU. It tests a bit in a data record, and
        /// runs a routine whose status byte picks the final page.
        /// </summary>
        private void replaceSRS_ZP11()
        {
            Family tmpFamily = null;
            try
            {
                // Moves to the init page before the form is disabled.
                GotoInitPage();
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                tmpFamily = VDSCenter.Vehicle[this.currentFamily.Name];
                var ecu = tmpFamily.ActionEcu;

                if(!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(tmpFamily.Name, ecu.Name),ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
                    return;
                }

                // These values are fixed and ignore srsReplaceInfo: "2701" requests the seed,
                // "2702" prefixes the key, the seed length is 4 and the algorithm is 13. The same
                // object is reused after the fire cycle.
                SecurityProperty  security = new SecurityProperty()
                {
                    Name = "SeedKeySRS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 13
                };

                // SetSecurityProperty is called with the same object just before SetSeedKey. A
                // false result from SetSeedKey ends the transaction and goes to GO27Fmain.
                tmpFamily.ActionEcu.SetSecurityProperty(security);
                if (!tmpFamily.ActionEcu.SetSeedKey(security))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GO27Fmain();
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
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.currentFamily.Name, this._featureKey, this._vin, out this.doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1052));
                    return;
                }
                VDS.Tips.FireCycle.DoFireCycle();

                if(!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }

                // The new transaction must pass CheckResult and have galberaResult 0. The two
                // failures lead to GO27Fmain and to message 1053+711 respectively.
                GALBERAResult beginTransRes = VDSCore.MiddleWare.SAICECUBeginTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                if(!MiddleWareHelper.CheckResult(beginTransRes,tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                if(beginTransRes.galberaResult!=0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }

                // Repeats the seed/key step inside the new transaction, with the same object and
                // the same failure handling.
                tmpFamily.ActionEcu.SetSecurityProperty(security);
                if (!tmpFamily.ActionEcu.SetSeedKey(security))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                // Trouble codes are cleared before they are read back, and a clear rejected by
                // CheckResultCTC aborts.
                GALBERAResult galberaResultCTC = VDSCore.MiddleWare.GALBERAClearDTC(tmpFamily.Name, ecu.Name, "test");
                if(!MiddleWareHelper.CheckResultCTC(galberaResultCTC,ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }

                // The read-back is skipped only when InternalModel is exactly "ZP11EU"; the string
                // comparison is ordinal and case-sensitive.
                if (VDSCenter.Vehicle.InternalModel != "ZP11EU")
                {
                    GALBERAReadDTCResult galberaResultdtc = VDSCore.MiddleWare.GALBERAReadDTC(tmpFamily.Name, ecu.Name);
                    if (!MiddleWareHelper.CheckResddtcResult(galberaResultdtc,ecu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                }

                // Sends "22B001", and CheckHexaResult must accept the reply before the bit test
                // below.
                GALBERAHexaResult galberaHexa22b001 = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, "22B001", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexa22b001,tmpFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }

                // Only a reply starting "62B001" with at least 14 characters is tested. Characters
                // 12–13 are parsed as one hex byte and masked with 0x10. For "62B001000000" plus
                // "1F", 0x1F & 0x10 = 0x10, so isNewSRS is true; with "0F" it is false. Any other
                // reply skips the test.
                if (galberaHexa22b001.hexaString.StartsWith("62B001") && galberaHexa22b001.hexaString.Length >= 14)
                {
                    bool isNewSRS = false;
                    byte bitValue = 0x10;//b4=1
                    try
                    {
                        // If the two characters are not valid hex, Convert.ToByte throws. The
                        // empty catch swallows it, isNewSRS stays false and the flow continues.
                        isNewSRS = (Convert.ToByte(galberaHexa22b001.hexaString.Substring(12, 2), 16) & bitValue) != 0;
                    }
                    catch
                    {
                    }

                    // When the bit is set, message 1053+294 is shown, the transaction is ended and
                    // the replacement stops here.
                    if (isNewSRS)
                    {
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(294));
                        VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                        return;
                    }
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1057));
                // The reply to "3101E201" is not checked. A fixed 6-second pause follows before
                // "3103E201" is sent and its reply judged.
                var res3101E201 = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, tmpFamily.ActionEcu.Name, "3101E201", false);

                System.Threading.Thread.Sleep(6 * 1000);

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1061));
                var resPrur102 = VDSCore.MiddleWare.GALBERAHexa(tmpFamily.Name, ecu.Name, "3103E201", false);
                if (!MiddleWareHelper.CheckHexaResult(resPrur102,ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }

                // A reply that passes CheckHexaResult but does not start with "7103E201" falls
                // through to the end, which ends the transaction and shows message 1062.
                if (resPrur102.hexaString.StartsWith("7103E201"))
                {
                    string message = "";

                    // The status byte sits at characters 8–9, so at least 10 characters are
                    // needed; for example, "7103E20101" gives status "01".
                    if (resPrur102.hexaString.Length < 10)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                        return;
                    }

                    string statusByte = resPrur102.hexaString.Substring(8, 2);

                    // The comparison is case-sensitive, so "0a" does not match "0A". A status not
                    // listed here leaves message empty, and an empty message is shown.
                    switch (statusByte)
                    {
                        // Status "01" is the only case that clears trouble codes again. If that
                        // clear succeeds, it is the only one that leads to the correct-SRS page.
                        // Message 1063 is set here but never shown, because the page choice below
                        // goes by statusByte.
                        case "01":
                            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                            var resCTC = VDSCore.MiddleWare.GALBERAClearDTC(tmpFamily.Name, ecu.Name, "test");
                            if (!MiddleWareHelper.CheckResultCTC(resCTC, ecu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                                GO27Fmain();
                                return;
                            }
                            message = VdsString.GetVdsString(1063);
                            break;

                        case "00":
                            message = VdsString.GetVdsString(1064);
                            break;

                        case "02":
                            message = VdsString.GetVdsString(1065);
                            break;

                        case "03":
                            message = VdsString.GetVdsString(1066);
                            break;

                        case "04":
                            message = VdsString.GetVdsString(1067);
                            break;

                        case "05":
                            message = VdsString.GetVdsString(1068);
                            break;

                        case "06":
                            message = VdsString.GetVdsString(1069);
                            break;

                        case "07":
                            message = VdsString.GetVdsString(1070);
                            break;

                        case "08":
                            message = VdsString.GetVdsString(1071);
                            break;

                        case "09":
                            message = VdsString.GetVdsString(1072);
                            break;

                        case "0A":
                            message = VdsString.GetVdsString(1073);
                            break;
                    }

                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    // The page is chosen by statusByte, not by message. "01" opens
                    // GotoSRSCorrectPage, and every other value shows message.
                    if (statusByte == "01")
                    {
                        GotoSRSCorrectPage();
                    }
                    else
                    {
                        GotoMessageInfo(message);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                    return;
                }

                VDSCore.MiddleWare.SAICECUEndTransaction(tmpFamily.Name, tmpFamily.ActionEcu.Name);
                GotoMessageInfo(VdsString.GetVdsString(1062));
            }
            finally
            {
                // Re-enables the form and the Next button and shows the exit button, whichever
                // return or exception left the try.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
            }
        }

        /// <summary>
        /// Starts replaceSRS_ZP11 only for ProcessFlow "", "ZP11", "ZP11EU" or "ZP11MY13". Other
        /// values start nothing.
        /// </summary>
        private void GotoReplaceSRS_ZP11()
        {
            System.Threading.Thread thread = null;
            switch (this.srsReplaceInfo.ProcessFlow)
            {
                case "":
                case "ZP11":
                case "ZP11EU":
                case "ZP11MY13":
                    {
                        thread = new System.Threading.Thread(new System.Threading.ThreadStart(replaceSRS_ZP11));
                        break;
                    }
            }

            if (thread != null)
            {
                // Uses the same thread settings as the other launchers: background, below-normal
                // priority, and registered in VDSCore.ListThread.
                thread.IsBackground = true;
                thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }
    }
}
