/*
 * Sets up the main form's display state and its session files. InitLabelValue fills captions,
 * tooltips and menu texts from the VdsString table by numeric id, and removes some menu entries
 * when the language is "EN". InitLabelWidth gives button rows and their layout columns fixed pixel
 * widths. RSADecryptFile decrypts a config file in place, may call VDSReset, and then encrypts the
 * file again. CreateNEWLogFile builds a log header from version numbers, account state and
 * language and starts an XML log through VDSCore.StrongLogManager. VDSResetActivate returns the
 * form to its unidentified state: it drops ECU and vehicle data, disables the feature buttons and
 * resets selections and tabs.
 */
using EventBus;
using MessagePool;
using MWStub.DTO;
using Newtonsoft.Json;
using Brinetra.Portal.ReportGenerator;
using GALBERA.DataTypes.VDS.Enclosures.C;
using GALBERA.VDS.Bussiness.Active.Active_DataTypes_Enclosing;
using GALBERA.VDS.Bussiness.Active.Active_DataTypes_Enclosing.Request;
using GALBERA.VDS.Bussiness.Active.Active_DataTypes_Enclosing.Response;
using GALBERA.VDS.Bussiness.Active.Active_DataTypes_Request;
using GALBERA.VDS.Bussiness.Active.Active_DataTypes_Response;
using GALBERA.VDS.Bussiness.Active.ActiveServices.Interface.Enclosing;
using GALBERA.VDS.Bussiness.Active.ActiveServices.Interface.EnclosingInvoke;
using GALBERA.VDS.Bussiness.OBD;
using GALBERA.VDS.Web.DataTypes.ItemDatas;
using WELDEMEX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using VCIPTDeviceRecognition;
using VDS.Common;
using VDS.Common.DbRecord;
using VDS.Common.Forms;
using VDS.Common.Tools;
using VDS.Dico;
using VDS.ECUForm;
using VDS.Echarts;
using VDS.HistoricFault;
using VDS.LogComponent;
using VDS.Maintenance;
using VDS.ME9XMLManager;
using VDS.ProgramAndCode;
using VDS.ProgramAndCode.ConfigPage;
using VDS.ProgramAndCode.IndividualizationPage;
using VDS.ProgramAndCode.KeyMatchPage;
using VDS.ProgramAndCode.ProgramEcuPage;
using VDS.ProgramAndCode.ReplaceEcuPage;
using VDS.ProgramAndCode.TeleControllerMatchPage;
using VDS.Reports;
using VDS.RTD.Model;
using VDS.ScanReport;
using VDS.ScanReportBase;
using VDS.StudyValueAdjust;
using VDS.SwitchForm;
using VDS.UC;
using VDS.UC.BaseLineField;
using VDS.User.Server;
using VDS.Utils;
using VDS.VDSLog;
using VDS.Version;
using VDS.WorkOrder;

namespace VDS
{
    public partial class VDSForm : BaseFormDev
    {
        #region 控件设置语言类，       
        /// <summary>
        /// Each caption comes from VdsString.GetVdsString by numeric id. Controls that share a
        /// caption reuse one id, for example 205 for the start buttons of auto identify, manual
        /// identify confirm, realtime display and IO control. To change a caption, change the id
        /// passed here, not the control.
        /// </summary>
        private void InitLabelValue()
        {      
            // The status icons show their text only as tooltips through toolTip1, so these ids are
            // not rendered on the form itself.
            toolTip1.SetToolTip(this.labelCloseWindow, VdsString.GetVdsString(137));
            toolTip1.SetToolTip(this.batteryIcon, VdsString.GetVdsString(515));
            toolTip1.SetToolTip(this.strengthIcon, VdsString.GetVdsString(175));
            toolTip1.SetToolTip(this.connectIcon, VdsString.GetVdsString(173));
            toolTip1.SetToolTip(this.voltageIcon, VdsString.GetVdsString(516));
            testToolStripMenuItem.Text = VdsString.GetVdsString(517);
            SysManageToolStripMenuItem.Text = VdsString.GetVdsString(518);
            SysInformationToolStripMenuItem.Text = VdsString.GetVdsString(135);
            AcctivationAndUpdateToolStripMenuItem.Text = VdsString.GetVdsString(519);
            ActivationToolStripMenuItem.Text = VdsString.GetVdsString(36);
            AntiActivationToolStripMenuItem.Text = VdsString.GetVdsString(520);
            SpeedTestToolStripMenuItem.Text = VdsString.GetVdsString(4479);
            // The parent menu is hidden for every language. Its child items still get texts here
            // and in the non-EN branch, but users cannot reach them while the parent stays hidden.
            AcctivationAndUpdateToolStripMenuItem.Visible = false;
            // The comparison is exact and case-sensitive, so only the string "EN" takes the
            // pruning branch. Every other language value gets the localized texts in the else
            // branch.
            if (VDSCore.GetLanguage() == "EN")
            {
                // Removing items takes them out of the menu collections, but the fields still hold
                // them. Later code that sets their Text or Enabled works without error but has no
                // visible effect. In the EN case these items are never given localized text.
                AcctivationAndUpdateToolStripMenuItem.DropDownItems.Remove(UpdateToolStripMenuItem);
                AcctivationAndUpdateToolStripMenuItem.DropDownItems.Remove(ChangePWToolStripMenuItem);
                menuStrip1.Items.Remove(SwitchToolStripMenuItem);
                menuStrip1.Items.Remove(RemoteSupportToolStripMenuItem);
                // This hide is not final: the assignment from the AutoOpen config further down
                // runs for every language and overwrites it.
                vdsButtonScanReport.Visible = false;
            }
            else
            {
                UpdateToolStripMenuItem.Text = VdsString.GetVdsString(151);
                ChangePWToolStripMenuItem.Text = VdsString.GetVdsString(521);
                SwitchToolStripMenuItem.Text = VdsString.GetVdsString(522);
                RemoteSupportToolStripMenuItem.Text = VdsString.GetVdsString(527);
            }
            //自动打开ScanReport  关闭按钮[ScanReport]
            bool Result = Convert.ToBoolean(VDS.ProgramAndCode.ReadNULLconfig.Instance().GetConfig("AutoOpen", "VDSScanReport"));
            // Convert.ToBoolean treats null as false and accepts "true" or "false" in any letter
            // case. Any other text throws FormatException. When AutoOpen is true the button is
            // hidden, and when it is false or missing the button is shown, whatever the language
            // branch did above.
            vdsButtonScanReport.Visible = !Result;

            SettingToolStripMenuItem.Text = VdsString.GetVdsString(1305);
            vCIToolStripMenuItem.Text = VdsString.GetVdsString(673);
            tISToolStripMenuItem.Text = VdsString.GetVdsString(674);
            DiagToolStripMenuItem1.Text = VdsString.GetVdsString(523);
            recordMenuItem.Text = VdsString.GetVdsString(179);
            _PrintToolStripMenuItem.Text = VdsString.GetVdsString(90);
            printToolStripMenuItem.Text = VdsString.GetVdsString(524);
            DiagnosticToolStripMenuItem.Text = VdsString.GetVdsString(525);
            PrintSettingToolStripMenuItem1.Text = VdsString.GetVdsString(526);
            // The field captions get a trailing colon appended after lookup. This line uses an
            // ASCII colon while the next two use the full-width "：", so the table strings
            // themselves must not end in a colon.
            labelVin.Text = VdsString.GetVdsString(675) + ":";
            labelVehicleDescribe.Text = VdsString.GetVdsString(503) + "：";
            labelOperationPath.Text = VdsString.GetVdsString(187) + "：";
            myButtonVehIdentify.Text = VdsString.GetVdsString(214);
            myButtonDiag.Text = VdsString.GetVdsString(523);
            myButtonProgramAndCode.Text = VdsString.GetVdsString(528);
            myButtonDataManager.Text = VdsString.GetVdsString(529);
            myButtonShortCut.Text = VdsString.GetVdsString(530);
            VehicleIdentify.Text = VdsString.GetVdsString(214);
            myButtonAutoIndentify.Text = VdsString.GetVdsString(792);
            myButtonManualIdentify.Text = VdsString.GetVdsString(531);
            myButtonHisVehicle.Text = VdsString.GetVdsString(532);
            _autoIdentify.Text = VdsString.GetVdsString(70);
            vdsButtonStartAutoIdentify.Text = VdsString.GetVdsString(205);
            menualIdentify.Text = VdsString.GetVdsString(531);
            vdsButtonStartManualIdentifyConfirm.Text = VdsString.GetVdsString(205);
            historyVehicle.Text = VdsString.GetVdsString(532);
            btnSure_HistoryVehicle.Text = VdsString.GetVdsString(24);
            identifyResult.Text = VdsString.GetVdsString(181);
            Diagnostic.Text = VdsString.GetVdsString(523);
            myButtonVehicleScan.Text = VdsString.GetVdsString(379);
            myButtonECUInfo.Text = VdsString.GetVdsString(755);
            myButtonOBD.Text = VdsString.GetVdsString(3672);
            myButtonHonywell.Text = "";
            myButtonDTC.Text = VdsString.GetVdsString(2);
            myButtonIOC.Text = VdsString.GetVdsString(257);
            myButtonRealtimeDisplay.Text = VdsString.GetVdsString(313);
            vehScan.Text = VdsString.GetVdsString(379);
            vdsButtonViewSwitch.Text = VdsString.GetVdsString(188);
            vdsButtonViewDTCList.Text = VdsString.GetVdsString(534);
            vdsButtonClearAllDTCs.Text = VdsString.GetVdsString(535);
            //自动打开ScanReport
            vdsButtonScanReport.Text = VdsString.GetVdsString(2524);
            vdsButtonStartScan.Text = VdsString.GetVdsString(1308);
            _dtc.Text = VdsString.GetVdsString(2);

            // The caption is set here, but VDSResetActivate hides this button again.
            myButton3.Text = VdsString.GetVdsString(8);

            vdsButtonReadFreezeFrame.Text = VdsString.GetVdsString(536);
            vdsButtonClearDTC.Text = VdsString.GetVdsString(382);
            vdsButtonReadDTC.Text = VdsString.GetVdsString(537);
            vdsButtonHDR.Text = VdsString.GetVdsString(4744);
            vdsButtonFault.Text = VdsString.GetVdsString(4912);
            _realtimedisp.Text = VdsString.GetVdsString(313);
            vdsButtonSetDTCTrigger.Text = VdsString.GetVdsString(538);
            vdsButtonRTDChart.Text = VdsString.GetVdsString(212);
            myButton27.Text = VdsString.GetVdsString(179);
            vdsButtonRealtimeDisplaySS.Text = VdsString.GetVdsString(205);
            _ioc.Text = VdsString.GetVdsString(257);
            _iocA5.Text = VdsString.GetVdsString(257);

            MBBCSM.Text = VdsString.GetVdsString(3858);
            myButtonMBBCSM.Text = VdsString.GetVdsString(3858);

            vdsButtonIOClose.Text = VdsString.GetVdsString(539);
            vdsButtonIOOpen.Text = VdsString.GetVdsString(540);
            vdsButtonIOStart.Text = VdsString.GetVdsString(205);
            vdsButtonIOStartA5.Text = VdsString.GetVdsString(205);
            vdsButtonIOConfirm.Text = VdsString.GetVdsString(24);
            // The A5 confirm button starts hidden while its start button is enabled, so the
            // confirm step becomes visible only when other code shows it. Its caption is still
            // filled now.
            vdsButtonIOConfirmA5.Visible = false;
            vdsButtonIOStartA5.Enabled = true;
            vdsButtonIOConfirmA5.Text = VdsString.GetVdsString(24);
            
            ECUInfo.Text = VdsString.GetVdsString(755);
            myButton6.Text = VdsString.GetVdsString(548);
            ProgramAndCode.Text = VdsString.GetVdsString(528);
            myButtonConfiguration.Text = VdsString.GetVdsString(160);
            myButtonPersionalization.Text = VdsString.GetVdsString(513);
            myButtonProgramECU.Text = VdsString.GetVdsString(541);
            myButtonReplaceECU.Text = VdsString.GetVdsString(542);
            myButtonKeyMatch.Text = VdsString.GetVdsString(543);
            myButtonTelecontrollerMatch.Text = VdsString.GetVdsString(544);
            _configuration.Text = VdsString.GetVdsString(160);
            btnConfigureImport.Text = VdsString.GetVdsString(545);
            btnConfigureSave.Text = VdsString.GetVdsString(546);
            btnConfigureUpdate.Text = VdsString.GetVdsString(547);
            btnConfigureRead.Text = VdsString.GetVdsString(548);
            _personalization.Text = VdsString.GetVdsString(513);
            btnIndividualSave.Text = VdsString.GetVdsString(546);
            btnIndividualUpdate.Text = VdsString.GetVdsString(547);
            btnIndividualRead.Text = VdsString.GetVdsString(548);
            _programECU.Text = VdsString.GetVdsString(541);
            ReplaceECU.Text = VdsString.GetVdsString(542);
            // The step instructions are numbered in code, with a "1、" or "2、" prefix and a "；"
            // terminator around each looked-up sentence. Reordering steps therefore means editing
            // these literals as well as the ids.
            label61.Text = VdsString.GetVdsString(560);
            label62.Text = VdsString.GetVdsString(561) + "：";
            label63.Text = "1、" + VdsString.GetVdsString(562) + "；";
            label64.Text = "2、" + VdsString.GetVdsString(563) + "；";
            btnExit.Text = VdsString.GetVdsString(43);
            btnNext2.Text = VdsString.GetVdsString(268);
            label66.Text = VdsString.GetVdsString(560);
            label67.Text = VdsString.GetVdsString(564) + "：";
            // The text after the localized prefix is a fixed literal and does not change with
            // language.
            label68.Text = VdsString.GetVdsString(565) + "：0109899-67700000-0000000-00000000";
            btnExit2.Text = VdsString.GetVdsString(43);
            btnNext3.Text = VdsString.GetVdsString(268);
            _keyMatch.Text = VdsString.GetVdsString(543);
            _telecontrolMatch.Text = VdsString.GetVdsString(544);
            Shortcut.Text = VdsString.GetVdsString(530);
            myButtonPDI.Text = VdsString.GetVdsString(676);
            myButtonMaintain.Text = VdsString.GetVdsString(372);
            myButtonStudyvalueAdjust.Text = VdsString.GetVdsString(373);
            myButtonElse.Text = VdsString.GetVdsString(174);
            PDI.Text = VdsString.GetVdsString(676);
            _maintain.Text = VdsString.GetVdsString(372);
            _studyValAdjust.Text = VdsString.GetVdsString(182);
            others.Text = VdsString.GetVdsString(174);
            dataManagement.Text = VdsString.GetVdsString(529);
            myButtonRealtimeDataReplay.Text = VdsString.GetVdsString(569);
            myButtonVedioReplay.Text = VdsString.GetVdsString(570);
            myButtonLogfileOutput.Text = VdsString.GetVdsString(571);
            _realtimeDataReplay.Text = VdsString.GetVdsString(569);
            _vedioReplay.Text = VdsString.GetVdsString(570);
            LogfileOutput.Text = VdsString.GetVdsString(571);
            // These generic buttons reuse ids 545 to 548, the same captions as the configure
            // import, save, update and read buttons, so changing one of those strings changes both
            // sets.
            myButton1.Text = VdsString.GetVdsString(545);
            myButton7.Text = VdsString.GetVdsString(546);
            myButton8.Text = VdsString.GetVdsString(547);
            myButton9.Text = VdsString.GetVdsString(548);
            label1.Text = VdsString.GetVdsString(549);
            label2.Text = VdsString.GetVdsString(549);
            label3.Text = VdsString.GetVdsString(556) + "：";
            label4.Text = "1、" + VdsString.GetVdsString(557) + "；";
            label5.Text = "2、" + VdsString.GetVdsString(558) + "；";
            myButton11.Text = VdsString.GetVdsString(554);
            myButton12.Text = VdsString.GetVdsString(559);
            myButton13.Text = VdsString.GetVdsString(205);
            DeviceDisToolStripMenuItem.Text = VdsString.GetVdsString(567);
            StartToolStripMenuItem.Text = VdsString.GetVdsString(1210);
            MonitorToolStripMenuItem.Text = VdsString.GetVdsString(1211);
            vdsButtonIdentifyResultConfirm.Text = VdsString.GetVdsString(1212);
            // These three manual buttons get fixed Chinese text instead of a VdsString lookup, so
            // they show the same caption in every language.
            myBtnManual01.Text = "维修手册01";
            myBtnManual02.Text = "维修手册02";
            myBtnManual03.Text = "维修手册03";
        }
        /// <summary>
        /// 设置UI显示时 lable较少时 宽度均匀分布
        /// </summary>
        private void InitLabelWidth()
        {
            // Every listed column and button gets 200 pixels. Each ColumnStyles index used below
            // must exist on its panel, because an index past the last defined style throws
            // ArgumentOutOfRangeException.
            int insD = 200;
            flowLayoutPanel3.ColumnStyles[0].Width = insD;
            flowLayoutPanel3.ColumnStyles[1].Width = insD;
            flowLayoutPanel3.ColumnStyles[2].Width = insD;
            flowLayoutPanel3.ColumnStyles[3].Width = insD;
            flowLayoutPanel3.ColumnStyles[4].Width = insD;
            flowLayoutPanel3.ColumnStyles[5].Width = insD;
            myButtonVehIdentify.Width = insD;
            myButtonDiag.Width = insD;
            myButtonProgramAndCode.Width = insD;
            myButtonShortCut.Width = insD;
            myButtonDataManager.Width = insD;
            myButtonMaintenanceServiceManual.Width = insD;

            // This panel gets six columns of 200 pixels but holds only three buttons, so the three
            // extra columns also keep a width of 200.
            flowLayoutPanel4.ColumnStyles[0].Width = insD;
            flowLayoutPanel4.ColumnStyles[1].Width = insD;
            flowLayoutPanel4.ColumnStyles[2].Width = insD;
            flowLayoutPanel4.ColumnStyles[3].Width = insD;
            flowLayoutPanel4.ColumnStyles[4].Width = insD;
            flowLayoutPanel4.ColumnStyles[5].Width = insD;
            myButtonAutoIndentify.Width = insD;
            myButtonManualIdentify.Width = insD;
            myButtonHisVehicle.Width = insD;

            // Five columns for the five diagnostic entry buttons.
            flowLayoutPanel9.ColumnStyles[0].Width = insD;
            flowLayoutPanel9.ColumnStyles[1].Width = insD;
            flowLayoutPanel9.ColumnStyles[2].Width = insD;
            flowLayoutPanel9.ColumnStyles[3].Width = insD;
            flowLayoutPanel9.ColumnStyles[4].Width = insD;
            myButtonVehicleScan.Width = insD;
            myButtonDTC.Width = insD;
            myButtonRealtimeDisplay.Width = insD;
            myButtonIOC.Width = insD;
            myButtonECUInfo.Width = insD;

            flowLayoutPanel11.ColumnStyles[0].Width = insD;
            flowLayoutPanel11.ColumnStyles[1].Width = insD;
            flowLayoutPanel11.ColumnStyles[2].Width = insD;
            flowLayoutPanel11.ColumnStyles[3].Width = insD;
            flowLayoutPanel11.ColumnStyles[4].Width = insD;
            flowLayoutPanel11.ColumnStyles[5].Width = insD;
            myButtonConfiguration.Width = insD;
            myButtonPersionalization.Width = insD;
            myButtonProgramECU.Width = insD;
            myButtonReplaceECU.Width = insD;
            myButtonKeyMatch.Width = insD;
            myButtonTelecontrollerMatch.Width = insD;

            flowLayoutPanel13.ColumnStyles[0].Width = insD;
            flowLayoutPanel13.ColumnStyles[1].Width = insD;
            flowLayoutPanel13.ColumnStyles[2].Width = insD;
            flowLayoutPanel13.ColumnStyles[3].Width = insD;
            myButtonPDI.Width = insD;
            myButtonMaintain.Width = insD;
            myButtonStudyvalueAdjust.Width = insD;
            myButtonElse.Width = insD;

            flowLayoutPanel15.ColumnStyles[0].Width = insD;
            flowLayoutPanel15.ColumnStyles[1].Width = insD;
            flowLayoutPanel15.ColumnStyles[2].Width = insD;
            myButtonRealtimeDataReplay.Width = insD;
            myButtonVedioReplay.Width = insD;
            myButtonLogfileOutput.Width = insD;

            // 诊断-标签-其他子按钮大小
            int newWidth = 220;
            // The diagnostic sub-buttons get 220 pixels, 20 more than the top-level buttons. The
            // two buttons after them fall back to the 200-pixel width.
            vdsButtonClearAllDTCs.Width = newWidth;
            vdsButtonViewDTCList.Width = newWidth;
            vdsButtonReadDTC.Width = newWidth;
            vdsButtonClearDTC.Width = newWidth;
            vdsButtonReadFreezeFrame.Width = newWidth;
            myButton3.Width = newWidth;
            vdsButtonHDR.Width = newWidth;
            vdsButtonFault.Width = newWidth;
            myButtonHonywell.Width = insD;
            vdsButtonOBFCM.Width = insD;

            //维修手册
            int servicesWidth = insD;
            // The panel height is set to the 41-pixel button height, so the service manual buttons
            // fit a single row of that height.
            int servicesheight = 41;
            myBtnServicesManual01.Width = servicesWidth;
            myBtnServicesManual01.Height = servicesheight;
            myBtnServicesManual02.Width = servicesWidth;
            myBtnServicesManual02.Height = servicesheight;
            myBtnServicesManual03.Width = servicesWidth;
            myBtnServicesManual03.Height = servicesheight;
            myBtnServicesManual04.Width = servicesWidth;
            myBtnServicesManual04.Height = servicesheight;
            myBtnServicesManual05.Width = servicesWidth;
            myBtnServicesManual05.Height = servicesheight;
            myBtnServicesManual06.Width = servicesWidth;
            myBtnServicesManual06.Height = servicesheight;
            flowLayoutPanelServicesManual.Height = servicesheight;
            flowLayoutPanelServicesManual.ColumnStyles[0].Width = servicesWidth;
            flowLayoutPanelServicesManual.ColumnStyles[1].Width = servicesWidth;
            flowLayoutPanelServicesManual.ColumnStyles[2].Width = servicesWidth;
            flowLayoutPanelServicesManual.ColumnStyles[3].Width = servicesWidth;
            flowLayoutPanelServicesManual.ColumnStyles[4].Width = servicesWidth;
            flowLayoutPanelServicesManual.ColumnStyles[5].Width = servicesWidth;
            // The comparison is exact, so any machine language other than "ZH" widens the service
            // manual buttons. For example, 200 + 100 gives 300 pixels for each button and its
            // column.
            if (!"ZH".Equals(UIResources.ResourcesUI.GetLocalMachineLanguage()))
            {
                int insC = 100;
                myBtnServicesManual01.Width += insC;
                myBtnServicesManual02.Width += insC;
                myBtnServicesManual03.Width += insC;
                myBtnServicesManual04.Width += insC;
                myBtnServicesManual05.Width += insC;
                myBtnServicesManual06.Width += insC;
                // The columns grow by the same 100 pixels as the buttons; otherwise the 300-pixel
                // buttons would sit in 200-pixel columns.
                flowLayoutPanelServicesManual.ColumnStyles[0].Width += insC;
                flowLayoutPanelServicesManual.ColumnStyles[1].Width += insC;
                flowLayoutPanelServicesManual.ColumnStyles[2].Width += insC;
                flowLayoutPanelServicesManual.ColumnStyles[3].Width += insC;
                flowLayoutPanelServicesManual.ColumnStyles[4].Width += insC;
                flowLayoutPanelServicesManual.ColumnStyles[5].Width += insC;
            }

            //初始化时更新 部分卡控页面的语言
            Application.DoEvents();
        }
        #endregion
        /// <summary>
        /// 对配置文件解密
        /// </summary>
        private void RSADecryptFile()
        {
            // The key is fetched by name from VDS.Utils.Dataset and passed straight to CRSAEncrypt
            // without being read here.
            var privateKey = VDS.Utils.Dataset.GetKey("Private");
            // The relative name is resolved against the process working directory, not the
            // executable folder. If the file is not found, the method does nothing.
            var certificateFile = "js32Marshal.ini";
            if (File.Exists(certificateFile))
            {
                // Source and target are the same path, so the file is decrypted in place. Only a
                // result of 0 continues. Any other result leaves the file as the call left it,
                // with no reset and no re-encryption.
                int CheckResult = CRSAEncrypt.RSADecrypt(certificateFile, certificateFile, privateKey);
                if (CheckResult == 0)
                {
                    // VDSReset runs between the decryption and the re-encryption, so while it runs
                    // the file on disk is in its decrypted form.
                    if (VDSCenter.GetProjectVDSInfo() == "1")
                    {
                        VDSReset();
                    }
                    //decrypt OK
                    privateKey = VDS.Utils.Dataset.GetKey("Public");
                    // The file is encrypted again in place, this time with the key named "Public".
                    // The result is not checked.
                    CRSAEncrypt.RSAEncrypt(certificateFile, certificateFile, privateKey);
                }
            }
        }
        /// <summary>
        /// An argument of 1 names the log after the identified vehicle, and any other value names
        /// it "Identify_failed". The log header collects account state, version numbers, hardware
        /// name and language before the XML log is created.
        /// </summary>
        public void CreateNEWLogFile(int successorfailed)// 1 is success
        {

            string profile = string.Empty;
            string expiration = string.Empty;
            string LogName = "";
            // A value of 1 is only treated as success when a vehicle with a VIN is present.
            // Without one, LogName keeps its initial value, and the file name begins with the "_"
            // separator and the day stamp.
            if (successorfailed == 1)
            {
                if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.VIN != null)
                {
                    // For example, internal model "M1" and VIN "V123" give "M1_V123".
                    LogName = VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN;
                }
            }
            else
            {
                LogName = "Identify_failed";
            }
            // A valid account shows its remaining authorization days through format string 3757.
            // Otherwise string 750 is shown when there is no active account, and 751 when there is
            // one that is not valid.
            if (VDSCenter.CheckCurrentAccountVaild())
            {
                expiration = string.Format(VDS.Dico.VdsString.GetVdsString(3757), VDSCenter.CurrentActiveAccount().OverplusAuthorizationDays());
            }
            else
            {
                expiration = VDSCenter.CurrentActiveAccount() == null ? VdsString.GetVdsString(750) : VdsString.GetVdsString(751);
            }

            // Four version parts are joined with dots. For example, VDS "2.1", vehicle data "5",
            // ELC "3" and dataset "7" give "2.1.5.3.7".
            string boardVersion = VDS.Version.VDS.Instance.VDSVersion + "." +
                                  VDS.Version.VehicleData.Instance.VehicleDataVersion + "." +
                                  ELC.Instance.ELCVersion + "." +
                                  VDS.Version.Dataset.Instance.DatasetVersion;
            Header hdr = HeaderFactory.CreateHeader();
            hdr.VDSVersion = boardVersion;
            hdr.VDIHardwareName = VDSCore.MiddleWare.GetVDIHardwareName();
            // When there is no active account, the account field is set to string.Empty rather
            // than null.
            hdr.Account = VDSCenter.CurrentActiveAccount() != null ? VDSCenter.CurrentActiveAccount().UserName : string.Empty;
            hdr.Profile = profile;
            hdr.Expiration = expiration;
            hdr.Language = VDSCore.GetLanguage();
            hdr.Date = DateTime.Now;

            //20200612 添加ECUMapping.xml
            string xmlpath = VDSCore.VdsExeDirectory + @"\..\Data\Log\ECUMapping.xml";
            // The log manager is created with the ECU mapping file before CreateXMLLog is called
            // on it. The path climbs one folder above the executable directory into Data\Log.
            VDSCore.StrongLogManager.CreateLogManager(xmlpath);

            //生成实时日志
            string filename = VDSCore.OverallDirectory +
                              string.Format(@"\{0}.xml", (LogName + "_" + DateTime.Now.ToString("yyyyMMdd")));
            // The log goes to OverallDirectory as "<LogName>_<yyyyMMdd>.xml", for example
            // "M1_V123_" followed by the day stamp and ".xml". The same vehicle on the same day
            // therefore produces the same path.
            VDSCore.StrongLogManager.CreateXMLLog(filename, hdr);
            // filetype is assigned only after the XML log exists.
            VDSCore.StrongLogManager.filetype = 2;
        }

        /// <summary>
        /// 设备重置，页面内可能用户有修改过的维修等 需要重新加载下xlsx
        /// </summary>
        public void VDSResetActivate()
        {
            // ECU objects are disposed while VDSCenter.Vehicle is still set, before the vehicle is
            // cleared.
            vehicleScanPage_Total1.vehicleScanPage1.DisposeECU();
            //反激活，主要就是把vehicle置为空，近一步设计里面使用到Vehicle的地方都判断都要好好分析下
            VDSCenter.OpenVehicle = false;
            // From here on VDSCenter.Vehicle is null, so any later use of it in this method or
            // elsewhere must allow for null.
            VDSCenter.Vehicle = null;

            #region 更新UI
            // Tool menus that need an identified vehicle are disabled.
            vCIToolStripMenuItem.Enabled = false;
            testToolStripMenuItem.Enabled = false;
            recordMenuItem.Enabled = false;
            _PrintToolStripMenuItem.Enabled = false;

            // Every feature button is disabled, and none of them is re-enabled in this method.
            myButtonRealtimeDisplay.Enabled = false;
            myButtonDiag.Enabled = false;
            myButtonAutoIndentify.Enabled = false;
            myButtonRealtimeDisplay.Enabled = false;
            myButtonTelecontrollerMatch.Enabled = false;
            myButtonStudyvalueAdjust.Enabled = false;
            myButtonManualIdentify.Enabled = false;
            myButtonRealtimeDataReplay.Enabled = false;
            myButtonVehicleScan.Enabled = false;
            myButtonIOC.Enabled = false;
            myButtonElse.Enabled = false;
            myButtonConfiguration.Enabled = false;
            myButtonHisVehicle.Enabled = false;
            myButtonDTC.Enabled = false;
            myButtonHDR.Enabled = false;
            myButtonHDR2.Enabled = false;
            myButtonReplaceECU.Enabled = false;
            myButtonPersionalization.Enabled = false;
            myButtonVedioReplay.Enabled = false;
            myButtonVehIdentify.Enabled = false;
            myButtonProgramECU.Enabled = false;
            myButtonProgramAndCode.Enabled = false;
            myButtonMaintain.Enabled = false;
            myButtonShortCut.Enabled = false;
            myButtonPDI.Enabled = false;
            myButtonLogfileOutput.Enabled = false;
            myButtonECUInfo.Enabled = false;
            myButtonMBBCSM.Enabled = false;
            myButtonDataManager.Enabled = false;


            // The IO control buttons are disabled as well, including increase and decrease, which
            // InitLabelValue does not caption.
            vdsButtonIOOpen.Enabled = false;
            vdsButtonIOClose.Enabled = false;
            vdsButtonIOIncrease.Enabled = false;
            vdsButtonIODecrease.Enabled = false;
            vdsButtonIOConfirm.Enabled = false;
            vdsButtonIOStart.Enabled = false;

            vdsButtonSetDTCTrigger.Enabled = false;

            vdsButtonStartAutoIdentify.Enabled = false;
            //标定
            halfAutoIdentifyPage1.Enabled = false;
            // History vehicle is hidden here as well as disabled above.
            myButtonHisVehicle.Visible = false;
            // Each button group goes back to its first entry, so a later identification starts
            // from the default pages.
            buttonGroupTop.SelectButton = myButtonVehIdentify;//车辆识别
            buttonGroupIdentify.SelectButton = myButtonAutoIndentify;//自动识别
            buttonGroup3.SelectButton = myButtonVehicleScan;//遍历ECU
            buttonGroup4.SelectButton = myButtonConfiguration;//配置
            buttonGroup5.SelectButton = myButtonPDI;//PDI
                                                    //数据管理
            buttonGroup6.SelectButton = myButtonRealtimeDataReplay;//实时数据 在线回放 视频回放 日志导出 
            buttonGroupServicesManual.SelectButton = myBtnServicesManual01;//维修手册

            // Every tab control goes back to its first page to match the reset button selections.
            myTabControlGeneral.SelectTab(0);
            myTabControlVehIdentify.SelectTab(0);
            myTabControlDiag.SelectTab(0);
            myTabControlProgramming.SelectTab(0);
            myTabControlShortcut.SelectTab(0);
            myTabControlDataManagement.SelectTab(0);

            // DTC view and list actions are disabled until a vehicle is identified again.
            vdsButtonViewSwitch.Enabled = false;
            vdsButtonClearAllDTCs.Enabled = false;
            vdsButtonDtcSupport.Enabled = false;
            vdsButtonViewDTCList.Enabled = false;

            vdsButtonReadFreezeFrame.Enabled = false;
            vdsButtonScanReport.Enabled = false;
            // This hides the button that InitLabelValue captioned.
            myButton3.Visible = false;
            #endregion
            // The operation path is rebuilt after the selections and tabs are reset, so it
            // reflects the default pages.
            setOperationPath();
            //清除识别结果包含的车族
            identifyResult_BelongTo = null;
            //发动机型手动识别 刷新页面
            manualIdentifyPage.InitCombox();
            // The manual identify combos are refilled first and then enabled, so they start from a
            // fresh list and can be used at once.
            manualIdentifyPage.EnableCombox(true);
            //清理车辆2.0 车族列表
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.Pro2FamilysDic != null)
            {
                VDSCenter.Vehicle.Pro2FamilysDic.Clear();
            }
            // The family list may be null, so it is cleared only when it exists.
            if (vehicleScanPage_Total1.vehicleScanPage1.FamilyList != null)
            {
                vehicleScanPage_Total1.vehicleScanPage1.FamilyList.Clear();
            }
            //标定
            halfAutoIdentifyPage1.initCombox();
            // The caption goes back to string 205, the same start caption InitLabelValue gives
            // this button.
            vdsButtonStartManualIdentifyConfirm.Text = VdsString.GetVdsString(205);

            // This validates the control that has focus after the reset. The returned bool is not
            // used.
            Validate();
        }
    }
}
