/*
 * Loading the form arms timStart, and its first tick does the whole scan. The scan walks every
 * family list in the vehicle's family dictionary. For each family with an action ECU it opens a
 * middleware transaction, sets the "DTC" seed key, reads the supported codes, ends the transaction
 * and adds one DataTable row per usable code. The table is bound to the grid only after the last
 * module, while labelInfo shows which module is being read. The copy buttons put selected or all
 * grid rows on the clipboard with header text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Dialog that reads the supported fault codes from every module of the current vehicle and
    /// lists them in a read-only grid, one row per code. The scan runs on the UI thread from a
    /// one-shot timer.
    /// </summary>
    public class DtcSupportForm : VDS.Common.Forms.BaseForm
    {
        /// <summary>
        /// Owns timStart, which is created with this container, so Dispose releases the timer
        /// through it.
        /// </summary>
        private IContainer components;

        private MyTableLayoutPanel tableLayoutPanel1;

        private Label label1;

        private Label labelInfo;

        private FlowLayoutPanel flowLayoutPanel1;

        private Button buttonConfirm;

        private Button buttonCopy;

        private DataGridView dgvMain;

        /// <summary>
        /// One-shot in practice: the tick handler stops it before doing any work, and nothing
        /// restarts it.
        /// </summary>
        private Timer timStart;

        /// <summary>
        /// Each grid column binds to a DataTable column of the same name through DataPropertyName,
        /// so renaming either side leaves that grid column blank.
        /// </summary>
        private DataGridViewTextBoxColumn dgvcIdx;

        private DataGridViewTextBoxColumn dgvcPCBU;

        private DataGridViewTextBoxColumn dgvcFTB;

        private DataGridViewTextBoxColumn dgvcDescriptionEn;

        private DataGridViewTextBoxColumn dgvcDescriptionCn;

        private DataGridViewTextBoxColumn dgvcEcu;

        private Button btnCopyAll;

        /// <summary>
        /// Builds the controls, then sizes the form to its background image and turns on double
        /// buffering so repaints during the scan do not flicker.
        /// </summary>
        public DtcSupportForm()
        {
            this.InitializeComponent();
            this.buttonConfirm.Text = VdsString.GetVdsString(24u);
            // Must follow InitializeComponent, which assigns BackgroundImage; before that call the
            // image is not set.
            base.Size = this.BackgroundImage.Size;
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Both buttons stay disabled until the scan finishes, so the dialog cannot be closed
            // or copied mid-scan.
            this.buttonCopy.Enabled = false;
            this.buttonConfirm.Enabled = false;
            // Only the designer columns are shown, bound by DataPropertyName. DTC_NameLabelCode
            // stays in the table but never appears in the grid.
            this.dgvMain.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Reachable only after the scan, because the constructor disables the button until the
        /// tick handler enables it.
        /// </summary>
        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // With nothing selected, nothing is copied. Copy includes header text. Clipboard
            // errors are ignored.
            if (this.dgvMain.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                try
                {
                    // With FullRowSelect, the selection holds whole rows, so every column of each
                    // chosen row is copied.
                    Clipboard.SetDataObject(this.dgvMain.GetClipboardContent());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs the scan once, synchronously on the UI thread, and is the only place that fills the
        /// grid and re-enables the buttons.
        /// </summary>
        private void timStart_Tick(object sender, EventArgs e)
        {
            // Stop the timer before the scan. DoEvents inside the loop pumps timer messages, so a
            // running timer would start the scan again inside itself.
            this.timStart.Stop();
            this.timStart.Enabled = false;
            try
            {
                if (VDSCenter.Vehicle == null || VDSCenter.Vehicle.Pro2FamilysDic == null || VDSCenter.Vehicle.Pro2FamilysDic.Values == null)
                {
                    // With no vehicle or family data, the grid stays empty and the label is
                    // unchanged. Only the buttons are released.
                    this.buttonCopy.Enabled = true;
                    this.buttonConfirm.Enabled = true;
                }
                else
                {
                    int rowNumber = 1;
                    DataTable dataTable = new DataTable();
                    // Type.GetType with these names yields int and string, so Idx sorts
                    // numerically and the rest as text.
                    DataColumn idxColumn = new DataColumn("Idx", Type.GetType("System.Int32"));
                    dataTable.Columns.Add(idxColumn);
                    DataColumn pcbuColumn = new DataColumn("PCBU", Type.GetType("System.String"));
                    dataTable.Columns.Add(pcbuColumn);
                    DataColumn ftbColumn = new DataColumn("FTB", Type.GetType("System.String"));
                    dataTable.Columns.Add(ftbColumn);
                    DataColumn descriptionEnColumn = new DataColumn("DescriptionEn", Type.GetType("System.String"));
                    dataTable.Columns.Add(descriptionEnColumn);
                    DataColumn descriptionCnColumn = new DataColumn("DescriptionCn", Type.GetType("System.String"));
                    dataTable.Columns.Add(descriptionCnColumn);
                    DataColumn ecuColumn = new DataColumn("Ecu", Type.GetType("System.String"));
                    dataTable.Columns.Add(ecuColumn);
                    DataColumn labelCodeColumn = new DataColumn("DTC_NameLabelCode", Type.GetType("System.String"));
                    dataTable.Columns.Add(labelCodeColumn);
                    // Each dictionary value is a list of families. Families without an ActionEcu
                    // are skipped before the label changes, so they add no row and no progress
                    // text.
                    foreach (List<Family> value in VDSCenter.Vehicle.Pro2FamilysDic.Values)
                    {
                        foreach (Family item in value)
                        {
                            if (item.ActionEcu == null)
                            {
                                continue;
                            }
                            try
                            {
                                this.labelInfo.Text = "正在读取支持故障码：" + item.ActionEcu.Name;
                                // Let the label repaint and keep the window responsive, since this
                                // loop blocks the UI thread.
                                Application.DoEvents();
                                // The same object as item; the alias changes nothing, and item is
                                // still used later for the Ecu column.
                                Family family = item;
                                // A module whose transaction does not open is skipped without a
                                // row. No EndTransaction is needed because nothing was begun.
                                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                                {
                                    continue;
                                }
                                // The transaction is already open here, so a failed seed key must
                                // end it before moving on.
                                if (!family.ActionEcu.SetSeedKey("DTC"))
                                {
                                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                    continue;
                                }
                                GALBERAReadDTCResult galbeRaReadDTCResult = VDSCore.MiddleWare.GALBERAReadDTC_Support(family.Name, family.ActionEcu.Name);
                                // End the transaction before checking the read result, so it is
                                // closed whether or not the read succeeded.
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                // A nonzero result, a null array or an empty array all skip the
                                // module without a row; only a zero result with at least one entry
                                // produces rows.
                                if (galbeRaReadDTCResult.galberaResult != 0 || galbeRaReadDTCResult.vecArrayDTCInfo == null || galbeRaReadDTCResult.vecArrayDTCInfo.Length == 0)
                                {
                                    continue;
                                }
                                DTCInfo[] vecArrayDTCInfo = galbeRaReadDTCResult.vecArrayDTCInfo;
                                foreach (DTCInfo dtcInfo in vecArrayDTCInfo)
                                {
                                    // Entries without a code string are dropped and take no Idx
                                    // number.
                                    if (dtcInfo == null || dtcInfo.dtcCode == null || dtcInfo.dtcCode.code == null)
                                    {
                                        continue;
                                    }
                                    string pcbu = "";
                                    string ftb = "";
                                    // The displayed code is the parsed code string, while FTB
                                    // comes from the raw form below.
                                    pcbu = dtcInfo.dtcCode.code;
                                    if (dtcInfo.dtcCode.raw != null && dtcInfo.dtcCode.raw.Length >= 6)
                                    {
                                        // FTB is the two characters at index 4 and 5 of the raw
                                        // code. For example, raw "ABCDEF" gives "EF". The length
                                        // check of at least 6 keeps Substring from throwing, and a
                                        // shorter or null raw leaves FTB empty.
                                        ftb = dtcInfo.dtcCode.raw.Substring(4, 2);
                                    }
                                    else
                                    {
                                        ftb = "";
                                    }
                                    DataRow dataRow = dataTable.NewRow();
                                    // One counter covers code rows and error rows across all
                                    // modules, so Idx runs 1, 2, 3… with no gaps. Skipped entries
                                    // take no number.
                                    dataRow["Idx"] = rowNumber++;
                                    dataRow["PCBU"] = pcbu;
                                    dataRow["FTB"] = ftb;
                                    dataRow["DTC_NameLabelCode"] = dtcInfo.dtcCode.DTC_NameLabelCode;
                                    // An empty label gets fixed placeholder text in both
                                    // languages, and the English lookup is not made.
                                    if (string.IsNullOrEmpty(dtcInfo.dtcCode.label))
                                    {
                                        dataRow["DescriptionCn"] = "模块内部状态记录。无需处理";
                                        dataRow["DescriptionEn"] = "Module internal state records. no need to deal";
                                    }
                                    else
                                    {
                                        // The Chinese column shows the label as given. If the
                                        // English lookup below throws, rows already added for this
                                        // module stay, and the catch appends one error row after
                                        // them with the transaction already ended.
                                        dataRow["DescriptionCn"] = dtcInfo.dtcCode.label;
                                        // The English text is the first element returned for the
                                        // single name-label code.
                                        dataRow["DescriptionEn"] = SM32Wrapper.GetLabelEnValues(new string[1] { dtcInfo.dtcCode.DTC_NameLabelCode })[0];
                                    }
                                    dataRow["Ecu"] = item.ActionEcu.Name;
                                    dataTable.Rows.Add(dataRow);
                                }
                                // A 10 ms pause after each module that returned codes; modules
                                // skipped earlier continue without it.
                                System.Threading.Thread.Sleep(10);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one module becomes an error row holding the
                                // exception text, and the scan moves on. The inner catch keeps a
                                // failure while building that row from ending the scan.
                                try
                                {
                                    DataRow errorRow = dataTable.NewRow();
                                    errorRow["Idx"] = rowNumber++;
                                    errorRow["PCBU"] = "";
                                    errorRow["FTB"] = "";
                                    errorRow["DTC_NameLabelCode"] = "";
                                    errorRow["DescriptionCn"] = "";
                                    // The full exception text, stack included, goes into the
                                    // English column so it can be copied from the grid.
                                    errorRow["DescriptionEn"] = ex.ToString();
                                    // ActionEcu cannot be null here, since such families were
                                    // skipped before the try.
                                    errorRow["Ecu"] = item.ActionEcu.Name;
                                    dataTable.Rows.Add(errorRow);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // Binding once at the end keeps the grid empty during the scan. With zero rows
                    // the grid stays empty but the label still reports completion.
                    this.dgvMain.DataSource = dataTable;
                    this.labelInfo.Text = "读取数据完成";
                    this.buttonCopy.Enabled = true;
                    this.buttonConfirm.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is shown, without the exception message; the scan does not
                // resume after this.
                MessageBox.Show(ex.StackTrace);
            }
        }

        private void DtcSupportForm_Load(object sender, EventArgs e)
        {
            // Starting the scan from a timer lets the form appear before the blocking work begins.
            this.timStart.Enabled = true;
            // The designer sets no Interval, so the first tick comes after the WinForms default of
            // 100 ms.
            this.timStart.Start();
        }

        /// <summary>
        /// Unlike buttonCopy_Click, this ignores the user's selection and replaces it with every
        /// row; with an empty grid nothing is copied.
        /// </summary>
        private void btnCopyAll_Click(object sender, EventArgs e)
        {
            // Select every row first, so the copy below takes the whole grid.
            foreach (DataGridViewRow row in this.dgvMain.Rows)
            {
                row.Selected = true;
            }
            if (this.dgvMain.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                try
                {
                    Clipboard.SetDataObject(this.dgvMain.GetClipboardContent());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Releasing components disposes timStart; the controls are disposed by the base form
        /// through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has four rows: a 35-pixel title, the grid filling the rest, a 40-pixel status
        /// label and 45 pixels of buttons. RightToLeft flow puts confirm at the far right, then
        /// copy, then copy-all. Grid columns share the width by FillWeight, so, for example, the
        /// English description at about 36.8 gets roughly six times the width of Idx at about 5.9.
        /// The form has no border and is padded 19 pixels left and right and 28 at the bottom
        /// inside its 1000 by 688 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new MyTableLayoutPanel();
            this.labelInfo = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonConfirm = new Button();
            this.buttonCopy = new Button();
            this.label1 = new Label();
            this.dgvMain = new DataGridView();
            this.dgvcIdx = new DataGridViewTextBoxColumn();
            this.dgvcPCBU = new DataGridViewTextBoxColumn();
            this.dgvcFTB = new DataGridViewTextBoxColumn();
            this.dgvcDescriptionEn = new DataGridViewTextBoxColumn();
            this.dgvcDescriptionCn = new DataGridViewTextBoxColumn();
            this.dgvcEcu = new DataGridViewTextBoxColumn();
            this.timStart = new Timer(this.components);
            this.btnCopyAll = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.dgvMain).BeginInit();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.labelInfo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvMain, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(19, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.MyShowBorder = false;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RoundCornerBottom = false;
            this.tableLayoutPanel1.RoundCornerTop = false;
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45f));
            this.tableLayoutPanel1.Size = new Size(962, 660);
            this.tableLayoutPanel1.TabIndex = 0;
            this.labelInfo.Anchor = AnchorStyles.Right;
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelInfo.Location = new Point(835, 584);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(124, 21);
            this.labelInfo.TabIndex = 2;
            this.labelInfo.Text = "正在读取：——";
            this.flowLayoutPanel1.Controls.Add(this.buttonConfirm);
            this.flowLayoutPanel1.Controls.Add(this.buttonCopy);
            this.flowLayoutPanel1.Controls.Add(this.btnCopyAll);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new Point(0, 618);
            this.flowLayoutPanel1.Margin = new Padding(0, 3, 0, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(962, 39);
            this.flowLayoutPanel1.TabIndex = 3;
            this.buttonConfirm.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.buttonConfirm.Location = new Point(884, 3);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new Size(75, 30);
            this.buttonConfirm.TabIndex = 0;
            this.buttonConfirm.Text = "确定";
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += new EventHandler(buttonConfirm_Click);
            this.buttonCopy.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.buttonCopy.Location = new Point(803, 3);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(75, 30);
            this.buttonCopy.TabIndex = 1;
            this.buttonCopy.Text = "复制";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(buttonCopy_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(10, 5);
            this.label1.Margin = new Padding(10, 5, 8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(138, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "ECU支持的故障码";
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMain.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(this.dgvcIdx, this.dgvcPCBU, this.dgvcFTB, this.dgvcDescriptionEn, this.dgvcDescriptionCn, this.dgvcEcu);
            this.dgvMain.Dock = DockStyle.Fill;
            this.dgvMain.Location = new Point(3, 38);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new Size(956, 534);
            this.dgvMain.TabIndex = 4;
            this.dgvcIdx.DataPropertyName = "Idx";
            this.dgvcIdx.FillWeight = 5.886673f;
            this.dgvcIdx.HeaderText = "序号";
            this.dgvcIdx.Name = "dgvcIdx";
            this.dgvcIdx.ReadOnly = true;
            this.dgvcPCBU.DataPropertyName = "PCBU";
            this.dgvcPCBU.FillWeight = 11.06203f;
            this.dgvcPCBU.HeaderText = "故障代码";
            this.dgvcPCBU.Name = "dgvcPCBU";
            this.dgvcPCBU.ReadOnly = true;
            this.dgvcFTB.DataPropertyName = "FTB";
            this.dgvcFTB.FillWeight = 6.358894f;
            this.dgvcFTB.HeaderText = "FTB";
            this.dgvcFTB.Name = "dgvcFTB";
            this.dgvcFTB.ReadOnly = true;
            this.dgvcDescriptionEn.DataPropertyName = "DescriptionEn";
            this.dgvcDescriptionEn.FillWeight = 36.80028f;
            this.dgvcDescriptionEn.HeaderText = "英文描述";
            this.dgvcDescriptionEn.Name = "dgvcDescriptionEn";
            this.dgvcDescriptionEn.ReadOnly = true;
            this.dgvcDescriptionCn.DataPropertyName = "DescriptionCn";
            this.dgvcDescriptionCn.FillWeight = 32.39885f;
            this.dgvcDescriptionCn.HeaderText = "中文描述";
            this.dgvcDescriptionCn.Name = "dgvcDescriptionCn";
            this.dgvcDescriptionCn.ReadOnly = true;
            this.dgvcEcu.DataPropertyName = "Ecu";
            this.dgvcEcu.FillWeight = 9.493278f;
            this.dgvcEcu.HeaderText = "所属模块";
            this.dgvcEcu.Name = "dgvcEcu";
            this.dgvcEcu.ReadOnly = true;
            this.timStart.Tick += new EventHandler(timStart_Tick);
            this.btnCopyAll.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCopyAll.Location = new Point(712, 3);
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.Size = new Size(85, 30);
            this.btnCopyAll.TabIndex = 2;
            this.btnCopyAll.Text = "复制全部";
            this.btnCopyAll.UseVisualStyleBackColor = true;
            this.btnCopyAll.Click += new EventHandler(btnCopyAll_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = VDS.Properties.Resources.Dlg1000X688;
            base.ClientSize = new Size(1000, 688);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "DtcSupportForm";
            base.Padding = new Padding(19, 0, 19, 28);
            base.ShowInTaskbar = false;
            this.Text = "DtcSupportForm";
            base.Load += new EventHandler(DtcSupportForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.dgvMain).EndInit();
            base.ResumeLayout(false);
        }
    }
}
