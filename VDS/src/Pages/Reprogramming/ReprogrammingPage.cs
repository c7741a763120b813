/*
 * Drives a step-by-step ECU reprogramming page whose tab headers are hidden, so the Goto methods
 * are the only way to move between the ECU list, instructions, vehicle info, safety checklist,
 * progress and finish tabs. The ECU list comes from the current vehicle's families and, for BP13
 * only, from an XML framework file. For each family, ECU and VIN, the hardware number, network
 * number, VIN, FK and assembly number are written encrypted to a reprogramming_*.dat file in the
 * exe directory. They are read back to pick the active ECU, and files older than 14 days are
 * removed when the page is built. The refresh itself runs on a background thread started from the
 * checklist step, while the m_str fields and the static StartLog carry state between steps until
 * GotoStartup resets them.
 */
using CenterInfo;
using CenterInfo.Data;
using DiagLog.PageLog;
using NLog;
using GALBERA_Control;
using Simulator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using VDS.Body;
using VDS.Common;
using VDS.Common.Data;
using VDS.Common.Forms;
using VDS.Core;
using VDS.Core.Logger;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Models;
using VDS.Pages.DataLog;
using VDS.Pages_New;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages.Reprogramming
{
    public partial class ReprogrammingPage : BaseUserControl
    {
        private bool m_bInitial = false;
        private bool m_bWaited = false;
        private bool isForceFlash = false;
        private bool haveExtractT5 = false;
        private bool haveBeginFlash = false;
        /// <summary>
        /// Set only when the ECU was picked by hand in the FormError dialog inside GetCurrentECU;
        /// GotoStartup then clears that family's ActionEcu so the hand-picked ECU is not reused on
        /// the next pass.
        /// </summary>
        private bool ManualInputHardWare = false;
        private bool isCancel = false;
        /// <summary>
        /// Read and reset to 0 only in GotoStartup, which picks StopLog(true) for 2 and
        /// StopLog(false) for 1; being static, the value is shared by every instance of this page.
        /// </summary>
        public static int StartLog = 0;  //是否开启抓log,1:开启END ECU log;2:开启不带END ECU的log
        private int flow1run;
        private System.ComponentModel.IContainer components;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Label labelTitle1;
        private MyTabControl myTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.ImageList imageListButton;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private VdsButton btnExit;
        private VdsButton btnImport;
        private VdsButton btnAuthorization;
        private VdsButton btnStart;
        private VdsButton btnSearch;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.TabPage tabPageStartup;
        private System.Windows.Forms.TabPage tabPageVerify;
        private System.Windows.Forms.TabPage tabPageReprogramming;
        private System.Windows.Forms.TabPage tabPageFinish;
        private System.Windows.Forms.TabPage tabPage4;
        private MyTableLayoutPanel myTableLayoutPanel6;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelProgressInfo;
        private System.Windows.Forms.Label labelPercent;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private System.Windows.Forms.Label labelStartup;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private System.Windows.Forms.Label labelVerify;
        private MyTableLayoutPanel myTableLayoutPanel9;
        private System.Windows.Forms.Label label3;
        private MyTableLayoutPanel myTableLayoutPanel10;
        public MyTable myTableECU;
        private VehicleInfo vehicleInfo1;
        /// <summary>
        /// Per-session vehicle and ECU values shown by GotoPageInfo and passed to the FormError in
        /// CannotFindProgrammeFile; GotoStartup empties all of them except m_strAssemblyNumber,
        /// which BackupHardwareNumber writes into the backup file.
        /// </summary>
        string m_strVIN = "";
        string m_strFK = "";
        string m_strHardwareNumber = "";
        string m_strNetworkNumber = "";
        string m_strSoftwareNumber = "";
        string m_strCalibrerNumber = "";
        string m_strAssemblyNumber = "";
        string m_strFilePaths = "";

        private System.Threading.AutoResetEvent m_hEvent = new System.Threading.AutoResetEvent(false);
        private string m_strStatus = "A";

        public ReprogrammingPage()
        {
            InitializeComponent();
            // A one-pixel item height with zero width hides the tab strip, so the user cannot
            // click between steps and only code selects the visible tab.
            myTabControl1.ItemSize = new Size(0, 1);
            btnExit.Visible = false;
            btnSearch.Visible = false;
            btnStart.Visible = false;
            btnAuthorization.Visible = false;
            btnImport.Text = VdsString.GetVdsString(24);
            labelTitle1.Text = VdsString.GetVdsString(1213);
            this.myTabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            // Stale hardware-number backups are purged every time the page is constructed, before
            // any backup for this session is written.
            DeleteFile();
        }

        /// <summary>
        /// 用于删除Reprogramming相关硬件号备份文件
        /// </summary>
        private void DeleteFile()
        {
            try
            {
                // Only files directly in the exe directory are scanned, with no subfolders, and
                // each full path is tested for the substring.
                string[] strFilePath = Directory.GetFiles(VDSCore.VdsExeDirectory);
                foreach (string f in strFilePath)
                {
                    if (f.Contains("reprogramming_"))
                    {
                        string strDateTimeRead = string.Empty;
                        using (StreamReader sr = new StreamReader(f))
                        {
                            // The first line of a backup is the DateTime.Now.ToString() stamp
                            // written by BackupHardwareNumber, and Convert.ToDateTime parses it
                            // back under the current culture.
                            strDateTimeRead = sr.ReadLine();
                            sr.Close();
                        }
                        // A file is removed once its stamp is more than 14 days old: a file
                        // stamped on the 1st is kept through the 15th and deleted on the 16th,
                        // when now minus 14 days falls on the 2nd, later than the 1st.
                        if (DateTime.Now.AddDays(-14) > Convert.ToDateTime(strDateTimeRead))
                        {
                            File.Delete(f);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
        }       

        /// <summary>
        /// 使能页面上操作按钮
        /// </summary>
        /// <param name="bEnable"></param>
        void EnableButtons(bool bEnable)
        {
            // The thread-safe helper is used because this can be called from the refresh worker
            // thread as well as the UI thread.
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnAuthorization, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnImport, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnSearch, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, bEnable);
        }

        /// <summary>
        /// MBBCSM刷写的使能页面上操作按钮
        /// </summary>
        /// <param name="bEnable"></param>
        void EnableButtonsMBBCSM(bool bEnable)
        {
            // In MBB/CSM flashing, Authorization and Import stay disabled whatever bEnable is;
            // only Exit, Search and Start follow the flag.
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnAuthorization, false);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnImport, false);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnSearch, bEnable);
            ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, bEnable);
        }

        /// <summary>
        /// Rebuilds the ECU table; each row carries its Family in RefObject, which CurrentFamily,
        /// setSelectedIdex and GetCurrentECU read back.
        /// </summary>
        void InitStartupPage()
        {
            List<TableItem> Items = new List<TableItem>();
            // With no vehicle loaded the method returns before setItems, so the table keeps
            // whatever rows it had before.
            if (VDSCenter.Vehicle == null)
            {
                return;
            }
            foreach (Family family in VDSCenter.Vehicle.Familys)
            {
                ECURefreshInfo info = family.ProgrammingInfo.ECURefreshInfo;
                // A family gets a row only when it has both refresh info and an action ECU.
                if (info != null && family.ActionEcu != null)
                {
                    string FamilyName = VDSCenter.GetFullFamilyName(family);
                    //Skip the CSM family when IP24 project is selected
                    if ((VDSCore.VehicleBase.InternalModel == "IP24") && (family.Name == "CSM"))
                    {
                        continue;
                    }
                    //Skip the MBB family when IP24 project is selected and both CSM MBB not active
                    if ((VDSCore.VehicleBase.InternalModel == "IP24") && (family.Name == "MBB") && !VDSCenter.Vehicle.IsMBBCSMActive())
                    {
                        continue;
                    }
                    else
                    {
                        // Two columns: the head image from the refresh info icon, then the full
                        // family name.
                        TableItem item = new TableItem(2);
                        item.setText(0, info.IconName, TableItemType.HeadImage);
                        item.setText(1, FamilyName);
                        item.SelectAble = true;
                        item.RefObject = family;
                        Items.Add(item);
                    }
                }
            }
            // BP13 also lists families described in XML, in addition to the vehicle's own families
            // added above.
            if (VDSCenter.Vehicle.InternalModel == "BP13")
            {
                // The path resolves to <exe>\data\Reprogramming\BP13\ReprogrammingFramework.xml; a
                // missing file or missing element throws, and nothing here catches it.
                XDocument document = XDocument.Load(VDSCore.VdsExeDirectory + "data\\Reprogramming\\" + VDSCenter.Vehicle.InternalModel + "\\ReprogrammingFramework.xml");
                var items = document.Element("Reprogramming")
                            .Element("Vehicle")
                            .Element("ECUReprogramming")
                            .Elements("Family");

                foreach (XElement item in items)
                {
                    // The name, icon, ECU name, fakeFamily, fakeECU and format attributes are read
                    // with .Value, so any missing one throws; only tip is optional.
                    string FamilyName = item.Attribute("name").Value;
                    string IconName = item.Attribute("icon").Value;
                    ECURefreshInfo info = new ECURefreshInfo();
                    info.IconName = IconName;

                    XElement xecu = item.Element("ECU");
                    info.ECUName = xecu.Attribute("name").Value;
                    info.FakeFamily = xecu.Attribute("fakeFamily").Value;
                    info.FakeECU = xecu.Attribute("fakeECU").Value;
                    string updatefileformat = xecu.Attribute("format").Value;
                    if (xecu.Attribute("tip")!=null)
                    {
                        info.Tip = xecu.Attribute("tip").Value;
                    }

                    // A stand-alone Family is built with a new ECU linked back to it, so the row
                    // works like a vehicle family for the later lookups.
                    Family family = new Family(FamilyName, "", "");
                    family.ActionEcu = new ECU();
                    family.ActionEcu.Family = family;
                    family.ActionEcu.Name = info.ECUName;

                    // The format is compared case-insensitively, and only "ptp" changes
                    // UpdateFileFormat; any other value leaves the ECURefreshInfo default.
                    if (updatefileformat.ToLower() == "ptp")
                    {
                        info.UpdateFileFormat = UpdateFileFormat.PTP;
                    }
                    family.ProgrammingInfo.ECURefreshInfo = info;
                    if(item !=null && FamilyName != null)
                        {
                        // Only BCU and MCU entries from the XML become rows; other families in the
                        // file are parsed and then discarded.
                        if (FamilyName == "BCU"||FamilyName=="MCU")
                        {
                            string fullFamilyName = VDSCenter.GetFullFamilyName(family);
                            TableItem familyRow = new TableItem(2);
                            familyRow.setText(0, info.IconName, TableItemType.HeadImage);
                            familyRow.setText(1, fullFamilyName);
                            familyRow.SelectAble = true;
                            familyRow.RefObject = family;
                            Items.Add(familyRow);
                        }
                    }
                }
            }

            myTableECU.setItems(Items);
        }

        string bak_ECU_Family = string.Empty;
        string bak_ECU_Name = string.Empty;
        string bak_Hardware = string.Empty;
        string bak_Network = string.Empty;
        string bak_vin = string.Empty;
        string bak_fk = string.Empty;
        private string PartNumberMBB = "";
        private string SoftwareNumberMBB = "";
        private string CalibrerNumberMBB = "";
        private string AssemblyNumberMBB = "";
        private string FilePathsMBB = "";
        private string ConfigMBB = "";
        private string PartNumberCSM = "";
        private string SoftwareNumberCSM = "";
        private string CalibrerNumberCSM = "";
        private string AssemblyNumberCSM = "";
        private string FilePathsCSM = "";
        private string ConfigCSM = "";
        /// <summary>
        /// Gives the family name of the selected row, or an empty string when nothing is selected
        /// or the row carries no Family.
        /// </summary>
        public string CurrentFamily
        {
            get
            {
                string strTemp = string.Empty;
                TableItem item = myTableECU.getItem(myTableECU.SelectedIndex);
                if (item != null)
                {
                    Family family = item.RefObject as Family;

                    strTemp = family == null ? string.Empty : family.Name;
                }
                return strTemp;
            }
        }

        /// <summary>
        /// Selects the first row whose family name matches; with no match the current selection is
        /// left as it was.
        /// </summary>
        private void setSelectedIdex(string FamilyName)
        {
            for (int i = 0; i < myTableECU.getItems().Count; i++)
            {
                TableItem item = myTableECU.getItem(i);
                if (item != null && (item.RefObject as Family).Name == FamilyName)
                {
                    myTableECU.SelectedIndex = i;
                    return;
                }
            }

        }
        /// <summary>
        /// Resolves the ECU for the selected row in three stages: the family's existing ActionEcu,
        /// then a backup file whose hardware number is in a candidate ECU's HardwareNumberList,
        /// then manual entry in FormError. It returns null when nothing is selected, nothing
        /// matches, or the user cancels.
        /// </summary>
        private ECU GetCurrentECU()
        {
            ECU ecu = null;
            int nCurrentIndex = myTableECU.SelectedIndex;
            if (nCurrentIndex >= 0)
            {
                TableItem item = myTableECU.getItem(nCurrentIndex);
                if (item != null)
                {
                    Family refFamily = item.RefObject as Family;

                    // ReplaceECU runs on the family before ActionEcu is read, so the check below
                    // sees whatever ActionEcu holds after that call.
                    new ReplaceECU().GetCurrentECU(refFamily);
                    ECU ecuTemp = refFamily.ActionEcu;
                    if (ecuTemp != null)
                    {
                        ecu = ecuTemp;
                    }
                    else
                    {
                        string strfamilyname = refFamily.Name;
                        foreach (var ecusingle in refFamily.EcuList)
                        {
                            string strname = ecusingle.Name;
                            StringBuilder strhardware = new StringBuilder();
                            StringBuilder strnetfunction = new StringBuilder();
                            //StringBuilder strnetfunction只能用于保存hw号id是否一样，不能用于判断最终结果
                            StringBuilder strvin = new StringBuilder(VDSCenter.Vehicle.VIN);
                            StringBuilder strfk = new StringBuilder(VDSCenter.Vehicle.FK);
                            if (RestoreHardwareNumber(strfamilyname, strname, strhardware, strnetfunction, strvin, strfk))
                            {
                                ecusingle.Name = strname;
                                // A restored hardware number must be listed by the candidate ECU;
                                // the first ECU in EcuList that passes becomes ActionEcu, and the
                                // loop stops.
                                if (ecusingle.HardwareNumberList.Contains(strhardware.ToString()))
                                {
                                    refFamily.ActionEcu = ecusingle;
                                    refFamily.ActionEcu.HardwareNumber = strhardware.ToString();
                                    new ReplaceECU().GetCurrentECU(refFamily);
                                    ecu = refFamily.ActionEcu;
                                    break;
                                }
                            }
                        }
                        //当port口返回的硬件列表都不匹配的时候，才弹出人工选择界面
                        if (ecu == null)
                        {
                            StringBuilder hardwarecollect = new StringBuilder();
                            StringBuilder networkcollect = new StringBuilder();

                            // The dialog receives the current VIN and FK and an empty hardware and
                            // network collection; true is passed here, while
                            // CannotFindProgrammeFile passes false.
                            using (FormError frmError = new FormError(new string[] { VdsString.GetVdsString(3776), VDSCenter.Vehicle.VIN, VDSCenter.Vehicle.FK, hardwarecollect.ToString(), networkcollect.ToString() }, true))
                            {
                                MyFlatForm.showTransparentForm(frmError);
                                if (DialogResult.OK == frmError.Result)
                                {
                                    // The hardware number the user entered is matched against each
                                    // ECU's list in order; if none lists it, null is returned
                                    // without any further prompt.
                                    foreach (var ecusingle in refFamily.EcuList)
                                    {
                                        if (ecusingle.HardwareNumberList.Contains(frmError.HardwareNumber.ToString()))
                                        {
                                            refFamily.ActionEcu = ecusingle; //当处理器选择为非默认项时，重新给ActionEcu赋值
                                            refFamily.ActionEcu.HardwareNumber = frmError.HardwareNumber.ToString();// errorform的HardwareNumber是新生成的保存着用户选择ECU对象的值
                                            new ReplaceECU().GetCurrentECU(refFamily);
                                            ecu = refFamily.ActionEcu;
                                            // Marks the choice as manual so GotoStartup undoes it
                                            // later.
                                            ManualInputHardWare = true;
                                            return ecu;
                                        }
                                    }
                                    return ecu;
                                }
                                frmError.Close();     //如果用户放弃选择，FormError关闭
                            }


                        }
                    }
                }
            }
            return ecu;
        }
        private void GotoStartup()
        {
            // A hand-picked ActionEcu is cleared on return to the list, so the next GetCurrentECU
            // call resolves the ECU again from backups or a new prompt.
            if (ManualInputHardWare)
            {
                int selected = myTableECU.SelectedIndex;
                if (selected >= 0)
                {
                    var item = myTableECU.getItem(selected);
                    if (item != null)
                        (item.RefObject as Family).ActionEcu = null;
                }
            }

            ManualInputHardWare = false;
            // StopLog receives true for mode 2 and false for mode 1, and StartLog is reset either
            // way so the next session starts without a log mode.
            if (2 == StartLog)
            {
                VDSCore.StrongLogManager.StopLog(true);
                StartLog = 0;
            }
            else if (1 == StartLog) // 因为开启过END ECU的log，刷写结束以后关闭END ECU的log，否则刷写报错以后不会关闭
            {
                VDSCore.StrongLogManager.StopLog(false);
                StartLog = 0;
            }
            m_strVIN = "";
            m_strFK = "";
            m_strHardwareNumber = "";
            m_strNetworkNumber = "";
            m_strSoftwareNumber = "";
            m_strCalibrerNumber = "";
            m_strFilePaths = "";
            labelTitle1.Text = VdsString.GetVdsString(1213);
            ThreadSafetyUIHelper.ChangeControlVisible(btnExit, false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnSearch, false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnStart, false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnAuthorization, false);
            ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(24));
            // Import is disabled and the selection is cleared, so the startup step begins with no
            // ECU chosen.
            ThreadSafetyUIHelper.ChangeControlEnable(btnImport, false);
            ThreadSafetyUIHelper.ChangeControlEnable(btnSearch, true);
            myTableECU.SelectedIndex = -1;
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageStartup);
            this.myTabControl1.Invalidate();
        }

        /// <summary>
        /// Shows the instruction step for the selected ECU: all five buttons become visible, Start
        /// is disabled, and the title and prompt text depend on the family.
        /// </summary>
        private void GotoPage1()
        {
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnExit, true);
            ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnSearch, true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnStart, true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnAuthorization, true);
            ThreadSafetyUIHelper.ChangeControlText(btnExit, VdsString.GetVdsString(43));
            ThreadSafetyUIHelper.ChangeControlText(btnSearch, VdsString.GetVdsString(860));
            ThreadSafetyUIHelper.ChangeControlText(btnStart, VdsString.GetVdsString(861));
            ThreadSafetyUIHelper.ChangeControlText(btnAuthorization, VdsString.GetVdsString(862));
            ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(863));
            ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);

            
            StringBuilder strContent = new StringBuilder();
            strContent.AppendLine(VdsString.GetVdsString(864));
            //when HCU is selected, remove the auto close doors info and add proper prompt info
            if (VDSCenter.Vehicle.InternalModel == "IP24" && CurrentFamily == "HCU")
            {
                strContent.AppendLine(VdsString.GetVdsString(865));
                strContent.AppendLine(VdsString.GetVdsString(2503));
            }
            else
            {
                // Other families get a blank line between the two prompt strings; IP24 HCU instead
                // gets string 2503 after 865.
                strContent.AppendLine();
                strContent.AppendLine(VdsString.GetVdsString(865));
            }
            ThreadSafetyUIHelper.ChangeControlText(labelStartup, strContent.ToString());
            EP11ECUNameChangeHelper.lblReSet(labelStartup);
            // The title is the selected row's family-name column followed by string 1294; with no
            // selection it falls back to the default title.
            int nCurrentIndex = myTableECU.SelectedIndex;
            if (nCurrentIndex >= 0)
            {
                TableItem item = myTableECU.getItem(nCurrentIndex);
                labelTitle1.Text = item.getText(1) + VdsString.GetVdsString(1294);
            }
            else
            {
                labelTitle1.Text = VdsString.GetVdsString(1213);
            }

            if (VDSCore.VehicleBase.InternalModel == "IP24")
            {
                // GetCurrentECU is called only after the family name matches, thanks to
                // short-circuit evaluation, and the call may open the manual hardware dialog.
                if ((CurrentFamily == "MBB" && GetCurrentECU().Name == "MBB_11043000") ||
                    (CurrentFamily == "CSM" && GetCurrentECU().Name == "CSM_11043000"))
                {
                    // For the IP24 MBB_11043000 and CSM_11043000 ECUs, Authorization and Import
                    // are disabled; every other case enables them.
                    ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(btnImport, false);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
                    ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
                }
            }
            else
            {
                ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
                ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
            }

            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPage1);
        }
        private void GotoPageInfo()
        {
            vehicleInfo1.SetLableInfo();
            // Called so the selected family's ActionEcu is resolved, which may prompt the user,
            // before the info page is shown; the ECU it returns is not stored here.
            GetCurrentECU();

            // The info control is read-only and filled from the m_str session fields, with
            // software and calibration numbers shown as empty when unset.
            vehicleInfo1.ReadOnly = true;
            vehicleInfo1.ShowSoftwareNumber = true;
            vehicleInfo1.VIN = m_strVIN;
            vehicleInfo1.FK = m_strFK;
            vehicleInfo1.HardwareNumber = m_strHardwareNumber;
            vehicleInfo1.NetworkNumber = m_strNetworkNumber;

            //平台字段是空时,界面显示空值
            if (!string.IsNullOrEmpty(m_strCalibrerNumber))
            {
                vehicleInfo1.CaliNumber = m_strCalibrerNumber;
            }
            else
            {
                vehicleInfo1.CaliNumber = "";
            }

            if (!string.IsNullOrEmpty(m_strSoftwareNumber))
            {
                vehicleInfo1.SoftwareNumber = m_strSoftwareNumber;
            }
            else
            {
                vehicleInfo1.SoftwareNumber = "";
            }

            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageInfo);
        }

        private void GotoPageVerify()
        {
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            // The checklist dialog writes the user's confirmation into this box; if it stays
            // false, the page stays where it is and no refresh starts.
            ValueBox<bool> bReprogramming = new ValueBox<bool>();
            StringBuilder sb = new StringBuilder();
            //User sure that battery power is stable
            sb.AppendLine("1." + VdsString.GetVdsString(866));

            //User sure that no other CAN/LIN bus communication is going on
            sb.AppendLine("2." + VdsString.GetVdsString(867));

            //User sure that ignition switch is ON
            sb.AppendLine("3." + VdsString.GetVdsString(868));

            //User use correct ECU reprogramming file
            sb.AppendLine("4." + VdsString.GetVdsString(869));

            using (MyMessageBox6_1 myBox = new MyMessageBox6_1(sb.ToString(), bReprogramming))
            {
                MyFlatForm.showTransparentForm(myBox);
            }
            if (bReprogramming.Value)
            {
                ThreadSafetyUIHelper.ChangeControlText(labelProgressInfo, string.Empty);
                ThreadSafetyUIHelper.ChangeControlVisible(btnSearch, false);
                ThreadSafetyUIHelper.ChangeControlVisible(btnStart, false);
                ThreadSafetyUIHelper.ChangeControlVisible(btnAuthorization, false);
                ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(268));
                // The progress tab is selected and Exit and Import are disabled before the worker
                // starts, so the buttons are already locked when refreshing begins.
                GotoReprogramming();

                //区分MBBCSM刷写，增加刷新处理函数
                if (IsMBBCSMSelected())
                {
                    Thread thread = new System.Threading.Thread(DoRefreshECUMBBCSM);
                    // As a background thread it does not keep the process alive on exit, and it is
                    // added to VDSCore.ListThread so it is tracked with the application's other
                    // threads.
                    thread.IsBackground = true;
                    thread.Start();
                    VDSCore.ListThread.Add(thread);
                }
                else
                {
                    /*刷新代码*/
                    Thread thread = new Thread(doRefreshECU);
                    thread.IsBackground = true;
                    thread.Start();
                    VDSCore.ListThread.Add(thread);
                }
            }
        }

        private void GotoReprogramming()
        {
            // Locks Exit and Import and resets both the progress bar and the percent label to 0
            // before the progress tab is shown.
            ThreadSafetyUIHelper.ChangeControlEnable(btnExit, false);
            ThreadSafetyUIHelper.ChangeControlEnable(btnImport, false);
            ThreadSafetyUIHelper.ChangeControlText(labelPercent, "0%");
            ThreadSafetyUIHelper.SetProgressBarValue(progressBar1, 0);
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageReprogramming);
        }

        private void GotoFinish()
        {
            // Stops logging with true whatever StartLog holds; StartLog itself is only reset
            // later, in GotoStartup.
            VDSCore.StrongLogManager.StopLog(true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnExit, false);
            // Import is reused as the button on the finish tab, with its text changed to string
            // 836, while Exit is hidden.
            ThreadSafetyUIHelper.ChangeControlVisible(btnImport, true);
            ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(836));
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageFinish);
            //HCU Programming Finish Prompt,stop HCU Software Mismatch warning prompt
            if (VDSCenter.Vehicle.InternalModel == "IP24" && CurrentFamily == "HCU")
            {
                label3.Text = VdsString.GetVdsString(2505);
            }
            else
            {
                label3.Text = VdsString.GetVdsString(1938);
            }
            
            //IP2x HW Bit 7=1 
            if (VDSCenter.Vehicle.InternalModel.StartsWith("IP") && VDSCenter.Vehicle.VIN.Substring(6, 1).Equals("H"))
            {

                if (CurrentFamily == "ECM" || CurrentFamily == "EMS")
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(3264));
                }
            }
        }
        /// <summary>
        /// BP12EMS刷新结束界面按照需求进行调整
        /// </summary>
        private void GotoBP12EMSFinish()
        {
            // Same finish sequence as GotoFinish, but always shows string 2083 and has no family
            // or VIN checks.
            VDSCore.StrongLogManager.StopLog(true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnExit, false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnImport, true);
            ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(836));
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageFinish);
            label3.Text = VdsString.GetVdsString(2083);
        }

        /// <summary>
        /// MG708, MG709 and MG7L all delegate to the BP11 finish, so any change to
        /// GotoBP11EMSFinish changes all four.
        /// </summary>
        private void GotoMG708EMSFinish()
        {
            GotoBP11EMSFinish();
        }
        private void GotoMG709EMSFinish()  //MG709结束界面
        {
            GotoBP11EMSFinish();
        }

        private void GotoMG7LEMSFinish()
        {
            GotoBP11EMSFinish();
        }

        /// <summary>
        /// BP11EMS刷新结束界面按照需求进行调整
        /// </summary>
        private void GotoBP11EMSFinish()
        {
            // Shows strings 2389 and 2829 on two lines in place of the GotoFinish text, again
            // without family or VIN checks.
            VDSCore.StrongLogManager.StopLog(true);
            ThreadSafetyUIHelper.ChangeControlVisible(btnExit, false);
            ThreadSafetyUIHelper.ChangeControlVisible(btnImport, true);
            ThreadSafetyUIHelper.ChangeControlText(btnImport, VdsString.GetVdsString(836));
            ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageFinish);
            label3.Text = VdsString.GetVdsString(2389) + Environment.NewLine + VdsString.GetVdsString(2829);
        }

        private void CannotFindProgrammeFile()
        {
            // Reports a missing programme file together with the session VIN, FK, hardware and
            // network numbers currently held in the m_str fields.
            using (FormError frmError = new FormError(new string[] { VdsString.GetVdsString(870), m_strVIN, m_strFK, m_strHardwareNumber, m_strNetworkNumber }, false))
            {
                MyFlatForm.showTransparentForm(frmError);
            }
        }

        private void ReprogrammingFailed(string strError)
        {
            StringBuilder sb = new StringBuilder();
            // The error is added as item "1. " after the lead-in text 871.
            sb.Append(VdsString.GetVdsString(871));
            sb.Append("1. " + strError);
            using (MyMessageBox8 myBox = new MyMessageBox8(sb.ToString()))
            {
                MyFlatForm.showTransparentForm(myBox);
            }
        }

        /// <summary>
        /// Writes six lines in a fixed order: timestamp, hardware, network, VIN, FK, assembly;
        /// empty values become empty lines so RestoreHardwareNumber can read each field by its
        /// position.
        /// </summary>
        private void BackupHardwareNumber(string strFamily, string strECUName, string strHardware, string strNetwork, string strVIN, string strFK)
        {
            // Without a family and ECU name nothing is written, matching the restore methods,
            // which return false in that case.
            if (strFamily == null || strFamily == "" || strECUName == null || strECUName == "")
            {
                return;
            }
            // The name scheme must stay identical in CanRestoreHardwareNumber and
            // RestoreHardwareNumber: family EMS, ECU A/B and VIN X give
            // reprogramming_EMS_A_B_X.dat after the slash replacement.
            string strFileName = VDSCore.VdsExeDirectory + "reprogramming_" + strFamily + "_" + strECUName + "_" + strVIN + ".dat";

            //解决文件名里面不能含有/的问题，替换为_
            strFileName = strFileName.Replace("/", "_");
            //forbid duplicated VIN file
            if (File.Exists(strFileName))
                File.Delete(strFileName);
            using (StreamWriter streamWriter = new StreamWriter(strFileName))
            {
                // The timestamp is the only plain-text line, and DeleteFile's 14-day purge reads
                // it back.
                streamWriter.WriteLine(DateTime.Now.ToString());
                string strEString = string.Empty;
                if (!string.IsNullOrEmpty(strHardware))
                {
                    strEString = SecurityHelper.Encrypt(strHardware, "HardwareNumber");
                }
                streamWriter.WriteLine(strEString);
                string strNetString = "";
                if (!string.IsNullOrEmpty(strNetwork))
                {
                    strNetString = SecurityHelper.Encrypt(strNetwork, "NetworkNumber");
                }
                streamWriter.WriteLine(strNetString);
                string strVINString = "";
                if (!string.IsNullOrEmpty(strVIN))
                {
                    strVINString = SecurityHelper.Encrypt(strVIN, "VIN");
                }
                streamWriter.WriteLine(strVINString);
                string strFKString = string.Empty;
                if (!string.IsNullOrEmpty(strFK))
                {
                    strFKString = SecurityHelper.Encrypt(strFK, "FK");
                }
                streamWriter.WriteLine(strFKString);
                string strAssemblyNumberString = string.Empty;
                if (!string.IsNullOrEmpty(strFK))
                {
                    strAssemblyNumberString = SecurityHelper.Encrypt(m_strAssemblyNumber, "Assembly");
                }
                streamWriter.WriteLine(strAssemblyNumberString);
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Only checks that the backup file exists, using the same name scheme; any exception
        /// counts as false.
        /// </summary>
        private bool CanRestoreHardwareNumber(string strFamily, string strECUName, string strVIN)
        {
            try
            {
                if (string.IsNullOrEmpty(strFamily) || string.IsNullOrEmpty(strECUName))
                {
                    return false;
                }
                String strOptionFileName = VDSCore.VdsExeDirectory + "reprogramming_" + strFamily + "_" + strECUName + "_" + strVIN + ".dat";

                //解决文件名里面不能含有/的问题，替换为_
                strOptionFileName = strOptionFileName.Replace("/", "_");

                if (File.Exists(strOptionFileName))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True only when the backup exists and its restored network number is non-empty; the
        /// hardware number read along the way is discarded.
        /// </summary>
        private bool CanRestoreNetWork(string strFamily, string strECUName, string strVIN)
        {
            if (CanRestoreHardwareNumber(strFamily, strECUName, strVIN))
            {
                StringBuilder hardware = new StringBuilder();
                StringBuilder network = new StringBuilder();
                StringBuilder fk = new StringBuilder();
                if (RestoreHardwareNumber(strFamily, strECUName, hardware, network, new StringBuilder(strVIN), fk))
                {
                    if (network.Length > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The StringBuilder arguments work as in/out values: the VIN one only builds the file
        /// name, and the hardware and network ones receive decrypted values only if they arrive
        /// empty.
        /// </summary>
        private bool RestoreHardwareNumber(string strFamily, string strECUName, StringBuilder strHardware, StringBuilder strNetwork, StringBuilder strVIN, StringBuilder strFK)
        {
            bool bResult = false;
            try
            {
                if (string.IsNullOrEmpty(strFamily) || string.IsNullOrEmpty(strECUName))
                {
                    return false;
                }
                String strOptionFileName = VDSCore.VdsExeDirectory + "reprogramming_" + strFamily + "_" + strECUName + "_" + (strVIN == null ? null : strVIN.ToString()) + ".dat";

                //解决文件名里面不能含有/的问题，替换为_
                strOptionFileName = strOptionFileName.Replace("/", "_");

                if (File.Exists(strOptionFileName))
                {
                    using (StreamReader streamReader = new StreamReader(strOptionFileName))
                    {
                        // Lines are read by position as BackupHardwareNumber wrote them: the
                        // timestamp is skipped, hardware and network are kept, and the VIN and FK
                        // lines are skipped.
                        streamReader.ReadLine();
                        string strEString = streamReader.ReadLine();
                        string strNetString = streamReader.ReadLine();
                        streamReader.ReadLine();
                        streamReader.ReadLine();
                        // A caller that passes a non-empty hardware builder keeps its own value
                        // and nothing is decrypted into it.
                        if (strHardware != null && strHardware.Length == 0)
                        {
                            strHardware.Clear();
                            strHardware.Append(SecurityHelper.Decrypt(strEString, "HardwareNumber"));
                        }
                        // The inner try lets a network line that fails to decrypt, or is missing,
                        // leave the network builder empty without losing the hardware result.
                        try
                        {
                            if (strNetwork != null && strNetwork.Length == 0 && strNetString.Length > 0)
                            {
                                strNetwork.Append(strNetString == "" ? "" : SecurityHelper.Decrypt(strNetString, "NetworkNumber"));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // True means the file existed and the hardware step did not throw; a hardware
                    // decrypt error reaches the outer catch and gives false.
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            return bResult;
        }

        private void Extract(string strFileName)
        {
            // The CAB file is looked up in ..\VDSCommon\ELC\ relative to the application base
            // directory, and GetFullPath resolves the ".." before use.
            string strAssemblyFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString();
            CabLib.Extract CXCab2 = new CabLib.Extract();
            CXCab2.SetDecryptionKey("");
            string strNewFilePath = Path.GetFullPath(strAssemblyFilePath + "\\..\\VDSCommon\\ELC\\");
            // The archive is unpacked into the folder it lives in.
            CXCab2.ExtractFile(strNewFilePath + strFileName, strNewFilePath);
        }
    }
}
