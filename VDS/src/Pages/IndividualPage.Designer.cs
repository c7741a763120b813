using VDS.Ctrls;
using System.Collections.Generic;

namespace VDS.Pages
{
    partial class IndividualPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndividualPage));
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.myTableTable = new MyTable();
            this.myTableHeader = new MyTable();
            this.label1 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel2 = new MyTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableHeader.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableTable, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableHeader, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 2);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(700, 363);
            this.myTableLayoutPanel1.TabIndex = 2;
            // 
            // myTableTable
            // 
            this.myTableTable.AutoScroll = true;
            this.myTableTable.AutoSize = true;
            this.myTableTable.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableTable.ColumnCount = 2;
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableTable.ExcessContextDisplay = ExcessContextDisplay.Hidden;
            this.myTableTable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableTable.LastMultiIndex = -1;
            this.myTableTable.Location = new System.Drawing.Point(1, 25);
            this.myTableTable.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableTable.MultiSelectEnable = false;
            this.myTableTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTableTable.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableTable.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableTable.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTableTable.MyRowHeight = 25;
            this.myTableTable.MyShowBorder = false;
            this.myTableTable.MyShowHeader = false;
            this.myTableTable.MyShowSeperator = false;
            this.myTableTable.Name = "myTableTable";
            this.myTableTable.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.myTableTable.RoundCornerBottom = false;
            this.myTableTable.RoundCornerTop = false;
            this.myTableTable.RowCount = 13;
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableTable.SelectedIndex = -1;
            this.myTableTable.SelectedIndexs = ((List<int>)(resources.GetObject("myTableTable.SelectedIndexs")));
            this.myTableTable.SelectEnable = false;
            this.myTableTable.Size = new System.Drawing.Size(698, 313);
            this.myTableTable.TabIndex = 1;
            // 
            // myTableHeader
            // 
            this.myTableHeader.AutoScroll = true;
            this.myTableHeader.AutoSize = true;
            this.myTableHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTableHeader.ColumnCount = 1;
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableHeader.Controls.Add(this.label1, 0, 0);
            this.myTableHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableHeader.ExcessContextDisplay = ExcessContextDisplay.Hidden;
            this.myTableHeader.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTableHeader.LastMultiIndex = -1;
            this.myTableHeader.Location = new System.Drawing.Point(0, 0);
            this.myTableHeader.Margin = new System.Windows.Forms.Padding(0);
            this.myTableHeader.MultiSelectEnable = false;
            this.myTableHeader.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTableHeader.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableHeader.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTableHeader.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTableHeader.MyRowHeight = 25;
            this.myTableHeader.MyShowBorder = true;
            this.myTableHeader.MyShowHeader = true;
            this.myTableHeader.MyShowSeperator = true;
            this.myTableHeader.Name = "myTableHeader";
            this.myTableHeader.RoundCornerBottom = false;
            this.myTableHeader.RoundCornerTop = true;
            this.myTableHeader.RowCount = 1;
            this.myTableHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableHeader.SelectedIndex = -1;
            this.myTableHeader.SelectedIndexs = ((List<int>)(resources.GetObject("myTableHeader.SelectedIndexs")));
            this.myTableHeader.SelectEnable = false;
            this.myTableHeader.Size = new System.Drawing.Size(700, 25);
            this.myTableHeader.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "个性化配置";
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.myTableLayoutPanel2.ColumnCount = 1;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(0, 338);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel2.MyShowBorder = true;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = false;
            this.myTableLayoutPanel2.RowCount = 1;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(700, 25);
            this.myTableLayoutPanel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(3, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(202, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "点击‘读取’获取最新信息";
            // 
            // IndividualPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IndividualPage";
            this.Size = new System.Drawing.Size(700, 363);
            this.Load += new System.EventHandler(this.IndividualPage_Load);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.myTableHeader.ResumeLayout(false);
            this.myTableHeader.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTable myTableHeader;
        private System.Windows.Forms.Label label1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        public MyTable myTableTable;
    }
}
