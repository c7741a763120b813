namespace VDS.Forms
{
    partial class MyMessageBox7_VinInput
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnOK;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblEMSFK;
        private System.Windows.Forms.Label lblBCMFK;
        private Ctrls.VinTextBox vinTextBox2;
        private System.Windows.Forms.Label checkInfo;
        private Ctrls.VinTextBox vinTextBox1;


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


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblEMSFK = new System.Windows.Forms.Label();
            this.lblBCMFK = new System.Windows.Forms.Label();
            this.vinTextBox1 = new VDS.Ctrls.VinTextBox();
            this.vinTextBox2 = new VDS.Ctrls.VinTextBox();
            this.checkInfo = new System.Windows.Forms.Label();
            this.myTableLayoutPanel1.SuspendLayout();
            this.myTableLayoutPanel3.SuspendLayout();
            this.myTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel3, 0, 2);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.checkInfo, 0, 1);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(19, 22);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(568, 409);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // myTableLayoutPanel3
            // 
            this.myTableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel3.ColumnCount = 2;
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Controls.Add(this.btnPrint, 0, 0);
            this.myTableLayoutPanel3.Controls.Add(this.btnOK, 1, 0);
            this.myTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel3.Location = new System.Drawing.Point(0, 369);
            this.myTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel3.MyShowBorder = false;
            this.myTableLayoutPanel3.Name = "myTableLayoutPanel3";
            this.myTableLayoutPanel3.RoundCornerBottom = true;
            this.myTableLayoutPanel3.RoundCornerTop = true;
            this.myTableLayoutPanel3.RowCount = 1;
            this.myTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel3.Size = new System.Drawing.Size(568, 40);
            this.myTableLayoutPanel3.TabIndex = 7;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(3, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(87, 31);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "取消";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(478, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 31);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel2.ColumnCount = 2;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.58696F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.41304F));
            this.myTableLayoutPanel2.Controls.Add(this.lblReason, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.lblInfo, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.lblEMSFK, 0, 3);
            this.myTableLayoutPanel2.Controls.Add(this.lblBCMFK, 0, 5);
            this.myTableLayoutPanel2.Controls.Add(this.vinTextBox1, 1, 3);
            this.myTableLayoutPanel2.Controls.Add(this.vinTextBox2, 1, 5);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 8;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.2214837F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.69534F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.33692F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.017921F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5448F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.017921F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.69534F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(552, 309);
            this.myTableLayoutPanel2.TabIndex = 6;
            // 
            // lblReason
            // 
            this.lblReason.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblReason.AutoSize = true;
            this.myTableLayoutPanel2.SetColumnSpan(this.lblReason, 2);
            this.lblReason.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReason.Location = new System.Drawing.Point(239, 66);
            this.lblReason.Margin = new System.Windows.Forms.Padding(1);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(74, 21);
            this.lblReason.TabIndex = 3;
            this.lblReason.Text = "原因为：";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfo.AutoSize = true;
            this.myTableLayoutPanel2.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(239, 4);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(1);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(74, 21);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "识别失败";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEMSFK
            // 
            this.lblEMSFK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEMSFK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSFK.Location = new System.Drawing.Point(1, 172);
            this.lblEMSFK.Margin = new System.Windows.Forms.Padding(1);
            this.lblEMSFK.Name = "lblEMSFK";
            this.lblEMSFK.Size = new System.Drawing.Size(73, 23);
            this.lblEMSFK.TabIndex = 6;
            this.lblEMSFK.Text = "输入VIN：";
            this.lblEMSFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBCMFK
            // 
            this.lblBCMFK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBCMFK.Location = new System.Drawing.Point(1, 219);
            this.lblBCMFK.Margin = new System.Windows.Forms.Padding(1);
            this.lblBCMFK.Name = "lblBCMFK";
            this.lblBCMFK.Size = new System.Drawing.Size(73, 30);
            this.lblBCMFK.TabIndex = 8;
            this.lblBCMFK.Text = "确认VIN：";
            this.lblBCMFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vinTextBox1
            // 
            this.vinTextBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vinTextBox1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vinTextBox1.Location = new System.Drawing.Point(109, 169);
            this.vinTextBox1.MaxLength = 17;
            this.vinTextBox1.Name = "vinTextBox1";
            this.vinTextBox1.Size = new System.Drawing.Size(409, 29);
            this.vinTextBox1.TabIndex = 9;
            this.vinTextBox1.TextChanged += new System.EventHandler(this.vinTextBox1_TextChanged);
            this.vinTextBox1.GotFocus += new System.EventHandler(this.vinTextBox1_input1);
            // 
            // vinTextBox2
            // 
            this.vinTextBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vinTextBox2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vinTextBox2.Location = new System.Drawing.Point(109, 221);
            this.vinTextBox2.MaxLength = 17;
            this.vinTextBox2.Name = "vinTextBox2";
            this.vinTextBox2.Size = new System.Drawing.Size(409, 29);
            this.vinTextBox2.TabIndex = 10;
            this.vinTextBox2.TextChanged += new System.EventHandler(this.vinTextBox2_TextChanged);
            this.vinTextBox2.GotFocus += new System.EventHandler(this.vinTextBox1_input2);
            // 
            // checkInfo
            // 
            this.checkInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkInfo.AutoSize = true;
            this.checkInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkInfo.ForeColor = System.Drawing.Color.Red;
            this.checkInfo.Location = new System.Drawing.Point(191, 336);
            this.checkInfo.Name = "checkInfo";
            this.checkInfo.Size = new System.Drawing.Size(185, 21);
            this.checkInfo.TabIndex = 11;
            this.checkInfo.Text = "请输入正确的17位VIN号";
            this.checkInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MyMessageBox7_VinInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VDS.Properties.Resources.Dlg600X450;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(606, 446);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MyMessageBox7_VinInput";
            this.Padding = new System.Windows.Forms.Padding(19, 22, 19, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MyMessageBox7";
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
