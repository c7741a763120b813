/*
 * Drives one ECU reprogramming run from the reprogramming page and the follow-up steps that some
 * vehicle models need after it. doRefreshECU picks the refresh settings for the current ECU and
 * clears fault codes first. It then starts the download unless configuration says to skip it, and
 * polls the download status every few seconds while updating the progress bar and labels. When the
 * status reports completion, it runs a follow-up chosen by vehicle model and ECU family, and ends
 * on a finish page or a failure page. doWriterHcuData and DoWriterECUData_New are two of those
 * follow-ups; each runs inside one middleware transaction on the family's action ECU.
 */
using Reprogramming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Tips;
using VDS.Utils;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        #region Init

        /// <summary>
        /// Runs one reprogramming of the current ECU. The outcome is carried in runFailed. It leads
        /// to Go27Fmain on failure, or to a model-specific finish page on success. Without
        /// skipFlash, it blocks in a polling loop until the download reports an error or a
        /// proportion above 100, or until a status check fails.
        /// </summary>
        private void doRefreshECU()
        {
            // Holds one entry, keyed "AssemblyNumber", whose value is the page's
            // log_AssemblyNumber field.
            Dictionary<string,string> log_AssemblyNumber_DataList = new Dictionary<string, string>();
            log_AssemblyNumber_DataList.Add("AssemblyNumber", log_AssemblyNumber);
            // When the SKIPFlash setting is true, the download and its follow-up steps are
            // skipped. The run then goes straight to the success path below, because runFailed stays
            // false.
            bool skipFlash=false;
            try
            {
                 // Convert.ToBoolean accepts "true" or "false" in any letter case, and turns a
                 // null value into false. Any other text throws, and the catch below maps that to
                 // false, so a missing or malformed setting never skips the flash.
                 skipFlash = Convert.ToBoolean(ReadNULLconfig.Instance().GetConfig("skip", "SKIPFlash"));
            }
            catch
            {
                skipFlash = false;
            }

            // runFailed is set on any error and sends the user to the failure path after the
            // loop.
            bool runFailed = false;
            // The main form stays disabled until the end of this method. The early return when the
            // device drops out re-enables it before returning.
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            // ecu is used for the rest of the run: for its name, family, hardware number and the
            // refresh settings stored on its family.
            ECU ecu = this.GetCurrentECU();

            // Records the ECU and family names in the strong log before anything is sent to the
            // vehicle.
            ECUInfo eCU = new ECUInfo(ecu.Name, ecu.Family.Name);

            VDSCore.StrongLogManager.AppendData(eCU);
            // Builds the raw-data path for this run as
            // OverallDirectory\<model>_<VIN>_<timestamp>_Download_Slice.log. The yyyyMMddHHmmss
            // part becomes a 14-digit local time, so each run gets its own file name.
            string downloadfilepath = VDSCore.OverallDirectory + string.Format(@"\{0}", DateTime.Now.ToString(VDSCenter.Vehicle.InternalModel
                + "_" + VDSCenter.Vehicle.VIN + "_yyyyMMddHHmmss") + "_Download_Slice.log");
            // Starts from the family's current refresh settings. The scan below replaces them when
            // a candidate in the ECURefreshInfos list matches this ECU.
            ECURefreshInfo refreshInfo = ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfo;

            // The scan is skipped for a null or empty list, and the family's existing
            // ECURefreshInfo is used as it stands.
            if (((Family)ecu.Family).ProgrammingInfo.ECURefreshInfos != null && ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfos.Count > 0)
            {
                // A name match is recorded but the scan goes on, so a later name match overrides
                // it. A hardware-number match is recorded and ends the scan. Example: [A matches
                // name, B matches hardware] gives B; [B matches hardware, A matches name] also
                // gives B; [A, C both match name only] gives C.
                foreach (var candidate in ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfos)
                {
                    if (candidate.ECUName == ecu.Name)
                    {
                        ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfo = candidate;
                        refreshInfo = candidate;
                    }
                    if (candidate.HardwareNumbers != null && candidate.HardwareNumbers.Contains(ecu.HardwareNumber))
                    {
                        ((Family)ecu.Family).ProgrammingInfo.ECURefreshInfo = candidate;
                        refreshInfo = candidate;
                        break;
                    }
                }
            }
     


            string error = null;
            // Fault codes are cleared before any download. On failure the out parameter carries
            // the text shown to the user, and no download is started.
            if (!ClearDtcOfIP24HCU(ecu, out error))
            {
                runFailed = true;
                // With runFailed set, control skips the download branch entirely and goes to the
                // button re-enable and the failure path after it.
                VDSCore.ShowVDSMessageBox(error);
            }
            else
            {

            // The download configuration uses the refresh entry's FakeFamily and FakeECU rather
            // than the ECU's own names. The file paths and VIN come from page fields set before
            // this method runs.
            GALBERADownloadConf userConfig = new GALBERADownloadConf();
            userConfig.strFamily = refreshInfo.FakeFamily;
                // An 8-character part number gets "01" appended. For example, "12345678" becomes
                // "1234567801". Because PartNumber itself is reassigned, a second run in the same
                // page does not append again, since the value is now 10 characters.
                if (PartNumber.Length == 8)
                {
                    PartNumber = PartNumber + "01";
                }
            userConfig.strPartNumber = PartNumber;
            userConfig.strRawdataFilePath = downloadfilepath;
            userConfig.strVariant = refreshInfo.FakeECU;
            userConfig.strFilePath = m_strFilePaths;
            userConfig.strVIN = m_strVIN;

            string tra = "FFFFFFFF";
            string req = "FFFFFFFF";
            // Writes the raw-data file path to the strong log together with the two fixed strings.
            // This happens before the skipFlash test, so the log entry exists even when no
            // download runs.
            VDSCore.StrongLogManager.AppendRawData(tra, req, new string[] { userConfig.strRawdataFilePath });
            // When skipFlash is true, nothing below runs. runFailed is still false, so the method
            // goes straight to the success path, including deleting the .dat file and showing the
            // finish page.
            if (!skipFlash) {
                // The middleware is handed the configuration first. The ReprogramManager is then
                // initialised with the same configuration before StartDownload, and both steps
                // must come before the first GetDownloadStatus call.
                VDSCore.MiddleWare.SAICDSECUDownload2(userConfig);
                ReprogramManager man = new ReprogramManager();
                // 初始化Reprogramming的下载
                man.Initialize(VDSCenter.Vehicle.InternalModel,userConfig);
                // 下载
                man.StartDownload();


                string msg = "";
                // The loop ends in one of three ways: a failed status check (break), completion
                // handled below (break), or a nonzero error code that sets runFailed. Statuses
                // with proportion 0 to 100 keep it running with no time limit.
                while (!runFailed)
                {
                    // Each pass waits three seconds before asking for status, so the first reading
                    // comes about three seconds after StartDownload. With the 100 ms pauses below,
                    // each pass takes about 3.1 s.
                    Thread.Sleep(3000);
                    // 查询下载状态
                    DownloadStatusOutput status = new DownloadStatusOutput();
                    man.GetDownloadStatus(ref status);
                    // The manager's status is converted into the middleware's status type. That
                    // converted value is what MiddleWareHelper checks and what the BP13 HCU, BCU
                    // and MCU follow-ups read their odometer and number fields from.
                    GALBERADownloadStatus sta = ConvertToGALBERADonwloadStatus(status);
                    // When the helper rejects the status, the transaction on the family's action
                    // ECU is ended. The loop then stops at once without touching the progress
                    // display.
                    if (!MiddleWareHelper.CheckGALBERADownloadStatus(sta, refreshInfo.ECUName))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(ecu.Family.Name, ((Family)ecu.Family).ActionEcu.Name);
                        runFailed = true;
                        break;
                    }
                    else
                    {
                        if (sta.errorCode == 0)
                        {
                            // The bar and the percent label are capped at 100, so a final
                            // proportion of, say, 101 shows as 100%, while the branches below
                            // still test the raw value.
                            int progress = (sta.propotion > 100) ? 100 : sta.propotion;
                            ThreadSafetyUIHelper.SetProgressBarValue(this.progressBar1, progress);
                            ThreadSafetyUIHelper.ChangeControlText(this.labelPercent, progress.ToString() + "%");
                            // Processes queued window messages so the bar and labels can repaint
                            // while this method keeps the thread inside the loop.
                            Application.DoEvents();

                            // Proportion 0 shows text 323, and 1 to 100 shows text 325. Both go
                            // back to polling. A negative proportion with error code 0 matches
                            // none of the three branches and also polls again.
                            if (sta.propotion == 0)
                            {
                                ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VDS.Dico.VdsString.GetVdsString(323) + "......");

                                Thread.Sleep(100);
                                continue;
                            }
                            else if (sta.propotion > 0 && sta.propotion <= 100)
                            {

                                ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VDS.Dico.VdsString.GetVdsString(325) + "......");
                                Thread.Sleep(100);
                                continue;
                            }
                            else if (sta.propotion > 100)
                            {
                                // Sets the proportion to 100 on sta before sta is handed to the
                                // BP13 and IP21MCE follow-ups below.
                                sta.propotion = 100;

                                try
                                {
                                    ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VDS.Dico.VdsString.GetVdsString(326) + "......");
                                    Thread.Sleep(100);
                                    // Shows text 332 through MyFlatForm.showTransparentForm. The
                                    // using block disposes the box once that call returns, and
                                    // only then does the follow-up begin.
                                    using (MyMessageBox2 myMessageBox = new MyMessageBox2(VDS.Dico.VdsString.GetVdsString(332)))
                                    {
                                        MyFlatForm.showTransparentForm(myMessageBox);
                                    }

                                    // With no vehicle selected, no follow-up runs and runFailed
                                    // stays false, so the run is treated as a success.
                                    if (VDSCenter.Vehicle != null)
                                    {
                                        // Receives the vehicle's family object for the follow-up.
                                        // It stays null when no case below matches.
                                        Family family = null;
                                        // Picks the follow-up for the vehicle model and, for some
                                        // models, the ECU family. Each case runs only when the
                                        // vehicle holds a family with the same name as the
                                        // reprogrammed ECU's. Families not listed under a model
                                        // get no follow-up, and runFailed stays false.
                                        switch (VDSCenter.Vehicle.InternalModel)
                                        {
                                            #region 车型

                                            case "MG3SW":
                                                // The family is looked up by the ECU's family name
                                                // through the vehicle indexer. The follow-up runs
                                                // only if the lookup returns a family whose Name
                                                // equals that same name.
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    // The DoRefreshEnd variants return true on success,
                                                    // so their result is negated into runFailed. The DoWriter
                                                    // variants report failure through their out
                                                    // parameter.
                                                    runFailed = !DoRefreshEndMG3SW(family);
                                                }
                                                break;
                                            case "MG708":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEndMG708(family);
                                                }
                                                break;
                                            case "MG709":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEndMG709(family);

                                                }
                                                break;
                                            case "MG7L":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEndMG7L(family);
                                                }
                                                break;
                                            case "BP11":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEndBP11(family);
                                                }
                                                break;
                                            case "BP13":
                                                // BP13 runs a follow-up for the TCU, HCU, EMS, BCU
                                                // and MCU families only. A BP13 ECU in any other
                                                // family gets none.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "TCU":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                    case "HCU":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            // The HCU follow-up also takes the download status,
                                                            // because it builds an identification write from the
                                                            // status's odometer and number fields.
                                                            doWriterHcuData(sta, family, out runFailed);
                                                        }
                                                        break;
                                                    case "EMS":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                    case "BCU":
                                                    case "MCU":
                                                        // For a BCU or MCU download, the follow-up runs on
                                                        // the vehicle's HCU family, not on the family that
                                                        // was flashed. Here the test only requires that HCU
                                                        // family to exist and have a non-null Name.
                                                        if (VDSCenter.Vehicle["HCU"] != null && VDSCenter.Vehicle["HCU"].Name != null)
                                                        {
                                                            family = VDSCenter.Vehicle["HCU"];
                                                            DoWriterECUData_New(sta, family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;
                                            case "BP12":
                                                // BP12 runs the shared DoWriterECUData follow-up for
                                                // EMS, BCM and TCU. Other families get none.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "EMS":
                                                    case "BCM":
                                                    case "TCU":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;
                                            case "ZP11":
                                                // ZP11 runs the same shared follow-up, here for EMS,
                                                // BCM, TCM and IPK.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "EMS":
                                                    case "BCM":
                                                    case "TCM":
                                                    case "IPK":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;
                                            case "AP12":
                                                // AP12 and AP11 below both use the shared follow-up
                                                // for EMS, BCM and TCM.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "EMS":
                                                    case "BCM":
                                                    case "TCM":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;
                                            case "AP11":
                                                switch (ecu.Family.Name)
                                                {
                                                    case "EMS":
                                                    case "BCM":
                                                    case "TCM":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;

                                            // AS21 and several later models use DoRefreshEnd,
                                            // which takes only the family and reports success
                                            // through its return value.
                                            case "AS21":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }

                                                break;

                                            case "EP11":
                                                // EP11 uses its own writer for the nine listed
                                                // families. The blank lines between labels do not
                                                // split them, so all nine share the one body.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "VCU":
                                                    case "BCM":
                                                    case "BMS":

                                                    case "EPS":
                                                    case "ETC":

                                                    case "IPK":

                                                    case "MCU":
                                                    case "PMU":

                                                    case "GW":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUDataForEP11(family, out runFailed);
                                                        }
                                                        break;
                                                }

                                                break;

                                            // IP21 and IP22 share one case. Any family name that
                                            // resolves on the vehicle runs the shared follow-up.
                                            case "IP21":
                                            case "IP22":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    DoWriterECUData(family, out runFailed);
                                                }
                                                break;
                                            case "IP21MCE":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    // The return value is assigned to runFailed after the call,
                                                    // so it replaces whatever the out parameter set.
                                                    runFailed = DoWriterECUData4IP21MCE(sta, family, out msg, out runFailed);
                                                }
                                                break;
                                            case "IP22EUD":
                                            case "IP24":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }
                                                break;
                                            case "IP2X_TT":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }
                                                break;
                                            case "IP2XMY13":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    DoWriterECUData(family, out runFailed);
                                                }
                                                break;
                                            case "IS12_18T":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    DoWriterECUData(family, out runFailed);
                                                }
                                                break;
                                            case "ZP11MY13":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }
                                                break;
                                            case "AP13_NSE":
                                            case "AP13_SGE":

                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }
                                                break;
                                            case "IP22EU":
                                                // Family names are matched exactly, including the
                                                // space in "ESCL ECU". A family named differently in
                                                // case or spacing gets no follow-up.
                                                switch (ecu.Family.Name)
                                                {
                                                    case "ECM":
                                                    case "BCM":
                                                    case "ESCL ECU":
                                                        if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                        {
                                                            family = VDSCenter.Vehicle[ecu.Family.Name];
                                                            DoWriterECUData(family, out runFailed);
                                                        }
                                                        break;
                                                }
                                                break;
                                            case "ZP11EU":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    DoWriterECUData(family, out runFailed);
                                                }
                                                break;
                                            case "IP2XM2":
                                                if (VDSCenter.Vehicle[ecu.Family.Name] != null && VDSCenter.Vehicle[ecu.Family.Name].Name == ecu.Family.Name)
                                                {
                                                    family = VDSCenter.Vehicle[ecu.Family.Name];
                                                    runFailed = !DoRefreshEnd(family);
                                                }
                                                break;
                                                #endregion
                                        }

                                        // A lost device after the follow-up ends the method here.
                                        // This skips the Exit and Import button re-enable and both
                                        // result paths, so no finish page is shown and the .dat
                                        // file is kept.
                                        if (!VDSCore.DeviceStatus)
                                        {
                                            TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                                            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                                            return;
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Exceptions in the follow-up are shown and mark the run
                                    // failed, and the loop still exits through the break.
                                    MessageBox.Show(exception.Message);
                                    runFailed = true;
                                }

                                // Completion always ends polling, whatever the follow-up reported.
                                // runFailed as left by the follow-up or the catch then selects the
                                // result path.
                                break;

                            }


                        }
                        else
                        {
                            // A nonzero error code marks the run failed. The loop stops on its
                            // next test of runFailed, and the code and description are kept in msg.
                            ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VDS.Dico.VdsString.GetVdsString(324) + "。Error Code = " + sta.errorCode + ". " + sta.description);
                            // The pause happens before runFailed is set. The while test then ends
                            // the loop on its next check, without another three-second wait.
                            Thread.Sleep(100);
                            runFailed = true;
                            msg = "Error : " + sta.errorCode + ", " + sta.description;

                        }
                    }

                }
            }
            }

            // Exit and Import are re-enabled on every route that reaches this point: failed clear,
            // skipped flash, or any end of polling.
            ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
            ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
            Thread.Sleep(100);
            if (runFailed)
            {
                Thread.Sleep(100);
                // Failure goes to Go27Fmain first and then restores the program-and-code tab
                // logic, in that order.
                Go27Fmain();
                TabLogicJumpHelper.UILogicOfProgramAndCode(true);  
            }
            else
            {
                // In status "B", the result is posted before anything else on the success path. A
                // nonzero out value sends the user to the startup page and returns, so the .dat
                // file is kept and no finish page or tip is shown.
                if ("B" == m_strStatus)
                {
                    int i=0;
                    PostStatusB(ecu.Family.Name, ecu.Name, out i);
                    if (i != 0)
                    {
                        GotoStartup();
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                        return;
                    }
                }

                // Deletes the per-run file reprogramming_<family>_<ECU name>_<VIN>.dat on success.
                // For example, family EMS, ECU X and VIN V give reprogramming_EMS_X_V.dat. The
                // name is appended straight onto VdsExeDirectory, so that value must end with a
                // path separator.
                string filename = VDSCore.VdsExeDirectory + "reprogramming_" + ecu.Family.Name + "_" + ecu.Name
                                  + "_" + this.m_strVIN + ".dat";
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                // Only EMS on MG7L, MG708, MG709, BP11 or BP12 gets a model-specific finish page.
                // Every other model and family pair, including other families on those models,
                // goes to GotoFinish.
                if (VDSCenter.Vehicle.InternalModel == "MG7L" && ecu.Family.Name == "EMS")
                {
                    GotoMG7LEMSFinish();
                }
                else if (VDSCenter.Vehicle.InternalModel == "MG708" && ecu.Family.Name == "EMS")
                {
                    GotoMG708EMSFinish();
                }
                else if (VDSCenter.Vehicle.InternalModel == "MG709" && ecu.Family.Name == "EMS")
                {
                    GotoMG709EMSFinish();
                }
                else if (VDSCenter.Vehicle.InternalModel == "BP11" && ecu.Family.Name == "EMS")
                {
                    GotoBP11EMSFinish();
                }
                else if (VDSCenter.Vehicle.InternalModel == "BP12" && ecu.Family.Name == "EMS")
                {
                    GotoBP12EMSFinish();
                }
                else
                {
                    GotoFinish();
                }
                // An empty Tip shows nothing. Otherwise the Tip text is used as a key into the
                // string table and the looked-up text is shown after the finish page.
                if (refreshInfo.Tip != "")
                {
                    VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(refreshInfo.Tip));
                }
            }
            // Every route that reaches the end, success or failure, re-enables the main form
            // disabled at the start.
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
        }



     
        /// <summary>
        /// Runs the HCU follow-up after a download: a fire cycle, then begin transaction, security
        /// access, an identification write built from the download status, then read, clear and
        /// read fault codes. failed is set on failed checks and exceptions. Some nonzero middleware results
        /// show a message and return with failed left false.
        /// </summary>
        private void doWriterHcuData(global::GALBERADownloadStatus sta, Family family, out bool failed)
        {
            // Set first so that every early return, including the lost-device one, leaves a
            // defined value.
            failed = false;

            try
            {
                // The fire cycle runs before the transaction is opened. If the device is lost
                // after it, the method returns with failed still false, and no transaction was
                // begun.
                FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus) return;


                string odometer = sta.odo;
                string hardSerialNumber = sta.serialnumber;
                string hardVersionNumber = sta.softnumber;
                // The hex request starts with "2EF110" followed by the status's software number,
                // serial number and odometer, then twelve F characters. Only the first 38
                // characters are sent below.
                string selCheckByte = "2EF110" + hardVersionNumber + hardSerialNumber + odometer + "FFFFFFFFFFFF";
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                // A rejected begin-transaction result still has its transaction ended before
                // returning with failed set.
                if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    failed = true;
                    return;
                }
                if (result.galberaResult != 0)
                {
                    VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(233));
                    return;
                }
                else
                {

                    // The security properties are stored on the action ECU and then used by
                    // SetSeedKey. Security access must succeed before the hex write, or the method
                    // ends the transaction and reports failure.
                    SecurityProperty prop = new SecurityProperty();
                    prop.Name = "HCUSeedKey";
                    prop.Logic = true;
                    prop.SeedLength = 4;
                    prop.SendKey = "2702";
                    prop.ReqSeed = "2701";
                    prop.AlgorithmNum = 29;
                    family.ActionEcu.SetSecurityProperty(prop);
                    if (!family.ActionEcu.SetSeedKey(prop))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    // The request is uppercased and cut to 38 characters. For example, if the
                    // three status fields total 20 characters, the request is 6 + 20 + 12 = 38 and
                    // is sent whole. If they total 26 characters, the last 6 F characters are
                    // dropped. A request shorter than 38 makes Substring throw, and the catch then
                    // sets failed.
                    GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, selCheckByte.ToUpper().Substring(0, 38), false);
                    if (!MiddleWareHelper.CheckHexaResult(resultHexa, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    // A nonzero write result shows text 786 and ends the transaction, but leaves
                    // failed false, so the page still takes the success path.
                    if (resultHexa.galberaResult != 0)
                    {
                        VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(786));
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }

                    GALBERAReadDTCResult resultReadDtc = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    // needCheckResult controls only the helper checks. When it is false, the read
                    // results are never examined, and the method goes on to the clear.
                    if (needCheckResult && !MiddleWareHelper.CheckResddtcResult(resultReadDtc, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }

                    //清除校验后产生的信息
                    GALBERAResult resultClearDtc = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                    if (needCheckResult && !MiddleWareHelper.CheckResultCTC(resultClearDtc, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    //清除dtc的操作,清除一次就足够了

                    if (resultClearDtc.galberaResult != 0)
                    {
                        VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(778));
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    // Reads again after the clear, so the check compares against the state after
                    // clearing. With needCheckResult false, this read's result is ignored.
                    resultReadDtc = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    if (needCheckResult && !MiddleWareHelper.CheckResddtcResult(resultReadDtc, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }


                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and set failed, and the transaction is still
                // ended below.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                failed = true;
            }

            // Reached after the final read or after an exception. The early returns inside the try
            // end the transaction themselves, or never began one.
            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        }
        /// <summary>
        /// Blocks the current thread for the given number of whole seconds, one second per pass.
        /// Zero or a negative count returns at once.
        /// </summary>
        private void WaitAnySecond(int second)
        {
            for (int i = 0; i < second; i++)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Runs the same fire cycle, transaction and security access as doWriterHcuData on the
        /// family it is given. BCU and MCU downloads on BP13 pass the HCU family here. It sends no
        /// identification write, and the result of its first fault-code read is not checked.
        /// </summary>
        private void DoWriterECUData_New(global::GALBERADownloadStatus sta, Family family, out bool failed)
        {
            failed = false;

            try
            {
                FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus) return;


                string odometer = sta.odo;
                string hardSerialNumber = sta.serialnumber;
                string hardVersionNumber = sta.softnumber;
                // The identification request is built here the same way as in doWriterHcuData, but
                // no call below sends it.
                string selCheckByte = "2EF110" + hardVersionNumber + hardSerialNumber + odometer + "FFFFFFFFFFFF";
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    failed = true;
                    return;
                }
                // As in doWriterHcuData, a nonzero begin result shows text 233 and returns with
                // failed false.
                if (result.galberaResult != 0)
                {
                    VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(233));
                    return;
                }
                else
                {

                    SecurityProperty prop = new SecurityProperty();
                    prop.Name = "HCUSeedKey";
                    prop.Logic = true;
                    prop.SeedLength = 4;
                    prop.SendKey = "2702";
                    prop.ReqSeed = "2701";
                    prop.AlgorithmNum = 29;
                    family.ActionEcu.SetSecurityProperty(prop);
                    if (!family.ActionEcu.SetSeedKey(prop))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }

                    // The read and the clear happen back to back. Only the clear's result is
                    // checked before the second read.
                    GALBERAReadDTCResult resultReadDtc = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    GALBERAResult resultClearDtc = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "test");
                    if (needCheckResult && !MiddleWareHelper.CheckResultCTC(resultClearDtc, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    //清除dtc的操作,清除一次就足够了

                    if (resultClearDtc.galberaResult != 0)
                    {
                        VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(778));
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }
                    // The read after the clear is the only fault-code read whose result can mark
                    // this follow-up failed, and only when needCheckResult is true.
                    resultReadDtc = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    if (needCheckResult && !MiddleWareHelper.CheckResddtcResult(resultReadDtc, family.ActionEcu.Name))
                    {
                        failed = true;
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return;
                    }


                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                failed = true;
            }

            // Ends the transaction after the final read or after an exception, matching
            // doWriterHcuData.
            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        }

        #endregion

    }
}
