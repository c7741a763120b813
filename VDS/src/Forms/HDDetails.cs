/*
 * Shows a dialog for picking either an ECU unit or an alternate hardware number, in one of two
 * modes chosen by the constructor. In hardware mode the combo is bound to a table built from
 * "name,number" strings. OK then searches the passed ECU's family for a unit with that name and
 * number in an accepted scan state, makes it the active unit, records the number, sets M_flag and
 * closes. In list mode the combo holds ECU objects, and both buttons write into the caller's
 * ValueBox and hide the form. Both constructors chain to the parameterless one so the controls
 * exist before their text is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Utils;
using VDS.Units;

namespace VDS.Forms
{
    /// <summary>
    /// HDDetails.
    /// </summary>
    public class HDDetails : BaseForm
    {
        /// <summary>
        /// m_flag.
        /// </summary>
        bool m_flag;

        /// <summary>
        /// M_flag.
        /// </summary>
        public bool M_flag
        {
            // m_flag starts false and is changed only by the two button handlers in hardware mode.
            get { return m_flag; }
            set { m_flag = value; }
        }

        /// <summary>
        /// result.
        /// </summary>
        ValueBox result;

        /// <summary>
        /// formstyle.
        /// </summary>
        int formstyle;

        #region Initialisation

        /// <summary>
        /// Nothing assigns components, so it stays null and Dispose skips its own disposal.
        /// </summary>
        private IContainer components = null;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private Button btnOK;
        private Button btnCancle;
        private MyTableLayoutPanel tlpMain;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private Label lblInfo;

        /// <summary>
        /// Handbuilt Constructor of the object
        /// </summary>
        public HDDetails()
        {
            // InitializeComponent must run before any constructor body, because the labels and
            // combo it creates are used there.
            InitializeComponent();
        }

        /// <summary>
        /// Handbuilt Constructor of the class
        /// </summary>
        public HDDetails(string currentHD, List<string> hdList, string ecuName, ECU ecu)
            : this()
        {
            // These renames change only the label text, not the rows bound to the combo.
            if (ecuName == "EMS")
            {
                ecuName = "ECM";
            }
            // VDSCenter.Vehicle is read here, so the vehicle must be available whenever this
            // constructor runs.
            if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && ecuName == "ABS")
            {
                ecuName = "SCS/ABS";
            }
            // The label gets three lines: text 1337 followed by the ECU name, then texts 1338 and
            // 1339, each ending in a line break from AppendLine.
            StringBuilder titleInfo = new StringBuilder();
            titleInfo.AppendLine(VdsString.GetVdsString(1337) + " " + ecuName);
            titleInfo.AppendLine(VdsString.GetVdsString(1338));
            titleInfo.AppendLine(VdsString.GetVdsString(1339));
            lblInfo.Text = titleInfo.ToString();
            currentHd.Text = VdsString.GetVdsString(1340);
            AlternateHD.Text = VdsString.GetVdsString(1341);
            btnCancle.Text = VdsString.GetVdsString(744);
            btnOK.Text = VdsString.GetVdsString(24);
            lbCurrentHDNumber.Text = currentHD;            
            
            // Column order matters: rows are filled by index, so index 0 is ECU_Name and index 1
            // is HD_Number.
            DataTable dt = new DataTable();
            DataColumn dcECUName = new DataColumn("ECU_Name", typeof(string));
            DataColumn dcHDNumber = new DataColumn("HD_Number", typeof(string));
            dt.Columns.Add(dcECUName);
            dt.Columns.Add(dcHDNumber);

            foreach (string entry in hdList)
            {
                // Each hdList entry is split on commas as "name,number", so "ABS,12345" gives
                // ECU_Name "ABS" and HD_Number "12345". Parts past the second are ignored, and an
                // entry without a comma throws.
                string[] parts = entry.Split(',');
                DataRow dr = dt.NewRow();
                dr[0] = parts[0];
                dr[1] = parts[1];
                dt.Rows.Add(dr);
                // The combo shows HD_Number and reports ECU_Name as SelectedValue. With an empty
                // hdList it gets no data source, so OK does nothing.
                cbECUList.DisplayMember = "HD_Number";
                cbECUList.ValueMember = "ECU_Name";
                cbECUList.DataSource = dt;
            }

            // btnOK_Click reads this ECU's Family.EcuList in hardware mode, so the ECU passed here
            // needs a Family.
            currentECU = ecu;
        }

        /// <summary>
        /// currentECU.
        /// </summary>
        public ECU currentECU = new ECU();

        /// <summary>
        /// 初始化.
        /// </summary>
        public HDDetails(string information, ValueBox result, List<ECU> ecus, int style)
            : this()
        {
            lblInfo.Text = information;
            // The hardware constructor leaves result null and formstyle 0, so only the list-mode
            // paths in the handlers touch result.
            this.result = result;
            // A style of 1 selects list mode; any other value uses the hardware-number handling in
            // btnOK_Click.
            this.formstyle = style;

            // List mode has no current hardware number, so that caption is blanked and
            // lbCurrentHDNumber stays empty.
            currentHd.Text = "";
            AlternateHD.Text = "ECU Name:";
            btnCancle.Text = VdsString.GetVdsString(744);
            btnOK.Text = VdsString.GetVdsString(24);

            foreach (ECU item in ecus)
            {
                // The ECU objects are added as plain items with no DisplayMember, so the combo
                // shows each one's ToString text.
                this.cbECUList.Items.Add(item);
            }

            // The first unit is preselected, so OK with a non-empty list never hands back null.
            if (this.cbECUList.Items.Count > 0)
            {
                this.cbECUList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed-dispose path releases components; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel4 = new VDS.MyTableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.tlpMain = new VDS.MyTableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.currentHd = new System.Windows.Forms.Label();
            this.AlternateHD = new System.Windows.Forms.Label();
            this.lbCurrentHDNumber = new System.Windows.Forms.Label();
            this.cbECUList = new System.Windows.Forms.ComboBox();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel4.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel4, 0, 2);
            this.myTableLayoutPanel1.Controls.Add(this.tlpMain, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(19, 22);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(568, 409);
            this.myTableLayoutPanel1.TabIndex = 2;
            // 
            // myTableLayoutPanel4
            // 
            this.myTableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel4.ColumnCount = 2;
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel4.Controls.Add(this.btnOK, 1, 0);
            this.myTableLayoutPanel4.Controls.Add(this.btnCancle, 0, 0);
            this.myTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel4.Location = new System.Drawing.Point(0, 369);
            this.myTableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel4.MyShowBorder = false;
            this.myTableLayoutPanel4.Name = "myTableLayoutPanel4";
            this.myTableLayoutPanel4.RoundCornerBottom = true;
            this.myTableLayoutPanel4.RoundCornerTop = true;
            this.myTableLayoutPanel4.RowCount = 1;
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel4.Size = new System.Drawing.Size(568, 40);
            this.myTableLayoutPanel4.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(478, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 31);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.Location = new System.Drawing.Point(3, 3);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(87, 31);
            this.btnCancle.TabIndex = 10;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lblInfo, 0, 0);
            this.tlpMain.Controls.Add(this.myTableLayoutPanel2, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tlpMain.Location = new System.Drawing.Point(8, 7);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.tlpMain.MyShowBorder = false;
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RoundCornerBottom = true;
            this.tlpMain.RoundCornerTop = true;
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35.014F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.81793F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.44818F));
            this.tlpMain.Size = new System.Drawing.Size(552, 330);
            this.tlpMain.TabIndex = 10;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblInfo.Location = new System.Drawing.Point(276, 47);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 20);
            this.lblInfo.TabIndex = 16;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel2.ColumnCount = 4;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.395522F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.41791F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel2.Controls.Add(this.currentHd, 1, 1);
            this.myTableLayoutPanel2.Controls.Add(this.AlternateHD, 1, 2);
            this.myTableLayoutPanel2.Controls.Add(this.lbCurrentHDNumber, 2, 1);
            this.myTableLayoutPanel2.Controls.Add(this.cbECUList, 2, 2);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 122);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 4;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.67133F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.37762F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.77622F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.66412F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(536, 133);
            this.myTableLayoutPanel2.TabIndex = 0;
            // 
            // currentHd
            // 
            this.currentHd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.currentHd.AutoSize = true;
            this.currentHd.BackColor = System.Drawing.Color.Transparent;
            this.currentHd.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.currentHd.Location = new System.Drawing.Point(109, 48);
            this.currentHd.Name = "currentHd";
            this.currentHd.Size = new System.Drawing.Size(93, 20);
            this.currentHd.TabIndex = 11;
            this.currentHd.Text = "当前硬件号：";
            this.currentHd.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // AlternateHD
            // 
            this.AlternateHD.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.AlternateHD.AutoSize = true;
            this.AlternateHD.BackColor = System.Drawing.Color.Transparent;
            this.AlternateHD.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.AlternateHD.Location = new System.Drawing.Point(109, 80);
            this.AlternateHD.Name = "AlternateHD";
            this.AlternateHD.Size = new System.Drawing.Size(93, 20);
            this.AlternateHD.TabIndex = 13;
            this.AlternateHD.Text = "备选硬件号：";
            this.AlternateHD.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbCurrentHDNumber
            // 
            this.lbCurrentHDNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCurrentHDNumber.AutoSize = true;
            this.lbCurrentHDNumber.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lbCurrentHDNumber.Location = new System.Drawing.Point(270, 48);
            this.lbCurrentHDNumber.Name = "lbCurrentHDNumber";
            this.lbCurrentHDNumber.Size = new System.Drawing.Size(0, 20);
            this.lbCurrentHDNumber.TabIndex = 14;
            // 
            // cbECUList
            // 
            this.cbECUList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbECUList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbECUList.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.cbECUList.FormattingEnabled = true;
            this.cbECUList.Location = new System.Drawing.Point(270, 71);
            this.cbECUList.Name = "cbECUList";
            this.cbECUList.Size = new System.Drawing.Size(101, 28);
            this.cbECUList.TabIndex = 17;
            // 
            // HDDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VDS.Properties.Resources.Dlg600X450;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(606, 446);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HDDetails";
            this.Padding = new System.Windows.Forms.Padding(19, 22, 19, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HDDetails";
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel4.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            
        }

        /// <summary>
        /// 确认.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // List mode hides the form instead of closing it, and passes the pick back through
            // result.
            if (formstyle == 1)
            {
                // SelectedItem is the ECU object added in list mode, or null if the list was
                // empty.
                this.result.Value = this.cbECUList.SelectedItem;
                // Hide leaves the form undisposed, so the caller can still read result and reuse
                // the form.
                this.Hide();
            }
            else
            {
                // If any check fails, OK does nothing and the dialog stays open.
                if (this.cbECUList.SelectedItem != null
                    && !string.IsNullOrEmpty(this.cbECUList.Text.ToString())
                    && this.cbECUList.SelectedValue != null
                    && !string.IsNullOrEmpty(this.cbECUList.SelectedValue.ToString()))
                {
                    // Text is the chosen hardware number, and SelectedValue is its ECU name.
                    string hardwareNumber = this.cbECUList.Text;
                    // SelectedValue comes from ECU_Name through ValueMember, so it is a string
                    // such as "ABS".
                    string ecuname = this.cbECUList.SelectedValue.ToString();
                    bool found = false;
                    ECU matchedEcu = null;
                    // A unit matches only if both its name and a hardware number agree. The first
                    // match in an accepted scan state wins.
                    foreach (var item in ((Family)currentECU.Family).EcuList)
                    {
                        // Both checks must pass. string.Equals on the name is ordinal and
                        // case-sensitive, so "abs" does not match "ABS".
                        if (item.HardwareNumberList.Contains(hardwareNumber) && item.Name.Equals(ecuname))
                        {
                            // A unit whose name and number match but whose scan state is not one
                            // of these four is skipped, and the scan goes on to later units.
                            if (item.ScanResult == ScanResult.IsSelected ||
                                item.ScanResult == ScanResult.IdentCompleteOK ||
                                item.ScanResult == ScanResult.IdentCompleteNotOK ||
                                item.ScanResult == ScanResult.IdentCompleteAbort)
                            {
                                found = true;
                                matchedEcu = item;
                                break;
                            }
                        }
                    }
                    // For example, picking "12345" under "ABS" finds nothing if the only ABS unit
                    // listing 12345 has a different scan state. That leads to the message branch.
                    if (found)
                    {
                        // The unit is made the family's action unit and the family the vehicle's
                        // operation family before it takes the chosen number.
                        ((Family)currentECU.Family).ActionEcu = matchedEcu;
                        VDSCenter.Vehicle.OperationFamily = (Family)currentECU.Family;
                        matchedEcu.HardwareNumber = hardwareNumber;
                        // M_flag is true only after an accepted pick; Cancel sets it false.
                        M_flag = true;
                    }
                    else
                    {
                        // Text 1660 is shown as the message when no unit qualifies.
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1660));
                        // Returning here keeps the dialog open so another number can be picked.
                        return;
                    }
                    // This line is reached only when a match was found, because the other branch
                    // returns first.
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 取消.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // This uses the same mode test as OK, so the cancel result matches the path the form
            // was built for.
            if (formstyle == 1)
            {
                // A null result tells the caller the list choice was cancelled.
                result.Value = null;
                this.Hide();
            }
            else
            {
                // Clearing M_flag here undoes any earlier accepted pick on the same form before it
                // closes.
                M_flag = false;
                this.Close();
            }
        }

        #endregion (initialisation)

        /// <summary>
        /// These four controls sit in myTableLayoutPanel2: captions in column 1, the current number
        /// and the combo in column 2, on rows 1 and 2.
        /// </summary>
        private Label currentHd;
        private Label AlternateHD;
        private Label lbCurrentHDNumber;
        private ComboBox cbECUList;
    }
}
