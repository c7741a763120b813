using System.Windows.Forms;
using VDS.Ctrls;

namespace VDS.Pages
{
    partial class ManualIdentifyPage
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualIdentifyPage));
            this.myTable3 = new VDS.Ctrls.MyTable();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxVIN = new System.Windows.Forms.TextBox();
            this.comboBoxCountries = new System.Windows.Forms.ComboBox();
            this.comboBoxBrands = new System.Windows.Forms.ComboBox();
            this.comboBoxModels = new System.Windows.Forms.ComboBox();
            this.comboBoxEngines = new System.Windows.Forms.ComboBox();
            this.comboBoxGearBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.myTable3.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTable3
            // 
            this.myTable3.AutoScroll = true;
            this.myTable3.AutoSize = true;
            this.myTable3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTable3.ColumnCount = 3;
            this.myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable3.Controls.Add(this.label18, 0, 2);
            this.myTable3.Controls.Add(this.label19, 0, 4);
            this.myTable3.Controls.Add(this.label20, 0, 6);
            this.myTable3.Controls.Add(this.textBoxVIN, 1, 2);
            this.myTable3.Controls.Add(this.comboBoxCountries, 1, 4);
            this.myTable3.Controls.Add(this.comboBoxBrands, 1, 6);
            this.myTable3.Controls.Add(this.comboBoxModels, 1, 8);
            this.myTable3.Controls.Add(this.comboBoxEngines, 1, 10);
            this.myTable3.Controls.Add(this.comboBoxGearBox, 1, 12);
            this.myTable3.Controls.Add(this.label11, 0, 0);
            this.myTable3.Controls.Add(this.label22, 0, 8);
            this.myTable3.Controls.Add(this.label23, 0, 10);
            this.myTable3.Controls.Add(this.label24, 0, 12);
            this.myTable3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTable3.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Auto;
            this.myTable3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable3.LastMultiIndex = -1;
            this.myTable3.Location = new System.Drawing.Point(0, 0);
            this.myTable3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.myTable3.MultiSelectEnable = false;
            this.myTable3.MyBackColorEvenRow = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(230)))), ((int)(((byte)(177)))));
            this.myTable3.MyBackColorHeader = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTable3.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable3.MyBackColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(121)))), ((int)(((byte)(21)))));
            this.myTable3.MyRowHeight = 30;
            this.myTable3.MyShowBorder = true;
            this.myTable3.MyShowHeader = true;
            this.myTable3.MyShowSeperator = false;
            this.myTable3.Name = "myTable3";
            this.myTable3.RoundCornerBottom = true;
            this.myTable3.RoundCornerTop = true;
            this.myTable3.RowCount = 13;
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTable3.SelectedIndex = -1;
            this.myTable3.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable3.SelectedIndexs")));
            this.myTable3.SelectEnable = false;
            this.myTable3.Size = new System.Drawing.Size(535, 362);
            this.myTable3.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(114, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 30);
            this.label18.TabIndex = 1;
            this.label18.Text = "VIN:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(111, 120);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(46, 30);
            this.label19.TabIndex = 2;
            this.label19.Text = "国家:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(111, 180);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(46, 30);
            this.label20.TabIndex = 3;
            this.label20.Text = "品牌:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxVIN
            // 
            this.textBoxVIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxVIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVIN.Location = new System.Drawing.Point(163, 60);
            this.textBoxVIN.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.textBoxVIN.MaxLength = 17;
            this.textBoxVIN.Name = "textBoxVIN";
            this.textBoxVIN.Size = new System.Drawing.Size(208, 29);
            this.textBoxVIN.TabIndex = 8;
            // 
            // comboBoxCountries
            // 
            this.comboBoxCountries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountries.FormattingEnabled = true;
            this.comboBoxCountries.Location = new System.Drawing.Point(163, 120);
            this.comboBoxCountries.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBoxCountries.Name = "comboBoxCountries";
            this.comboBoxCountries.Size = new System.Drawing.Size(208, 29);
            this.comboBoxCountries.TabIndex = 9;
            this.comboBoxCountries.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountries_SelectedIndexChanged);
            // 
            // comboBoxBrands
            // 
            this.comboBoxBrands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxBrands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBrands.FormattingEnabled = true;
            this.comboBoxBrands.Location = new System.Drawing.Point(163, 180);
            this.comboBoxBrands.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBoxBrands.Name = "comboBoxBrands";
            this.comboBoxBrands.Size = new System.Drawing.Size(208, 29);
            this.comboBoxBrands.TabIndex = 10;
            this.comboBoxBrands.SelectedIndexChanged += new System.EventHandler(this.comboBoxBrands_SelectedIndexChanged);
            // 
            // comboBoxModels
            // 
            this.comboBoxModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModels.FormattingEnabled = true;
            this.comboBoxModels.Location = new System.Drawing.Point(163, 240);
            this.comboBoxModels.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBoxModels.Name = "comboBoxModels";
            this.comboBoxModels.Size = new System.Drawing.Size(208, 29);
            this.comboBoxModels.TabIndex = 11;
            this.comboBoxModels.SelectedIndexChanged += new System.EventHandler(this.comboBoxModels_SelectedIndexChanged);
            // 
            // comboBoxEngines
            // 
            this.comboBoxEngines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEngines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEngines.FormattingEnabled = true;
            this.comboBoxEngines.Location = new System.Drawing.Point(163, 300);
            this.comboBoxEngines.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBoxEngines.Name = "comboBoxEngines";
            this.comboBoxEngines.Size = new System.Drawing.Size(208, 29);
            this.comboBoxEngines.TabIndex = 12;
            this.comboBoxEngines.SelectedIndexChanged += new System.EventHandler(this.comboBoxEngines_SelectedIndexChanged);
            // 
            // comboBoxGearBox
            // 
            this.comboBoxGearBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxGearBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGearBox.FormattingEnabled = true;
            this.comboBoxGearBox.Location = new System.Drawing.Point(163, 360);
            this.comboBoxGearBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBoxGearBox.Name = "comboBoxGearBox";
            this.comboBoxGearBox.Size = new System.Drawing.Size(208, 29);
            this.comboBoxGearBox.TabIndex = 13;
            this.comboBoxGearBox.SelectedIndexChanged += new System.EventHandler(this.comboBoxGearBox_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 30);
            this.label11.TabIndex = 0;
            this.label11.Text = "   识别选项：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(111, 240);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(46, 30);
            this.label22.TabIndex = 5;
            this.label22.Text = "车型:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(95, 300);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(62, 30);
            this.label23.TabIndex = 6;
            this.label23.Text = "发动机:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(95, 360);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(62, 2);
            this.label24.TabIndex = 7;
            this.label24.Text = "变速器:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualIdentifyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTable3);
            this.Name = "ManualIdentifyPage";
            this.Size = new System.Drawing.Size(535, 362);
            this.VisibleChanged += new System.EventHandler(this.ManualIdentifyPage_VisibleChanged);
            this.myTable3.ResumeLayout(false);
            this.myTable3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label18;
        private Label label19;
        private Label label20;
        private TextBox textBoxVIN;
        private ComboBox comboBoxCountries;
        private ComboBox comboBoxBrands;
        private ComboBox comboBoxModels;
        private ComboBox comboBoxEngines;
        private ComboBox comboBoxGearBox;
        private Label label11;
        private Label label22;
        private Label label23;
        private Label label24;
        public MyTable myTable3;
    }
}
