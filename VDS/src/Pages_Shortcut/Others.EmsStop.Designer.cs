namespace VDS.Pages_Shortcut
{
    public partial class Others : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Tab order follows Add order: each step's page, then its success and failure pages.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Others));
            this.myTabControl3.Controls.Add(this.tabPageEMSStop3);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop4);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop5);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop6);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop7);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop8);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop9);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop10);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop11);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop12);
            this.myTabControl3.Controls.Add(this.tabPageEMSStop13);
            this.myTabControl3.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl3.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl3.Location = new System.Drawing.Point(0, 0);
            this.myTabControl3.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl3.Name = "myTabControl3";
            this.myTabControl3.SelectedIndex = 0;
            this.myTabControl3.Size = new System.Drawing.Size(747, 499);
            this.myTabControl3.TabIndex = 3;
            // 
            // tabPageEMSStop1
            // 
            this.tabPageEMSStop1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop1.Controls.Add(this.myTableLayoutPanel12);
            this.tabPageEMSStop1.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop1.Name = "tabPageEMSStop1";
            this.tabPageEMSStop1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop1.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop1.TabIndex = 0;
            this.tabPageEMSStop1.Text = "欢迎界面";
            // 
            // myTableLayoutPanel12
            // 
            this.myTableLayoutPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel12.ColumnCount = 2;
            this.myTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.myTableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.myTableLayoutPanel12.Controls.Add(this.label5, 0, 0);
            this.myTableLayoutPanel12.Controls.Add(this.label19, 1, 1);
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
            this.myTableLayoutPanel12.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel12.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel12.SetColumnSpan(this.label5, 2);
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.SystemColors.Window;
            this.label5.Location = new System.Drawing.Point(1, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(739, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "起/停功能测试";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.Location = new System.Drawing.Point(262, 23);
            this.label19.Margin = new System.Windows.Forms.Padding(3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(476, 448);
            this.label19.TabIndex = 5;
            this.label19.Text = resources.GetString("label19.Text");
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop2
            // 
            this.tabPageEMSStop2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop2.Controls.Add(this.myTableLayoutPanel17);
            this.tabPageEMSStop2.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop2.Name = "tabPageEMSStop2";
            this.tabPageEMSStop2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop2.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop2.TabIndex = 1;
            this.tabPageEMSStop2.Text = "步骤一";
            // 
            // myTableLayoutPanel17
            // 
            this.myTableLayoutPanel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel17.ColumnCount = 2;
            this.myTableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel17.Controls.Add(this.label6, 0, 0);
            this.myTableLayoutPanel17.Controls.Add(this.label20, 1, 1);
            this.myTableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel17.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel17.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel17.MyShowBorder = true;
            this.myTableLayoutPanel17.Name = "myTableLayoutPanel17";
            this.myTableLayoutPanel17.RoundCornerBottom = true;
            this.myTableLayoutPanel17.RoundCornerTop = true;
            this.myTableLayoutPanel17.RowCount = 2;
            this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel17.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel17.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel17.SetColumnSpan(this.label6, 2);
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.SystemColors.Window;
            this.label6.Location = new System.Drawing.Point(1, 1);
            this.label6.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(739, 19);
            this.label6.TabIndex = 5;
            this.label6.Text = "起/停功能测试";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.Location = new System.Drawing.Point(299, 23);
            this.label20.Margin = new System.Windows.Forms.Padding(3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(439, 448);
            this.label20.TabIndex = 6;
            this.label20.Text = resources.GetString("label20.Text");
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop3
            // 
            this.tabPageEMSStop3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop3.Controls.Add(this.myTableLayoutPanel18);
            this.tabPageEMSStop3.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop3.Name = "tabPageEMSStop3";
            this.tabPageEMSStop3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop3.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop3.TabIndex = 2;
            this.tabPageEMSStop3.Text = "成功";
            // 
            // myTableLayoutPanel18
            // 
            this.myTableLayoutPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel18.ColumnCount = 1;
            this.myTableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel18.Controls.Add(this.label7, 0, 0);
            this.myTableLayoutPanel18.Controls.Add(this.label21, 0, 1);
            this.myTableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel18.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel18.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel18.MyShowBorder = false;
            this.myTableLayoutPanel18.Name = "myTableLayoutPanel18";
            this.myTableLayoutPanel18.RoundCornerBottom = true;
            this.myTableLayoutPanel18.RoundCornerTop = true;
            this.myTableLayoutPanel18.RowCount = 2;
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel18.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel18.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.SystemColors.Window;
            this.label7.Location = new System.Drawing.Point(1, 1);
            this.label7.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(739, 19);
            this.label7.TabIndex = 5;
            this.label7.Text = "起/停功能测试";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(195, 217);
            this.label21.Margin = new System.Windows.Forms.Padding(3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(351, 60);
            this.label21.TabIndex = 6;
            this.label21.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试成功\r\n点击“下一步”进入下一步" +
    "测试流程\r\n";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop4
            // 
            this.tabPageEMSStop4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop4.Controls.Add(this.myTableLayoutPanel19);
            this.tabPageEMSStop4.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop4.Name = "tabPageEMSStop4";
            this.tabPageEMSStop4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop4.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop4.TabIndex = 3;
            this.tabPageEMSStop4.Text = "失败";
            // 
            // myTableLayoutPanel19
            // 
            this.myTableLayoutPanel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel19.ColumnCount = 1;
            this.myTableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel19.Controls.Add(this.label8, 0, 0);
            this.myTableLayoutPanel19.Controls.Add(this.myTableLayoutPanel30, 0, 1);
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
            this.myTableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel19.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel19.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.SystemColors.Window;
            this.label8.Location = new System.Drawing.Point(1, 1);
            this.label8.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(739, 19);
            this.label8.TabIndex = 5;
            this.label8.Text = "起/停功能测试";
            // 
            // myTableLayoutPanel30
            // 
            this.myTableLayoutPanel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel30.ColumnCount = 1;
            this.myTableLayoutPanel30.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel30.Controls.Add(this.lblError1, 0, 1);
            this.myTableLayoutPanel30.Controls.Add(this.label22, 0, 0);
            this.myTableLayoutPanel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel30.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel30.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel30.MyShowBorder = false;
            this.myTableLayoutPanel30.Name = "myTableLayoutPanel30";
            this.myTableLayoutPanel30.RoundCornerBottom = true;
            this.myTableLayoutPanel30.RoundCornerTop = true;
            this.myTableLayoutPanel30.RowCount = 2;
            this.myTableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel30.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel30.TabIndex = 6;
            // 
            // lblError1
            // 
            this.lblError1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError1.AutoSize = true;
            this.lblError1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblError1.Location = new System.Drawing.Point(194, 226);
            this.lblError1.Name = "lblError1";
            this.lblError1.Size = new System.Drawing.Size(351, 60);
            this.lblError1.TabIndex = 8;
            this.lblError1.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试失败\r\n原因：****************" +
    "*****************************\r\n";
            this.lblError1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblError1.Visible = false;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new System.Drawing.Point(194, 166);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(351, 60);
            this.label22.TabIndex = 7;
            this.label22.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试失败\r\n原因:\r\n";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop5
            // 
            this.tabPageEMSStop5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop5.Controls.Add(this.myTableLayoutPanel20);
            this.tabPageEMSStop5.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop5.Name = "tabPageEMSStop5";
            this.tabPageEMSStop5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop5.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop5.TabIndex = 4;
            this.tabPageEMSStop5.Text = "步骤二";
            // 
            // myTableLayoutPanel20
            // 
            this.myTableLayoutPanel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel20.ColumnCount = 1;
            this.myTableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel20.Controls.Add(this.label10, 0, 0);
            this.myTableLayoutPanel20.Controls.Add(this.myTableLayoutPanel40, 0, 1);
            this.myTableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel20.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel20.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel20.MyShowBorder = true;
            this.myTableLayoutPanel20.Name = "myTableLayoutPanel20";
            this.myTableLayoutPanel20.RoundCornerBottom = true;
            this.myTableLayoutPanel20.RoundCornerTop = true;
            this.myTableLayoutPanel20.RowCount = 2;
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel20.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel20.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.SystemColors.Window;
            this.label10.Location = new System.Drawing.Point(1, 1);
            this.label10.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(739, 19);
            this.label10.TabIndex = 5;
            this.label10.Text = "起/停功能测试";
            // 
            // myTableLayoutPanel40
            // 
            this.myTableLayoutPanel40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel40.ColumnCount = 2;
            this.myTableLayoutPanel40.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel40.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel40.Controls.Add(this.label23, 1, 0);
            this.myTableLayoutPanel40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel40.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel40.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel40.MyShowBorder = false;
            this.myTableLayoutPanel40.Name = "myTableLayoutPanel40";
            this.myTableLayoutPanel40.RoundCornerBottom = true;
            this.myTableLayoutPanel40.RoundCornerTop = true;
            this.myTableLayoutPanel40.RowCount = 1;
            this.myTableLayoutPanel40.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel40.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 438F));
            this.myTableLayoutPanel40.Size = new System.Drawing.Size(725, 438);
            this.myTableLayoutPanel40.TabIndex = 6;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(293, 3);
            this.label23.Margin = new System.Windows.Forms.Padding(3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(429, 432);
            this.label23.TabIndex = 7;
            this.label23.Text = "Step2：Force AutoStart Start, force the engine start\r\n请确保满足以下条件后点击“下一步”" +
    "开始测试：";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop6
            // 
            this.tabPageEMSStop6.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop6.Controls.Add(this.myTableLayoutPanel21);
            this.tabPageEMSStop6.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop6.Name = "tabPageEMSStop6";
            this.tabPageEMSStop6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop6.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop6.TabIndex = 5;
            this.tabPageEMSStop6.Text = "成功";
            // 
            // myTableLayoutPanel21
            // 
            this.myTableLayoutPanel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel21.ColumnCount = 1;
            this.myTableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel21.Controls.Add(this.label24, 0, 1);
            this.myTableLayoutPanel21.Controls.Add(this.label11, 0, 0);
            this.myTableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel21.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel21.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel21.MyShowBorder = true;
            this.myTableLayoutPanel21.Name = "myTableLayoutPanel21";
            this.myTableLayoutPanel21.RoundCornerBottom = true;
            this.myTableLayoutPanel21.RoundCornerTop = true;
            this.myTableLayoutPanel21.RowCount = 2;
            this.myTableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel21.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel21.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.Location = new System.Drawing.Point(195, 207);
            this.label24.Margin = new System.Windows.Forms.Padding(3);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(351, 80);
            this.label24.TabIndex = 6;
            this.label24.Text = "Step2：Force AutoStart Start, force the engine start\r\n测试成功\r\n点击“下一步”进入下一步" +
    "测试流程\r\n\r\n";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.SystemColors.Window;
            this.label11.Location = new System.Drawing.Point(1, 1);
            this.label11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(739, 19);
            this.label11.TabIndex = 5;
            this.label11.Text = "起/停功能测试";
            // 
            // tabPageEMSStop7
            // 
            this.tabPageEMSStop7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop7.Controls.Add(this.myTableLayoutPanel22);
            this.tabPageEMSStop7.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop7.Name = "tabPageEMSStop7";
            this.tabPageEMSStop7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop7.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop7.TabIndex = 6;
            this.tabPageEMSStop7.Text = "失败";
            // 
            // myTableLayoutPanel22
            // 
            this.myTableLayoutPanel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel22.ColumnCount = 1;
            this.myTableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel22.Controls.Add(this.label12, 0, 0);
            this.myTableLayoutPanel22.Controls.Add(this.myTableLayoutPanel31, 0, 1);
            this.myTableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel22.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel22.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel22.MyShowBorder = true;
            this.myTableLayoutPanel22.Name = "myTableLayoutPanel22";
            this.myTableLayoutPanel22.RoundCornerBottom = true;
            this.myTableLayoutPanel22.RoundCornerTop = true;
            this.myTableLayoutPanel22.RowCount = 2;
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel22.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel22.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.SystemColors.Window;
            this.label12.Location = new System.Drawing.Point(1, 1);
            this.label12.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(739, 19);
            this.label12.TabIndex = 5;
            this.label12.Text = "起/停功能测试";
            // 
            // myTableLayoutPanel31
            // 
            this.myTableLayoutPanel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel31.ColumnCount = 1;
            this.myTableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel31.Controls.Add(this.lblError2, 0, 1);
            this.myTableLayoutPanel31.Controls.Add(this.label32, 0, 0);
            this.myTableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel31.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel31.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel31.MyShowBorder = false;
            this.myTableLayoutPanel31.Name = "myTableLayoutPanel31";
            this.myTableLayoutPanel31.RoundCornerBottom = true;
            this.myTableLayoutPanel31.RoundCornerTop = true;
            this.myTableLayoutPanel31.RowCount = 2;
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel31.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel31.TabIndex = 6;
            // 
            // lblError2
            // 
            this.lblError2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError2.AutoSize = true;
            this.lblError2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblError2.Location = new System.Drawing.Point(194, 226);
            this.lblError2.Name = "lblError2";
            this.lblError2.Size = new System.Drawing.Size(351, 60);
            this.lblError2.TabIndex = 8;
            this.lblError2.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试失败\r\n原因：****************" +
    "*****************************\r\n";
            this.lblError2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblError2.Visible = false;
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(194, 166);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(351, 60);
            this.label32.TabIndex = 7;
            this.label32.Text = "Step2：Force AutoStart Start, force the engine start\r\n测试失败\r\n原因\r\n";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop8
            // 
            this.tabPageEMSStop8.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop8.Controls.Add(this.myTableLayoutPanel23);
            this.tabPageEMSStop8.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop8.Name = "tabPageEMSStop8";
            this.tabPageEMSStop8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop8.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop8.TabIndex = 7;
            this.tabPageEMSStop8.Text = "步骤三";
            // 
            // myTableLayoutPanel23
            // 
            this.myTableLayoutPanel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel23.ColumnCount = 1;
            this.myTableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel23.Controls.Add(this.myTableLayoutPanel42, 0, 1);
            this.myTableLayoutPanel23.Controls.Add(this.label13, 0, 0);
            this.myTableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel23.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel23.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel23.MyShowBorder = true;
            this.myTableLayoutPanel23.Name = "myTableLayoutPanel23";
            this.myTableLayoutPanel23.RoundCornerBottom = true;
            this.myTableLayoutPanel23.RoundCornerTop = true;
            this.myTableLayoutPanel23.RowCount = 2;
            this.myTableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel23.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel23.TabIndex = 2;
            // 
            // myTableLayoutPanel42
            // 
            this.myTableLayoutPanel42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel42.ColumnCount = 2;
            this.myTableLayoutPanel42.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel42.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel42.Controls.Add(this.label26, 1, 0);
            this.myTableLayoutPanel42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel42.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel42.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel42.MyShowBorder = false;
            this.myTableLayoutPanel42.Name = "myTableLayoutPanel42";
            this.myTableLayoutPanel42.RoundCornerBottom = true;
            this.myTableLayoutPanel42.RoundCornerTop = true;
            this.myTableLayoutPanel42.RowCount = 1;
            this.myTableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel42.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 438F));
            this.myTableLayoutPanel42.Size = new System.Drawing.Size(725, 438);
            this.myTableLayoutPanel42.TabIndex = 7;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new System.Drawing.Point(293, 3);
            this.label26.Margin = new System.Windows.Forms.Padding(3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(429, 432);
            this.label26.TabIndex = 7;
            this.label26.Text = "Step3:执行此功能时确保满足以下条件:" +
    "\r\n请确保满足以下条件后点击“下一步”开始测试：\r\nHEV system no fault\r\nHEV system in AUTOSTO" +
    "P\r\nGearshift position in P or N\r\nVehicle has no speed\r\nHV battery’s SOC more than 10%" +
    "\r\nEngine in Idle";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.SystemColors.Window;
            this.label13.Location = new System.Drawing.Point(1, 1);
            this.label13.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(739, 19);
            this.label13.TabIndex = 5;
            this.label13.Text = "起/停功能测试";
            // 
            // tabPageEMSStop9
            // 
            this.tabPageEMSStop9.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop9.Controls.Add(this.myTableLayoutPanel24);
            this.tabPageEMSStop9.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop9.Name = "tabPageEMSStop9";
            this.tabPageEMSStop9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop9.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop9.TabIndex = 8;
            this.tabPageEMSStop9.Text = "成功";
            // 
            // myTableLayoutPanel24
            // 
            this.myTableLayoutPanel24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel24.ColumnCount = 1;
            this.myTableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel24.Controls.Add(this.label27, 0, 1);
            this.myTableLayoutPanel24.Controls.Add(this.label14, 0, 0);
            this.myTableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel24.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel24.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel24.MyShowBorder = true;
            this.myTableLayoutPanel24.Name = "myTableLayoutPanel24";
            this.myTableLayoutPanel24.RoundCornerBottom = true;
            this.myTableLayoutPanel24.RoundCornerTop = true;
            this.myTableLayoutPanel24.RowCount = 2;
            this.myTableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel24.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel24.TabIndex = 2;
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(254, 217);
            this.label27.Margin = new System.Windows.Forms.Padding(3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(233, 60);
            this.label27.TabIndex = 6;
            this.label27.Text = "Step3：Force AutoStart Stop\r\n测试成功\r\n点击“下一步”进入下一步测试流程\r\n";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.SystemColors.Window;
            this.label14.Location = new System.Drawing.Point(1, 1);
            this.label14.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(739, 19);
            this.label14.TabIndex = 5;
            this.label14.Text = "起/停功能测试";
            // 
            // tabPageEMSStop10
            // 
            this.tabPageEMSStop10.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop10.Controls.Add(this.myTableLayoutPanel25);
            this.tabPageEMSStop10.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop10.Name = "tabPageEMSStop10";
            this.tabPageEMSStop10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop10.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop10.TabIndex = 9;
            this.tabPageEMSStop10.Text = "失败";
            // 
            // myTableLayoutPanel25
            // 
            this.myTableLayoutPanel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel25.ColumnCount = 1;
            this.myTableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel25.Controls.Add(this.label15, 0, 0);
            this.myTableLayoutPanel25.Controls.Add(this.myTableLayoutPanel32, 0, 1);
            this.myTableLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel25.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel25.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel25.MyShowBorder = true;
            this.myTableLayoutPanel25.Name = "myTableLayoutPanel25";
            this.myTableLayoutPanel25.RoundCornerBottom = true;
            this.myTableLayoutPanel25.RoundCornerTop = true;
            this.myTableLayoutPanel25.RowCount = 2;
            this.myTableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel25.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel25.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.SystemColors.Window;
            this.label15.Location = new System.Drawing.Point(1, 1);
            this.label15.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(739, 19);
            this.label15.TabIndex = 5;
            this.label15.Text = "起/停功能测试";
            // 
            // myTableLayoutPanel32
            // 
            this.myTableLayoutPanel32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel32.ColumnCount = 1;
            this.myTableLayoutPanel32.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel32.Controls.Add(this.lblError3, 0, 1);
            this.myTableLayoutPanel32.Controls.Add(this.label28, 0, 0);
            this.myTableLayoutPanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel32.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel32.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel32.MyShowBorder = false;
            this.myTableLayoutPanel32.Name = "myTableLayoutPanel32";
            this.myTableLayoutPanel32.RoundCornerBottom = true;
            this.myTableLayoutPanel32.RoundCornerTop = true;
            this.myTableLayoutPanel32.RowCount = 2;
            this.myTableLayoutPanel32.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel32.Size = new System.Drawing.Size(739, 452);
            this.myTableLayoutPanel32.TabIndex = 6;
            // 
            // lblError3
            // 
            this.lblError3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError3.AutoSize = true;
            this.lblError3.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblError3.Location = new System.Drawing.Point(194, 226);
            this.lblError3.Name = "lblError3";
            this.lblError3.Size = new System.Drawing.Size(351, 60);
            this.lblError3.TabIndex = 9;
            this.lblError3.Text = "Step1：Force AutoStop Start, force the engine stop\r\n测试失败\r\n原因：****************" +
    "*****************************\r\n";
            this.lblError3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblError3.Visible = false;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(269, 166);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(200, 60);
            this.label28.TabIndex = 7;
            this.label28.Text = "Step3：Force AutoStart Stop\r\n测试失败，\r\n原因：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEMSStop11
            // 
            this.tabPageEMSStop11.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop11.Controls.Add(this.myTableLayoutPanel26);
            this.tabPageEMSStop11.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop11.Name = "tabPageEMSStop11";
            this.tabPageEMSStop11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop11.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop11.TabIndex = 10;
            this.tabPageEMSStop11.Text = "步骤四";
            // 
            // myTableLayoutPanel26
            // 
            this.myTableLayoutPanel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel26.ColumnCount = 1;
            this.myTableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel26.Controls.Add(this.myTableLayoutPanel44, 0, 1);
            this.myTableLayoutPanel26.Controls.Add(this.label16, 0, 0);
            this.myTableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel26.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel26.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel26.MyShowBorder = true;
            this.myTableLayoutPanel26.Name = "myTableLayoutPanel26";
            this.myTableLayoutPanel26.RoundCornerBottom = true;
            this.myTableLayoutPanel26.RoundCornerTop = true;
            this.myTableLayoutPanel26.RowCount = 2;
            this.myTableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel26.Size = new System.Drawing.Size(741, 474);
            this.myTableLayoutPanel26.TabIndex = 2;
            // 
            // myTableLayoutPanel44
            // 
            this.myTableLayoutPanel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel44.ColumnCount = 2;
            this.myTableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel44.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel44.Controls.Add(this.label29, 1, 0);
            this.myTableLayoutPanel44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel44.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel44.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel44.MyShowBorder = false;
            this.myTableLayoutPanel44.Name = "myTableLayoutPanel44";
            this.myTableLayoutPanel44.RoundCornerBottom = true;
            this.myTableLayoutPanel44.RoundCornerTop = true;
            this.myTableLayoutPanel44.RowCount = 1;
            this.myTableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 438F));
            this.myTableLayoutPanel44.Size = new System.Drawing.Size(725, 438);
            this.myTableLayoutPanel44.TabIndex = 8;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label29.Location = new System.Drawing.Point(293, 3);
            this.label29.Margin = new System.Windows.Forms.Padding(3);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(429, 432);
            this.label29.TabIndex = 7;
            this.label29.Text = "Step4:执行此功能时确保满足以下条件" +
    "\r\n请确保满足以下条件后点击“下一步”开始测试：\r\n";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.SystemColors.Window;
            this.label16.Location = new System.Drawing.Point(1, 1);
            this.label16.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(739, 19);
            this.label16.TabIndex = 5;
            this.label16.Text = "起/停功能测试";
            // 
            // tabPageEMSStop12
            // 
            this.tabPageEMSStop12.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEMSStop12.Controls.Add(this.myTableLayoutPanel27);
            this.tabPageEMSStop12.Location = new System.Drawing.Point(0, 19);
            this.tabPageEMSStop12.Name = "tabPageEMSStop12";
            this.tabPageEMSStop12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEMSStop12.Size = new System.Drawing.Size(747, 480);
            this.tabPageEMSStop12.TabIndex = 11;
            this.tabPageEMSStop12.Text = "成功";
            // 
            // myTableLayoutPanel27
            // 
            this.myTableLayoutPanel27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel27.ColumnCount = 1;
            this.myTableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel27.Controls.Add(this.label30, 0, 1);
            this.myTableLayoutPanel27.Controls.Add(this.label17, 0, 0);
            this.myTableLayoutPanel27.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
