/*
 * Reflashes one ECU and reports progress on this page's bar and labels, returning a flag once the
 * polling loop ends. It first picks refresh settings for the ECU from its family's list and stores
 * the choice back on the family. It then fills a download configuration, logs the raw-data path,
 * hands the configuration to the middleware and to a new ReprogramManager, and starts the
 * download. A loop polls status every few seconds, maps the percentage onto half of the bar
 * starting at startPos, and stops on a failed status check, a non-zero error code or a percentage
 * above 100.
 */
using Reprogramming;
using System;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        private bool RefreshMBBCSM(ECU ecuCurrent, string downloadfilepath, int startPos, string partNumber, string filePaths, string configFile)
        {
            bool result = false;
            // The family's current refresh settings stay in use when the list is null, empty or
            // has no match.
            ECURefreshInfo eCURefreshInfo = ((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfo;
            if ((((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos != null) && (((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos.Count > 0))
            {
                foreach (ECURefreshInfo item in ((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos)
                {
                    // A name match is taken but the scan goes on, so a later name match or any
                    // hardware-number match replaces it.
                    if (item.ECUName == ecuCurrent.Name)
                    {
                        ((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfo = item;
                        eCURefreshInfo = item;
                    }
                    // A hardware-number match wins outright and ends the scan.
                    if (item.HardwareNumbers != null && item.HardwareNumbers.Count > 0 && item.HardwareNumbers.Contains(ecuCurrent.HardwareNumber))
                    {
                        ((Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfo = item;
                        eCURefreshInfo = item;
                        break;
                    }
                }
            }
            global::GALBERADownloadConf conf = new global::GALBERADownloadConf();
            conf.strFamily = eCURefreshInfo.FakeFamily;
            // An eight-character part number is padded to ten by appending "01"; other lengths
            // pass unchanged.
            if (partNumber.Length == 8)
            {
                partNumber += "01";
            }
            conf.strPartNumber = partNumber;
            conf.strRawdataFilePath = downloadfilepath;

            conf.strVariant = eCURefreshInfo.FakeECU;
            conf.strFilePath = filePaths;
            conf.strVIN = this.m_strVIN;
            string vin = "FFFFFFFF";
            string vehicleName = "FFFFFFFF";
            VDS.Utils.VDSCore.StrongLogManager.AppendRawData(vin, vehicleName, new[] { conf.strRawdataFilePath }); ;
            VDS.Utils.VDSCore.MiddleWare.SAICDSECUDownload2(conf);
            ReprogramManager reprogramManager = new ReprogramManager();
            reprogramManager.Initialize(VDSCenter.Vehicle.InternalModel, conf);
            reprogramManager.StartDownload();
            // Only the failure branches below set result to true; a percentage above 100 leaves
            // the loop with result still false.
            while (!result)
            {
                System.Threading.Thread.Sleep(3000);
                DownloadStatusOutput downloadStaus = default(DownloadStatusOutput);
                reprogramManager.GetDownloadStatus(ref downloadStaus);
                GALBERADownloadStatus SAICDStatus = ConvertToGALBERADonwloadStatus(downloadStaus);
                // When the status check fails, the ECU transaction is closed before leaving with
                // result true.
                if (!MiddleWareHelper.CheckGALBERADownloadStatus(SAICDStatus, eCURefreshInfo.ECUName))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(ecuCurrent.Family.Name, ((Family)ecuCurrent.Family).ActionEcu.Name);
                    result = true;
                    break;
                }
                if (SAICDStatus.errorCode == 0)
                {
                    // The percentage is capped at 100, halved and offset by startPos, then capped
                    // again: a reported 60 with startPos 50 gives 60 / 2 + 50 = 80, and with
                    // startPos 0 it gives 30.
                    int propotion = (SAICDStatus.propotion > 100) ? 100 : SAICDStatus.propotion;
                    propotion = propotion / 2 + startPos;
                    if (propotion > 100)
                    {
                        propotion = 100;
                    }
                    ThreadSafetyUIHelper.SetProgressBarValue(this.progressBar1, propotion);
                    ThreadSafetyUIHelper.ChangeControlText(this.labelPercent, propotion.ToString() + "%");
                    // Pumps pending window messages so the updated bar and labels can repaint
                    // during this blocking loop.
                    Application.DoEvents();
                    if (SAICDStatus.propotion == 0)
                    {
                        // The waiting text is shown only when the progress starts at the left edge
                        // of the bar.
                        if (startPos == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VdsString.GetVdsString(323u) + "......");
                        }
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        if (SAICDStatus.propotion > 0 && SAICDStatus.propotion <= 100)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VdsString.GetVdsString(325u) + "......");
                            System.Threading.Thread.Sleep(100);
                            continue;
                        }
                        else
                        {
                            // Reached only for a negative percentage, which keeps polling without
                            // updating the text.
                            if (SAICDStatus.propotion <= 100)
                            {
                                continue;
                            }
                            else
                            {
                                SAICDStatus.propotion = 100;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Any non-zero error code shows the code and description and ends the loop
                    // with result true.
                    ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VdsString.GetVdsString(324u) + "。Error Code = " + SAICDStatus.errorCode.ToString() + ". " + SAICDStatus.description);
                    System.Threading.Thread.Sleep(100);
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base control
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
