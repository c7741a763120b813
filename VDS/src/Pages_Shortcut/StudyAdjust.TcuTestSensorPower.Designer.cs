using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        #region Component Designer generated code


        private void InitializeComponentPart16()
        {
            this.vdsBtnTCUTestNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnTCUTestNext.ImageIndex = 0;
            this.vdsBtnTCUTestNext.ImageList = this.imageListButton;
            this.vdsBtnTCUTestNext.Location = new System.Drawing.Point(554, 10);
            this.vdsBtnTCUTestNext.Name = "vdsBtnTCUTestNext";
            this.vdsBtnTCUTestNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnTCUTestNext.TabIndex = 1;
            this.vdsBtnTCUTestNext.Text = "下一步";
            this.vdsBtnTCUTestNext.UseVisualStyleBackColor = true;
            this.vdsBtnTCUTestNext.Click += new System.EventHandler(this.vdsBtnTCUTestNext_Click);

            

            // 
            // myTCTCUTest
            // 
            this.myTCTCUTest.Controls.Add(this.tabPageTCUTestSelect);
            this.myTCTCUTest.Controls.Add(this.tabPageTCUTestStart);
            this.myTCTCUTest.Controls.Add(this.tabPageTCUTestSuccess);
            this.myTCTCUTest.Controls.Add(this.tabPageTCUTestFailure);
            this.myTCTCUTest.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCTCUTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCTCUTest.ItemSize = new System.Drawing.Size(0, 1);
            this.myTCTCUTest.Location = new System.Drawing.Point(0, 0);
            this.myTCTCUTest.Margin = new System.Windows.Forms.Padding(0);
            this.myTCTCUTest.Name = "myTCTCUTest";
            this.myTCTCUTest.SelectedIndex = 0;
            this.myTCTCUTest.Size = new System.Drawing.Size(697, 556);
            this.myTCTCUTest.TabIndex = 3;
            // 
            // tabPageTCUTestSelect
            // 
            this.tabPageTCUTestSelect.Controls.Add(this.myTableLayoutPanel226);
            this.tabPageTCUTestSelect.Location = new System.Drawing.Point(0, 0);
            this.tabPageTCUTestSelect.Name = "tabPageTCUTestSelect";
            this.tabPageTCUTestSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCUTestSelect.Size = new System.Drawing.Size(697, 556);
            this.tabPageTCUTestSelect.TabIndex = 3;
            this.tabPageTCUTestSelect.Text = "tabPageTCUTestSelect";
            this.tabPageTCUTestSelect.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel226
            // 
            this.myTableLayoutPanel226.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel226.ColumnCount = 1;
            this.myTableLayoutPanel226.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel226.Controls.Add(this.myTableLayoutPanel227, 0, 0);
            this.myTableLayoutPanel226.Controls.Add(this.myTableLayoutPanel228, 0, 1);
            this.myTableLayoutPanel226.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel226.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel226.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel226.MyShowBorder = true;
            this.myTableLayoutPanel226.Name = "myTableLayoutPanel226";
            this.myTableLayoutPanel226.RoundCornerBottom = true;
            this.myTableLayoutPanel226.RoundCornerTop = true;
            this.myTableLayoutPanel226.RowCount = 2;
            this.myTableLayoutPanel226.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel226.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel226.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.myTableLayoutPanel226.Size = new System.Drawing.Size(691, 550);
            this.myTableLayoutPanel226.TabIndex = 10;
            // 
            // myTableLayoutPanel227
            // 
            this.myTableLayoutPanel227.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel227.ColumnCount = 1;
            this.myTableLayoutPanel227.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel227.Controls.Add(this.lblTCUTestSelect, 0, 0);
            this.myTableLayoutPanel227.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel227.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel227.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel227.MyShowBorder = false;
            this.myTableLayoutPanel227.Name = "myTableLayoutPanel227";
            this.myTableLayoutPanel227.RoundCornerBottom = false;
            this.myTableLayoutPanel227.RoundCornerTop = true;
            this.myTableLayoutPanel227.RowCount = 1;
            this.myTableLayoutPanel227.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel227.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel227.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel227.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel227.TabIndex = 1;
            // 
            // lblTCUTestSelect
            // 
            this.lblTCUTestSelect.AutoSize = true;
            this.lblTCUTestSelect.BackColor = System.Drawing.Color.Transparent;
            this.lblTCUTestSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestSelect.ForeColor = System.Drawing.Color.White;
            this.lblTCUTestSelect.Location = new System.Drawing.Point(3, 1);
            this.lblTCUTestSelect.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTCUTestSelect.Name = "lblTCUTestSelect";
            this.lblTCUTestSelect.Size = new System.Drawing.Size(201, 20);
            this.lblTCUTestSelect.TabIndex = 2;
            this.lblTCUTestSelect.Text = "自动变速器控制单元自测试";
            this.lblTCUTestSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel228
            // 
            this.myTableLayoutPanel228.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel228.ColumnCount = 2;
            this.myTableLayoutPanel228.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.myTableLayoutPanel228.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.myTableLayoutPanel228.Controls.Add(this.lblSelectDescription, 1, 1);
            this.myTableLayoutPanel228.Controls.Add(this.rbShifting, 1, 2);
            this.myTableLayoutPanel228.Controls.Add(this.radioButton4, 1, 3);
            this.myTableLayoutPanel228.Controls.Add(this.radioButton10, 1, 4);
            this.myTableLayoutPanel228.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel228.Location = new System.Drawing.Point(8, 28);
            this.myTableLayoutPanel228.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.myTableLayoutPanel228.MyShowBorder = true;
            this.myTableLayoutPanel228.Name = "myTableLayoutPanel228";
            this.myTableLayoutPanel228.RoundCornerBottom = true;
            this.myTableLayoutPanel228.RoundCornerTop = true;
            this.myTableLayoutPanel228.RowCount = 6;
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.myTableLayoutPanel228.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.67F));
            this.myTableLayoutPanel228.Size = new System.Drawing.Size(675, 515);
            this.myTableLayoutPanel228.TabIndex = 2;
            // 
            // lblSelectDescription
            // 
            this.lblSelectDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectDescription.AutoSize = true;
            this.lblSelectDescription.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectDescription.Location = new System.Drawing.Point(306, 138);
            this.lblSelectDescription.Name = "lblSelectDescription";
            this.lblSelectDescription.Size = new System.Drawing.Size(177, 20);
            this.lblSelectDescription.TabIndex = 0;
            this.lblSelectDescription.Text = "自动变速器控制单元自测试";
            // 
            // rbShifting
            // 
            this.rbShifting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbShifting.AutoSize = true;
            this.rbShifting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbShifting.Location = new System.Drawing.Point(306, 171);
            this.rbShifting.Name = "rbShifting";
            this.rbShifting.Size = new System.Drawing.Size(125, 24);
            this.rbShifting.TabIndex = 1;
            this.rbShifting.TabStop = true;
            this.rbShifting.Text = "拔叉位置自学习";
            this.rbShifting.UseVisualStyleBackColor = true;
            this.rbShifting.CheckedChanged += new System.EventHandler(this.rbShifting_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton4.AutoSize = true;
            this.radioButton4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton4.Location = new System.Drawing.Point(306, 201);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(153, 24);
            this.radioButton4.TabIndex = 2;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "离合器啮合点自学习";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton10
            // 
            this.radioButton10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButton10.AutoSize = true;
            this.radioButton10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton10.Location = new System.Drawing.Point(306, 231);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(223, 24);
            this.radioButton10.TabIndex = 3;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "离合器压力电流映射曲线自学习";
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // tabPageTCUTestStart
            // 
            this.tabPageTCUTestStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCUTestStart.Controls.Add(this.myTableLayoutPanel229);
            this.tabPageTCUTestStart.Location = new System.Drawing.Point(0, 0);
            this.tabPageTCUTestStart.Name = "tabPageTCUTestStart";
            this.tabPageTCUTestStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCUTestStart.Size = new System.Drawing.Size(697, 556);
            this.tabPageTCUTestStart.TabIndex = 0;
            this.tabPageTCUTestStart.Text = "tabPageStart";
            this.tabPageTCUTestStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel229
            // 
            this.myTableLayoutPanel229.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel229.ColumnCount = 1;
            this.myTableLayoutPanel229.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel229.Controls.Add(this.myTableLayoutPanel230, 0, 0);
            this.myTableLayoutPanel229.Controls.Add(this.lblTCUTestMesStart, 0, 1);
            this.myTableLayoutPanel229.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel229.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel229.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel229.MyShowBorder = true;
            this.myTableLayoutPanel229.Name = "myTableLayoutPanel229";
            this.myTableLayoutPanel229.RoundCornerBottom = true;
            this.myTableLayoutPanel229.RoundCornerTop = true;
            this.myTableLayoutPanel229.RowCount = 2;
            this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel229.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel229.Size = new System.Drawing.Size(691, 550);
            this.myTableLayoutPanel229.TabIndex = 9;
            // 
            // myTableLayoutPanel230
            // 
            this.myTableLayoutPanel230.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel230.ColumnCount = 1;
            this.myTableLayoutPanel230.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel230.Controls.Add(this.lblTCUTestMain1, 0, 0);
            this.myTableLayoutPanel230.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel230.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel230.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel230.MyShowBorder = false;
            this.myTableLayoutPanel230.Name = "myTableLayoutPanel230";
            this.myTableLayoutPanel230.RoundCornerBottom = false;
            this.myTableLayoutPanel230.RoundCornerTop = true;
            this.myTableLayoutPanel230.RowCount = 1;
            this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel230.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel230.Size = new System.Drawing.Size(691, 21);
            this.myTableLayoutPanel230.TabIndex = 1;
            // 
            // lblTCUTestMain1
            // 
            this.lblTCUTestMain1.AutoSize = true;
            this.lblTCUTestMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblTCUTestMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMain1.ForeColor = System.Drawing.Color.White;
            this.lblTCUTestMain1.Location = new System.Drawing.Point(3, 1);
            this.lblTCUTestMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTCUTestMain1.Name = "lblTCUTestMain1";
            this.lblTCUTestMain1.Size = new System.Drawing.Size(201, 20);
            this.lblTCUTestMain1.TabIndex = 2;
            this.lblTCUTestMain1.Text = "自动变速器控制单元自测试";
            this.lblTCUTestMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTCUTestMesStart
            // 
            this.lblTCUTestMesStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTCUTestMesStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMesStart.Location = new System.Drawing.Point(3, 172);
            this.lblTCUTestMesStart.Name = "lblTCUTestMesStart";
            this.lblTCUTestMesStart.Size = new System.Drawing.Size(685, 227);
            this.lblTCUTestMesStart.TabIndex = 2;
            this.lblTCUTestMesStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageTCUTestSuccess
            // 
            this.tabPageTCUTestSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCUTestSuccess.Controls.Add(this.myTableLayoutPanel231);
            this.tabPageTCUTestSuccess.Location = new System.Drawing.Point(0, 0);
            this.tabPageTCUTestSuccess.Name = "tabPageTCUTestSuccess";
            this.tabPageTCUTestSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCUTestSuccess.Size = new System.Drawing.Size(697, 556);
            this.tabPageTCUTestSuccess.TabIndex = 1;
            this.tabPageTCUTestSuccess.Text = "tabPageSuccess";
            this.tabPageTCUTestSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel231
            // 
            this.myTableLayoutPanel231.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel231.ColumnCount = 1;
            this.myTableLayoutPanel231.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel231.Controls.Add(this.myTableLayoutPanel232, 0, 0);
            this.myTableLayoutPanel231.Controls.Add(this.lblTCUTestMesSuccess, 0, 1);
            this.myTableLayoutPanel231.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel231.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel231.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel231.MyShowBorder = true;
            this.myTableLayoutPanel231.Name = "myTableLayoutPanel231";
            this.myTableLayoutPanel231.RoundCornerBottom = true;
            this.myTableLayoutPanel231.RoundCornerTop = true;
            this.myTableLayoutPanel231.RowCount = 2;
            this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel231.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel231.Size = new System.Drawing.Size(691, 550);
            this.myTableLayoutPanel231.TabIndex = 9;
            // 
            // myTableLayoutPanel232
            // 
            this.myTableLayoutPanel232.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel232.ColumnCount = 1;
            this.myTableLayoutPanel232.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel232.Controls.Add(this.lblTCUTestMain2, 0, 0);
            this.myTableLayoutPanel232.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel232.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel232.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel232.MyShowBorder = false;
            this.myTableLayoutPanel232.Name = "myTableLayoutPanel232";
            this.myTableLayoutPanel232.RoundCornerBottom = false;
            this.myTableLayoutPanel232.RoundCornerTop = true;
            this.myTableLayoutPanel232.RowCount = 1;
            this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel232.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel232.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel232.TabIndex = 1;
            // 
            // lblTCUTestMain2
            // 
            this.lblTCUTestMain2.AutoSize = true;
            this.lblTCUTestMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMain2.ForeColor = System.Drawing.Color.White;
            this.lblTCUTestMain2.Location = new System.Drawing.Point(3, 1);
            this.lblTCUTestMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTCUTestMain2.Name = "lblTCUTestMain2";
            this.lblTCUTestMain2.Size = new System.Drawing.Size(201, 20);
            this.lblTCUTestMain2.TabIndex = 2;
            this.lblTCUTestMain2.Text = "自动变速器控制单元自测试";
            this.lblTCUTestMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTCUTestMesSuccess
            // 
            this.lblTCUTestMesSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblTCUTestMesSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTCUTestMesSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMesSuccess.Location = new System.Drawing.Point(74, 174);
            this.lblTCUTestMesSuccess.Name = "lblTCUTestMesSuccess";
            this.lblTCUTestMesSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblTCUTestMesSuccess.TabIndex = 2;
            this.lblTCUTestMesSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageTCUTestFailure
            // 
            this.tabPageTCUTestFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTCUTestFailure.Controls.Add(this.myTableLayoutPanel233);
            this.tabPageTCUTestFailure.Location = new System.Drawing.Point(0, 0);
            this.tabPageTCUTestFailure.Name = "tabPageTCUTestFailure";
            this.tabPageTCUTestFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTCUTestFailure.Size = new System.Drawing.Size(697, 556);
            this.tabPageTCUTestFailure.TabIndex = 2;
            this.tabPageTCUTestFailure.Text = "tabPageFailure";
            this.tabPageTCUTestFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel233
            // 
            this.myTableLayoutPanel233.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel233.ColumnCount = 1;
            this.myTableLayoutPanel233.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel233.Controls.Add(this.myTableLayoutPanel234, 0, 0);
            this.myTableLayoutPanel233.Controls.Add(this.lblTCUTestMesFailure, 0, 1);
            this.myTableLayoutPanel233.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel233.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel233.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel233.MyShowBorder = true;
            this.myTableLayoutPanel233.Name = "myTableLayoutPanel233";
            this.myTableLayoutPanel233.RoundCornerBottom = true;
            this.myTableLayoutPanel233.RoundCornerTop = true;
            this.myTableLayoutPanel233.RowCount = 2;
            this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel233.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel233.Size = new System.Drawing.Size(691, 550);
            this.myTableLayoutPanel233.TabIndex = 8;
            // 
            // myTableLayoutPanel234
            // 
            this.myTableLayoutPanel234.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel234.ColumnCount = 1;
            this.myTableLayoutPanel234.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel234.Controls.Add(this.lblTCUTestMain3, 0, 0);
            this.myTableLayoutPanel234.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel234.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel234.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel234.MyShowBorder = false;
            this.myTableLayoutPanel234.Name = "myTableLayoutPanel234";
            this.myTableLayoutPanel234.RoundCornerBottom = false;
            this.myTableLayoutPanel234.RoundCornerTop = true;
            this.myTableLayoutPanel234.RowCount = 1;
            this.myTableLayoutPanel234.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel234.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel234.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel234.Size = new System.Drawing.Size(691, 25);
            this.myTableLayoutPanel234.TabIndex = 1;
            // 
            // lblTCUTestMain3
            // 
            this.lblTCUTestMain3.AutoSize = true;
            this.lblTCUTestMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMain3.ForeColor = System.Drawing.Color.White;
            this.lblTCUTestMain3.Location = new System.Drawing.Point(3, 1);
            this.lblTCUTestMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTCUTestMain3.Name = "lblTCUTestMain3";
            this.lblTCUTestMain3.Size = new System.Drawing.Size(201, 20);
            this.lblTCUTestMain3.TabIndex = 2;
            this.lblTCUTestMain3.Text = "自动变速器控制单元自测试";
            this.lblTCUTestMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTCUTestMesFailure
            // 
            this.lblTCUTestMesFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTCUTestMesFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTCUTestMesFailure.Location = new System.Drawing.Point(74, 174);
            this.lblTCUTestMesFailure.Name = "lblTCUTestMesFailure";
            this.lblTCUTestMesFailure.Size = new System.Drawing.Size(543, 227);
            this.lblTCUTestMesFailure.TabIndex = 2;
            this.lblTCUTestMesFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageSensorPower
            // 
            this.tabPageSensorPower.Controls.Add(this.myTableLayoutPanel244);
            this.tabPageSensorPower.Location = new System.Drawing.Point(0, 19);
            this.tabPageSensorPower.Name = "tabPageSensorPower";
            this.tabPageSensorPower.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSensorPower.Size = new System.Drawing.Size(703, 626);
            this.tabPageSensorPower.TabIndex = 27;
            this.tabPageSensorPower.Text = "tabPage13";
            this.tabPageSensorPower.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel244
            // 
            this.myTableLayoutPanel244.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel244.ColumnCount = 1;
            this.myTableLayoutPanel244.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel244.Controls.Add(this.myTableLayoutPanel245, 0, 1);
            this.myTableLayoutPanel244.Controls.Add(this.myTabControl12, 0, 0);
            this.myTableLayoutPanel244.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel244.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel244.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel244.MyShowBorder = false;
            this.myTableLayoutPanel244.Name = "myTableLayoutPanel244";
            this.myTableLayoutPanel244.RoundCornerBottom = false;
            this.myTableLayoutPanel244.RoundCornerTop = false;
            this.myTableLayoutPanel244.RowCount = 2;
            this.myTableLayoutPanel244.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel244.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.myTableLayoutPanel244.Size = new System.Drawing.Size(697, 620);
            this.myTableLayoutPanel244.TabIndex = 1;
            // 
            // myTableLayoutPanel245
            // 
            this.myTableLayoutPanel245.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel245.ColumnCount = 2;
            this.myTableLayoutPanel245.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel245.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel245.Controls.Add(this.vdsButton13, 0, 0);
            this.myTableLayoutPanel245.Controls.Add(this.vdsButton14, 1, 0);
            this.myTableLayoutPanel245.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel245.Location = new System.Drawing.Point(8, 568);
            this.myTableLayoutPanel245.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel245.MyShowBorder = false;
            this.myTableLayoutPanel245.Name = "myTableLayoutPanel245";
            this.myTableLayoutPanel245.RoundCornerBottom = true;
            this.myTableLayoutPanel245.RoundCornerTop = true;
            this.myTableLayoutPanel245.RowCount = 1;
            this.myTableLayoutPanel245.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel245.Size = new System.Drawing.Size(681, 44);
            this.myTableLayoutPanel245.TabIndex = 0;
            // 
            // vdsButton13
            // 
            this.vdsButton13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsButton13.FlatAppearance.BorderSize = 0;
            this.vdsButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vdsButton13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButton13.ImageIndex = 0;
            this.vdsButton13.ImageList = this.imageListButton;
            this.vdsButton13.Location = new System.Drawing.Point(3, 6);
            this.vdsButton13.Name = "vdsButton13";
            this.vdsButton13.Size = new System.Drawing.Size(124, 35);
            this.vdsButton13.TabIndex = 2;
            this.vdsButton13.Text = "退出";
            this.vdsButton13.UseVisualStyleBackColor = true;
            this.vdsButton13.Click += new System.EventHandler(this.vdsButton13_Click);
            // 
            // vdsButton14
            // 
            this.vdsButton14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsButton14.FlatAppearance.BorderSize = 0;
            this.vdsButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vdsButton14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vdsButton14.ImageIndex = 0;
            this.vdsButton14.ImageList = this.imageListButton;
            this.vdsButton14.Location = new System.Drawing.Point(554, 6);
            this.vdsButton14.Name = "vdsButton14";
            this.vdsButton14.Size = new System.Drawing.Size(124, 35);
            this.vdsButton14.TabIndex = 1;
            this.vdsButton14.Text = "下一步";
            this.vdsButton14.UseVisualStyleBackColor = true;
            this.vdsButton14.Click += new System.EventHandler(this.vdsButton14_Click);
            // 
            // myTabControl12
            // 
            this.myTabControl12.Controls.Add(this.tabPage14);
            this.myTabControl12.Controls.Add(this.tabPage15);
            this.myTabControl12.Controls.Add(this.tabPage16);
            this.myTabControl12.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTabControl12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl12.ItemSize = new System.Drawing.Size(0, 20);
            this.myTabControl12.Location = new System.Drawing.Point(0, 0);
            this.myTabControl12.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl12.Name = "myTabControl12";
            this.myTabControl12.SelectedIndex = 0;
            this.myTabControl12.Size = new System.Drawing.Size(697, 560);
            this.myTabControl12.TabIndex = 1;
            // 
            // tabPage14
            // 
            this.tabPage14.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage14.Controls.Add(this.myTableLayoutPanel246);
            this.tabPage14.Location = new System.Drawing.Point(0, 19);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage14.Size = new System.Drawing.Size(697, 541);
            this.tabPage14.TabIndex = 0;
            this.tabPage14.Text = "欢迎界面";
            // 
            // myTableLayoutPanel246
            // 
            this.myTableLayoutPanel246.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel246.ColumnCount = 1;
            this.myTableLayoutPanel246.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel246.Controls.Add(this.label95, 0, 0);
            this.myTableLayoutPanel246.Controls.Add(this.myTableLayoutPanel247, 0, 1);
            this.myTableLayoutPanel246.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel246.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel246.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel246.MyShowBorder = true;
            this.myTableLayoutPanel246.Name = "myTableLayoutPanel246";
            this.myTableLayoutPanel246.RoundCornerBottom = true;
            this.myTableLayoutPanel246.RoundCornerTop = true;
            this.myTableLayoutPanel246.RowCount = 2;
            this.myTableLayoutPanel246.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel246.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel246.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel246.TabIndex = 0;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label95.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label95.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label95.ForeColor = System.Drawing.SystemColors.Window;
            this.label95.Location = new System.Drawing.Point(1, 1);
            this.label95.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(689, 19);
            this.label95.TabIndex = 0;
            this.label95.Text = "高度传感器零位电压自学习";
            // 
            // myTableLayoutPanel247
            // 
            this.myTableLayoutPanel247.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel247.ColumnCount = 2;
            this.myTableLayoutPanel247.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTableLayoutPanel247.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.myTableLayoutPanel247.Controls.Add(this.label96, 1, 0);
            this.myTableLayoutPanel247.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel247.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel247.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel247.MyShowBorder = false;
            this.myTableLayoutPanel247.Name = "myTableLayoutPanel247";
            this.myTableLayoutPanel247.RoundCornerBottom = true;
            this.myTableLayoutPanel247.RoundCornerTop = true;
            this.myTableLayoutPanel247.RowCount = 1;
            this.myTableLayoutPanel247.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel247.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 513F));
            this.myTableLayoutPanel247.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel247.TabIndex = 1;
            // 
            // label96
            // 
            this.label96.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label96.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label96.Location = new System.Drawing.Point(279, 4);
            this.label96.Margin = new System.Windows.Forms.Padding(4);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(406, 505);
            this.label96.TabIndex = 4;
            this.label96.Text = "此功能用于更换AFS模块后进行高度传感器零位电压自学习";
            this.label96.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage15
            // 
            this.tabPage15.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage15.Controls.Add(this.myTableLayoutPanel248);
            this.tabPage15.Location = new System.Drawing.Point(0, 19);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage15.Size = new System.Drawing.Size(697, 541);
            this.tabPage15.TabIndex = 1;
            this.tabPage15.Text = "成功";
            // 
            // myTableLayoutPanel248
            // 
            this.myTableLayoutPanel248.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel248.ColumnCount = 1;
            this.myTableLayoutPanel248.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel248.Controls.Add(this.label97, 0, 0);
            this.myTableLayoutPanel248.Controls.Add(this.label98, 0, 1);
            this.myTableLayoutPanel248.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel248.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel248.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel248.MyShowBorder = true;
            this.myTableLayoutPanel248.Name = "myTableLayoutPanel248";
            this.myTableLayoutPanel248.RoundCornerBottom = true;
            this.myTableLayoutPanel248.RoundCornerTop = true;
            this.myTableLayoutPanel248.RowCount = 2;
            this.myTableLayoutPanel248.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel248.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel248.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel248.TabIndex = 0;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label97.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label97.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label97.ForeColor = System.Drawing.SystemColors.Window;
            this.label97.Location = new System.Drawing.Point(1, 1);
            this.label97.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(689, 19);
            this.label97.TabIndex = 1;
            this.label97.Text = "发动机模块重置学习值";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label98.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label98.Location = new System.Drawing.Point(2, 22);
            this.label98.Margin = new System.Windows.Forms.Padding(2);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(687, 511);
            this.label98.TabIndex = 2;
            this.label98.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage16
            // 
            this.tabPage16.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage16.Controls.Add(this.myTableLayoutPanel249);
            this.tabPage16.Location = new System.Drawing.Point(0, 19);
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage16.Size = new System.Drawing.Size(697, 541);
            this.tabPage16.TabIndex = 2;
            this.tabPage16.Text = "失败";
            // 
            // myTableLayoutPanel249
            // 
            this.myTableLayoutPanel249.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel249.ColumnCount = 1;
            this.myTableLayoutPanel249.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel249.Controls.Add(this.label99, 0, 0);
            this.myTableLayoutPanel249.Controls.Add(this.myTableLayoutPanel250, 0, 1);
            this.myTableLayoutPanel249.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel249.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel249.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel249.MyShowBorder = true;
            this.myTableLayoutPanel249.Name = "myTableLayoutPanel249";
            this.myTableLayoutPanel249.RoundCornerBottom = true;
            this.myTableLayoutPanel249.RoundCornerTop = true;
            this.myTableLayoutPanel249.RowCount = 2;
            this.myTableLayoutPanel249.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel249.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel249.Size = new System.Drawing.Size(691, 535);
            this.myTableLayoutPanel249.TabIndex = 0;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.label99.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label99.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label99.ForeColor = System.Drawing.SystemColors.Window;
            this.label99.Location = new System.Drawing.Point(1, 1);
            this.label99.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(689, 19);
            this.label99.TabIndex = 2;
            this.label99.Text = "发动机模块重置学习值";
            // 
            // myTableLayoutPanel250
            // 
            this.myTableLayoutPanel250.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel250.ColumnCount = 1;
            this.myTableLayoutPanel250.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel250.Controls.Add(this.label100, 0, 1);
            this.myTableLayoutPanel250.Controls.Add(this.label101, 0, 0);
            this.myTableLayoutPanel250.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel250.Location = new System.Drawing.Point(1, 21);
            this.myTableLayoutPanel250.Margin = new System.Windows.Forms.Padding(1);
            this.myTableLayoutPanel250.MyShowBorder = false;
            this.myTableLayoutPanel250.Name = "myTableLayoutPanel250";
            this.myTableLayoutPanel250.RoundCornerBottom = true;
            this.myTableLayoutPanel250.RoundCornerTop = true;
            this.myTableLayoutPanel250.RowCount = 2;
            this.myTableLayoutPanel250.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.17608F));
            this.myTableLayoutPanel250.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.82392F));
            this.myTableLayoutPanel250.Size = new System.Drawing.Size(689, 513);
            this.myTableLayoutPanel250.TabIndex = 3;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Dock = System.Windows.Forms.DockStyle.Top;
            this.label100.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label100.Location = new System.Drawing.Point(3, 245);
            this.label100.Margin = new System.Windows.Forms.Padding(3);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(683, 17);
            this.label100.TabIndex = 4;
            this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label101
            // 
            this.label101.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label101.AutoSize = true;
            this.label101.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label101.Location = new System.Drawing.Point(3, 222);
            this.label101.Margin = new System.Windows.Forms.Padding(3);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(683, 17);
            this.label101.TabIndex = 3;
            this.label101.Text = "程序失败，原因为：";
            this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAutoTransmissionResetStudyValue
            // 
            this.tabPageAutoTransmissionResetStudyValue.Controls.Add(this.myTCAutoTranResetStudyVal);
            this.tabPageAutoTransmissionResetStudyValue.Location = new System.Drawing.Point(0, 19);
            this.tabPageAutoTransmissionResetStudyValue.Name = "tabPageAutoTransmissionResetStudyValue";
            this.tabPageAutoTransmissionResetStudyValue.Size = new System.Drawing.Size(703, 626);
            this.tabPageAutoTransmissionResetStudyValue.TabIndex = 28;
            this.tabPageAutoTransmissionResetStudyValue.Text = "自动变速学习";
            this.tabPageAutoTransmissionResetStudyValue.UseVisualStyleBackColor = true;
            // 
            // myTCAutoTranResetStudyVal
            // 
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdySelect);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyWelcome);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyClutch);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyAcmltor);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyDelTCMData);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyPrompt);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpAtStdyTCMDisplay);
            this.myTCAutoTranResetStudyVal.Controls.Add(this.tpOKAndExit);
            this.myTCAutoTranResetStudyVal.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCAutoTranResetStudyVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCAutoTranResetStudyVal.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCAutoTranResetStudyVal.Location = new System.Drawing.Point(0, 0);
            this.myTCAutoTranResetStudyVal.Margin = new System.Windows.Forms.Padding(0);
            this.myTCAutoTranResetStudyVal.Name = "myTCAutoTranResetStudyVal";
            this.myTCAutoTranResetStudyVal.SelectedIndex = 0;
            this.myTCAutoTranResetStudyVal.Size = new System.Drawing.Size(703, 626);
            this.myTCAutoTranResetStudyVal.TabIndex = 8;
            this.myTCAutoTranResetStudyVal.Click += new System.EventHandler(this.btnAtStdyExit_Click);
            // 
            // tpAtStdySelect
            // 
            this.tpAtStdySelect.BackColor = System.Drawing.Color.Transparent;
            this.tpAtStdySelect.Controls.Add(this.tableLayoutPanel1);
            this.tpAtStdySelect.Location = new System.Drawing.Point(0, 20);
            this.tpAtStdySelect.Name = "tpAtStdySelect";
            this.tpAtStdySelect.Padding = new System.Windows.Forms.Padding(3);
            this.tpAtStdySelect.Size = new System.Drawing.Size(703, 606);
            this.tpAtStdySelect.TabIndex = 2;
            this.tpAtStdySelect.Text = "选择";
            this.tpAtStdySelect.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
        }

        #endregion
    }
}
