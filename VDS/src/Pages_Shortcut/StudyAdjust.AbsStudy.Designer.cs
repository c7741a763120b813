using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Each tab control's page indexes follow the order its pages are added.
        /// </summary>
        private void InitializeComponentPart6()
        {
            this.myTableLayoutPanel38.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel38.Controls.Add(this.vdsButtonABSNext, 1, 0);
            this.myTableLayoutPanel38.Controls.Add(this.vdsButtonABSExit, 0, 0);
            this.myTableLayoutPanel38.Dock = DockStyle.Fill;
            this.myTableLayoutPanel38.Location = new Point(8, 568);
            this.myTableLayoutPanel38.Margin = new Padding(8);
            this.myTableLayoutPanel38.MyShowBorder = false;
            this.myTableLayoutPanel38.Name = "myTableLayoutPanel38";
            this.myTableLayoutPanel38.RoundCornerBottom = false;
            this.myTableLayoutPanel38.RoundCornerTop = false;
            this.myTableLayoutPanel38.RowCount = 1;
            this.myTableLayoutPanel38.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel38.Size = new Size(681, 44);
            this.myTableLayoutPanel38.TabIndex = 4;
            // 
            // vdsButtonABSNext
            // 
            this.vdsButtonABSNext.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.vdsButtonABSNext.FlatAppearance.BorderSize = 0;
            this.vdsButtonABSNext.FlatStyle = FlatStyle.Flat;
            this.vdsButtonABSNext.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonABSNext.ImageIndex = 0;
            this.vdsButtonABSNext.ImageList = this.imageListButton;
            this.vdsButtonABSNext.Location = new Point(554, 6);
            this.vdsButtonABSNext.Name = "vdsButtonABSNext";
            this.vdsButtonABSNext.Size = new Size(124, 35);
            this.vdsButtonABSNext.TabIndex = 3;
            this.vdsButtonABSNext.Text = "下一步";
            this.vdsButtonABSNext.UseVisualStyleBackColor = true;
            this.vdsButtonABSNext.Click += new EventHandler(this.vdsButtonABSNext_Click);
            // 
            // vdsButtonABSExit
            // 
            this.vdsButtonABSExit.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.vdsButtonABSExit.FlatAppearance.BorderSize = 0;
            this.vdsButtonABSExit.FlatStyle = FlatStyle.Flat;
            this.vdsButtonABSExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonABSExit.ImageIndex = 0;
            this.vdsButtonABSExit.ImageList = this.imageListButton;
            this.vdsButtonABSExit.Location = new Point(3, 6);
            this.vdsButtonABSExit.Name = "vdsButtonABSExit";
            this.vdsButtonABSExit.Size = new Size(124, 35);
            this.vdsButtonABSExit.TabIndex = 2;
            this.vdsButtonABSExit.Text = "退出";
            this.vdsButtonABSExit.UseVisualStyleBackColor = true;
            this.vdsButtonABSExit.Click += new EventHandler(this.vdsButtonABSExit_Click);
            // 
            // myTabControl5
            // 
            this.myTabControl5.Controls.Add(this.tabPageWelcome);
            this.myTabControl5.Controls.Add(this.tabPageABS1);
            this.myTabControl5.Controls.Add(this.tabPageABS2);
            this.myTabControl5.Controls.Add(this.tabPageABS3);
            this.myTabControl5.Controls.Add(this.tabPageABS4);
            this.myTabControl5.Controls.Add(this.tabPageABS5);
            this.myTabControl5.Controls.Add(this.tabPageABS6);
            this.myTabControl5.Controls.Add(this.tabPageABSSensor);
            this.myTabControl5.DisplayAdjust = new Padding(-4, -5, 4, 4);
            this.myTabControl5.Dock = DockStyle.Fill;
            this.myTabControl5.ItemSize = new Size(0, 20);
            this.myTabControl5.Location = new Point(0, 0);
            this.myTabControl5.Margin = new Padding(0);
            this.myTabControl5.Name = "myTabControl5";
            this.myTabControl5.SelectedIndex = 0;
            this.myTabControl5.Size = new Size(697, 560);
            this.myTabControl5.TabIndex = 3;
            // 
            // tabPageWelcome
            // 
            this.tabPageWelcome.BackColor = SystemColors.Control;
            this.tabPageWelcome.Controls.Add(this.myTableLayoutPanel33);
            this.tabPageWelcome.Location = new Point(0, 19);
            this.tabPageWelcome.Name = "tabPageWelcome";
            this.tabPageWelcome.Padding = new Padding(3);
            this.tabPageWelcome.Size = new Size(697, 541);
            this.tabPageWelcome.TabIndex = 0;
            this.tabPageWelcome.Text = "欢迎界面";
            // 
            // myTableLayoutPanel33
            // 
            this.myTableLayoutPanel33.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel33.ColumnCount = 1;
            this.myTableLayoutPanel33.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel33.Controls.Add(this.label15, 0, 0);
            this.myTableLayoutPanel33.Controls.Add(this.myTableLayoutPanel34, 0, 1);
            this.myTableLayoutPanel33.Controls.Add(this.myTableLayoutPanel56, 0, 2);
            this.myTableLayoutPanel33.Dock = DockStyle.Fill;
            this.myTableLayoutPanel33.Location = new Point(3, 3);
            this.myTableLayoutPanel33.Margin = new Padding(8);
            this.myTableLayoutPanel33.MyShowBorder = true;
            this.myTableLayoutPanel33.Name = "myTableLayoutPanel33";
            this.myTableLayoutPanel33.RoundCornerBottom = false;
            this.myTableLayoutPanel33.RoundCornerTop = true;
            this.myTableLayoutPanel33.RowCount = 3;
            this.myTableLayoutPanel33.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel33.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.myTableLayoutPanel33.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.myTableLayoutPanel33.Size = new Size(691, 535);
            this.myTableLayoutPanel33.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.FromArgb(203, 189, 128);
            this.label15.Dock = DockStyle.Fill;
            this.label15.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new Point(0, 0);
            this.label15.Margin = new Padding(0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(691, 20);
            this.label15.TabIndex = 1;
            this.label15.Text = "防抱死模块自测试 ";
            // 
            // myTableLayoutPanel34
            // 
            this.myTableLayoutPanel34.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel34.ColumnCount = 1;
            this.myTableLayoutPanel34.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel34.Controls.Add(this.lblABSTip1, 0, 0);
            this.myTableLayoutPanel34.Dock = DockStyle.Fill;
            this.myTableLayoutPanel34.Location = new Point(8, 28);
            this.myTableLayoutPanel34.Margin = new Padding(8);
            this.myTableLayoutPanel34.MyShowBorder = false;
            this.myTableLayoutPanel34.Name = "myTableLayoutPanel34";
            this.myTableLayoutPanel34.RoundCornerBottom = true;
            this.myTableLayoutPanel34.RoundCornerTop = true;
            this.myTableLayoutPanel34.RowCount = 1;
            this.myTableLayoutPanel34.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.myTableLayoutPanel34.Size = new Size(675, 190);
            this.myTableLayoutPanel34.TabIndex = 2;
            // 
            // lblABSTip1
            // 
            this.lblABSTip1.AutoSize = true;
            this.lblABSTip1.Dock = DockStyle.Fill;
            this.lblABSTip1.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip1.Location = new Point(0, 0);
            this.lblABSTip1.Margin = new Padding(0);
            this.lblABSTip1.Name = "lblABSTip1";
            this.lblABSTip1.Size = new Size(675, 190);
            this.lblABSTip1.TabIndex = 0;
            this.lblABSTip1.Text = "此功能将完成ABS模块的学习值调整\r\n请打开点火开关至运行档（位置2），确保发动机处于熄火状态\r\n请选择学习内容";
            this.lblABSTip1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // myTableLayoutPanel56
            // 
            this.myTableLayoutPanel56.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel56.ColumnCount = 2;
            this.myTableLayoutPanel56.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 39.57798F));
            this.myTableLayoutPanel56.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60.42202F));
            this.myTableLayoutPanel56.Controls.Add(this.rbSensor, 1, 0);
            this.myTableLayoutPanel56.Controls.Add(this.rbITPMS, 1, 1);
            this.myTableLayoutPanel56.Controls.Add(this.rbActuator, 1, 2);
            this.myTableLayoutPanel56.Controls.Add(this.rbDynamic, 1, 3);
            this.myTableLayoutPanel56.Dock = DockStyle.Fill;
            this.myTableLayoutPanel56.Location = new Point(8, 234);
            this.myTableLayoutPanel56.Margin = new Padding(8);
            this.myTableLayoutPanel56.MyShowBorder = false;
            this.myTableLayoutPanel56.Name = "myTableLayoutPanel56";
            this.myTableLayoutPanel56.RoundCornerBottom = true;
            this.myTableLayoutPanel56.RoundCornerTop = true;
            this.myTableLayoutPanel56.RowCount = 4;
            this.myTableLayoutPanel56.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.myTableLayoutPanel56.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.myTableLayoutPanel56.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.myTableLayoutPanel56.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.myTableLayoutPanel56.Size = new Size(675, 293);
            this.myTableLayoutPanel56.TabIndex = 3;
            // 
            // rbSensor
            // 
            this.rbSensor.AutoSize = true;
            this.rbSensor.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbSensor.Location = new Point(270, 3);
            this.rbSensor.Name = "rbSensor";
            this.rbSensor.Size = new Size(185, 21);
            this.rbSensor.TabIndex = 0;
            this.rbSensor.TabStop = true;
            this.rbSensor.Text = "传感器标定(仅BP12 ESP)";
            this.rbSensor.UseVisualStyleBackColor = true;
            // 
            // rbITPMS
            // 
            this.rbITPMS.AutoSize = true;
            this.rbITPMS.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbITPMS.Location = new Point(270, 76);
            this.rbITPMS.Name = "rbITPMS";
            this.rbITPMS.Size = new Size(154, 21);
            this.rbITPMS.TabIndex = 1;
            this.rbITPMS.TabStop = true;
            this.rbITPMS.Text = "ITPMS重置 ( 仅ESP)";
            this.rbITPMS.UseVisualStyleBackColor = true;
            // 
            // rbActuator
            // 
            this.rbActuator.AutoSize = true;
            this.rbActuator.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbActuator.Location = new Point(270, 149);
            this.rbActuator.Name = "rbActuator";
            this.rbActuator.Size = new Size(111, 21);
            this.rbActuator.TabIndex = 2;
            this.rbActuator.TabStop = true;
            this.rbActuator.Text = "Actuator Test";
            this.rbActuator.UseVisualStyleBackColor = true;
            this.rbActuator.Visible = false;
            // 
            // rbDynamic
            // 
            this.rbDynamic.AutoSize = true;
            this.rbDynamic.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbDynamic.Location = new Point(270, 222);
            this.rbDynamic.Name = "rbDynamic";
            this.rbDynamic.Size = new Size(112, 21);
            this.rbDynamic.TabIndex = 3;
            this.rbDynamic.TabStop = true;
            this.rbDynamic.Text = "Dynamic Test";
            this.rbDynamic.UseVisualStyleBackColor = true;
            this.rbDynamic.Visible = false;
            // 
            // tabPageABS1
            // 
            this.tabPageABS1.BackColor = SystemColors.Control;
            this.tabPageABS1.Controls.Add(this.myTableLayoutPanel36);
            this.tabPageABS1.Location = new Point(0, 19);
            this.tabPageABS1.Name = "tabPageABS1";
            this.tabPageABS1.Padding = new Padding(3);
            this.tabPageABS1.Size = new Size(697, 541);
            this.tabPageABS1.TabIndex = 1;
            this.tabPageABS1.Text = "提示界面1";
            // 
            // myTableLayoutPanel36
            // 
            this.myTableLayoutPanel36.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel36.ColumnCount = 1;
            this.myTableLayoutPanel36.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel36.Controls.Add(this.lblABSTip2, 0, 1);
            this.myTableLayoutPanel36.Controls.Add(this.label25, 0, 0);
            this.myTableLayoutPanel36.Dock = DockStyle.Fill;
            this.myTableLayoutPanel36.Location = new Point(3, 3);
            this.myTableLayoutPanel36.Margin = new Padding(8);
            this.myTableLayoutPanel36.MyShowBorder = true;
            this.myTableLayoutPanel36.Name = "myTableLayoutPanel36";
            this.myTableLayoutPanel36.RoundCornerBottom = true;
            this.myTableLayoutPanel36.RoundCornerTop = true;
            this.myTableLayoutPanel36.RowCount = 2;
            this.myTableLayoutPanel36.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel36.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel36.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel36.Size = new Size(691, 535);
            this.myTableLayoutPanel36.TabIndex = 0;
            // 
            // lblABSTip2
            // 
            this.lblABSTip2.Dock = DockStyle.Fill;
            this.lblABSTip2.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip2.Location = new Point(3, 23);
            this.lblABSTip2.Margin = new Padding(3, 3, 3, 0);
            this.lblABSTip2.Name = "lblABSTip2";
            this.lblABSTip2.Size = new Size(685, 512);
            this.lblABSTip2.TabIndex = 3;
            this.lblABSTip2.Text = "该操作将完成以下内容\r\nITPMS重置\r\n1.请点火打开后三秒执行此操作                   \r\n2.车速小于3.6KM/H                                   \r\n3.所有的传感器和车轮都已安装且工作正常\r\n4.重置工作需2秒的时间                              \r\n";
            this.lblABSTip2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.FromArgb(203, 189, 128);
            this.label25.Dock = DockStyle.Fill;
            this.label25.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label25.Location = new Point(0, 0);
            this.label25.Margin = new Padding(0);
            this.label25.Name = "label25";
            this.label25.Size = new Size(691, 20);
            this.label25.TabIndex = 2;
            this.label25.Text = "防抱死模块自测试";
            // 
            // tabPageABS2
            // 
            this.tabPageABS2.BackColor = SystemColors.Control;
            this.tabPageABS2.Controls.Add(this.myTableLayoutPanel37);
            this.tabPageABS2.Location = new Point(0, 19);
            this.tabPageABS2.Name = "tabPageABS2";
            this.tabPageABS2.Padding = new Padding(3);
            this.tabPageABS2.Size = new Size(697, 541);
            this.tabPageABS2.TabIndex = 2;
            this.tabPageABS2.Text = "提示界面2";
            // 
            // myTableLayoutPanel37
            // 
            this.myTableLayoutPanel37.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel37.ColumnCount = 1;
            this.myTableLayoutPanel37.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel37.Controls.Add(this.lblABSTip3, 0, 1);
            this.myTableLayoutPanel37.Controls.Add(this.label27, 0, 0);
            this.myTableLayoutPanel37.Dock = DockStyle.Fill;
            this.myTableLayoutPanel37.Location = new Point(3, 3);
            this.myTableLayoutPanel37.Margin = new Padding(8);
            this.myTableLayoutPanel37.MyShowBorder = true;
            this.myTableLayoutPanel37.Name = "myTableLayoutPanel37";
            this.myTableLayoutPanel37.RoundCornerBottom = true;
            this.myTableLayoutPanel37.RoundCornerTop = true;
            this.myTableLayoutPanel37.RowCount = 2;
            this.myTableLayoutPanel37.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel37.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel37.Size = new Size(691, 535);
            this.myTableLayoutPanel37.TabIndex = 0;
            // 
            // lblABSTip3
            // 
            this.lblABSTip3.Dock = DockStyle.Fill;
            this.lblABSTip3.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip3.Location = new Point(3, 23);
            this.lblABSTip3.Margin = new Padding(3, 3, 3, 0);
            this.lblABSTip3.Name = "lblABSTip3";
            this.lblABSTip3.Size = new Size(685, 512);
            this.lblABSTip3.TabIndex = 4;
            this.lblABSTip3.Text = "正在进行ITPMS重置，请稍候……";
            this.lblABSTip3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = Color.FromArgb(203, 189, 128);
            this.label27.Dock = DockStyle.Fill;
            this.label27.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new Point(0, 0);
            this.label27.Margin = new Padding(0);
            this.label27.Name = "label27";
            this.label27.Size = new Size(691, 20);
            this.label27.TabIndex = 3;
            this.label27.Text = "防抱死模块自测试";
            // 
            // tabPageABS3
            // 
            this.tabPageABS3.BackColor = SystemColors.Control;
            this.tabPageABS3.Controls.Add(this.myTableLayoutPanel35);
            this.tabPageABS3.Location = new Point(0, 19);
            this.tabPageABS3.Name = "tabPageABS3";
            this.tabPageABS3.Padding = new Padding(3);
            this.tabPageABS3.Size = new Size(697, 541);
            this.tabPageABS3.TabIndex = 3;
            this.tabPageABS3.Text = "提示界面三";
            // 
            // myTableLayoutPanel35
            // 
            this.myTableLayoutPanel35.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel35.ColumnCount = 1;
            this.myTableLayoutPanel35.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel35.Controls.Add(this.lblABSTip4, 0, 1);
            this.myTableLayoutPanel35.Controls.Add(this.label17, 0, 0);
            this.myTableLayoutPanel35.Dock = DockStyle.Fill;
            this.myTableLayoutPanel35.Location = new Point(3, 3);
            this.myTableLayoutPanel35.Margin = new Padding(8);
            this.myTableLayoutPanel35.MyShowBorder = true;
            this.myTableLayoutPanel35.Name = "myTableLayoutPanel35";
            this.myTableLayoutPanel35.RoundCornerBottom = true;
            this.myTableLayoutPanel35.RoundCornerTop = true;
            this.myTableLayoutPanel35.RowCount = 2;
            this.myTableLayoutPanel35.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel35.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel35.Size = new Size(691, 535);
            this.myTableLayoutPanel35.TabIndex = 0;
            // 
            // lblABSTip4
            // 
            this.lblABSTip4.Dock = DockStyle.Fill;
            this.lblABSTip4.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip4.Location = new Point(3, 23);
            this.lblABSTip4.Margin = new Padding(3, 3, 3, 0);
            this.lblABSTip4.Name = "lblABSTip4";
            this.lblABSTip4.Size = new Size(685, 512);
            this.lblABSTip4.TabIndex = 5;
            this.lblABSTip4.Text = "请松开踏板，松开后按“下一步”键继续\r\n";
            this.lblABSTip4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.FromArgb(203, 189, 128);
            this.label17.Dock = DockStyle.Fill;
            this.label17.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new Point(0, 0);
            this.label17.Margin = new Padding(0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(691, 20);
            this.label17.TabIndex = 3;
            this.label17.Text = "防抱死模块自测试";
            // 
            // tabPageABS4
            // 
            this.tabPageABS4.BackColor = SystemColors.Control;
            this.tabPageABS4.Controls.Add(this.myTableLayoutPanel40);
            this.tabPageABS4.Location = new Point(0, 19);
            this.tabPageABS4.Name = "tabPageABS4";
            this.tabPageABS4.Padding = new Padding(3);
            this.tabPageABS4.Size = new Size(697, 541);
            this.tabPageABS4.TabIndex = 4;
            this.tabPageABS4.Text = "提示界面四";
            // 
            // myTableLayoutPanel40
            // 
            this.myTableLayoutPanel40.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel40.ColumnCount = 1;
            this.myTableLayoutPanel40.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel40.Controls.Add(this.lblABSTip5, 0, 1);
            this.myTableLayoutPanel40.Controls.Add(this.label19, 0, 0);
            this.myTableLayoutPanel40.Dock = DockStyle.Fill;
            this.myTableLayoutPanel40.Location = new Point(3, 3);
            this.myTableLayoutPanel40.Margin = new Padding(8);
            this.myTableLayoutPanel40.MyShowBorder = true;
            this.myTableLayoutPanel40.Name = "myTableLayoutPanel40";
            this.myTableLayoutPanel40.RoundCornerBottom = true;
            this.myTableLayoutPanel40.RoundCornerTop = true;
            this.myTableLayoutPanel40.RowCount = 2;
            this.myTableLayoutPanel40.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel40.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel40.Size = new Size(691, 535);
            this.myTableLayoutPanel40.TabIndex = 1;
            // 
            // lblABSTip5
            // 
            this.lblABSTip5.Dock = DockStyle.Fill;
            this.lblABSTip5.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip5.Location = new Point(3, 23);
            this.lblABSTip5.Margin = new Padding(3, 3, 3, 0);
            this.lblABSTip5.Name = "lblABSTip5";
            this.lblABSTip5.Size = new Size(685, 512);
            this.lblABSTip5.TabIndex = 6;
            this.lblABSTip5.Text = "正在进行ABS模块自测试……\r\n\r\n";
            this.lblABSTip5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.FromArgb(203, 189, 128);
            this.label19.Dock = DockStyle.Fill;
            this.label19.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label19.Location = new Point(0, 0);
            this.label19.Margin = new Padding(0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(691, 20);
            this.label19.TabIndex = 3;
            this.label19.Text = "防抱死模块自测试";
            // 
            // tabPageABS5
            // 
            this.tabPageABS5.BackColor = SystemColors.Control;
            this.tabPageABS5.Controls.Add(this.myTableLayoutPanel41);
            this.tabPageABS5.Location = new Point(0, 19);
            this.tabPageABS5.Name = "tabPageABS5";
            this.tabPageABS5.Padding = new Padding(3);
            this.tabPageABS5.Size = new Size(697, 541);
            this.tabPageABS5.TabIndex = 5;
            this.tabPageABS5.Text = "提示界面5";
            // 
            // myTableLayoutPanel41
            // 
            this.myTableLayoutPanel41.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel41.ColumnCount = 1;
            this.myTableLayoutPanel41.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel41.Controls.Add(this.lblABSTip6, 0, 1);
            this.myTableLayoutPanel41.Controls.Add(this.label21, 0, 0);
            this.myTableLayoutPanel41.Dock = DockStyle.Fill;
            this.myTableLayoutPanel41.Location = new Point(3, 3);
            this.myTableLayoutPanel41.Margin = new Padding(8);
            this.myTableLayoutPanel41.MyShowBorder = true;
            this.myTableLayoutPanel41.Name = "myTableLayoutPanel41";
            this.myTableLayoutPanel41.RoundCornerBottom = true;
            this.myTableLayoutPanel41.RoundCornerTop = true;
            this.myTableLayoutPanel41.RowCount = 2;
            this.myTableLayoutPanel41.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel41.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel41.Size = new Size(691, 535);
            this.myTableLayoutPanel41.TabIndex = 1;
            // 
            // lblABSTip6
            // 
            this.lblABSTip6.Dock = DockStyle.Fill;
            this.lblABSTip6.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblABSTip6.Location = new Point(3, 23);
            this.lblABSTip6.Margin = new Padding(3, 3, 3, 0);
            this.lblABSTip6.Name = "lblABSTip6";
            this.lblABSTip6.Size = new Size(685, 512);
            this.lblABSTip6.TabIndex = 7;
            this.lblABSTip6.Text = "ABS模块自测试成功\r\n";
            this.lblABSTip6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.FromArgb(203, 189, 128);
            this.label21.Dock = DockStyle.Fill;
            this.label21.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new Point(0, 0);
            this.label21.Margin = new Padding(0);
            this.label21.Name = "label21";
            this.label21.Size = new Size(691, 20);
            this.label21.TabIndex = 3;
            this.label21.Text = "防抱死模块自测试";
            // 
            // tabPageABS6
            // 
            this.tabPageABS6.BackColor = SystemColors.Control;
            this.tabPageABS6.Controls.Add(this.myTableLayoutPanel42);
            this.tabPageABS6.Location = new Point(0, 19);
            this.tabPageABS6.Name = "tabPageABS6";
            this.tabPageABS6.Padding = new Padding(3);
            this.tabPageABS6.Size = new Size(697, 541);
            this.tabPageABS6.TabIndex = 6;
            this.tabPageABS6.Text = "提示界面6";
            // 
            // myTableLayoutPanel42
            // 
            this.myTableLayoutPanel42.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel42.ColumnCount = 1;
            this.myTableLayoutPanel42.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel42.Controls.Add(this.myTableLayoutPanel49, 0, 1);
            this.myTableLayoutPanel42.Controls.Add(this.label22, 0, 0);
            this.myTableLayoutPanel42.Dock = DockStyle.Fill;
            this.myTableLayoutPanel42.Location = new Point(3, 3);
            this.myTableLayoutPanel42.Margin = new Padding(8);
            this.myTableLayoutPanel42.MyShowBorder = true;
            this.myTableLayoutPanel42.Name = "myTableLayoutPanel42";
            this.myTableLayoutPanel42.RoundCornerBottom = true;
            this.myTableLayoutPanel42.RoundCornerTop = true;
            this.myTableLayoutPanel42.RowCount = 2;
            this.myTableLayoutPanel42.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel42.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel42.Size = new Size(691, 535);
            this.myTableLayoutPanel42.TabIndex = 1;
            // 
            // myTableLayoutPanel49
            // 
            this.myTableLayoutPanel49.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel49.ColumnCount = 1;
            this.myTableLayoutPanel49.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel49.Controls.Add(this.lblErrorABS, 0, 1);
            this.myTableLayoutPanel49.Controls.Add(this.label35, 0, 0);
            this.myTableLayoutPanel49.Dock = DockStyle.Fill;
            this.myTableLayoutPanel49.Location = new Point(0, 20);
            this.myTableLayoutPanel49.Margin = new Padding(0);
            this.myTableLayoutPanel49.MyShowBorder = false;
            this.myTableLayoutPanel49.Name = "myTableLayoutPanel49";
            this.myTableLayoutPanel49.RoundCornerBottom = true;
            this.myTableLayoutPanel49.RoundCornerTop = true;
            this.myTableLayoutPanel49.RowCount = 2;
            this.myTableLayoutPanel49.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel49.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel49.Size = new Size(691, 515);
            this.myTableLayoutPanel49.TabIndex = 5;
            // 
            // lblErrorABS
            // 
            this.lblErrorABS.AutoSize = true;
            this.lblErrorABS.Dock = DockStyle.Top;
            this.lblErrorABS.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblErrorABS.Location = new Point(3, 257);
            this.lblErrorABS.Name = "lblErrorABS";
            this.lblErrorABS.Size = new Size(685, 17);
            this.lblErrorABS.TabIndex = 4;
            this.lblErrorABS.Text = "程序成功";
            this.lblErrorABS.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label35
            // 
            this.label35.Anchor = AnchorStyles.Bottom;
            this.label35.AutoSize = true;
            this.label35.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label35.Location = new Point(278, 240);
            this.label35.Name = "label35";
            this.label35.Size = new Size(134, 17);
            this.label35.TabIndex = 3;
            this.label35.Text = "程序失败，原因为：";
            this.label35.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = Color.FromArgb(203, 189, 128);
            this.label22.Dock = DockStyle.Fill;
            this.label22.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new Point(0, 0);
            this.label22.Margin = new Padding(0);
            this.label22.Name = "label22";
            this.label22.Size = new Size(691, 20);
            this.label22.TabIndex = 4;
            this.label22.Text = "防抱死模块自测试";
            // 
            // tabPageABSSensor
            // 
            this.tabPageABSSensor.BackColor = SystemColors.Control;
            this.tabPageABSSensor.Controls.Add(this.myTableLayoutPanel57);
            this.tabPageABSSensor.Location = new Point(0, 19);
            this.tabPageABSSensor.Name = "tabPageABSSensor";
            this.tabPageABSSensor.Padding = new Padding(3);
            this.tabPageABSSensor.Size = new Size(697, 541);
            this.tabPageABSSensor.TabIndex = 7;
            this.tabPageABSSensor.Text = "Sensor标定";
            // 
            // myTableLayoutPanel57
            // 
            this.myTableLayoutPanel57.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel57.ColumnCount = 1;
            this.myTableLayoutPanel57.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel57.Controls.Add(this.label37, 0, 0);
            this.myTableLayoutPanel57.Controls.Add(this.myTableLayoutPanel58, 0, 1);
            this.myTableLayoutPanel57.Controls.Add(this.myTableLayoutPanel59, 0, 2);
            this.myTableLayoutPanel57.Dock = DockStyle.Fill;
            this.myTableLayoutPanel57.Location = new Point(3, 3);
            this.myTableLayoutPanel57.Margin = new Padding(8);
            this.myTableLayoutPanel57.MyShowBorder = true;
            this.myTableLayoutPanel57.Name = "myTableLayoutPanel57";
            this.myTableLayoutPanel57.RoundCornerBottom = false;
            this.myTableLayoutPanel57.RoundCornerTop = true;
            this.myTableLayoutPanel57.RowCount = 3;
            this.myTableLayoutPanel57.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.myTableLayoutPanel57.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.myTableLayoutPanel57.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.myTableLayoutPanel57.Size = new Size(691, 535);
            this.myTableLayoutPanel57.TabIndex = 1;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.BackColor = Color.FromArgb(203, 189, 128);
            this.label37.Dock = DockStyle.Fill;
            this.label37.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label37.Location = new Point(0, 0);
            this.label37.Margin = new Padding(0);
            this.label37.Name = "label37";
            this.label37.Size = new Size(691, 20);
            this.label37.TabIndex = 1;
            this.label37.Text = "防抱死模块自测试 ";
            // 
            // myTableLayoutPanel58
            // 
            this.myTableLayoutPanel58.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel58.ColumnCount = 1;
            this.myTableLayoutPanel58.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel58.Controls.Add(this.label38, 0, 0);
            this.myTableLayoutPanel58.Dock = DockStyle.Fill;
            this.myTableLayoutPanel58.Location = new Point(8, 28);
            this.myTableLayoutPanel58.Margin = new Padding(8);
            this.myTableLayoutPanel58.MyShowBorder = false;
            this.myTableLayoutPanel58.Name = "myTableLayoutPanel58";
            this.myTableLayoutPanel58.RoundCornerBottom = true;
            this.myTableLayoutPanel58.RoundCornerTop = true;
            this.myTableLayoutPanel58.RowCount = 1;
            this.myTableLayoutPanel58.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.myTableLayoutPanel58.Size = new Size(675, 190);
            this.myTableLayoutPanel58.TabIndex = 2;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Dock = DockStyle.Fill;
            this.label38.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label38.Location = new Point(0, 0);
            this.label38.Margin = new Padding(0);
            this.label38.Name = "label38";
            this.label38.Size = new Size(675, 190);
            this.label38.TabIndex = 0;
            this.label38.Text = "此功能将完成ABS模块的学习值调整\r\n传感器标定\r\n请选择学习内容";
            this.label38.TextAlign = ContentAlignment.BottomCenter;
            // 
            // myTableLayoutPanel59
            // 
            this.myTableLayoutPanel59.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel59.ColumnCount = 2;
            this.myTableLayoutPanel59.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 39.57798F));
            this.myTableLayoutPanel59.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60.42202F));
            this.myTableLayoutPanel59.Controls.Add(this.rbSASOn, 1, 0);
            this.myTableLayoutPanel59.Controls.Add(this.rbSASOff, 1, 1);
            this.myTableLayoutPanel59.Dock = DockStyle.Fill;
            this.myTableLayoutPanel59.Location = new Point(8, 234);
            this.myTableLayoutPanel59.Margin = new Padding(8);
            this.myTableLayoutPanel59.MyShowBorder = false;
            this.myTableLayoutPanel59.Name = "myTableLayoutPanel59";
            this.myTableLayoutPanel59.RoundCornerBottom = true;
            this.myTableLayoutPanel59.RoundCornerTop = true;
            this.myTableLayoutPanel59.RowCount = 2;
            this.myTableLayoutPanel59.RowStyles.Add(new RowStyle(SizeType.Percent, 18.18182F));
            this.myTableLayoutPanel59.RowStyles.Add(new RowStyle(SizeType.Percent, 81.81818F));
            this.myTableLayoutPanel59.Size = new Size(675, 293);
            this.myTableLayoutPanel59.TabIndex = 3;
            // 
            // rbSASOn
            // 
            this.rbSASOn.AutoSize = true;
            this.rbSASOn.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbSASOn.Location = new Point(270, 3);
            this.rbSASOn.Name = "rbSASOn";
            this.rbSASOn.Size = new Size(96, 21);
            this.rbSASOn.TabIndex = 0;
            this.rbSASOn.TabStop = true;
            this.rbSASOn.Text = "传感器标定";
            this.rbSASOn.UseVisualStyleBackColor = true;
            // 
            // rbSASOff
            // 
            this.rbSASOff.AutoSize = true;
            this.rbSASOff.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbSASOff.Location = new Point(270, 56);
            this.rbSASOff.Name = "rbSASOff";
            this.rbSASOff.Size = new Size(124, 21);
            this.rbSASOff.TabIndex = 1;
            this.rbSASOff.TabStop = true;
            this.rbSASOff.Text = "传感器解除标定";
            this.rbSASOff.UseVisualStyleBackColor = true;
            // 
            // tabPageEMSBP12
            // 
            this.tabPageEMSBP12.Controls.Add(myTableLayoutPanel68);
            this.tabPageEMSBP12.Location = new Point(0, 19);
            this.tabPageEMSBP12.Name = "tabPageEMSBP12";
            this.tabPageEMSBP12.Padding = new Padding(3);
            this.tabPageEMSBP12.Size = new Size(703, 626);
            this.tabPageEMSBP12.TabIndex = 6;
            this.tabPageEMSBP12.Text = "EMS重置学习值BP12";
            this.tabPageEMSBP12.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel68
            // 
            this.myTableLayoutPanel68.BackColor = SystemColors.Control;
            this.myTableLayoutPanel68.ColumnCount = 1;
            this.myTableLayoutPanel68.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel68.Controls.Add(this.myTableLayoutPanel69, 0, 1);
            this.myTableLayoutPanel68.Controls.Add(this.myTabControl7, 0, 0);
            this.myTableLayoutPanel68.Dock = DockStyle.Fill;
            this.myTableLayoutPanel68.Location = new Point(3, 3);
            this.myTableLayoutPanel68.Margin = new Padding(8);
            this.myTableLayoutPanel68.MyShowBorder = false;
            this.myTableLayoutPanel68.Name = "myTableLayoutPanel68";
            this.myTableLayoutPanel68.RoundCornerBottom = false;
            this.myTableLayoutPanel68.RoundCornerTop = false;
            this.myTableLayoutPanel68.RowCount = 2;
            this.myTableLayoutPanel68.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel68.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.myTableLayoutPanel68.Size = new Size(697, 620);
            this.myTableLayoutPanel68.TabIndex = 1;
            // 
            // myTableLayoutPanel69
            // 
            this.myTableLayoutPanel69.BackColor = SystemColors.Control;
            this.myTableLayoutPanel69.ColumnCount = 2;
            this.myTableLayoutPanel69.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel69.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel69.Controls.Add(this.vdsButtonEMSExitBP12, 0, 0);
            this.myTableLayoutPanel69.Controls.Add(this.vdsButtonEMSNextBP12, 1, 0);
            this.myTableLayoutPanel69.Dock = DockStyle.Fill;
            this.myTableLayoutPanel69.Location = new Point(8, 568);
            this.myTableLayoutPanel69.Margin = new Padding(8);
            this.myTableLayoutPanel69.MyShowBorder = false;
            this.myTableLayoutPanel69.Name = "myTableLayoutPanel69";
            this.myTableLayoutPanel69.RoundCornerBottom = true;
            this.myTableLayoutPanel69.RoundCornerTop = true;
            this.myTableLayoutPanel69.RowCount = 1;
            this.myTableLayoutPanel69.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.myTableLayoutPanel69.Size = new Size(681, 44);
            this.myTableLayoutPanel69.TabIndex = 0;
            // 
            // vdsButtonEMSExitBP12
            // 
            this.vdsButtonEMSExitBP12.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.vdsButtonEMSExitBP12.FlatAppearance.BorderSize = 0;
            this.vdsButtonEMSExitBP12.FlatStyle = FlatStyle.Flat;
            this.vdsButtonEMSExitBP12.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonEMSExitBP12.ForeColor = SystemColors.ControlText;
            this.vdsButtonEMSExitBP12.ImageIndex = 0;
            this.vdsButtonEMSExitBP12.ImageList = this.imageListButton;
            this.vdsButtonEMSExitBP12.Location = new Point(3, 6);
            this.vdsButtonEMSExitBP12.Name = "vdsButtonEMSExitBP12";
            this.vdsButtonEMSExitBP12.Size = new Size(124, 35);
            this.vdsButtonEMSExitBP12.TabIndex = 2;
            this.vdsButtonEMSExitBP12.Text = "退出";
            this.vdsButtonEMSExitBP12.UseVisualStyleBackColor = true;
            this.vdsButtonEMSExitBP12.Click += new EventHandler(this.vdsButtonEMSExitBP12_Click);
            // 
            // vdsButtonEMSNextBP12
            // 
            this.vdsButtonEMSNextBP12.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.vdsButtonEMSNextBP12.FlatAppearance.BorderSize = 0;
            this.vdsButtonEMSNextBP12.FlatStyle = FlatStyle.Flat;
            this.vdsButtonEMSNextBP12.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.vdsButtonEMSNextBP12.ForeColor = SystemColors.ControlText;
            this.vdsButtonEMSNextBP12.ImageIndex = 0;
            this.vdsButtonEMSNextBP12.ImageList = this.imageListButton;
            this.vdsButtonEMSNextBP12.Location = new Point(554, 6);
            this.vdsButtonEMSNextBP12.Name = "vdsButtonEMSNextBP12";
            this.vdsButtonEMSNextBP12.Size = new Size(124, 35);
            this.vdsButtonEMSNextBP12.TabIndex = 1;
            this.vdsButtonEMSNextBP12.Text = "下一步";
            this.vdsButtonEMSNextBP12.UseVisualStyleBackColor = true;
            this.vdsButtonEMSNextBP12.Click += new EventHandler(this.vdsButtonEMSNextBP12_Click);
            // 
            // myTabControl7
            // 
            this.myTabControl7.Controls.Add(this.tabPageEMSBP12_1);
            this.myTabControl7.Controls.Add(this.tabPageEMSBP12_2);
            this.myTabControl7.Controls.Add(this.tabPageEMSBP12_3);
            this.myTabControl7.DisplayAdjust = new Padding(-4, -5, 4, 4);
            this.myTabControl7.Dock = DockStyle.Fill;
            this.myTabControl7.ItemSize = new Size(0, 20);
            this.myTabControl7.Location = new Point(0, 0);
            this.myTabControl7.Margin = new Padding(0);
            this.myTabControl7.Name = "myTabControl7";
            this.myTabControl7.SelectedIndex = 0;
            this.myTabControl7.Size = new Size(697, 560);
            this.myTabControl7.TabIndex = 1;
            // 
            // tabPageEMSBP12_1
            // 
            this.tabPageEMSBP12_1.BackColor = SystemColors.Control;
            this.tabPageEMSBP12_1.Controls.Add(myTableLayoutPanel70);
            this.tabPageEMSBP12_1.Location = new Point(0, 19);
            this.tabPageEMSBP12_1.Name = "tabPageEMSBP12_1";
        }
    }

}
