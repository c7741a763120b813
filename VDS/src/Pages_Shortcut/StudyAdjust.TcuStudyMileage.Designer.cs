namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : VDS.Common.Forms.BaseUserControl
    {
        #region 窗体变量定义
        private void InitializeComponentPart4()
        {
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.Window;
            this.label3.Location = new System.Drawing.Point(1, 1);
            this.label3.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(689, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "发动机模块重置学习值";
            // 
            // lblEmsTip2
            // 
            this.lblEmsTip2.AutoSize = true;
            this.lblEmsTip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmsTip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmsTip2.Location = new System.Drawing.Point(2, 22);
            this.lblEmsTip2.Margin = new System.Windows.Forms.Padding(2);
            this.lblEmsTip2.Name = "lblEmsTip2";
            this.lblEmsTip2.Size = new System.Drawing.Size(687, 511);
            this.lblEmsTip2.TabIndex = 2;
            this.lblEmsTip2.Text = "程序成功";
            this.lblEmsTip2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEMS3
            // 
            this.tabPageEMS3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMS3.Controls.Add(this.myTableLayoutPanel8);
            this.tabPageEMS3.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMS3.Name = "tabPageEMS3";
            this.tabPageEMS3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMS3.Size = new System.Drawing.Size(697, 541);
            this.tabPageEMS3.TabIndex = 2;
            this.tabPageEMS3.Text = "失败";
            // 
            // myTableLayoutPanel8
            // 
            this.myTableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel8.ColumnCount = 1;
            this.myTableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.Controls.Add(this.label5, 0, 0);
            this.myTableLayoutPanel8.Controls.Add(this.myTableLayoutPanel44, 0, 1);
            this.myTableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel8.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel8.MyShowBorder = true;
            this.myTableLayoutPanel8.Name = "myTableLayoutPanel8";
            this.myTableLayoutPanel8.RoundCornerBottom = true;
            this.myTableLayoutPanel8.RoundCornerTop = true;
            this.myTableLayoutPanel8.RowCount = 2;
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel8.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel8.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.Window;
            this.label5.Location = new System.Drawing.Point(1, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(689, 19);
            this.label5.TabIndex = 2;
            this.label5.Text = "发动机模块重置学习值";
            // 
            // myTableLayoutPanel44
            // 
            this.myTableLayoutPanel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel44.ColumnCount = 1;
            this.myTableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel44.Controls.Add(this.lblErrorEMS, 0, 1);
            this.myTableLayoutPanel44.Controls.Add(this.label23, 0, 0);
            this.myTableLayoutPanel44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel44.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel44.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel44.MyShowBorder = false;
            this.myTableLayoutPanel44.Name = "myTableLayoutPanel44";
            this.myTableLayoutPanel44.RoundCornerBottom = true;
            this.myTableLayoutPanel44.RoundCornerTop = true;
            this.myTableLayoutPanel44.RowCount = 2;
            this.myTableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.17608F));
            this.myTableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.82392F));
            this.myTableLayoutPanel44.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel44.TabIndex = 3;
            // 
            // lblErrorEMS
            // 
            this.lblErrorEMS.AutoSize = true;
            this.lblErrorEMS.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblErrorEMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrorEMS.Location = new System.Drawing.Point(3, 245);
            this.lblErrorEMS.Margin = new System.Windows.Forms.Padding(3);
            this.lblErrorEMS.Name = "lblErrorEMS";
            this.lblErrorEMS.Size = new System.Drawing.Size(683, 17);
            this.lblErrorEMS.TabIndex = 4;
            this.lblErrorEMS.Text = "程序成功";
            this.lblErrorEMS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(3, 222);
            this.label23.Margin = new System.Windows.Forms.Padding(3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(683, 17);
            this.label23.TabIndex = 3;
            this.label23.Text = "程序失败，原因为：";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageStudyTCU
            // 
            this.tabPageStudyTCU.BackColor = System.Drawing.Color.Transparent;
            this.tabPageStudyTCU.Controls.Add(this.myTableLayoutPanel9);
            this.tabPageStudyTCU.Location = new System.Drawing.Point(0, 19);
            this.tabPageStudyTCU.Name = "tabPageStudyTCU";
            this.tabPageStudyTCU.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStudyTCU.Size = new System.Drawing.Size(703, 626);
            this.tabPageStudyTCU.TabIndex = 2;
            this.tabPageStudyTCU.Text = "TCU学习值调整BP13";
            this.tabPageStudyTCU.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel9
            // 
            this.myTableLayoutPanel9.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel9.ColumnCount = 1;
            this.myTableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.Controls.Add(this.myTableLayoutPanel10, 0, 1);
            this.myTableLayoutPanel9.Controls.Add(this.myTabControlTCU, 0, 0);
            this.myTableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel9.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel9.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel9.MyShowBorder = false;
            this.myTableLayoutPanel9.Name = "myTableLayoutPanel9";
            this.myTableLayoutPanel9.RoundCornerBottom = false;
            this.myTableLayoutPanel9.RoundCornerTop = false;
            this.myTableLayoutPanel9.RowCount = 2;
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel9.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel9.TabIndex = 0;
            // 
            // myTableLayoutPanel10
            // 
            this.myTableLayoutPanel10.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel10.ColumnCount = 2;
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel10.Controls.Add(this.vdsButtonTCUNext, 1, 0);
            this.myTableLayoutPanel10.Controls.Add(this.vdsButtonTCUExit, 0, 0);
            this.myTableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel10.Location = new System.Drawing.Point(8, 568);
            this.myTableLayoutPanel10.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel10.MyShowBorder = false;
            this.myTableLayoutPanel10.Name = "myTableLayoutPanel10";
            this.myTableLayoutPanel10.RoundCornerBottom = true;
            this.myTableLayoutPanel10.RoundCornerTop = true;
            this.myTableLayoutPanel10.RowCount = 1;
            this.myTableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel10.Size = new System.Drawing.Size(681, 44);
            this.myTableLayoutPanel10.TabIndex = 0;
            // 
            // vdsButtonTCUNext
            // 
            this.vdsButtonTCUNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButtonTCUNext.FlatAppearance.BorderSize = 0;
            this.vdsButtonTCUNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonTCUNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vdsButtonTCUNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonTCUNext.ImageIndex = 0;
            this.vdsButtonTCUNext.ImageList = this.imageListButton;
            this.vdsButtonTCUNext.Location = new System.Drawing.Point(554, 6);
            this.vdsButtonTCUNext.Name = "vdsButtonTCUNext";
            this.vdsButtonTCUNext.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonTCUNext.TabIndex = 3;
            this.vdsButtonTCUNext.Text = "下一步";
            this.vdsButtonTCUNext.UseVisualStyleBackColor = true;
            this.vdsButtonTCUNext.Click += new System.EventHandler(this.vdsButtonTCUNext_Click);
            // 
            // vdsButtonTCUExit
            // 
            this.vdsButtonTCUExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButtonTCUExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonTCUExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButtonTCUExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonTCUExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButtonTCUExit.ImageIndex = 0;
            this.vdsButtonTCUExit.ImageList = this.imageListButton;
            this.vdsButtonTCUExit.Location = new System.Drawing.Point(3, 6);
            this.vdsButtonTCUExit.Name = "vdsButtonTCUExit";
            this.vdsButtonTCUExit.Size = new System.Drawing.Size(124, 35);
            this.vdsButtonTCUExit.TabIndex = 2;
            this.vdsButtonTCUExit.Text = "退出";
            this.vdsButtonTCUExit.UseVisualStyleBackColor = true;
            this.vdsButtonTCUExit.Click += new System.EventHandler(this.vdsButtonTCUExit_Click);
            // 
            // myTabControlTCU
            // 
            this.myTabControlTCU.Controls.Add(this.tabPageTCU1);
            this.myTabControlTCU.Controls.Add(this.tabPageTCU2);
            this.myTabControlTCU.Controls.Add(this.tabPageTCU3);
            this.myTabControlTCU.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControlTCU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControlTCU.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControlTCU.Location = new System.Drawing.Point(0, 0);
            this.myTabControlTCU.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControlTCU.Name = "myTabControlTCU";
            this.myTabControlTCU.SelectedIndex = 0;
            this.myTabControlTCU.Size = new System.Drawing.Size(697, 560);
            this.myTabControlTCU.TabIndex = 1;
            // 
            // tabPageTCU1
            // 
            this.tabPageTCU1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTCU1.Controls.Add(this.myTableLayoutPanel11);
            this.tabPageTCU1.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU1.Name = "tabPageTCU1";
            this.tabPageTCU1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU1.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU1.TabIndex = 0;
            this.tabPageTCU1.Text = "欢迎界面";
            // 
            // myTableLayoutPanel11
            // 
            this.myTableLayoutPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel11.ColumnCount = 1;
            this.myTableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel11.Controls.Add(this.label4, 0, 0);
            this.myTableLayoutPanel11.Controls.Add(this.myTableLayoutPanel52, 0, 1);
            this.myTableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel11.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel11.MyShowBorder = true;
            this.myTableLayoutPanel11.Name = "myTableLayoutPanel11";
            this.myTableLayoutPanel11.RoundCornerBottom = true;
            this.myTableLayoutPanel11.RoundCornerTop = true;
            this.myTableLayoutPanel11.RowCount = 2;
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel11.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel11.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.Window;
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(689, 19);
            this.label4.TabIndex = 1;
            this.label4.Text = "变速器重置学习值";
            // 
            // myTableLayoutPanel52
            // 
            this.myTableLayoutPanel52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel52.ColumnCount = 2;
            this.myTableLayoutPanel52.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel52.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel52.Controls.Add(this.lblTCUTip1, 1, 0);
            this.myTableLayoutPanel52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel52.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel52.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel52.MyShowBorder = false;
            this.myTableLayoutPanel52.Name = "myTableLayoutPanel52";
            this.myTableLayoutPanel52.RoundCornerBottom = true;
            this.myTableLayoutPanel52.RoundCornerTop = true;
            this.myTableLayoutPanel52.RowCount = 1;
            this.myTableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel52.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel52.TabIndex = 2;
            // 
            // lblTCUTip1
            // 
            this.lblTCUTip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTCUTip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTip1.Location = new System.Drawing.Point(277, 2);
            this.lblTCUTip1.Margin = new System.Windows.Forms.Padding(2);
            this.lblTCUTip1.Name = "lblTCUTip1";
            this.lblTCUTip1.Size = new System.Drawing.Size(410, 509);
            this.lblTCUTip1.TabIndex = 3;
            this.lblTCUTip1.Text = "请打开点火开关至运行档（位置2），确保发动机处于熄火状态，变速箱档处于P或N档，且变速箱不处于紧急模式，无档位和输入轴信号故障\r\n\r\n" +
    "该功能将完成变速器控制模块（TCU）中下述值的重置：\r\n1.\t清除故障码\r\n2.\t重置换档油压补偿自适应值\r\n3.\t重置变速箱油液恶化监控自适应值\r\n\r\n\r\n";
            this.lblTCUTip1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageTCU2
            // 
            this.tabPageTCU2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTCU2.Controls.Add(this.myTableLayoutPanel12);
            this.tabPageTCU2.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU2.Name = "tabPageTCU2";
            this.tabPageTCU2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU2.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU2.TabIndex = 1;
            this.tabPageTCU2.Text = "成功界面";
            // 
            // myTableLayoutPanel12
            // 
            this.myTableLayoutPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel12.ColumnCount = 1;
            this.myTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel12.Controls.Add(this.lblTCUTip2, 0, 1);
            this.myTableLayoutPanel12.Controls.Add(this.label6, 0, 0);
            this.myTableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel12.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel12.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel12.MyShowBorder = true;
            this.myTableLayoutPanel12.Name = "myTableLayoutPanel12";
            this.myTableLayoutPanel12.RoundCornerBottom = true;
            this.myTableLayoutPanel12.RoundCornerTop = true;
            this.myTableLayoutPanel12.RowCount = 2;
            this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel12.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel12.TabIndex = 0;
            // 
            // lblTCUTip2
            // 
            this.lblTCUTip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTCUTip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTip2.Location = new System.Drawing.Point(3, 23);
            this.lblTCUTip2.Margin = new System.Windows.Forms.Padding(3);
            this.lblTCUTip2.Name = "lblTCUTip2";
            this.lblTCUTip2.Size = new System.Drawing.Size(685, 509);
            this.lblTCUTip2.TabIndex = 3;
            this.lblTCUTip2.Text = "\r\n程序成功";
            this.lblTCUTip2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.Window;
            this.label6.Location = new System.Drawing.Point(1, 1);
            this.label6.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(689, 19);
            this.label6.TabIndex = 2;
            this.label6.Text = "变速器重置学习值";
            // 
            // tabPageTCU3
            // 
            this.tabPageTCU3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTCU3.Controls.Add(this.myTableLayoutPanel13);
            this.tabPageTCU3.Location = new System.Drawing.Point(0, 19);
            this.tabPageTCU3.Name = "tabPageTCU3";
            this.tabPageTCU3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCU3.Size = new System.Drawing.Size(697, 541);
            this.tabPageTCU3.TabIndex = 2;
            this.tabPageTCU3.Text = "错误界面";
            // 
            // myTableLayoutPanel13
            // 
            this.myTableLayoutPanel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel13.ColumnCount = 1;
            this.myTableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel13.Controls.Add(this.myTableLayoutPanel45, 0, 1);
            this.myTableLayoutPanel13.Controls.Add(this.label8, 0, 0);
            this.myTableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel13.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel13.MyShowBorder = true;
            this.myTableLayoutPanel13.Name = "myTableLayoutPanel13";
            this.myTableLayoutPanel13.RoundCornerBottom = true;
            this.myTableLayoutPanel13.RoundCornerTop = true;
            this.myTableLayoutPanel13.RowCount = 2;
            this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel13.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel13.TabIndex = 0;
            // 
            // myTableLayoutPanel45
            // 
            this.myTableLayoutPanel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel45.ColumnCount = 1;
            this.myTableLayoutPanel45.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel45.Controls.Add(this.lblErrorTCU, 0, 1);
            this.myTableLayoutPanel45.Controls.Add(this.label26, 0, 0);
            this.myTableLayoutPanel45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel45.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel45.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel45.MyShowBorder = false;
            this.myTableLayoutPanel45.Name = "myTableLayoutPanel45";
            this.myTableLayoutPanel45.RoundCornerBottom = true;
            this.myTableLayoutPanel45.RoundCornerTop = true;
            this.myTableLayoutPanel45.RowCount = 2;
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel45.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel45.TabIndex = 4;
            // 
            // lblErrorTCU
            // 
            this.lblErrorTCU.AutoSize = true;
            this.lblErrorTCU.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblErrorTCU.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorTCU.Location = new System.Drawing.Point(3, 256);
            this.lblErrorTCU.Name = "lblErrorTCU";
            this.lblErrorTCU.Size = new System.Drawing.Size(683, 17);
            this.lblErrorTCU.TabIndex = 4;
            this.lblErrorTCU.Text = "程序成功";
            this.lblErrorTCU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(3, 239);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(683, 17);
            this.label26.TabIndex = 3;
            this.label26.Text = "程序失败，原因为：";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.Window;
            this.label8.Location = new System.Drawing.Point(1, 1);
            this.label8.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(689, 19);
            this.label8.TabIndex = 3;
            this.label8.Text = "变速器重置学习值";
            // 
            // tabPageMileage
            // 
            this.tabPageMileage.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMileage.Controls.Add(this.myTableLayoutPanel14);
            this.tabPageMileage.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage.Name = "tabPageMileage";
            this.tabPageMileage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage.Size = new System.Drawing.Size(703, 626);
            this.tabPageMileage.TabIndex = 3;
            this.tabPageMileage.Text = "制造里程偏置";
            this.tabPageMileage.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel14
            // 
            this.myTableLayoutPanel14.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel14.ColumnCount = 1;
            this.myTableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel14.Controls.Add(this.myTabControl3, 0, 0);
            this.myTableLayoutPanel14.Controls.Add(this.myTableLayoutPanel17, 0, 1);
            this.myTableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel14.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel14.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel14.MyShowBorder = false;
            this.myTableLayoutPanel14.Name = "myTableLayoutPanel14";
            this.myTableLayoutPanel14.RoundCornerBottom = false;
            this.myTableLayoutPanel14.RoundCornerTop = false;
            this.myTableLayoutPanel14.RowCount = 2;
            this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel14.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel14.TabIndex = 0;
            // 
            // myTabControl3
            // 
            this.myTabControl3.Controls.Add(this.tabPageMileage1);
            this.myTabControl3.Controls.Add(this.tabPageMileage2);
            this.myTabControl3.Controls.Add(this.tabPageMileage3);
            this.myTabControl3.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl3.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl3.Location = new System.Drawing.Point(0, 0);
            this.myTabControl3.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl3.Name = "myTabControl3";
            this.myTabControl3.SelectedIndex = 0;
            this.myTabControl3.Size = new System.Drawing.Size(697, 560);
            this.myTabControl3.TabIndex = 2;
            // 
            // tabPageMileage1
            // 
            this.tabPageMileage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage1.Controls.Add(this.myTableLayoutPanel16);
            this.tabPageMileage1.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage1.Name = "tabPageMileage1";
            this.tabPageMileage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage1.Size = new System.Drawing.Size(697, 541);
            this.tabPageMileage1.TabIndex = 0;
            this.tabPageMileage1.Text = "欢迎界面";
            // 
            // myTableLayoutPanel16
            // 
            this.myTableLayoutPanel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel16.ColumnCount = 1;
            this.myTableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel16.Controls.Add(this.label9, 0, 0);
            this.myTableLayoutPanel16.Controls.Add(this.myTableLayoutPanel20, 0, 2);
            this.myTableLayoutPanel16.Controls.Add(this.label36, 0, 1);
            this.myTableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel16.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel16.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel16.MyShowBorder = true;
            this.myTableLayoutPanel16.Name = "myTableLayoutPanel16";
            this.myTableLayoutPanel16.RoundCornerBottom = true;
            this.myTableLayoutPanel16.RoundCornerTop = true;
            this.myTableLayoutPanel16.RowCount = 3;
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.myTableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel16.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel16.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.Window;
            this.label9.Location = new System.Drawing.Point(1, 1);
            this.label9.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(689, 19);
            this.label9.TabIndex = 1;
            this.label9.Text = "里程偏置";
            // 
            // myTableLayoutPanel20
            // 
            this.myTableLayoutPanel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel20.ColumnCount = 2;
            this.myTableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.3588F));
            this.myTableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.6412F));
            this.myTableLayoutPanel20.Controls.Add(this.lblMielage4, 1, 2);
            this.myTableLayoutPanel20.Controls.Add(this.lblMileage3, 1, 1);
            this.myTableLayoutPanel20.Controls.Add(this.lblMileage2, 1, 0);
            this.myTableLayoutPanel20.Controls.Add(this.myTableLayoutPanel21, 1, 3);
            this.myTableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel20.Location = new System.Drawing.Point(1, 91);
            this.myTableLayoutPanel20.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel20.MyShowBorder = false;
            this.myTableLayoutPanel20.Name = "myTableLayoutPanel20";
            this.myTableLayoutPanel20.RoundCornerBottom = true;
            this.myTableLayoutPanel20.RoundCornerTop = true;
            this.myTableLayoutPanel20.RowCount = 5;
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.myTableLayoutPanel20.Size = new System.Drawing.Size(689, 443);
            this.myTableLayoutPanel20.TabIndex = 2;
            // 
            // lblMielage4
            // 
            this.lblMielage4.AutoSize = true;
            this.lblMielage4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMielage4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMielage4.Location = new System.Drawing.Point(294, 149);
            this.lblMielage4.Margin = new System.Windows.Forms.Padding(3);
            this.lblMielage4.Name = "lblMielage4";
            this.lblMielage4.Size = new System.Drawing.Size(92, 67);
            this.lblMielage4.TabIndex = 3;
            this.lblMielage4.Text = "可偏置范围：\r\n";
            this.lblMielage4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMileage3
            // 
            this.lblMileage3.AutoSize = true;
            this.lblMileage3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage3.Location = new System.Drawing.Point(294, 76);
            this.lblMileage3.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage3.Name = "lblMileage3";
            this.lblMileage3.Size = new System.Drawing.Size(106, 67);
            this.lblMileage3.TabIndex = 2;
            this.lblMileage3.Text = "当前已偏置量：\r\n";
            this.lblMileage3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMileage2
            // 
            this.lblMileage2.AutoSize = true;
            this.lblMileage2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage2.Location = new System.Drawing.Point(294, 3);
            this.lblMileage2.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage2.Name = "lblMileage2";
            this.lblMileage2.Size = new System.Drawing.Size(134, 67);
            this.lblMileage2.TabIndex = 1;
            this.lblMileage2.Text = "当前仪表显示里程：\r\n";
            this.lblMileage2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel21
            // 
            this.myTableLayoutPanel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel21.ColumnCount = 2;
            this.myTableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.myTableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel21.Controls.Add(this.lblMileage5, 0, 0);
            this.myTableLayoutPanel21.Controls.Add(this.txtMileage, 1, 0);
            this.myTableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel21.Location = new System.Drawing.Point(291, 227);
            this.myTableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0, 8, 8, 8);
            this.myTableLayoutPanel21.MyShowBorder = false;
            this.myTableLayoutPanel21.Name = "myTableLayoutPanel21";
            this.myTableLayoutPanel21.RoundCornerBottom = true;
            this.myTableLayoutPanel21.RoundCornerTop = true;
            this.myTableLayoutPanel21.RowCount = 1;
            this.myTableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel21.Size = new System.Drawing.Size(390, 57);
            this.myTableLayoutPanel21.TabIndex = 4;
            // 
            // lblMileage5
            // 
            this.lblMileage5.AutoSize = true;
            this.lblMileage5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMileage5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMileage5.Location = new System.Drawing.Point(3, 3);
            this.lblMileage5.Margin = new System.Windows.Forms.Padding(3);
            this.lblMileage5.Name = "lblMileage5";
            this.lblMileage5.Size = new System.Drawing.Size(134, 51);
            this.lblMileage5.TabIndex = 1;
            this.lblMileage5.Text = "请输入目标里程数：";
            // 
            // txtMileage
            // 
            this.txtMileage.Location = new System.Drawing.Point(153, 3);
            this.txtMileage.Name = "txtMileage";
            this.txtMileage.Size = new System.Drawing.Size(184, 21);
            this.txtMileage.TabIndex = 2;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label36.Location = new System.Drawing.Point(2, 22);
            this.label36.Margin = new System.Windows.Forms.Padding(2);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(687, 66);
            this.label36.TabIndex = 3;
            this.label36.Text = "\r\n该功能可以偏置与制造相关的行驶里程，累计最大偏置量为255KM\r\n请打开点火开关至运行档（位置2），确保发动机处于熄火状态";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMileage2
            // 
            this.tabPageMileage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage2.Controls.Add(this.myTableLayoutPanel18);
            this.tabPageMileage2.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage2.Name = "tabPageMileage2";
            this.tabPageMileage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage2.Size = new System.Drawing.Size(697, 541);
            this.tabPageMileage2.TabIndex = 1;
            this.tabPageMileage2.Text = "成功界面";
            // 
            // myTableLayoutPanel18
            // 
            this.myTableLayoutPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel18.ColumnCount = 1;
            this.myTableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel18.Controls.Add(this.label11, 0, 0);
            this.myTableLayoutPanel18.Controls.Add(this.myTableLayoutPanel50, 0, 1);
            this.myTableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel18.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel18.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel18.MyShowBorder = true;
            this.myTableLayoutPanel18.Name = "myTableLayoutPanel18";
            this.myTableLayoutPanel18.RoundCornerBottom = true;
            this.myTableLayoutPanel18.RoundCornerTop = true;
            this.myTableLayoutPanel18.RowCount = 2;
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel18.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel18.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.SystemColors.Window;
            this.label11.Location = new System.Drawing.Point(1, 1);
            this.label11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(689, 19);
            this.label11.TabIndex = 2;
            this.label11.Text = "里程偏置";
            // 
            // myTableLayoutPanel50
            // 
            this.myTableLayoutPanel50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel50.ColumnCount = 2;
            this.myTableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.04762F));
            this.myTableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.95238F));
            this.myTableLayoutPanel50.Controls.Add(this.label24, 1, 0);
            this.myTableLayoutPanel50.Controls.Add(this.lblValue2, 1, 2);
            this.myTableLayoutPanel50.Controls.Add(this.label32, 0, 1);
            this.myTableLayoutPanel50.Controls.Add(this.lblValue1, 1, 1);
            this.myTableLayoutPanel50.Controls.Add(this.label34, 0, 2);
            this.myTableLayoutPanel50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel50.Location = new System.Drawing.Point(2, 22);
            this.myTableLayoutPanel50.Margin = new System.Windows.Forms.Padding(2);
            this.myTableLayoutPanel50.MyShowBorder = false;
            this.myTableLayoutPanel50.Name = "myTableLayoutPanel50";
            this.myTableLayoutPanel50.RoundCornerBottom = true;
            this.myTableLayoutPanel50.RoundCornerTop = true;
            this.myTableLayoutPanel50.RowCount = 3;
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.28239F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.49502F));
            this.myTableLayoutPanel50.Size = new System.Drawing.Size(687, 511);
            this.myTableLayoutPanel50.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.Location = new System.Drawing.Point(305, 153);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(379, 17);
            this.label24.TabIndex = 0;
            this.label24.Text = "里程偏置成功\r\n";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValue2
            // 
            this.lblValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValue2.Location = new System.Drawing.Point(305, 251);
            this.lblValue2.Margin = new System.Windows.Forms.Padding(3);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(324, 150);
            this.lblValue2.TabIndex = 2;
            this.lblValue2.Text = "label30";
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(146, 225);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(153, 23);
            this.label32.TabIndex = 3;
            this.label32.Text = "当前仪表显示里程：";
            // 
            // lblValue1
            // 
            this.lblValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValue1.Location = new System.Drawing.Point(305, 225);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(324, 23);
            this.lblValue1.TabIndex = 1;
            this.lblValue1.Text = "label28";
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(150, 251);
            this.label34.Margin = new System.Windows.Forms.Padding(3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(149, 257);
            this.label34.TabIndex = 4;
            this.label34.Text = "当前已偏置量：";
            // 
            // tabPageMileage3
            // 
            this.tabPageMileage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMileage3.Controls.Add(this.myTableLayoutPanel19);
            this.tabPageMileage3.Location = new System.Drawing.Point(0, 19);
            this.tabPageMileage3.Name = "tabPageMileage3";
            this.tabPageMileage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMileage3.Size = new System.Drawing.Size(697, 541);
            this.tabPageMileage3.TabIndex = 2;
            this.tabPageMileage3.Text = "错误界面";
            // 
            // myTableLayoutPanel19
            // 
            this.myTableLayoutPanel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel19.ColumnCount = 1;
            this.myTableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel19.Controls.Add(this.myTableLayoutPanel46, 0, 1);
            this.myTableLayoutPanel19.Controls.Add(this.label13, 0, 0);
            this.myTableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel19.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel19.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel19.MyShowBorder = true;
            this.myTableLayoutPanel19.Name = "myTableLayoutPanel19";
            this.myTableLayoutPanel19.RoundCornerBottom = true;
            this.myTableLayoutPanel19.RoundCornerTop = true;
            this.myTableLayoutPanel19.RowCount = 2;
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel19.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel19.TabIndex = 0;
            // 
            // myTableLayoutPanel46
            // 
            this.myTableLayoutPanel46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel46.ColumnCount = 1;
            this.myTableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel46.Controls.Add(this.lblErrorMileage, 0, 1);
            this.myTableLayoutPanel46.Controls.Add(this.label29, 0, 0);
            this.myTableLayoutPanel46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel46.Location = new System.Drawing.Point(2, 22);
            this.myTableLayoutPanel46.Margin = new System.Windows.Forms.Padding(2);
        }

        #endregion
    }
}
