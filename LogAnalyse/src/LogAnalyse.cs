/*
 * Shows the rows of a CSV log in a grid so the user can tick some of them and hand them back. A
 * file is picked or reloaded through Analyse.GetLog. The grid is then filled from the shared
 * Analyse.LogInfoList, either through the check-box filter in DispLog or through a named
 * START/STOP block in DispLogII, and SetLogColor tints each row by its message text. The same list
 * supplies the block names in the combo box, while the isSingleCheck flag keeps the All box in
 * step with the four single boxes. Confirming copies the ticked rows and the path into the static
 * LogInfos and FileName and hides the form, and loading the form clears both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LogAnalyse
{
    /// <summary>
    /// This form lets the user pick entries from a CSV trace. The results are returned through
    /// static fields, which any instance overwrites.
    /// </summary>
    public class LogAnalyse : Form
    {
        /// <summary>
        /// 选择结果
        /// </summary>
        public static List<LogInfo> LogInfos = new List<LogInfo>();

        /// <summary>
        /// 日志文件路径名
        /// </summary>
        public static string FileName = string.Empty;

        /// <summary>
        /// These values are grid column indexes and must follow the order of the columns added in
        /// InitializeComponent.
        /// </summary>
        private enum LogColumnType
        {
            /// <summary>
            /// Index 0 is the check-box column. SetLogColor styles only indexes 1 to 4, so the
            /// Select cell is never tinted.
            /// </summary>
            Select = 0,
            Time = 1,
            Level = 2,
            Source = 3,
            Message = 4
        };

        private IContainer components = null;
        /// <summary>
        /// These controls are created, placed and wired to their handlers in InitializeComponent.
        /// </summary>
        private Label lblPath;
        private TextBox txtPath;
        private DataGridView dgvLog;
        private Button btnPath;
        private GroupBox grbSelect;
        private CheckBox chkSourceMessage;
        private CheckBox chbDTCAndFreezeFrame;
        private CheckBox chbMileage;
        private CheckBox chbVersion;
        private CheckBox chbAll;
        private Button btnRefresh;
        private ComboBox cmbItems;
        private Button btnRefreshII;
        private DataGridViewCheckBoxColumn Select;
        private DataGridViewTextBoxColumn LogTime;
        private DataGridViewTextBoxColumn LogLevel;
        private DataGridViewTextBoxColumn LogSource;
        private DataGridViewTextBoxColumn LogMessage;
        private GroupBox grbItemSelect;
        private Button btnSelectAppoint;
        private Button btnCancelAll;
        private Button btnSelectAll;
        private Button btnOK;
        private Button btnCancelAppoint;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LogAnalyse()
        {
            // Each filter box is set Checked before its CheckedChanged handler is attached, so no
            // handler runs during construction. The form therefore starts with every box ticked,
            // and the first load shows all rows.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 打开路径按钮
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "Log(*.csv)|*.csv";
            d.InitialDirectory = @"C:\ACTI_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall";

            if (d.ShowDialog(this) == DialogResult.OK)
            {
                string strFileName = d.FileName;

                // If the chosen file is gone by now, the path box, combo and grid are all left as
                // they were.
                if (!System.IO.File.Exists(strFileName)) return;

                // The path box is the single source for later reloads in btnRefresh_Click and for
                // the FileName returned by btnOK_Click.
                txtPath.Text = strFileName;

                // The combo list is rebuilt even when loading fails, so it always matches the data
                // that is currently loaded.
                bool ret = Analyse.GetLog(strFileName);
                SetLogItems();

                if (ret == true)
                {
                    // The first display after picking a file always goes through the check-box
                    // filter, not through the combo item.
                    DispLog();
                }
                else
                {
                    dgvLog.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// 设置列表
        /// </summary>
        private void SetLogItems()
        {
            // Clearing the items also drops the current selection, so btnRefreshII does nothing
            // until a name is picked again.
            cmbItems.Items.Clear();
            for (int i = 0; i < Analyse.LogInfoList.Count; i++)
            {
                string strItem = string.Empty;
                // lastIndex is reset for each entry, so a value from an earlier START row cannot
                // carry over to a later entry.
                int lastIndex = 0;

                // "Version" is listed once as an item, but in DispLogII its range logic only runs
                // on rows that end in START. A version row therefore shows only itself.
                if (Analyse.LogInfoList[i].message.Trim().ToUpper().StartsWith(@"VERSION"))
                {
                    strItem = @"Version";
                }
                else if (Analyse.LogInfoList[i].message.Trim().ToUpper().EndsWith(@"START"))
                {
                    // For "Engine Start", lastIndex is 7, and Substring(0, 6) gives "Engine". This
                    // assumes a single separator character before START. lastIndex must be above
                    // 2, so a bare "START" or a very short prefix adds no item.
                    lastIndex = Analyse.LogInfoList[i].message.Trim().ToUpper().LastIndexOf(@"START");
                    if (lastIndex > 2)
                    {
                        strItem = Analyse.LogInfoList[i].message.Trim().Substring(0, lastIndex - 1);
                    }
                }

                // Items are kept unique, so many blocks with the same name share one entry.
                // DispLogII then shows every block with that name.
                if (!string.IsNullOrEmpty(strItem) && !cmbItems.Items.Contains(strItem))
                {
                    // Items appear in the order their first row occurs in the log.
                    cmbItems.Items.Add(strItem);
                }
            }
        }

        /// <summary>
        /// 显示日志
        /// </summary>
        private void DispLog()
        {
            // Any ticks the user made are lost here, because every row is rebuilt.
            dgvLog.Rows.Clear();
            // An empty log leaves the grid empty.
            if (Analyse.LogInfoList.Count <= 0) { return; }

            int curRow = 0;
            for (int i = 0; i < Analyse.LogInfoList.Count; i++)
            {
                // In this check only the "Version:" filter has an effect. Mileage, DTC and
                // source-message boxes change nothing except through the All box.
                if (isSkip(Analyse.LogInfoList[i].message.Trim())) { continue; }
                // AllowUserToAddRows is false, so the grid has no trailing new-row. The added row
                // therefore sits at index curRow, and Rows.Count equals the number of rows shown.
                dgvLog.Rows.Add();
                // Select is set to false so that the cast in btnOK_Click finds a bool.
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Select].Value = false;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Value = Analyse.LogInfoList[i].time.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Value = Analyse.LogInfoList[i].level.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Value = Analyse.LogInfoList[i].source.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Value = Analyse.LogInfoList[i].message.Trim();
                // Coloring comes after the values are set and uses the same grid index, so the
                // style lands on the row just added.
                SetLogColor(Analyse.LogInfoList[i].message.Trim(), curRow);
                // The next row index is read back from the grid after each add, so skipped entries
                // leave no gaps.
                curRow = dgvLog.Rows.Count;
            }
        }

        /// <summary>
        /// 过滤
        /// </summary>
        private bool isSkip(string message)
        {
            bool bVersion = chbVersion.Checked;
            // With All ticked, every row is shown whatever the single boxes hold.
            if (chbAll.Checked)
            {
                return false;
            }
            // This test is case-sensitive and needs the colon, unlike the uppercase "VERSION" test
            // in SetLogItems. For example, with All off and Version on, "Version: 1" is shown and
            // "Engine Start" is hidden.
            if (bVersion == true && message.Trim().StartsWith("Version:"))
            {
                return false;
            }
            // With All off, any row that fails the test above is hidden, including every row when
            // Version is also off.
            return true;
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void chbAll_CheckedChanged(object sender, EventArgs e)
        {
            // This is skipped while a single box is being changed. Otherwise CheckAll unticking
            // All would clear every other box.
            if (!isSingleCheck)
            {
                // Ticking All from all-off sets the four boxes one by one. Each assignment runs
                // CheckAll, which keeps All unticked until the fourth box is set and then ticks it
                // again. The raised flag stops those nested changes from re-entering this branch.
                // None of these handlers redraws the grid, so the new filter applies only on the
                // next Refresh.
                if (chbAll.Checked)
                {
                    chbVersion.Checked = true;
                    chbMileage.Checked = true;
                    chbDTCAndFreezeFrame.Checked = true;
                    chkSourceMessage.Checked = true;
                }
                else
                {
                    chbVersion.Checked = false;
                    chbMileage.Checked = false;
                    chbDTCAndFreezeFrame.Checked = false;
                    chkSourceMessage.Checked = false;
                }
            }
        }

        /// <summary>
        /// 标志位
        /// </summary>
        private bool isAllCheck = false;

        /// <summary>
        /// 标志位
        /// </summary>
        private bool isSingleCheck = false;

        /// <summary>
        /// 版本信息
        /// </summary>
        private void chbVersion_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is raised around CheckAll, so the All handler triggered by it does not
            // cascade back to the single boxes.
            isSingleCheck = true;
            // Lowering the flag afterward lets a later click on All reach the single boxes again.
            CheckAll();
            isSingleCheck = false;
        }

        /// <summary>
        /// 里程信息
        /// </summary>
        private void chbMileage_CheckedChanged(object sender, EventArgs e)
        {
            isSingleCheck = true;
            CheckAll();
            isSingleCheck = false;
        }

        /// <summary>
        /// 故障码及冻结帧
        /// </summary>
        private void chbDTCAndFreezeFrame_CheckedChanged(object sender, EventArgs e)
        {
            isSingleCheck = true;
            CheckAll();
            isSingleCheck = false;
        }

        /// <summary>
        /// 源报文
        /// </summary>
        private void chkSourceMessage_CheckedChanged(object sender, EventArgs e)
        {
            isSingleCheck = true;
            CheckAll();
            isSingleCheck = false;
        }

        /// <summary>
        /// All ends up ticked only when all four single boxes are ticked. Setting it to its current
        /// value raises no CheckedChanged event.
        /// </summary>
        private void CheckAll()
        {
            if (!isAllCheck)
            {
                if (chbVersion.Checked == true && chbMileage.Checked == true &&
                    chbDTCAndFreezeFrame.Checked == true && chkSourceMessage.Checked == true)
                {
                    // When the fourth box becomes ticked, this fires chbAll_CheckedChanged, and
                    // the raised isSingleCheck makes that call do nothing.
                    chbAll.Checked = true;
                }
                else
                {
                    chbAll.Checked = false;
                }
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The result is ignored here. The grid and the list are rebuilt from whatever
            // LogInfoList now holds.
            Analyse.GetLog(txtPath.Text);
            // The combo and the grid are both rebuilt, and every Select tick is reset to false by
            // DispLog.
            SetLogItems();
            DispLog();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefreshII_Click(object sender, EventArgs e)
        {
            // With nothing picked in the combo, the grid is left unchanged.
            if (cmbItems.SelectedItem == null ||
                string.IsNullOrEmpty(cmbItems.SelectedItem.ToString()))
            {
                return;
            }
            DispLogII();
        }

        /// <summary>
        /// 显示日志
        /// </summary>
        private void DispLogII()
        {
            // As in DispLog, all rows and ticks are rebuilt from the list.
            dgvLog.Rows.Clear();
            if (Analyse.LogInfoList.Count <= 0) { return; }

            int curRow = 0;
            for (int i = 0; i < Analyse.LogInfoList.Count; i++)
            {
                // The list index i is passed, not the grid row, because block ranges are list
                // positions. A range left over from an earlier scan cannot leak in, because index
                // 0 is never greater than curStartIndex, so the first call clears both fields.
                if (isSkipII(Analyse.LogInfoList[i].message.Trim(),i)) { continue; }
                dgvLog.Rows.Add();
                // This path never sets the Select cell, so it stays null. btnOK_Click checks for
                // null before casting, which lets these rows be read as unticked.
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Value = Analyse.LogInfoList[i].time.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Value = Analyse.LogInfoList[i].level.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Value = Analyse.LogInfoList[i].source.Trim();
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Value = Analyse.LogInfoList[i].message.Trim();
                SetLogColor(Analyse.LogInfoList[i].message.Trim(), curRow);
                curRow = dgvLog.Rows.Count;
            }
        }

        /// <summary>
        /// 起始index
        /// </summary>
        private int curStartIndex = 0;
        /// <summary>
        /// 截至index
        /// </summary>
        private int curEndIndex = 0;

        /// <summary>
        /// 过滤
        /// </summary>
        private bool isSkipII(string message,int curLine)
        {
            // Every row passes when no item is picked, but btnRefreshII_Click returns early in
            // that case before DispLogII runs.
            if (cmbItems.SelectedItem == null ||
                string.IsNullOrEmpty(cmbItems.SelectedItem.ToString()))
            {
                return false;
            }
            // Rows after the block's start row, up to and including its end row, pass through
            // without a name test. This relies on rows being visited in ascending order, so the
            // start row sets the range before the later rows are checked.
            if (curLine > curStartIndex && curLine <= curEndIndex)
            {
                return false;
            }
            // Leaving the range clears it, so a block is shown only while the scan stays inside
            // it. A later row that starts with the same name opens a fresh range.
            curStartIndex = 0;
            curEndIndex = 0;

            // The test is case-sensitive, unlike the uppercase START test below. A row that begins
            // with the name but does not end with START is still shown, and it does not open a
            // range.
            if (message.Trim().StartsWith(cmbItems.SelectedItem.ToString()))
            {
                if (message.Trim().ToUpper().EndsWith(@"START"))
                {
                    // Start and end are equal here, so the range test above matches nothing until
                    // the loop below moves the end. For example, with rows 3 "Engine Start", 4
                    // "x", 5 "Engine Stop" and 6 "y", the range becomes 3 to 5. Rows 4 and 5 then
                    // pass through the range test, and row 6 clears the range and is hidden.
                    curStartIndex = curLine;//设置起始index
                    curEndIndex = curLine;

                    // The block ends at the first later row ending in STOP, which is then
                    // included. If a row ending in START comes first, the block ends just before
                    // that row. If neither is found, the end stays at the start row, so only the
                    // start row itself is shown.
                    for (int i = curLine + 1; i < Analyse.LogInfoList.Count; i++)
                    {
                        // The STOP test does not look at the name, so the first later row ending
                        // in STOP closes the block, whatever its name.
                        if (Analyse.LogInfoList[i].message.Trim().ToUpper().EndsWith(@"STOP"))
                        {
                            curEndIndex = i;
                            break;
                        }
                        else if (Analyse.LogInfoList[i].message.Trim().ToUpper().EndsWith(@"START"))
                        {
                            curEndIndex = i - 1;
                            break;
                        }
                    }
                }
                return false;
            }
            // Rows outside any open range that do not start with the chosen name are hidden.
            return true;
        }

        /// <summary>
        /// 日志字体色
        /// </summary>
        private void SetLogColor(string message,int curRow)
        {
            // An empty message leaves the default cell style. This also keeps the Substring calls
            // below away from blank text.
            if (string.IsNullOrEmpty(message.Trim()))
            {
                return;
            }

            // Branches are checked in order and only the first match colors the row. START and
            // STOP markers win over every response rule below.
            if (message.Trim().ToUpper().EndsWith(@"START"))
            {
                // All four text columns get the same colors, and the Select column keeps its
                // default look.
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.ForeColor = Color.Black;

                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.BackColor = Color.CadetBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.BackColor = Color.CadetBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.BackColor = Color.CadetBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.BackColor = Color.CadetBlue;
            }
            else if (message.Trim().ToUpper().EndsWith(@"STOP"))
            {
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.ForeColor = Color.Black;

                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.BackColor = Color.RoyalBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.BackColor = Color.RoyalBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.BackColor = Color.RoyalBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.BackColor = Color.RoyalBlue;
            }
            else if (message.Trim().ToUpper().EndsWith(@"22F190") ||
                message.Trim().ToUpper().EndsWith(@"22F1A8"))
            {
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.ForeColor = Color.Black;

                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.BackColor = Color.LightGreen;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.BackColor = Color.LightGreen;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.BackColor = Color.LightGreen;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.BackColor = Color.LightGreen;
            }
            else if (message.Trim().ToUpper().LastIndexOf(@"] ") > 0 && (message.Trim().ToUpper().Substring(message.Trim().ToUpper().LastIndexOf(@"] ") + 2, 1) == @"0" ||
                message.Trim().ToUpper().Substring(message.Trim().ToUpper().LastIndexOf(@"] ") + 2, 1) == @"1" ||
                message.Trim().ToUpper().Substring(message.Trim().ToUpper().LastIndexOf(@"] ") + 2, 1) == @"2" ||
                message.Trim().ToUpper().Substring(message.Trim().ToUpper().LastIndexOf(@"] ") + 2, 1) == @"3"))
            {
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.ForeColor = Color.Black;

                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.BackColor = Color.LightSkyBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.BackColor = Color.LightSkyBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.BackColor = Color.LightSkyBlue;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.BackColor = Color.LightSkyBlue;
            }
            else if (message.Trim().ToUpper().LastIndexOf(@"] ") > 0 && message.Trim().ToUpper().Substring(message.Trim().ToUpper().LastIndexOf(@"] ") + 2).StartsWith(@"7F"))
            {
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.ForeColor = Color.Black;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.ForeColor = Color.Black;

                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Time].Style.BackColor = Color.Yellow;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Level].Style.BackColor = Color.Yellow;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Source].Style.BackColor = Color.Yellow;
                dgvLog.Rows[curRow].Cells[(int)LogColumnType.Message].Style.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// 日志全选
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // This also sets the Select cells that DispLogII left null, so btnOK_Click can read
            // those rows as ticked.
            foreach (DataGridViewRow rows in dgvLog.Rows)
            {
                rows.Cells[(int)LogColumnType.Select].Value = true;
            }
        }

        /// <summary>
        /// 撤选所有
        /// </summary>
        private void btnCancelAll_Click(object sender, EventArgs e)
        {
            // Null cells from DispLogII become false here, which btnOK_Click reads the same way as
            // null.
            foreach (DataGridViewRow rows in dgvLog.Rows)
            {
                rows.Cells[(int)LogColumnType.Select].Value = false;
            }
        }

        /// <summary>
        /// 选中勾选
        /// </summary>
        private void btnSelectAppoint_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rows in dgvLog.Rows)
            {
                // This acts only on rows whose Select cell is itself selected. With full-row
                // selection, that means every selected row.
                if (rows.Cells[(int)LogColumnType.Select].Selected)
                {
                    rows.Cells[(int)LogColumnType.Select].Value = true;
                }
            }
        }

        /// <summary>
        /// 选中撤选
        /// </summary>
        private void btnCancelAppoint_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rows in dgvLog.Rows)
            {
                // This mirrors btnSelectAppoint_Click, so only rows whose Select cell is selected
                // are unticked.
                if (rows.Cells[(int)LogColumnType.Select].Selected)
                {
                    rows.Cells[(int)LogColumnType.Select].Value = false;
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Results are cleared first, so a second confirm never keeps earlier choices.
            LogInfos.Clear();
            FileName = string.Empty;

            foreach (DataGridViewRow rows in dgvLog.Rows)
            {
                // Only ticked rows are copied, and they are taken from the grid text, which has
                // already been trimmed.
                if (rows.Cells[(int)LogColumnType.Select].Value != null &&
                    (bool)rows.Cells[(int)LogColumnType.Select].Value)
                {
                    LogInfo logInfo = new LogInfo();
                    // The text cells are filled by DispLog or DispLogII for every row they add, so
                    // ToString reads the trimmed strings stored there.
                    logInfo.time = rows.Cells[(int)LogColumnType.Time].Value.ToString();
                    logInfo.level = rows.Cells[(int)LogColumnType.Level].Value.ToString();
                    logInfo.source = rows.Cells[(int)LogColumnType.Source].Value.ToString();
                    logInfo.message = rows.Cells[(int)LogColumnType.Message].Value.ToString();
                    LogInfos.Add(logInfo);
                }
            }

            // The path is read from the text box at confirm time, not from the file that was last
            // loaded, so an edit that was never refreshed is returned as typed.
            FileName = txtPath.Text.Trim();
            // The form is hidden, not closed, so the caller can still read LogInfos and FileName.
            Hide();
        }

        /// <summary>
        /// 页面载入事件
        /// </summary>
        private void LogAnalyse_Load(object sender, EventArgs e)
        {
            // The static results are reset on every load, so values from a previous use are not
            // passed back.
            LogInfos.Clear();
            FileName = string.Empty;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Controls added to the form are disposed by base.Dispose. The check here covers only
            // the components container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogAnalyse));
            this.lblPath = new Label();
            this.txtPath = new TextBox();
            this.dgvLog = new DataGridView();
            this.Select = new DataGridViewCheckBoxColumn();
            this.LogTime = new DataGridViewTextBoxColumn();
            this.LogLevel = new DataGridViewTextBoxColumn();
            this.LogSource = new DataGridViewTextBoxColumn();
            this.LogMessage = new DataGridViewTextBoxColumn();
            this.btnPath = new Button();
            this.grbSelect = new GroupBox();
            this.btnRefreshII = new Button();
            this.cmbItems = new ComboBox();
            this.btnRefresh = new Button();
            this.chkSourceMessage = new CheckBox();
            this.chbDTCAndFreezeFrame = new CheckBox();
            this.chbMileage = new CheckBox();
            this.chbVersion = new CheckBox();
            this.chbAll = new CheckBox();
            this.grbItemSelect = new GroupBox();
            this.btnOK = new Button();
            this.btnCancelAppoint = new Button();
            this.btnSelectAppoint = new Button();
            this.btnCancelAll = new Button();
            this.btnSelectAll = new Button();
            ((ISupportInitialize)(this.dgvLog)).BeginInit();
            this.grbSelect.SuspendLayout();
            this.grbItemSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(12, 24);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(65, 12);
            this.lblPath.TabIndex = 1;
            this.lblPath.Text = "日志路径：";
            // 
            // txtPath
            // 
            this.txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPath.Location = new Point(77, 21);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(680, 21);
            this.txtPath.TabIndex = 2;
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvLog.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLog.Columns.AddRange(new DataGridViewColumn[] {
                this.Select,
                this.LogTime,
                this.LogLevel,
                this.LogSource,
                this.LogMessage});
            this.dgvLog.Location = new Point(14, 105);
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.RowTemplate.Height = 23;
            this.dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.Size = new Size(786, 248);
            this.dgvLog.TabIndex = 3;
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.Name = "Select";
            this.Select.Resizable = DataGridViewTriState.True;
            this.Select.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // LogTime
            // 
            this.LogTime.HeaderText = "Time";
            this.LogTime.Name = "LogTime";
            // 
            // LogLevel
            // 
            this.LogLevel.HeaderText = "Level";
            this.LogLevel.Name = "LogLevel";
            // 
            // LogSource
            // 
            this.LogSource.HeaderText = "Source";
            this.LogSource.Name = "LogSource";
            // 
            // LogMessage
            // 
            this.LogMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.LogMessage.HeaderText = "Message";
            this.LogMessage.Name = "LogMessage";
            // 
            // btnPath
            // 
            this.btnPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPath.Location = new Point(763, 19);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new Size(37, 23);
            this.btnPath.TabIndex = 4;
            this.btnPath.Text = "...";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new EventHandler(this.btnPath_Click);
            // 
            // grbSelect
            // 
            this.grbSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grbSelect.Controls.Add(this.btnRefreshII);
            this.grbSelect.Controls.Add(this.cmbItems);
            this.grbSelect.Controls.Add(this.btnRefresh);
            this.grbSelect.Controls.Add(this.chkSourceMessage);
            this.grbSelect.Controls.Add(this.chbDTCAndFreezeFrame);
            this.grbSelect.Controls.Add(this.chbMileage);
            this.grbSelect.Controls.Add(this.chbVersion);
            this.grbSelect.Controls.Add(this.chbAll);
            this.grbSelect.Location = new Point(14, 48);
            this.grbSelect.Name = "grbSelect";
            this.grbSelect.Size = new Size(785, 51);
            this.grbSelect.TabIndex = 5;
            this.grbSelect.TabStop = false;
            this.grbSelect.Text = "选择";
            // 
            // btnRefreshII
            // 
            this.btnRefreshII.Location = new Point(506, 16);
            this.btnRefreshII.Name = "btnRefreshII";
            this.btnRefreshII.Size = new Size(75, 23);
            this.btnRefreshII.TabIndex = 7;
            this.btnRefreshII.Text = "刷新II";
            this.btnRefreshII.UseVisualStyleBackColor = true;
            this.btnRefreshII.Click += new EventHandler(this.btnRefreshII_Click);
            // 
            // cmbItems
            // 
            this.cmbItems.FormattingEnabled = true;
            this.cmbItems.Location = new Point(587, 18);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.Size = new Size(192, 20);
            this.cmbItems.TabIndex = 6;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(6, 16);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // chkSourceMessage
            // 
            this.chkSourceMessage.AutoSize = true;
            this.chkSourceMessage.Checked = true;
            this.chkSourceMessage.CheckState = CheckState.Checked;
            this.chkSourceMessage.Location = new Point(440, 20);
            this.chkSourceMessage.Name = "chkSourceMessage";
            this.chkSourceMessage.Size = new Size(60, 16);
            this.chkSourceMessage.TabIndex = 4;
            this.chkSourceMessage.Text = "源报文";
            this.chkSourceMessage.UseVisualStyleBackColor = true;
            this.chkSourceMessage.CheckedChanged += new EventHandler(this.chkSourceMessage_CheckedChanged);
            // 
            // chbDTCAndFreezeFrame
            // 
            this.chbDTCAndFreezeFrame.AutoSize = true;
            this.chbDTCAndFreezeFrame.Checked = true;
            this.chbDTCAndFreezeFrame.CheckState = CheckState.Checked;
            this.chbDTCAndFreezeFrame.Location = new Point(326, 20);
            this.chbDTCAndFreezeFrame.Name = "chbDTCAndFreezeFrame";
            this.chbDTCAndFreezeFrame.Size = new Size(108, 16);
            this.chbDTCAndFreezeFrame.TabIndex = 3;
            this.chbDTCAndFreezeFrame.Text = "故障码及冻结帧";
            this.chbDTCAndFreezeFrame.UseVisualStyleBackColor = true;
            this.chbDTCAndFreezeFrame.CheckedChanged += new EventHandler(this.chbDTCAndFreezeFrame_CheckedChanged);
            // 
            // chbMileage
            // 
            this.chbMileage.AutoSize = true;
            this.chbMileage.Checked = true;
            this.chbMileage.CheckState = CheckState.Checked;
            this.chbMileage.Location = new Point(242, 20);
            this.chbMileage.Name = "chbMileage";
            this.chbMileage.Size = new Size(78, 16);
            this.chbMileage.TabIndex = 2;
            this.chbMileage.Text = "Vin码里程";
            this.chbMileage.UseVisualStyleBackColor = true;
            this.chbMileage.CheckedChanged += new EventHandler(this.chbMileage_CheckedChanged);
            // 
            // chbVersion
            // 
            this.chbVersion.AutoSize = true;
            this.chbVersion.Checked = true;
            this.chbVersion.CheckState = CheckState.Checked;
            this.chbVersion.Location = new Point(164, 20);
            this.chbVersion.Name = "chbVersion";
            this.chbVersion.Size = new Size(72, 16);
            this.chbVersion.TabIndex = 1;
            this.chbVersion.Text = "版本信息";
            this.chbVersion.UseVisualStyleBackColor = true;
            this.chbVersion.CheckedChanged += new EventHandler(this.chbVersion_CheckedChanged);
            // 
            // chbAll
            // 
            this.chbAll.AutoSize = true;
            this.chbAll.Checked = true;
            this.chbAll.CheckState = CheckState.Checked;
            this.chbAll.Location = new Point(107, 20);
            this.chbAll.Name = "chbAll";
            this.chbAll.Size = new Size(48, 16);
            this.chbAll.TabIndex = 0;
            this.chbAll.Text = "全选";
            this.chbAll.UseVisualStyleBackColor = true;
            this.chbAll.CheckedChanged += new EventHandler(this.chbAll_CheckedChanged);
            // 
            // grbItemSelect
            // 
            this.grbItemSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grbItemSelect.Controls.Add(this.btnOK);
            this.grbItemSelect.Controls.Add(this.btnCancelAppoint);
            this.grbItemSelect.Controls.Add(this.btnSelectAppoint);
            this.grbItemSelect.Controls.Add(this.btnCancelAll);
            this.grbItemSelect.Controls.Add(this.btnSelectAll);
            this.grbItemSelect.Location = new Point(14, 359);
            this.grbItemSelect.Name = "grbItemSelect";
            this.grbItemSelect.Size = new Size(785, 60);
            this.grbItemSelect.TabIndex = 6;
            this.grbItemSelect.TabStop = false;
            this.grbItemSelect.Text = "选项";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Location = new Point(704, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancelAppoint
            // 
            this.btnCancelAppoint.Location = new Point(249, 20);
            this.btnCancelAppoint.Name = "btnCancelAppoint";
            this.btnCancelAppoint.Size = new Size(75, 23);
            this.btnCancelAppoint.TabIndex = 3;
            this.btnCancelAppoint.Text = "撤选选中";
            this.btnCancelAppoint.UseVisualStyleBackColor = true;
            this.btnCancelAppoint.Click += new EventHandler(this.btnCancelAppoint_Click);
            // 
            // btnSelectAppoint
            // 
            this.btnSelectAppoint.Location = new Point(168, 20);
            this.btnSelectAppoint.Name = "btnSelectAppoint";
            this.btnSelectAppoint.Size = new Size(75, 23);
            this.btnSelectAppoint.TabIndex = 2;
            this.btnSelectAppoint.Text = "勾择选中";
            this.btnSelectAppoint.UseVisualStyleBackColor = true;
            this.btnSelectAppoint.Click += new EventHandler(this.btnSelectAppoint_Click);
            // 
            // btnCancelAll
            // 
            this.btnCancelAll.Location = new Point(87, 20);
            this.btnCancelAll.Name = "btnCancelAll";
            this.btnCancelAll.Size = new Size(75, 23);
            this.btnCancelAll.TabIndex = 1;
            this.btnCancelAll.Text = "撤选所有";
            this.btnCancelAll.UseVisualStyleBackColor = true;
            this.btnCancelAll.Click += new EventHandler(this.btnCancelAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new Point(6, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = "勾选所有";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // LogAnalyse
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(811, 431);
            this.Controls.Add(this.grbItemSelect);
            this.Controls.Add(this.grbSelect);
            this.Controls.Add(this.btnPath);
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPath);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogAnalyse";
            this.Text = "LogAnalyse";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.LogAnalyse_Load);
            ((ISupportInitialize)(this.dgvLog)).EndInit();
            this.grbSelect.ResumeLayout(false);
            this.grbSelect.PerformLayout();
            this.grbItemSelect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
