namespace VDS.Forms
{
    partial class MyMessageBox7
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
            this.myTableLayoutPanel1 = new VDS.MyTableLayoutPanel();
            this.myTableLayoutPanel3 = new VDS.MyTableLayoutPanel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.myTableLayoutPanel2 = new VDS.MyTableLayoutPanel();
            this.lblEMSVin = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblEMSFK = new System.Windows.Forms.Label();
            this.lblBCMVin = new System.Windows.Forms.Label();
            this.lblIPKvin = new System.Windows.Forms.Label();
            this.lblIPKFK = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblBCMFK = new System.Windows.Forms.Label();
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
            this.myTableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.myTableLayoutPanel2, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(19, 22);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 3;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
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
            this.btnPrint.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(3, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(87, 31);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(478, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 31);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(1, 345);
            this.label1.Margin = new System.Windows.Forms.Padding(1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(562, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "原因为：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel2
            // 
            this.myTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.myTableLayoutPanel2.ColumnCount = 2;
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.442029F));
            this.myTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 96.55797F));
            this.myTableLayoutPanel2.Controls.Add(this.lblEMSVin, 1, 2);
            this.myTableLayoutPanel2.Controls.Add(this.lblReason, 0, 1);
            this.myTableLayoutPanel2.Controls.Add(this.lblEMSFK, 1, 3);
            this.myTableLayoutPanel2.Controls.Add(this.lblBCMVin, 1, 4);
            this.myTableLayoutPanel2.Controls.Add(this.lblIPKvin, 1, 6);
            this.myTableLayoutPanel2.Controls.Add(this.lblIPKFK, 1, 7);
            this.myTableLayoutPanel2.Controls.Add(this.lblInfo, 0, 0);
            this.myTableLayoutPanel2.Controls.Add(this.lblBCMFK, 1, 5);
            this.myTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.myTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel2.MyShowBorder = false;
            this.myTableLayoutPanel2.Name = "myTableLayoutPanel2";
            this.myTableLayoutPanel2.RoundCornerBottom = true;
            this.myTableLayoutPanel2.RoundCornerTop = true;
            this.myTableLayoutPanel2.RowCount = 8;
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.22148F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.40268F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.731544F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.40268F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.73826F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.06711F));
            this.myTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.10067F));
            this.myTableLayoutPanel2.Size = new System.Drawing.Size(552, 328);
            this.myTableLayoutPanel2.TabIndex = 6;
            // 
            // lblEMSVin
            // 
            this.lblEMSVin.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSVin.Location = new System.Drawing.Point(20, 130);
            this.lblEMSVin.Margin = new System.Windows.Forms.Padding(1);
            this.lblEMSVin.Name = "lblEMSVin";
            this.lblEMSVin.Size = new System.Drawing.Size(468, 23);
            this.lblEMSVin.TabIndex = 5;
            this.lblEMSVin.Text = "ECM VIN：";
            this.lblEMSVin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReason
            // 
            this.lblReason.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblReason.AutoSize = true;
            this.myTableLayoutPanel2.SetColumnSpan(this.lblReason, 2);
            this.lblReason.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReason.Location = new System.Drawing.Point(239, 69);
            this.lblReason.Margin = new System.Windows.Forms.Padding(1);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(74, 21);
            this.lblReason.TabIndex = 3;
            this.lblReason.Text = "原因为：";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEMSFK
            // 
            this.lblEMSFK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEMSFK.Location = new System.Drawing.Point(20, 161);
            this.lblEMSFK.Margin = new System.Windows.Forms.Padding(1);
            this.lblEMSFK.Name = "lblEMSFK";
            this.lblEMSFK.Size = new System.Drawing.Size(468, 23);
            this.lblEMSFK.TabIndex = 6;
            this.lblEMSFK.Text = "ECM FK：";
            this.lblEMSFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBCMVin
            // 
            this.lblBCMVin.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBCMVin.Location = new System.Drawing.Point(20, 190);
            this.lblBCMVin.Margin = new System.Windows.Forms.Padding(1);
            this.lblBCMVin.Name = "lblBCMVin";
            this.lblBCMVin.Size = new System.Drawing.Size(468, 23);
            this.lblBCMVin.TabIndex = 7;
            this.lblBCMVin.Text = "BCM VIN：";
            this.lblBCMVin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIPKvin
            // 
            this.lblIPKvin.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIPKvin.Location = new System.Drawing.Point(20, 253);
            this.lblIPKvin.Margin = new System.Windows.Forms.Padding(1);
            this.lblIPKvin.Name = "lblIPKvin";
            this.lblIPKvin.Size = new System.Drawing.Size(468, 23);
            this.lblIPKvin.TabIndex = 9;
            this.lblIPKvin.Text = "IPK VIN：";
            this.lblIPKvin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIPKFK
            // 
            this.lblIPKFK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIPKFK.Location = new System.Drawing.Point(20, 283);
            this.lblIPKFK.Margin = new System.Windows.Forms.Padding(1);
            this.lblIPKFK.Name = "lblIPKFK";
            this.lblIPKFK.Size = new System.Drawing.Size(468, 23);
            this.lblIPKFK.TabIndex = 10;
            this.lblIPKFK.Text = "IPK FK：";
            this.lblIPKFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfo.AutoSize = true;
            this.myTableLayoutPanel2.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(239, 4);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(1);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(74, 21);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "识别失败";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBCMFK
            // 
            this.lblBCMFK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBCMFK.Location = new System.Drawing.Point(20, 221);
            this.lblBCMFK.Margin = new System.Windows.Forms.Padding(1);
            this.lblBCMFK.Name = "lblBCMFK";
            this.lblBCMFK.Size = new System.Drawing.Size(468, 30);
            this.lblBCMFK.TabIndex = 8;
            this.lblBCMFK.Text = "BCM FK：";
            this.lblBCMFK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MyMessageBox7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VDS.Properties.Resources.Dlg600X450;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(606, 446);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MyMessageBox7";
            this.Padding = new System.Windows.Forms.Padding(19, 22, 19, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MyMessageBox7";
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.myTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private VDS.MyTableLayoutPanel myTableLayoutPanel1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label label1;
        private VDS.MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label lblEMSVin;
        private System.Windows.Forms.Label lblEMSFK;
        private System.Windows.Forms.Label lblBCMVin;
        private System.Windows.Forms.Label lblBCMFK;
        private System.Windows.Forms.Label lblIPKvin;
        private System.Windows.Forms.Label lblIPKFK;
        private VDS.MyTableLayoutPanel myTableLayoutPanel3;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnOK;
    }
}
