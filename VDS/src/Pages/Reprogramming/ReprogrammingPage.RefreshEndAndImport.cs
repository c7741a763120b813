/*
 * Finishes ECU reprogramming and handles the reprogramming page's buttons. Several end-of-flash
 * helpers work through VDSCore.MiddleWare in the same shape: close and reopen the vehicle, run
 * FireCycle, check VDSCore.DeviceStatus, then open a transaction on family.ActionEcu, clear (and
 * sometimes read) DTCs and end the transaction. The click handlers restart the StrongLogManager
 * log according to the StartLog field and disable the program-and-code tabs. They then hand work
 * to background threads (Flow1, FlowMBBCSM, ReadFKAndVIN, doRefreshECU, EXTractFile), some of
 * which are registered in VDSCore.ListThread. Fields such as flow1run, isForceFlash, m_strFK and
 * m_strStatus carry state between these handlers.
 */
using GALBERADataAccess;
using GALBERAResultInfo;
using WELDEMEX;
using System;
using VDS.Common.Forms;
using VDS.Ctrls;
using System.Collections.Generic;
using System.Windows.Forms;
using VDS.CAS.DbObjects;
using VDS.Units;
using VDS.Common;
using VDS.Utils;
using System.Threading;
using System.IO;
using System.Xml;
using VDS.Forms;
using GALBERAAlarm;
using Newtonsoft.Json.Linq;
using NLog;
using System.Text;
using GALBERA.VDS.Bussiness.Reprogramming;
using GALBERA.VDS.Bussiness.Remote;
using VDS.Dico;
using VDS.Business;
using WELDEMEX.Flash;
using WELDEMEX.ProgrammingUnits;
using VDS.ProgramAndCode;
using Honeywell;
using VDS.Models;
using VDS.ProgramAndCode2;
using VDS.Tips;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        /// <summary>
        /// Resets and reopens the vehicle link, then runs two transactions on the family's action
        /// ECU. The first passes hex "1101" to GALBERAHexa; the second, after FireCycle, reads and
        /// clears DTCs. failed turns true only when CheckResult, CheckResddtcResult or
        /// CheckResultCTC rejects a result. A failed close or reopen, or a false DeviceStatus,
        /// returns with failed still false. It differs from DoWriterECUData in resetting two named
        /// CAN channels and in showing the clear-DTC message whatever needCheckResult is.
        /// </summary>
        private void DoWriterECUDataForEP11(Family family, out bool failed)
        {
            // Starts as not failed, so every early return that is not a rejected check reports
            // success.
            failed = false;


            GALBERAResult res = VDSCore.MiddleWare.GALBERACloseVehicle();
            if (res.galberaResult == 0)
            {
                // The reset runs only after the close returned zero; the two channel names are
                // passed to HardwareResetOnAllCan as they stand.
                VDSCenter.HardwareResetOnAllCan("GEN_7DF_CANHS614", "GEN_7DF_CANHS311");

                // Pauses between the reset and reopening the vehicle with the same internal model.
                WaitAnySecond(10);

                res = VDSCore.MiddleWare.GALBERAOpenVehicle(VDSCenter.Vehicle.InternalModel, 1);
                if (res.galberaResult == 0)
                {

                    // The finally ends this first transaction even when CheckResult fails and the
                    // method returns from inside the try.
                    try
                    {
                        res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                        if (!MiddleWareHelper.CheckResult(res,family.ActionEcu.Name))
                        {
                            failed = true;
                            return;
                        }

                        // Passing CheckResult is not enough here; the hex string is passed only
                        // when the begin result is also zero.
                        if (res.galberaResult == 0)
                        {
                            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1101",false);
                        }
                    }
                    finally
                    {
                        res = VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    }


                    // FireCycle runs outside any transaction; if DeviceStatus is then false, the
                    // method stops with failed still false.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    // This second transaction has no try/finally, so each early return below ends
                    // it explicitly before leaving.
                    res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                    if (!MiddleWareHelper.CheckResult(res,family.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        failed = true;
                        return;
                    }


                    if (res.galberaResult == 0)
                    {
                        GALBERAReadDTCResult readDtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                        // The read result is tested only when needCheckResult is set; otherwise
                        // DTCs are cleared whatever the read returned.
                        if (needCheckResult)
                        {
                            if (!MiddleWareHelper.CheckResddtcResult(readDtcResult, family.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                failed = true;
                                return;
                            }
                        }

                        res = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");

                        if (needCheckResult)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(res, family.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                failed = true;
                                return;
                            }
                        }

                        // A non-zero clear result shows string 778 but leaves failed false.
                        if (res.galberaResult != 0)
                        {
                            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(778));
                        }
                    }                        

                    // Ends the second transaction on the normal path, including when begin
                    // returned non-zero and the DTC steps were skipped.
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                }
            }
        }



        /// <summary>
        /// Each of these family-specific ends delegates to DoRefreshEndBP11, so they share its
        /// steps and its result.
        /// </summary>
        private bool DoRefreshEndMG3SW(Family family)
        {
            return DoRefreshEndBP11(family);
        }


        private bool DoRefreshEndMG708(Family family)
        {
            return DoRefreshEndBP11(family);
        }

        private bool DoRefreshEndMG709(Family family)
        {
            return DoRefreshEndBP11(family);
        }

        private bool DoRefreshEndMG7L(Family family)
        {
            return DoRefreshEndBP11(family);
        }

        /// <summary>
        /// Closes and reopens the vehicle, runs FireCycle and clears DTCs on the action ECU,
        /// returning true only when every step succeeds. Unlike DoWriterECUData, there is no
        /// hardware reset, no wait and no DTC read. A non-zero clear result shows string 778 in a
        /// modal box and returns false. The TCM family also gets hex "2F013D01" after a successful
        /// clear.
        /// </summary>
        private bool DoRefreshEndBP11(Family family)
        {
             
            GALBERAResult res = VDSCore.MiddleWare.GALBERACloseVehicle();
            if (res.galberaResult != 0)
            {
                return false;
            }

            res = VDSCore.MiddleWare.GALBERAOpenVehicle(VDSCenter.Vehicle.InternalModel, 1);
            if (res.galberaResult != 0)
            {
                return false;
            }

            // Reached only after the close and the reopen both returned zero.
            FireCycle.DoFireCycle();
            if (!VDSCore.DeviceStatus)
            {
                return false;
            }

            // The finally ends the transaction on every exit from the try, including the false
            // returns.
            try
            {
                res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(res, family.ActionEcu.Name))
                {
                    return false;
                }

                res = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                if (res.galberaResult != 0)
                {
                    // The using block disposes the box once showTransparentForm returns.
                    using (MyMessageBox2 msgBox = new MyMessageBox2(VdsString.GetVdsString(778)))
                    {
                        MyFlatForm.showTransparentForm(msgBox);
                    }
                    return false;
                }
                else
                {
                    // Exact, case-sensitive match on the family name; other families skip the
                    // extra hex string.
                    if (family.Name == "TCM")
                    {
                        VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2F013D01", false);
                    }
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            return true;
        }
        /// <summary>
        /// Same opening steps as DoRefreshEndBP11, but the clear-DTC result is never inspected.
        /// Once the transaction begins, the method returns true even if the clear failed.
        /// </summary>
        private bool DoRefreshEnd(Family family)
        {
             
            GALBERAResult res = VDSCore.MiddleWare.GALBERACloseVehicle();
            if (res.galberaResult != 0)
            {
                return false;
            }

            res = VDSCore.MiddleWare.GALBERAOpenVehicle(VDSCenter.Vehicle.InternalModel, 1);
            if (res.galberaResult != 0)
            {
                return false;
            }

            FireCycle.DoFireCycle();
            if (!VDSCore.DeviceStatus)
            {
                return false;
            }

            try
            {
                res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);

                if (!MiddleWareHelper.CheckResult(res, family.ActionEcu.Name))
                {
                    return false;
                }

                res = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }

            return true;
        }

        /// <summary>
        /// Only runs FireCycle; DeviceStatus is not checked and the result is always true.
        /// </summary>
        private bool DoRefreshEndMBBCSM()
        {
            FireCycle.DoFireCycle();
            return true;
        }



        #region Kit IP21 MCE 
        /// <summary>
        /// Clears and then reads DTCs on the HCU of an IP24 vehicle; for any other model or family
        /// it does nothing and returns true. It returns false only when the transaction cannot
        /// begin; a rejected DTC read still returns true. outMsg is empty on every return.
        /// </summary>
        private static bool ClearDtcOfIP24HCU(ECU ecu, out string outMsg)
        {
            outMsg = string.Empty;

            // Both conditions must hold; for example, model IP24 with family "TCM" returns true at
            // once.
            if (VDSCenter.Vehicle.InternalModel != "IP24" || ecu.Family.Name != "HCU")
            {
                return true;
            }

            // The finally ends the transaction whether the method returns false, returns true
            // early or runs to the end.
            try
            {
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(ecu.Family.Name, ecu.Name), ecu.Name))
                {
                    return false;
                }

                // The clear result is not checked; the read that follows reports the DTCs present
                // afterwards.
                VDSCore.MiddleWare.GALBERAClearDTC(ecu.Family.Name, ecu.Name, "test");

                GALBERAReadDTCResult readDTCRes = VDSCore.MiddleWare.GALBERAReadDTC(ecu.Family.Name, ecu.Name);

                if (needCheckResult)
                {
                    if (!MiddleWareHelper.CheckResddtcResult(readDTCRes, ecu.Name))
                    {
                        return true;
                    }
                }

                // Each DTC appends at most one bracketed label, because continue skips the
                // remaining prefix tests. For example, code "P1AF3 12" appends "[P1AF3 ]". The
                // first prefix includes a trailing space, so only codes with a space right after
                // P1AF1 match it.
                StringBuilder releasedDtcCode = new StringBuilder();
                // Null or empty DTC arrays skip the loop entirely.
                if (readDTCRes.vecArrayDTCInfo != null && readDTCRes.vecArrayDTCInfo.Length > 0)
                {
                    bool foundReleasedDtcCode = false;
                    foreach (DTCInfo dtcInfo in readDTCRes.vecArrayDTCInfo)
                    {
                        if (dtcInfo.dtcCode.code.StartsWith("P1AF1 "))
                        {
                            releasedDtcCode.AppendFormat("[{0}]", "P1AF1 ");
                            foundReleasedDtcCode = true;
                            continue;
                        }

                        if (dtcInfo.dtcCode.code.StartsWith("P1AF2"))
                        {
                            releasedDtcCode.AppendFormat("[{0}]", "P1AF2 ");
                            foundReleasedDtcCode = true;
                            continue;
                        }

                        if (dtcInfo.dtcCode.code.StartsWith("P1AF3"))
                        {
                            releasedDtcCode.AppendFormat("[{0}]", "P1AF3 ");
                            foundReleasedDtcCode = true;
                            continue;
                        }

                        if (dtcInfo.dtcCode.code.StartsWith("P1AF4"))
                        {
                            releasedDtcCode.AppendFormat("[{0}]", "P1AF4 ");
                            foundReleasedDtcCode = true;
                            continue;
                        }
                    }
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ecu.Family.Name, ecu.Name);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Same sequence as DoWriterECUDataForEP11, with two differences. The reset uses
        /// HardwareResetOnCan with no channel names. The string 778 message for a non-zero clear
        /// result appears only when needCheckResult is set.
        /// </summary>
        private void DoWriterECUData(Family family, out bool failed)
        {
            failed = false;

            GALBERAResult res = VDSCore.MiddleWare.GALBERACloseVehicle();
            if (res.galberaResult == 0)
            {
                // The reset happens only after the vehicle closed with a zero result.
                VDSCenter.HardwareResetOnCan();

                WaitAnySecond(10);

                res = VDSCore.MiddleWare.GALBERAOpenVehicle(VDSCenter.Vehicle.InternalModel, 1);
                if (res.galberaResult == 0)
                {
                    // The try/finally ends the first transaction even when CheckResult fails and
                    // the method returns early.
                    try
                    {
                        res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                        if (!MiddleWareHelper.CheckResult(res, family.ActionEcu.Name))
                        {
                            failed = true;
                            return;
                        }

                        if (res.galberaResult == 0)
                        {
                            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1101",false);
                        }
                    }
                    finally
                    {
                        res = VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    }


                    // From here on no try/finally guards the transaction, so each failure branch
                    // calls SAICECUEndTransaction itself.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                    if (!MiddleWareHelper.CheckResult(res, family.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        failed = true;
                        return;
                    }
 

                    if (res.galberaResult == 0)
                    {
                        GALBERAReadDTCResult readDtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                        if (needCheckResult&&needCheckResult)
                        {
                            if (!MiddleWareHelper.CheckResddtcResult(readDtcResult, family.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                failed = true;
                                return;
                            }
                        }

                        res = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                        if (needCheckResult)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(res, family.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                failed = true;
                                return;
                            }


                            if (res.galberaResult != 0)
                            {
                                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(778));
                            }
                        }
                    }
 
                    // Reached on every path that did not return early, so the second transaction
                    // ends here.
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                }
            }
        }


        /// <summary>
        /// Runs FireCycle, then one transaction that clears DTCs on the action ECU, without closing
        /// or reopening the vehicle. The return value is false only when the clear succeeds; every
        /// other exit returns true. errorStr is set to string 778 only when the clear result is
        /// non-zero.
        /// </summary>
        private bool DoWriterECUData4IP21MCE(GALBERADownloadStatus sta, Family family, out string errorStr, out bool failed)
        {
            failed = true;

            errorStr = "";
            FireCycle.DoFireCycle();

            // A false DeviceStatus returns true before any transaction begins, so there is nothing
            // to end.
            if (!VDSCore.DeviceStatus)
            {
                return true;
            }


            GALBERAResult res = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
            if (!MiddleWareHelper.CheckResult(res, family.ActionEcu.Name))
            {
                errorStr = "";

                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return true;
            }

            // Passing CheckResult is not enough; a non-zero begin result also ends the transaction
            // and returns true.
            if (res.galberaResult != 0)
            {
                errorStr = "";
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return true;
            }

            res = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
            // When needCheckResult is set, a rejected clear returns true with errorStr still
            // empty.
            if (needCheckResult)
            {
                if (!MiddleWareHelper.CheckResultCTC(res, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return true;
                }
            }


            if (res.galberaResult != 0)
            {
                errorStr = VdsString.GetVdsString(778);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return true;
            }

            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return false;
        }

        /// <summary>
        /// Restarts the StrongLogManager log for extraction. It then either starts FlowMBBCSM in
        /// the background, or reads FK and VIN, runs Flow1 and waits for it. When flow1run ends
        /// positive and CheckFlash reports a forced flash for the selected ECU, FlashResoultForm
        /// decides between returning to startup and reprogramming the chosen family.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // StartLog 1 stops the current log with false and 2 with true; any other value stops
            // nothing before the new log starts.
            if(StartLog==1){
                VDSCore.StrongLogManager.StopLog(false);
            }else if(StartLog==2){
                VDSCore.StrongLogManager.StopLog(true);    
            }
            VDSCore.StrongLogManager.StartLog(LogComponent.FunctionType.startExtract, btnSearch.Text);
            StartLog = 1;

            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            // The MBBCSM branch returns at once without waiting, leaving flow1run at 1.
            if (IsMBBCSMSelected())
            {
                flow1run = 1;
                Thread thread = new Thread(FlowMBBCSM);
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                // GotoInit starts ReadFKAndVIN, which fills the m_strFK used in the CheckFlash
                // test below.
                GotoInit();

                // Zero marks Flow1 as running; the wait loop below ends only when another thread
                // changes flow1run.
                flow1run = 0;
                Thread thread = new Thread(Flow1);
                thread.IsBackground = true;
                thread.Start();
                VDSCore.ListThread.Add(thread);

                // Polls every 100 ms while pumping UI messages, so the window keeps responding
                // while this handler blocks.
                while (flow1run == 0)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);

                }

                ECU ecu = this.GetCurrentECU();
                // The selected row is saved and restored around CheckFlash so the table selection
                // stays the same.
                int index = myTableECU.SelectedIndex;
                // CheckFlash is called only when the ECU, its family, both names, the hardware
                // number and m_strFK are all present; otherwise isForceFlash is false.
                if (ecu != null && ecu.Family != null && ecu.Family.Name != null && ecu.Name != null && ecu.HardwareNumber != null && !string.IsNullOrEmpty(m_strFK))
                {
                    isForceFlash = VDSCenter.Vehicle.CheckFlash(ecu.Family.Name, ecu.Name, ecu.HardwareNumber, m_strFK);
                }
                else
                {
                    isForceFlash = false;
                }
                myTableECU.SelectedIndex = index;

                // A zero or negative flow1run skips the dialog even when a forced flash was found.
                if (isForceFlash && flow1run > 0)
                {
                    //有强制刷写就弹出警告
                    FlashResoultForm form = new FlashResoultForm();
                    form.Data = VDSCenter.Vehicle.CurrentMasterFlashGroup;
                    form.reprogrammingPage = this;
                    // Cancel returns to startup and re-enables the tabs. Any other result selects
                    // the family picked in the form and starts reprogramming through
                    // btnStart_Click.
                    DialogResult result = form.ShowDialog(VDSCore.MainForm);
                    if (result == DialogResult.Cancel)
                    {
                        form.Dispose();
                        GotoStartup();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }
                    else
                    {
                        setSelectedIdex(form.GetSelectFamily);
                        form.Dispose();
                        btnStart_Click(this.btnStart, new EventArgs());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the background thread started by GotoInit. m_hEvent is reset at the start and
        /// set in the finally, so waiters are released even when Readconfig throws. Exceptions go
        /// to the console and VDSCore.Log and are not rethrown. If the throw comes before
        /// assignment, m_strVIN and m_strFK keep their earlier values.
        /// </summary>
        private void ReadFKAndVIN()
        {
            try
            {
                m_hEvent.Reset();
                string fk_str = "";
                string vin_str = "";
                Dictionary<string, string> featureKeyDictionary = new Dictionary<string, string>();
                Dictionary<string, string> vinDictionary = new Dictionary<string, string>();

                ReadConfig rc = ReadConfig.Instance();
                rc.Readconfig(VDSCenter.Vehicle.DisplayModel, out vin_str, out fk_str, out featureKeyDictionary, out vinDictionary);
                m_strVIN = vin_str;
                m_strFK = fk_str;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            finally
            {
                m_hEvent.Set();
            }
        }



        /// <summary>
        /// Rebuilds the startup page on each visibility change once a vehicle with an internal
        /// model is loaded; the check is skipped in the designer.
        /// </summary>
        private void myTableLayoutPanel1_VisibleChanged(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel != null)
            {
                InitStartupPage();
            }
        }

        /// <summary>
        /// Starts ReadFKAndVIN without waiting, so m_strVIN and m_strFK may not be filled yet when
        /// this returns; m_hEvent is set when the read ends.
        /// </summary>
        private void GotoInit()
        {
            Thread thread = new Thread(ReadFKAndVIN);
            thread.IsBackground = true;
            thread.Start();
            VDSCore.ListThread.Add(thread);
             
            m_bInitial = true;
            m_bWaited = false;
        }

        /// <summary>
        /// Enables the import button as soon as any row is selected.
        /// </summary>
        private void myTableECU_RowSelectedRaiser(int seletedRow)
        {
             
            if (DesignMode)
            {
                return;
            }
            
           
            if (!btnImport.Enabled)
            {
                btnImport.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike btnSearch_Click, this sets StartLog to 0 after stopping a log, then starts the
        /// reprogram log with StartLog 1. Status "A" backs up hardware data first (skipped for
        /// MBBCSM) and then calls GotoPageVerify; status "B" goes straight to verification. Any
        /// other status only restarts the log and disables the tabs.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (StartLog == 2)
            {
                VDSCore.StrongLogManager.StopLog(true);
                StartLog = 0;
            }
            else if (StartLog == 1)
            {
                VDSCore.StrongLogManager.StopLog(false);
                StartLog = 0;
            }
            VDSCore.StrongLogManager.StartLog(LogComponent.FunctionType.reprogram, btnStart.Text);
            StartLog = 1;
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            if (m_strStatus.Equals("A"))
            {
                if (!IsMBBCSMSelected())
                {
                    // The bak_ fields are passed to BackupHardwareNumber as they stand.
                    BackupHardwareNumber(bak_ECU_Family, bak_ECU_Name, bak_Hardware,
                        bak_Network, bak_vin, bak_fk);
                }
                GotoPageVerify();
            }
            else if (m_strStatus.Equals("B"))
            {
                GotoPageVerify();
            }
        }
        /// <summary>
        /// Picks an action by comparing the button text with localized strings 24, 268, 836 and
        /// 863, so whichever label is currently set decides what a click does. CompareTo is
        /// culture-sensitive, and a text matching none of them only disables the tabs.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            if (btnImport.Text.CompareTo(VdsString.GetVdsString(24)) == 0)
            {
                // Clears the force-flash flags before going back; with no ECU selected, it returns
                // to startup and re-enables the tabs.
                isForceFlash = false;
                haveExtractT5 = false;
                haveBeginFlash = false;
                if (this.GetCurrentECU() == null)
                {
                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                }
                else
                {
                    GotoPage1();
                }
            }
            else if (btnImport.Text.CompareTo(VdsString.GetVdsString(268)) == 0)
            {
                // doRefreshECU runs in the background and is registered in VDSCore.ListThread; the
                // handler returns without waiting for it.
                GotoReprogramming();
                Thread thread = new Thread(doRefreshECU);
                thread.IsBackground = true;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
            else if (btnImport.Text.CompareTo(VdsString.GetVdsString(836)) == 0)//force flash
            {
                // Requires isForceFlash, a positive flow1run, and a master flash group whose two
                // ECU members are both set; otherwise the page returns to startup.
                if (isForceFlash && flow1run > 0 && VDSCenter.Vehicle.CurrentMasterFlashGroup!=null &&VDSCenter.Vehicle.CurrentMasterFlashGroup.MasterFlashGroupECU!=null&& VDSCenter.Vehicle.CurrentMasterFlashGroup.CurrentFlashGroupECU!=null)
                {
                    // Marks the group as begun and the current ECU as flashed before the form
                    // displays the group.
                    VDSCenter.Vehicle.CurrentMasterFlashGroup.haveBeginFlash = true;
                    VDSCenter.Vehicle.CurrentMasterFlashGroup.CurrentFlashGroupECU.flashed = true;
                    FlashResoultForm form = new FlashResoultForm();
                    form.Data = VDSCenter.Vehicle.CurrentMasterFlashGroup;
                    form.reprogrammingPage = this;
                    // Handles Cancel and other results as btnSearch_Click does, but the dialog is
                    // owned by this control's form.
                    DialogResult result = form.ShowDialog(this.FindForm());
                    if (result == DialogResult.Cancel)
                    {
                        form.Dispose();
                        GotoStartup();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }
                    else
                    {
                        setSelectedIdex(form.GetSelectFamily);
                        form.Dispose();
                        btnStart_Click(this.btnStart, new EventArgs());
                        return;
                    }
                }
                else
                {
                    GotoStartup();
                    TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    return;
                }
            }
            else if (btnImport.Text.CompareTo(VdsString.GetVdsString(863)) == 0)
            {
                isForceFlash = false;
                haveExtractT5 = false;
                haveBeginFlash = false;
                if (StartLog == 1)
                {
                    VDSCore.StrongLogManager.StopLog(false);
                }
                else if(StartLog==2)
                {
                    VDSCore.StrongLogManager.StopLog(true);
                }
                // The log restarts for the import with the same StartLog rules as btnSearch_Click.
                VDSCore.StrongLogManager.StartLog(LogComponent.FunctionType.importfile, btnImport.Text);
                StartLog = 1;
                // EXTractFile runs once, on a background thread.
                Thread extractThread = new Thread(EXTractFile);
                extractThread.IsBackground = true;
                // Start followed by Join blocks the UI thread, so the window pumps no messages
                // while EXTractFile runs.
                extractThread.Start();
                // ImportFile1 starts only after the EXTractFile thread has finished.
                extractThread.Join();
                ImportFile1();
            }
        }

        /// <summary>
        /// Asks for an import file through ImportMessageBox and compares the VIN it reports with
        /// the vehicle VIN. Only on an exact match does it decrypt the file, parse the Accredit XML
        /// and pass FeatureKey with the display model to FeatureKeyToConfiguration. A mismatch
        /// shows string 888 with both VINs; a failed decryption shows string 201 and stops.
        /// </summary>
        private void ImportFile()
        {
            ValueBox result = new ValueBox();
            string tempFullFileName;
            string vin = VDSCenter.Vehicle.VIN;
            string fileVIN = "";
            string hmoLabel = VDSCenter.Vehicle.DisplayModel;

            using (ImportMessageBox box = new ImportMessageBox(result))
            {
                MyFlatForm.showTransparentForm(box);

                fileVIN = box.fileVIN;
                tempFullFileName = box.tempFullFileName;
            }
            // The unboxing cast requires result.Value to hold a bool.
            if ((bool)result.Value)
            {
                string message = " " + VdsString.GetVdsString(886) + "：" + fileVIN + "\r\n" + VdsString.GetVdsString(887) + "：" + vin;

                // Ordinal, case-sensitive comparison; a file VIN that differs only in letter case
                // goes to the mismatch branch.
                if (fileVIN == vin)
                {
                    string s = string.Empty;
                    string encFile = tempFullFileName;
                    // The decrypted XML is written to temp.xml in the working directory and
                    // deleted after loading.
                    string decFile = "temp.xml";
                    string privateKey = Dataset.GetKey("Private");

                    // Any non-zero return from RSADecrypt is handled as a failure.
                    if (CRSAEncrypt.RSADecrypt(encFile, decFile, privateKey) != 0)
                    {
                        System.Windows.Forms.MessageBox.Show(VdsString.GetVdsString(201));
                        return;
                    }

                    XmlTextReader reader = new XmlTextReader(decFile);
                    // With no resolver, the reader and the document do not fetch external DTDs or
                    // entities while loading.
                    reader.XmlResolver = null;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(reader);
                    // The reader is closed before File.Delete so the file is no longer held open.
                    reader.Close();

                    File.Delete(decFile);

                    string DealerName = string.Empty;
                    string FeatureKey = string.Empty;
                    string VIN = string.Empty;
                    string AddDate = string.Empty;
                    string Remark = string.Empty;
                    DealerName = doc.SelectSingleNode("/Accredit/DealerName").InnerText;
                    FeatureKey = doc.SelectSingleNode("/Accredit/FeatureKey").InnerText;
                    VIN = doc.SelectSingleNode("/Accredit/VIN").InnerText;
                    AddDate = doc.SelectSingleNode("/Accredit/AddDate").InnerText;
                    Remark = doc.SelectSingleNode("/Accredit/Remark").InnerText;

                    XmlNodeList configNodes = doc.SelectNodes("/Accredit/Configuration");

                    ConfigurationPublic.FeatureKeyToConfiguration(FeatureKey, hmoLabel); 
                }
                else
                {
                    // The message lists the file VIN and the vehicle VIN, each after a localized
                    // label.
                    using (MyMessageBox2 msgBox = new MyMessageBox2(VdsString.GetVdsString(888) + ":\r\n" + message))
                    {
                        MyFlatForm.showTransparentForm(msgBox);
                    }
                }
            }
        }

        /// <summary>
        /// Public so it can be used as a thread start. extnum is set to 1 only after
        /// Extract("ELC.T5") returns normally.
        /// </summary>
        public void EXTractFile()
        {
            Extract("ELC.T5");
            extnum = 1;
        }
    }
}
