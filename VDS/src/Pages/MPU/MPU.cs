/*
 * Drives a step-by-step MPU reprogramming page. The startup tab lists vehicle families that have
 * an action ECU and an entry in the label table; the user picks one, imports a folder of flash
 * files and starts the flash. btnStart_Click routes each step and moves between tabs through the
 * Goto methods. The flash is started on mPUPPFControl, while doRefreshECU runs on a background
 * thread and polls MPUPPFControl.perscent to drive the progress bar. State lives in static fields
 * (ecuCurrent, failed, StartLog, PartNumber, mpuFilePath), so it outlives a single run and is
 * visible to the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace VDS.Pages.MPU
{
    public partial class MPU : VDS.Common.Forms.BaseUserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Static, so the ECU resolved by GetCurrentECU is the one doRefreshECU reads on its worker
        /// thread and the value seen through MPU.EcuCurrent.
        /// </summary>
        public static VDS.Units.ECU EcuCurrent
        {
            get { return VDS.Pages.MPU.MPU.ecuCurrent; }
            set { VDS.Pages.MPU.MPU.ecuCurrent = value; }
        }
        /// <summary>
        /// Ends the polling loop in doRefreshECU when true. Only btnExit_Click resets it, so while
        /// it stays true a new run skips polling and goes straight to the failure caption and
        /// message.
        /// </summary>
        public static bool failed = false;
        private static VDS.Units.ECU ecuCurrent = null;
        /// <summary>
        /// When true, GotoStartup clears ActionEcu of the selected family before resetting, then
        /// sets this back to false.
        /// </summary>
        private bool ManualInputHardWare;
        private VDS.Pages.MPU.MPUPPFControl mPUPPFControl = new VDS.Pages.MPU.MPUPPFControl();
        /// <summary>
        /// Log state shared by btnStart_Click and GotoStartup: 0 means no log is open and 1 means
        /// btnStart_Click opened one; 1 closes with StopLog(false) and 2 with StopLog(true).
        /// </summary>
        public static int StartLog = 0;
        public static string MPUFilePath
        {
            get { return mpuFilePath; }
            set { mpuFilePath = value; }
        }
        /// <summary>
        /// Set by btnSearch_Click to the chosen folder, even when that folder holds no matching
        /// files.
        /// </summary>
        private static string mpuFilePath = null;
        /// <summary>
        /// Static and only extended in place by doRefreshECU, so a value already padded to 10
        /// characters is left unchanged on later runs.
        /// </summary>
        public static string PartNumber = "";
        /// <summary>
        /// Maps a family name in its _DOIP form to the row text shown for it; rebuilt by
        /// loadMPUpairs each time the list is built.
        /// </summary>
        private Dictionary<string, string> MPUpairs = new Dictionary<string, string>();
        public MPU()
        {
            InitializeComponent();
            this.myTabControl1.ItemSize = new System.Drawing.Size(0, 1);
            btnExit.Visible = false;
            btnSearch.Visible = false;
            // This caption is the first state btnStart_Click recognizes, the one that resolves the
            // selected ECU.
            btnStart.Text = VDS.Dico.VdsString.GetVdsString(24);
            this.labelTitle1.Text = VDS.Dico.VdsString.GetVdsString(1213);
            myTabControl1.KeyDown += new KeyEventHandler(VDS.Utils.CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);

        }

        /// <summary>
        /// Each family with an ActionEcu whose name, with _DOIP appended if absent, is a key in
        /// MPUpairs becomes one selectable row; a family named ICM is looked up as ICM_DOIP. With
        /// no vehicle the method returns before setItems, so the table keeps its previous rows.
        /// </summary>
        private void InitStartupPage()
        {
            List<VDS.Ctrls.TableItem> list_Item = new List<VDS.Ctrls.TableItem>();
            loadMPUpairs();
            if (VDS.Utils.VDSCenter.Vehicle == null) { return; }
            foreach (VDS.Units.Family family in VDS.Utils.VDSCenter.Vehicle.Familys)
            {
                string showText = string.Empty;
                string familyName = family.Name;
                if (!familyName.EndsWith("_DOIP"))
                {
                    familyName = family.Name + "_DOIP";
                }
                if (family.ActionEcu != null && MPUpairs.ContainsKey(familyName))
                {
                    showText = MPUpairs[familyName];

                    // Two columns with text only in column 1; RefObject keeps the family for
                    // CurrentFamily, setSelectedIdex, GetCurrentECU and GotoStartup.
                    VDS.Ctrls.TableItem item = new VDS.Ctrls.TableItem(2);
                    item.setText(1, showText);
                    item.SelectAble = true;
                    item.RefObject = family;
                    list_Item.Add(item);
                }
            }
            myTableECU.setItems(list_Item);

        }
        /// <summary>
        /// Cleared first because Dictionary.Add throws on a key already present, and this runs on
        /// every rebuild of the list.
        /// </summary>
        private void loadMPUpairs()
        {
            MPUpairs.Clear();
            MPUpairs.Add("TBOX", "TBOX模块MPU刷新");
            MPUpairs.Add("GW", "GW模块MPU刷新");
            MPUpairs.Add("GW_DOIP", "GW模块MPU刷新");
            MPUpairs.Add("CPP", "CPP模块MPU刷新");
            MPUpairs.Add("TBOX_DOIP", "TBOX模块MPU刷新");
            MPUpairs.Add("BCM", "BCM模块MPU刷新");
            MPUpairs.Add("ICM_DOIP", "ICM模块MPU刷新");
            MPUpairs.Add("ICM", "ICM模块MPU刷新");
            MPUpairs.Add("LADS_DOIP", "LADS模块MPU刷新");
            MPUpairs.Add("LADS", "LADS模块MPU刷新");
            MPUpairs.Add("ICC_DOIP", "ICC模块MPU刷新");
            MPUpairs.Add("CCP_DOIP", "CCP模块MPU刷新");
            MPUpairs.Add("IPD_DOIP", "IPD模块MPU刷新");
            MPUpairs.Add("DLP_DOIP", "DLP模块MPU刷新");
        }

        /// <summary>
        /// Name of the family in the selected row, or an empty string when getItem yields no item
        /// or its RefObject is not a Family.
        /// </summary>
        public string CurrentFamily
        {
            get
            {
                string familyName = string.Empty;
                VDS.Ctrls.TableItem item = this.myTableECU.getItem(this.myTableECU.SelectedIndex);
                if (item != null)
                {
                    VDS.Units.Family family = item.RefObject as VDS.Units.Family;
                    familyName = family != null ? family.Name : string.Empty;
                }
                return familyName;
            }
        }
        /// <summary>
        /// Selects the first row whose family has exactly this name; with no match the selection
        /// stays as it was.
        /// </summary>
        private void setSelectedIdex(string FamilyName)
        {
            for (int i = 0; i < this.myTableECU.getItems().Count; i++)
            {
                VDS.Ctrls.TableItem item = this.myTableECU.getItem(i);
                if (item != null)
                {
                    if ((item.RefObject as VDS.Units.Family).Name == FamilyName)
                    {
                        this.myTableECU.SelectedIndex = i; break;

                    }
                }
            }
        }
        /// <summary>
        /// Clears ecuCurrent first so a lookup that finds nothing returns null instead of an
        /// earlier choice. With a row selected, ReplaceECU.GetCurrentECU runs on its family before
        /// ActionEcu is read, and that ActionEcu becomes the result.
        /// </summary>
        private VDS.Units.ECU GetCurrentECU()
        {
            ecuCurrent = null;
            int index = this.myTableECU.SelectedIndex;
            if (index >= 0)
            {
                VDS.Ctrls.TableItem item = this.myTableECU.getItem(index);
                if (item != null)
                {
                    VDS.Units.Family family = item.RefObject as VDS.Units.Family;

                    VDS.Pages_New.ReplaceECU ecuChoose = new VDS.Pages_New.ReplaceECU();
                    ecuChoose.GetCurrentECU(family);

                    VDS.Units.ECU Ecu = family.ActionEcu;


                    string Message = string.Empty;
                    if (Ecu != null)
                    {
                        ecuCurrent = Ecu;
                    }
                    else
                    {
                        Message = family.Name;
                        foreach (VDS.Units.ECU ecu in family.EcuList)
                        {
                            Message = ecu.Name;
                            new System.Text.StringBuilder();
                            new System.Text.StringBuilder();
                            new System.Text.StringBuilder(VDS.Utils.VDSCenter.Vehicle.VIN);
                            new System.Text.StringBuilder(VDS.Utils.VDSCenter.Vehicle.FK);
                        }
                        if (ecuCurrent == null)
                        {
                            new System.Text.StringBuilder();
                            new System.Text.StringBuilder();
                        }
                    }
                }
            }
            return ecuCurrent;
        }

        /// <summary>
        /// 启动页面
        /// </summary>
        private void GotoStartup()
        {
            // The manual ECU is cleared before SelectedIndex is set to -1 below, because after
            // that the row holding the family can no longer be found.
            if (this.ManualInputHardWare)
            {
                int index = this.myTableECU.SelectedIndex;
                if (index >= 0)
                {
                    VDS.Ctrls.TableItem item = this.myTableECU.getItem(index);
                    if (item != null)
                    {
                        (item.RefObject as VDS.Units.Family).ActionEcu = null;
                    }
                }
            }
            this.ManualInputHardWare = false;
            // Closes any log that btnStart_Click left open, so the next run starts a fresh one.
            if (StartLog == 2)
            {
                VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                StartLog = 0;
            }
            else if (StartLog == 1)
            {
                VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                StartLog = 0;
            }
            this.labelTitle1.Text = VDS.Dico.VdsString.GetVdsString(1213);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(this.btnExit, false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(this.btnSearch, false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnSearch, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnStart, VDS.Dico.VdsString.GetVdsString(24));
            // btnStart stays disabled until myTableECU_RowSelectedRaiser sees a row selected.
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, false);
            this.myTableECU.SelectedIndex = -1;
            VDS.Utils.ThreadSafetyUIHelper.SelectTabPage(this.myTabControl1, this.tabPageStartup);
            this.myTabControl1.Invalidate();
        }

        /// <summary>
        /// 车型信息确认页面
        /// </summary>
        private void GotoPage1()
        {
            // Exit and import become visible, and btnStart gets the caption that btnStart_Click
            // treats as the flash start; it stays disabled until btnSearch_Click finds flash
            // files.
            VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(this.btnExit, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(this.btnSearch, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(this.btnStart, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnExit, VDS.Dico.VdsString.GetVdsString(43));
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnSearch, "刷新文件导入");
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnStart, "MPU刷新开始");
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelStartup, "欢迎进入MPU刷新流程");
            int index = this.myTableECU.SelectedIndex;
            if (index >= 0)
            {
                VDS.Ctrls.TableItem item = this.myTableECU.getItem(index);
                // The title is the selected row's column-1 text followed by string 1294.
                this.labelTitle1.Text = item.getText(1) + VDS.Dico.VdsString.GetVdsString(1294);
            }
            else
            {
                this.labelTitle1.Text = VDS.Dico.VdsString.GetVdsString(1213);
            }
            VDS.Utils.ThreadSafetyUIHelper.SelectTabPage(this.myTabControl1, this.tabPage1);
        }

        /// <summary>
        /// 编程页面
        /// </summary>
        private void GotoReprogramming()
        {
            // Exit stays disabled for the whole flash until doRefreshECU enables it again; the bar
            // and percent label are reset to 0 before the tab is shown.
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelPercent, "0%");
            VDS.Utils.ThreadSafetyUIHelper.SetProgressBarValue(this.progressBar1, 0);
            VDS.Utils.ThreadSafetyUIHelper.SelectTabPage(this.myTabControl1, this.tabPageReprogramming);
        }

        /// <summary>
        /// Runs on a worker thread started by btnStart_Click, so ecuCurrent must be set first. It
        /// disables the main form, logs the ECU, picks the refresh info and polls progress until it
        /// reaches 100 or failed becomes true. It then re-enables the form and sets btnStart to the
        /// finish or failure caption.
        /// </summary>
        public void doRefreshECU()
        {
            bool reprogramming_code = false;
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm, false);
            VDS.LogComponent.ECUInfo ecuInfo = new VDS.LogComponent.ECUInfo(ecuCurrent.Name, ecuCurrent.Family.Name);
            VDS.Utils.VDSCore.StrongLogManager.AppendData(ecuInfo);
            // A name match is assigned but the scan goes on, while a hardware-number match is
            // assigned and stops it. With info A (name match) before info B (hardware match), B
            // wins; with B before A, B still wins because of the break.
            if (((VDS.Units.Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos != null && ((VDS.Units.Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos.Count > 0)
            {
                foreach (VDS.Units.ECURefreshInfo ECURefreshInfo in ((VDS.Units.Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfos)
                {
                    if (ECURefreshInfo.ECUName == ecuCurrent.Name)
                    {
                        ((VDS.Units.Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfo = ECURefreshInfo;
                    }
                    if (ECURefreshInfo.HardwareNumbers != null && ECURefreshInfo.HardwareNumbers.Contains(ecuCurrent.HardwareNumber))
                    {
                        ((VDS.Units.Family)ecuCurrent.Family).ProgrammingInfo.ECURefreshInfo = ECURefreshInfo;
                        break;
                    }
                }
            }
            // For example 12345678 becomes 1234567801; any other length is left as it is.
            if (PartNumber.Length == 8)
            {
                PartNumber = PartNumber + "01";

            }
            if (!reprogramming_code)
            {
                while (!failed)
                {
                    //进度条值来源

                    System.Threading.Thread.Sleep(1500);
                    // Progress is read about every 1.6 s. The shown value is capped at 100, so a
                    // reading of 137 shows as 100%, while a negative reading matches no branch
                    // below and the loop polls again.
                    int perscent = Convert.ToInt32(MPUPPFControl.perscent);
                    int progressValue = perscent > 100 ? 100 : perscent;
                    VDS.Utils.ThreadSafetyUIHelper.SetProgressBarValue(this.progressBar1, progressValue);
                    VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelPercent, progressValue + "%");
                    Application.DoEvents();
                    if (perscent == 0)
                    {
                        VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, "正在进行MPU刷新......");
                        System.Threading.Thread.Sleep(100);
                    }
                    else if (perscent > 0 && perscent < 100)
                    {
                        VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, "正在进行MPU刷新......");
                        System.Threading.Thread.Sleep(100);
                    }
                    else if (perscent >= 100)
                    {
                        // Ends the loop after the completion text and message box; an exception
                        // there is shown, and the loop still ends.
                        perscent = 100;
                        try
                        {
                            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.labelProgressInfo, VDS.Dico.VdsString.GetVdsString(326) + "......");

                            System.Threading.Thread.Sleep(100);
                            VDS.Utils.VDSCore.ShowVDSMessageBox(VDS.Dico.VdsString.GetVdsString(332));
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        break;
                    }
                }
            }

            // Runs after success, failure or a skipped loop; the 完成 caption sends the next click
            // to the branch that only disables btnStart.
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnExit, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, true);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnStart, "完成");

            System.Threading.Thread.Sleep(100);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm, true);
            // The failure caption replaces 完成; btnStart_Click has no branch for it, so a click
            // there only restarts the log.
            if (failed)
            {
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(this.btnStart, "失败");
                VDS.Utils.VDSCore.ShowVDSMessageBox("刷新失败，请联系TAC");
            }
        }
        /// <summary>
        /// Asks for a folder and collects files in its top level whose extension begins with .5,
        /// .zip or .rar; because StartsWith is used, .zipx also counts. A match enables btnStart,
        /// and no match leaves it as it was. An empty SelectedPath returns early.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            List<string> result = new List<string>();
            folderBrowserDialog.ShowDialog(this);
            mpuFilePath = folderBrowserDialog.SelectedPath;
            if (string.IsNullOrEmpty(mpuFilePath))
            {
                return;
            }
            string[] fileNames = System.IO.Directory.GetFiles(mpuFilePath);
            //循环遍历所有的文件名
            foreach (string fileName in fileNames)
            {

                //获取文件扩展名
                if (System.IO.Path.GetExtension(fileName).StartsWith(".5") || System.IO.Path.GetExtension(fileName).StartsWith(".zip") || System.IO.Path.GetExtension(fileName).StartsWith(".rar"))
                {
                    result.Add(fileName);

                }

            }
            if (result.Count == 0)
            {
                MessageBox.Show("导入刷新文件失败请核对刷新文件");
                return;
            }
            else
            {
                this.btnStart.Enabled = true;
                MessageBox.Show("导入刷新文件成功请进行刷新");
                return;
            }
        }

        /// <summary>
        /// Wired to myTableECU.VisibleChanged, so the list is rebuilt each time the table is shown
        /// or hidden, and only when a vehicle with an InternalModel is loaded.
        /// </summary>
        private void myTableLayoutPanel1_VisibleChanged(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            if ((VDS.Utils.VDSCenter.Vehicle != null) && (VDS.Utils.VDSCenter.Vehicle.InternalModel != null))
            {
                this.InitStartupPage();
            }
        }

        /// <summary>
        /// Any row selection enables btnStart, which GotoStartup had disabled.
        /// </summary>
        private void myTableECU_RowSelectedRaiser(int seletedRow)
        {
            if (DesignMode)
            {
                return;
            }
            if (!this.btnStart.Enabled)
            {
                this.btnStart.Enabled = true;
            }
        }

        /// <summary>
        /// Each click runs at most one branch, chosen by caption. It then closes any open log and
        /// opens a new one named by the caption now on btnStart, leaving StartLog at 1.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(false);

            //点击开始刷新
            if (this.btnStart.Text.CompareTo(VDS.Dico.VdsString.GetVdsString(24)) == 0)
            {
                // A null ECU sends the page back to startup instead of advancing.
                ecuCurrent = this.GetCurrentECU();
                if (ecuCurrent == null)
                {
                    this.GotoStartup();
                    VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                    return;
                }
                this.GotoPage1();
            }
            else if (this.btnStart.Text.CompareTo(VDS.Dico.VdsString.GetVdsString(268)) == 0)
            {
                this.GotoReprogramming();
                // Marked background so it does not keep the process alive, and registered in
                // VDSCore.ListThread.
                Thread threadDoRefreshECU = new Thread(doRefreshECU);
                threadDoRefreshECU.IsBackground = true;
                threadDoRefreshECU.Start();
                VDS.Utils.VDSCore.ListThread.Add(threadDoRefreshECU);
            }
            else if (this.btnStart.Text.CompareTo("完成") == 0)
            {
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, false);
                VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(true);
            }
            else if (this.btnStart.Text.CompareTo("MPU刷新开始") == 0)
            {
                //开始刷写
                Thread threadDoRefreshECU = new Thread(doRefreshECU);
                // The worker starts before ExcuteStart is called on mPUPPFControl; its first
                // progress read follows its 1.5 s sleep.
                threadDoRefreshECU.IsBackground = true;
                threadDoRefreshECU.Start();
                this.GotoReprogramming();//切换页面
                mPUPPFControl.ExcuteStart();
                VDS.Utils.VDSCore.ListThread.Add(threadDoRefreshECU);
            }
            if (StartLog == 2)
            {
                VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                StartLog = 0;
            }
            else if (StartLog == 1) { VDS.Utils.VDSCore.StrongLogManager.StopLog(false); StartLog = 0; }
            // Uses the caption after the branch ran, so after the startup branch the log is named
            // with the text GotoPage1 set.
            VDS.Utils.VDSCore.StrongLogManager.StartLog(VDS.LogComponent.FunctionType.Reprogramming, this.btnStart.Text);
            StartLog = 1;
            VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(false);
        }

        /// <summary>
        /// Returns to startup and clears failed, so the next run polls progress again.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(this.btnStart, false);
            this.GotoStartup();
            VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(true);
            failed = false;
        }

        public void Cleanup()
        {
            this.GotoStartup();
        }

        /// <summary>
        /// Every show or hide of the page resets it to the startup tab and closes any open log.
        /// </summary>
        private void ReprogrammingPage_VisibleChanged(object sender, EventArgs e)
        {
            this.Cleanup();
        }
    }
}
