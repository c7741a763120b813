namespace VDS.Common.Ctrls
{
    partial class VDSTable
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VDSTable));
            this.tlpMain = new VDS.MyTableLayoutPanel();
            this.tContent = new VDS.Ctrls.MyTable();
            this.tHeader = new VDS.Ctrls.MyTable();
            this.lblHead2 = new System.Windows.Forms.Label();
            this.lblHead1 = new System.Windows.Forms.Label();
            this.tlpInfoBar = new VDS.MyTableLayoutPanel();
            this.labelHint = new System.Windows.Forms.Label();
            this.labelDTCCount = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.tHeader.SuspendLayout();
            this.tlpInfoBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tContent, 0, 1);
            this.tlpMain.Controls.Add(this.tHeader, 0, 0);
            this.tlpMain.Controls.Add(this.tlpInfoBar, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(11);
            this.tlpMain.MyShowBorder = true;
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RoundCornerBottom = true;
            this.tlpMain.RoundCornerTop = true;
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpMain.Size = new System.Drawing.Size(641, 509);
            this.tlpMain.TabIndex = 0;
            // 
            // tContent
            // 
            this.tContent.AutoScroll = true;
            this.tContent.AutoSize = true;
            this.tContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tContent.ColumnCount = 2;
            this.tContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.31446F));
            this.tContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.68554F));
            this.tContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tContent.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Multiline;
            this.tContent.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tContent.LastMultiIndex = -1;
            this.tContent.Location = new System.Drawing.Point(1, 33);
            this.tContent.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tContent.MultiSelectEnable = false;
            this.tContent.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.tContent.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(190)))), ((int)(((byte)(208)))));
            this.tContent.MyBackColorOddRow = System.Drawing.Color.White;
            this.tContent.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.tContent.MyRowHeight = 25;
            this.tContent.MyShowBorder = false;
            this.tContent.MyShowHeader = false;
            this.tContent.MyShowSeperator = true;
            this.tContent.Name = "tContent";
            this.tContent.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tContent.RoundCornerBottom = false;
            this.tContent.RoundCornerTop = false;
            this.tContent.RowCount = 18;
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tContent.SelectedIndex = -1;
            this.tContent.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("tContent.SelectedIndexs")));
            this.tContent.SelectEnable = false;
            this.tContent.Size = new System.Drawing.Size(639, 443);
            this.tContent.TabIndex = 1;
            this.tContent.RowSelectedRaiser += new VDS.Ctrls.MyTable.OnClickEventHandler(this.myTableTable_RowSelectedRaiser);
            // 
            // tHeader
            // 
            this.tHeader.AutoScroll = true;
            this.tHeader.AutoSize = true;
            this.tHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.tHeader.ColumnCount = 2;
            this.tHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.10395F));
            this.tHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.89605F));
            this.tHeader.Controls.Add(this.lblHead2, 1, 0);
            this.tHeader.Controls.Add(this.lblHead1, 0, 0);
            this.tHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tHeader.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Tooltip;
            this.tHeader.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tHeader.LastMultiIndex = -1;
            this.tHeader.Location = new System.Drawing.Point(0, 0);
            this.tHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tHeader.MultiSelectEnable = false;
            this.tHeader.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.tHeader.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(190)))), ((int)(((byte)(208)))));
            this.tHeader.MyBackColorOddRow = System.Drawing.Color.White;
            this.tHeader.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(143)))), ((int)(((byte)(167)))));
            this.tHeader.MyRowHeight = 33;
            this.tHeader.MyShowBorder = true;
            this.tHeader.MyShowHeader = true;
            this.tHeader.MyShowSeperator = true;
            this.tHeader.Name = "tHeader";
            this.tHeader.RoundCornerBottom = false;
            this.tHeader.RoundCornerTop = true;
            this.tHeader.RowCount = 1;
            this.tHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tHeader.SelectedIndex = -1;
            this.tHeader.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("tHeader.SelectedIndexs")));
            this.tHeader.SelectEnable = false;
            this.tHeader.Size = new System.Drawing.Size(641, 33);
            this.tHeader.TabIndex = 2;
            // 
            // lblHead2
            // 
            this.lblHead2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead2.AutoSize = true;
            this.lblHead2.BackColor = System.Drawing.Color.Transparent;
            this.lblHead2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead2.ForeColor = System.Drawing.Color.White;
            this.lblHead2.Location = new System.Drawing.Point(481, 3);
            this.lblHead2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHead2.Name = "lblHead2";
            this.lblHead2.Size = new System.Drawing.Size(0, 27);
            this.lblHead2.TabIndex = 1;
            this.lblHead2.Visible = false;
            // 
            // lblHead1
            // 
            this.lblHead1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHead1.AutoSize = true;
            this.lblHead1.BackColor = System.Drawing.Color.Transparent;
            this.lblHead1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead1.ForeColor = System.Drawing.Color.White;
            this.lblHead1.Location = new System.Drawing.Point(160, 3);
            this.lblHead1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHead1.Name = "lblHead1";
            this.lblHead1.Size = new System.Drawing.Size(0, 27);
            this.lblHead1.TabIndex = 0;
            this.lblHead1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead1.Visible = false;
            // 
            // tlpInfoBar
            // 
            this.tlpInfoBar.BackColor = System.Drawing.Color.White;
            this.tlpInfoBar.ColumnCount = 2;
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoBar.Controls.Add(this.labelHint, 0, 0);
            this.tlpInfoBar.Controls.Add(this.labelDTCCount, 1, 0);
            this.tlpInfoBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoBar.Location = new System.Drawing.Point(0, 476);
            this.tlpInfoBar.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfoBar.MyShowBorder = true;
            this.tlpInfoBar.Name = "tlpInfoBar";
            this.tlpInfoBar.RoundCornerBottom = true;
            this.tlpInfoBar.RoundCornerTop = false;
            this.tlpInfoBar.RowCount = 1;
            this.tlpInfoBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoBar.Size = new System.Drawing.Size(641, 33);
            this.tlpInfoBar.TabIndex = 3;
            // 
            // labelHint
            // 
            this.labelHint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelHint.AutoSize = true;
            this.labelHint.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelHint.Location = new System.Drawing.Point(7, 3);
            this.labelHint.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(48, 27);
            this.labelHint.TabIndex = 0;
            this.labelHint.Text = "      ";
            // 
            // labelDTCCount
            // 
            this.labelDTCCount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDTCCount.AutoSize = true;
            this.labelDTCCount.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDTCCount.Location = new System.Drawing.Point(586, 3);
            this.labelDTCCount.Margin = new System.Windows.Forms.Padding(4, 0, 7, 0);
            this.labelDTCCount.Name = "labelDTCCount";
            this.labelDTCCount.Size = new System.Drawing.Size(48, 27);
            this.labelDTCCount.TabIndex = 1;
            this.labelDTCCount.Text = "      ";
            // 
            // VDSTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VDSTable";
            this.Size = new System.Drawing.Size(641, 509);
            this.ClientSizeChanged += new System.EventHandler(this.GMMainTable_ClientSizeChanged);
            this.VisibleChanged += new System.EventHandler(this.GMMainTable_VisibleChanged);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tHeader.ResumeLayout(false);
            this.tHeader.PerformLayout();
            this.tlpInfoBar.ResumeLayout(false);
            this.tlpInfoBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VDS.MyTableLayoutPanel tlpMain;
        private VDS.Ctrls.MyTable tContent;
        private VDS.MyTableLayoutPanel tlpInfoBar;
        private VDS.Ctrls.MyTable tHeader;
        public System.Windows.Forms.Label labelHint;
        public System.Windows.Forms.Label labelDTCCount;
        public System.Windows.Forms.Label lblHead2;
        public System.Windows.Forms.Label lblHead1;

    }
}
