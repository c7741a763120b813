using System.Windows.Forms;

namespace VDS.Pages_Shortcut
{
    partial class StudyAdjust
    {
        private void InitializeComponentPart13()
        {
            myTableLayoutPanel154.ColumnCount = 1;
            myTableLayoutPanel154.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel154.Controls.Add(this.lblTboxSwitchBatterySuccess, 0, 0);
            myTableLayoutPanel154.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel154.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel154.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel154.MyShowBorder = false;
            myTableLayoutPanel154.Name = "myTableLayoutPanel154";
            myTableLayoutPanel154.RoundCornerBottom = false;
            myTableLayoutPanel154.RoundCornerTop = true;
            myTableLayoutPanel154.RowCount = 1;
            myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel154.Size = new System.Drawing.Size(691, 25);
            myTableLayoutPanel154.TabIndex = 1;
            // 
            // lblTboxSwitchBatterySuccess
            // 
            this.lblTboxSwitchBatterySuccess.AutoSize = true;
            this.lblTboxSwitchBatterySuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTboxSwitchBatterySuccess.ForeColor = System.Drawing.Color.White;
            this.lblTboxSwitchBatterySuccess.Location = new System.Drawing.Point(3, 1);
            this.lblTboxSwitchBatterySuccess.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTboxSwitchBatterySuccess.Name = "lblTboxSwitchBatterySuccess";
            this.lblTboxSwitchBatterySuccess.Size = new System.Drawing.Size(116, 20);
            this.lblTboxSwitchBatterySuccess.TabIndex = 2;
            this.lblTboxSwitchBatterySuccess.Text = "TBOX电池更换";
            this.lblTboxSwitchBatterySuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTboxSwitchBatteryInfoSuccess
            // 
            this.lblTboxSwitchBatteryInfoSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblTboxSwitchBatteryInfoSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTboxSwitchBatteryInfoSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTboxSwitchBatteryInfoSuccess.Location = new System.Drawing.Point(74, 164);
            this.lblTboxSwitchBatteryInfoSuccess.Name = "lblTboxSwitchBatteryInfoSuccess";
            this.lblTboxSwitchBatteryInfoSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblTboxSwitchBatteryInfoSuccess.TabIndex = 2;
            this.lblTboxSwitchBatteryInfoSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageFailure
            // 
            this.tabPageFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageFailure.Controls.Add(myTableLayoutPanel155);
            this.tabPageFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageFailure.Name = "tabPageFailure";
            this.tabPageFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageFailure.TabIndex = 2;
            this.tabPageFailure.Text = "失败";
            this.tabPageFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel155
            // 
            myTableLayoutPanel155.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel155.ColumnCount = 1;
            myTableLayoutPanel155.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel155.Controls.Add(this.myTableLayoutPanel156, 0, 0);
            myTableLayoutPanel155.Controls.Add(lblTboxSwitchBatteryInfoFailure, 0, 1);
            myTableLayoutPanel155.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel155.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel155.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel155.MyShowBorder = true;
            myTableLayoutPanel155.Name = "myTableLayoutPanel155";
            myTableLayoutPanel155.RoundCornerBottom = true;
            myTableLayoutPanel155.RoundCornerTop = true;
            myTableLayoutPanel155.RowCount = 2;
            myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel155.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel155.TabIndex = 8;
            // 
            // myTableLayoutPanel156
            // 
            myTableLayoutPanel156.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel156.ColumnCount = 1;
            myTableLayoutPanel156.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel156.Controls.Add(this.lblTboxSwitchBatteryFailure, 0, 0);
            myTableLayoutPanel156.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel156.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel156.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel156.MyShowBorder = false;
            myTableLayoutPanel156.Name = "myTableLayoutPanel156";
            myTableLayoutPanel156.RoundCornerBottom = false;
            myTableLayoutPanel156.RoundCornerTop = true;
            myTableLayoutPanel156.RowCount = 1;
            myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel156.Size = new System.Drawing.Size(691, 25);
            myTableLayoutPanel156.TabIndex = 1;
            // 
            // lblTboxSwitchBatteryFailure
            // 
            this.lblTboxSwitchBatteryFailure.AutoSize = true;
            this.lblTboxSwitchBatteryFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTboxSwitchBatteryFailure.ForeColor = System.Drawing.Color.White;
            this.lblTboxSwitchBatteryFailure.Location = new System.Drawing.Point(3, 1);
            this.lblTboxSwitchBatteryFailure.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTboxSwitchBatteryFailure.Name = "lblTboxSwitchBatteryFailure";
            this.lblTboxSwitchBatteryFailure.Size = new System.Drawing.Size(116, 20);
            this.lblTboxSwitchBatteryFailure.TabIndex = 2;
            this.lblTboxSwitchBatteryFailure.Text = "TBOX电池更换";
            this.lblTboxSwitchBatteryFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTboxSwitchBatteryInfoFailure
            // 
            lblTboxSwitchBatteryInfoFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblTboxSwitchBatteryInfoFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblTboxSwitchBatteryInfoFailure.Location = new System.Drawing.Point(74, 164);
            lblTboxSwitchBatteryInfoFailure.Name = "lblTboxSwitchBatteryInfoFailure";
            lblTboxSwitchBatteryInfoFailure.Size = new System.Drawing.Size(543, 227);
            lblTboxSwitchBatteryInfoFailure.TabIndex = 2;
            lblTboxSwitchBatteryInfoFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAngleCalibrationRoutine
            // 
            this.tabPageAngleCalibrationRoutine.Controls.Add(myTableLayoutPanel160);
            this.tabPageAngleCalibrationRoutine.Controls.Add(this.label84);
            this.tabPageAngleCalibrationRoutine.Location = new System.Drawing.Point(0, 19);
            this.tabPageAngleCalibrationRoutine.Name = "tabPageAngleCalibrationRoutine";
            this.tabPageAngleCalibrationRoutine.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAngleCalibrationRoutine.Size = new System.Drawing.Size(703, 626);
            this.tabPageAngleCalibrationRoutine.TabIndex = 17;
            this.tabPageAngleCalibrationRoutine.Text = "方向盘角度标定";
            this.tabPageAngleCalibrationRoutine.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel160
            // 
            myTableLayoutPanel160.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel160.ColumnCount = 1;
            myTableLayoutPanel160.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel160.Controls.Add(myTableLayoutPanel161, 0, 1);
            myTableLayoutPanel160.Controls.Add(myTCCutEPSAngle, 0, 0);
            myTableLayoutPanel160.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel160.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel160.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel160.MyShowBorder = false;
            myTableLayoutPanel160.Name = "myTableLayoutPanel160";
            myTableLayoutPanel160.RoundCornerBottom = true;
            myTableLayoutPanel160.RoundCornerTop = true;
            myTableLayoutPanel160.RowCount = 2;
            myTableLayoutPanel160.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel160.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            myTableLayoutPanel160.Size = new System.Drawing.Size(697, 620);
            myTableLayoutPanel160.TabIndex = 6;
            // 
            // myTableLayoutPanel161
            // 
            myTableLayoutPanel161.BackColor = System.Drawing.SystemColors.Control;
            myTableLayoutPanel161.ColumnCount = 2;
            myTableLayoutPanel161.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel161.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel161.Controls.Add(this.vdsBtnCutEPSAngleNext, 1, 0);
            myTableLayoutPanel161.Controls.Add(this.vdsBtnCutEPSAngleExit, 0, 0);
            myTableLayoutPanel161.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel161.Location = new System.Drawing.Point(8, 564);
            myTableLayoutPanel161.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel161.MyShowBorder = false;
            myTableLayoutPanel161.Name = "myTableLayoutPanel161";
            myTableLayoutPanel161.RoundCornerBottom = true;
            myTableLayoutPanel161.RoundCornerTop = true;
            myTableLayoutPanel161.RowCount = 1;
            myTableLayoutPanel161.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel161.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            myTableLayoutPanel161.Size = new System.Drawing.Size(681, 48);
            myTableLayoutPanel161.TabIndex = 4;
            // 
            // vdsBtnCutEPSAngleNext
            // 
            this.vdsBtnCutEPSAngleNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnCutEPSAngleNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnCutEPSAngleNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnCutEPSAngleNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnCutEPSAngleNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnCutEPSAngleNext.ImageIndex = 0;
            this.vdsBtnCutEPSAngleNext.ImageList = this.imageListButton;
            this.vdsBtnCutEPSAngleNext.Location = new System.Drawing.Point(554, 10);
            this.vdsBtnCutEPSAngleNext.Name = "vdsBtnCutEPSAngleNext";
            this.vdsBtnCutEPSAngleNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnCutEPSAngleNext.TabIndex = 4;
            this.vdsBtnCutEPSAngleNext.Text = "下一步";
            this.vdsBtnCutEPSAngleNext.UseVisualStyleBackColor = true;
            this.vdsBtnCutEPSAngleNext.Click += new System.EventHandler(this.vdsBtnCutEPSAngleNext_Click);
            // 
            // vdsBtnCutEPSAngleExit
            // 
            this.vdsBtnCutEPSAngleExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnCutEPSAngleExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnCutEPSAngleExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnCutEPSAngleExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnCutEPSAngleExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnCutEPSAngleExit.ImageIndex = 0;
            this.vdsBtnCutEPSAngleExit.ImageList = this.imageListButton;
            this.vdsBtnCutEPSAngleExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnCutEPSAngleExit.Name = "vdsBtnCutEPSAngleExit";
            this.vdsBtnCutEPSAngleExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnCutEPSAngleExit.TabIndex = 5;
            this.vdsBtnCutEPSAngleExit.Text = "退出";
            this.vdsBtnCutEPSAngleExit.UseVisualStyleBackColor = true;
            this.vdsBtnCutEPSAngleExit.Click += new System.EventHandler(this.vdsBtnCutEPSAngleExit_Click);
            // 
            // myTCCutEPSAngle
            // 
            this.myTCCutEPSAngle.Controls.Add(this.tabPageCutEPSAngleStart);
            this.myTCCutEPSAngle.Controls.Add(this.tabPageCutEPSAngleSuccess);
            this.myTCCutEPSAngle.Controls.Add(this.tabPageCutEPSAngleFailure);
            this.myTCCutEPSAngle.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCCutEPSAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCCutEPSAngle.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCCutEPSAngle.Location = new System.Drawing.Point(0, 0);
            this.myTCCutEPSAngle.Margin = new System.Windows.Forms.Padding(0);
            this.myTCCutEPSAngle.Name = "myTCCutEPSAngle";
            this.myTCCutEPSAngle.SelectedIndex = 0;
            this.myTCCutEPSAngle.Size = new System.Drawing.Size(697, 556);
            this.myTCCutEPSAngle.TabIndex = 3;
            this.myTCCutEPSAngle.SelectedIndexChanged += new System.EventHandler(this.myTCCutEPSAngle_SelectedIndexChanged);
            // 
            // tabPageCutEPSAngleStart
            // 
            this.tabPageCutEPSAngleStart.BackColor = System.Drawing.Color.White;
            this.tabPageCutEPSAngleStart.Controls.Add(myTableLayoutPanel162);
            this.tabPageCutEPSAngleStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPSAngleStart.Name = "tabPageCutEPSAngleStart";
            this.tabPageCutEPSAngleStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPSAngleStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPSAngleStart.TabIndex = 0;
            this.tabPageCutEPSAngleStart.Text = "开始";
            this.tabPageCutEPSAngleStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel162
            // 
            myTableLayoutPanel162.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel162.ColumnCount = 1;
            myTableLayoutPanel162.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel162.Controls.Add(myTableLayoutPanel163, 0, 0);
            myTableLayoutPanel162.Controls.Add(this.lbCutEPSAngleStart, 0, 1);
            myTableLayoutPanel162.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel162.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel162.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel162.MyShowBorder = true;
            myTableLayoutPanel162.Name = "myTableLayoutPanel162";
            myTableLayoutPanel162.RoundCornerBottom = true;
            myTableLayoutPanel162.RoundCornerTop = true;
            myTableLayoutPanel162.RowCount = 2;
            myTableLayoutPanel162.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel162.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel162.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel162.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel162.TabIndex = 9;
            // 
            // myTableLayoutPanel163
            // 
            myTableLayoutPanel163.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel163.ColumnCount = 1;
            myTableLayoutPanel163.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel163.Controls.Add(this.lbCutEPSAngleMain1, 0, 0);
            myTableLayoutPanel163.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel163.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel163.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel163.MyShowBorder = false;
            myTableLayoutPanel163.Name = "myTableLayoutPanel163";
            myTableLayoutPanel163.RoundCornerBottom = false;
            myTableLayoutPanel163.RoundCornerTop = true;
            myTableLayoutPanel163.RowCount = 1;
            myTableLayoutPanel163.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel163.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel163.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel163.Size = new System.Drawing.Size(691, 21);
            myTableLayoutPanel163.TabIndex = 1;
            // 
            // lbCutEPSAngleMain1
            // 
            this.lbCutEPSAngleMain1.AutoSize = true;
            this.lbCutEPSAngleMain1.BackColor = System.Drawing.Color.Transparent;
            this.lbCutEPSAngleMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCutEPSAngleMain1.ForeColor = System.Drawing.Color.White;
            this.lbCutEPSAngleMain1.Location = new System.Drawing.Point(3, 1);
            this.lbCutEPSAngleMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbCutEPSAngleMain1.Name = "lbCutEPSAngleMain1";
            this.lbCutEPSAngleMain1.Size = new System.Drawing.Size(121, 20);
            this.lbCutEPSAngleMain1.TabIndex = 2;
            this.lbCutEPSAngleMain1.Text = "方向盘角度标定";
            this.lbCutEPSAngleMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCutEPSAngleStart
            // 
            this.lbCutEPSAngleStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbCutEPSAngleStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCutEPSAngleStart.Location = new System.Drawing.Point(74, 162);
            this.lbCutEPSAngleStart.Name = "lbCutEPSAngleStart";
            this.lbCutEPSAngleStart.Size = new System.Drawing.Size(543, 227);
            this.lbCutEPSAngleStart.TabIndex = 2;
            this.lbCutEPSAngleStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageCutEPSAngleSuccess
            // 
            this.tabPageCutEPSAngleSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCutEPSAngleSuccess.Controls.Add(myTableLayoutPanel164);
            this.tabPageCutEPSAngleSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPSAngleSuccess.Name = "tabPageCutEPSAngleSuccess";
            this.tabPageCutEPSAngleSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPSAngleSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPSAngleSuccess.TabIndex = 1;
            this.tabPageCutEPSAngleSuccess.Text = "成功";
            this.tabPageCutEPSAngleSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel164
            // 
            myTableLayoutPanel164.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel164.ColumnCount = 1;
            myTableLayoutPanel164.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel164.Controls.Add(myTableLayoutPanel165, 0, 0);
            myTableLayoutPanel164.Controls.Add(this.labCutEPSAngleSuccess, 0, 1);
            myTableLayoutPanel164.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel164.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel164.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel164.MyShowBorder = true;
            myTableLayoutPanel164.Name = "myTableLayoutPanel164";
            myTableLayoutPanel164.RoundCornerBottom = true;
            myTableLayoutPanel164.RoundCornerTop = true;
            myTableLayoutPanel164.RowCount = 2;
            myTableLayoutPanel164.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel164.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel164.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel164.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel164.TabIndex = 9;
            // 
            // myTableLayoutPanel165
            // 
            myTableLayoutPanel165.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel165.ColumnCount = 1;
            myTableLayoutPanel165.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel165.Controls.Add(this.lbCutEPSAngleMain2, 0, 0);
            myTableLayoutPanel165.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel165.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel165.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel165.MyShowBorder = false;
            myTableLayoutPanel165.Name = "myTableLayoutPanel165";
            myTableLayoutPanel165.RoundCornerBottom = false;
            myTableLayoutPanel165.RoundCornerTop = true;
            myTableLayoutPanel165.RowCount = 1;
            myTableLayoutPanel165.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel165.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel165.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel165.Size = new System.Drawing.Size(691, 25);
            myTableLayoutPanel165.TabIndex = 1;
            // 
            // lbCutEPSAngleMain2
            // 
            this.lbCutEPSAngleMain2.AutoSize = true;
            this.lbCutEPSAngleMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCutEPSAngleMain2.ForeColor = System.Drawing.Color.White;
            this.lbCutEPSAngleMain2.Location = new System.Drawing.Point(3, 1);
            this.lbCutEPSAngleMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbCutEPSAngleMain2.Name = "lbCutEPSAngleMain2";
            this.lbCutEPSAngleMain2.Size = new System.Drawing.Size(121, 20);
            this.lbCutEPSAngleMain2.TabIndex = 2;
            this.lbCutEPSAngleMain2.Text = "方向盘角度标定";
            this.lbCutEPSAngleMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCutEPSAngleSuccess
            // 
            this.labCutEPSAngleSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labCutEPSAngleSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCutEPSAngleSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCutEPSAngleSuccess.Location = new System.Drawing.Point(74, 164);
            this.labCutEPSAngleSuccess.Name = "labCutEPSAngleSuccess";
            this.labCutEPSAngleSuccess.Size = new System.Drawing.Size(543, 227);
            this.labCutEPSAngleSuccess.TabIndex = 2;
            this.labCutEPSAngleSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageCutEPSAngleFailure
            // 
            this.tabPageCutEPSAngleFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCutEPSAngleFailure.Controls.Add(myTableLayoutPanel166);
            this.tabPageCutEPSAngleFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPSAngleFailure.Name = "tabPageCutEPSAngleFailure";
            this.tabPageCutEPSAngleFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPSAngleFailure.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPSAngleFailure.TabIndex = 2;
            this.tabPageCutEPSAngleFailure.Text = "失败";
            this.tabPageCutEPSAngleFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel166
            // 
            myTableLayoutPanel166.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel166.ColumnCount = 1;
            myTableLayoutPanel166.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel166.Controls.Add(myTableLayoutPanel220, 0, 0);
            myTableLayoutPanel166.Controls.Add(this.lbCutEPSAngleFailure, 0, 1);
            myTableLayoutPanel166.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel166.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel166.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel166.MyShowBorder = true;
            myTableLayoutPanel166.Name = "myTableLayoutPanel166";
            myTableLayoutPanel166.RoundCornerBottom = true;
            myTableLayoutPanel166.RoundCornerTop = true;
            myTableLayoutPanel166.RowCount = 2;
            myTableLayoutPanel166.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel166.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel166.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel166.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel166.TabIndex = 8;
            // 
            // myTableLayoutPanel220
            // 
            myTableLayoutPanel220.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel220.ColumnCount = 1;
            myTableLayoutPanel220.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel220.Controls.Add(this.lbCutEPSAngleMain3, 0, 0);
            myTableLayoutPanel220.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel220.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel220.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel220.MyShowBorder = false;
            myTableLayoutPanel220.Name = "myTableLayoutPanel220";
            myTableLayoutPanel220.RoundCornerBottom = false;
            myTableLayoutPanel220.RoundCornerTop = true;
            myTableLayoutPanel220.RowCount = 1;
            myTableLayoutPanel220.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel220.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel220.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel220.Size = new System.Drawing.Size(691, 25);
            myTableLayoutPanel220.TabIndex = 1;
            // 
            // lbCutEPSAngleMain3
            // 
            this.lbCutEPSAngleMain3.AutoSize = true;
            this.lbCutEPSAngleMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCutEPSAngleMain3.ForeColor = System.Drawing.Color.White;
            this.lbCutEPSAngleMain3.Location = new System.Drawing.Point(3, 1);
            this.lbCutEPSAngleMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbCutEPSAngleMain3.Name = "lbCutEPSAngleMain3";
            this.lbCutEPSAngleMain3.Size = new System.Drawing.Size(121, 20);
            this.lbCutEPSAngleMain3.TabIndex = 2;
            this.lbCutEPSAngleMain3.Text = "方向盘角度标定";
            this.lbCutEPSAngleMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCutEPSAngleFailure
            // 
            this.lbCutEPSAngleFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbCutEPSAngleFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCutEPSAngleFailure.Location = new System.Drawing.Point(74, 164);
            this.lbCutEPSAngleFailure.Name = "lbCutEPSAngleFailure";
            this.lbCutEPSAngleFailure.Size = new System.Drawing.Size(543, 227);
            this.lbCutEPSAngleFailure.TabIndex = 2;
            this.lbCutEPSAngleFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label84
            // 
            this.label84.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label84.Location = new System.Drawing.Point(80, 163);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(543, 227);
            this.label84.TabIndex = 3;
            this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageSenorCalibrationRoutine
            // 
            this.tabPageSenorCalibrationRoutine.Controls.Add(myTableLayoutPanel167);
            this.tabPageSenorCalibrationRoutine.Location = new System.Drawing.Point(0, 19);
            this.tabPageSenorCalibrationRoutine.Name = "tabPageSenorCalibrationRoutine";
            this.tabPageSenorCalibrationRoutine.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSenorCalibrationRoutine.Size = new System.Drawing.Size(703, 626);
            this.tabPageSenorCalibrationRoutine.TabIndex = 18;
            this.tabPageSenorCalibrationRoutine.Text = "电子驻车力量传感器标定";
            this.tabPageSenorCalibrationRoutine.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel167
            // 
            myTableLayoutPanel167.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel167.ColumnCount = 1;
            myTableLayoutPanel167.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel167.Controls.Add(myTableLayoutPanel168, 0, 1);
            myTableLayoutPanel167.Controls.Add(myCutEPBForce, 0, 0);
            myTableLayoutPanel167.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel167.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel167.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel167.MyShowBorder = false;
            myTableLayoutPanel167.Name = "myTableLayoutPanel167";
            myTableLayoutPanel167.RoundCornerBottom = true;
            myTableLayoutPanel167.RoundCornerTop = true;
            myTableLayoutPanel167.RowCount = 2;
            myTableLayoutPanel167.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel167.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            myTableLayoutPanel167.Size = new System.Drawing.Size(697, 620);
            myTableLayoutPanel167.TabIndex = 5;
            // 
            // myTableLayoutPanel168
            // 
            myTableLayoutPanel168.BackColor = System.Drawing.SystemColors.Control;
            myTableLayoutPanel168.ColumnCount = 2;
            myTableLayoutPanel168.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel168.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel168.Controls.Add(this.vdsBtnCutEPBForceNext, 1, 0);
            myTableLayoutPanel168.Controls.Add(this.vdsBtnCutEPBForceExit, 0, 0);
            myTableLayoutPanel168.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel168.Location = new System.Drawing.Point(8, 564);
            myTableLayoutPanel168.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel168.MyShowBorder = false;
            myTableLayoutPanel168.Name = "myTableLayoutPanel168";
            myTableLayoutPanel168.RoundCornerBottom = true;
            myTableLayoutPanel168.RoundCornerTop = true;
            myTableLayoutPanel168.RowCount = 1;
            myTableLayoutPanel168.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel168.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            myTableLayoutPanel168.Size = new System.Drawing.Size(681, 48);
            myTableLayoutPanel168.TabIndex = 4;
            // 
            // vdsBtnCutEPBForceNext
            // 
            this.vdsBtnCutEPBForceNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnCutEPBForceNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnCutEPBForceNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnCutEPBForceNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnCutEPBForceNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnCutEPBForceNext.ImageIndex = 0;
            this.vdsBtnCutEPBForceNext.ImageList = this.imageListButton;
            this.vdsBtnCutEPBForceNext.Location = new System.Drawing.Point(554, 10);
            this.vdsBtnCutEPBForceNext.Name = "vdsBtnCutEPBForceNext";
            this.vdsBtnCutEPBForceNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnCutEPBForceNext.TabIndex = 4;
            this.vdsBtnCutEPBForceNext.Text = "下一步";
            this.vdsBtnCutEPBForceNext.UseVisualStyleBackColor = true;
            this.vdsBtnCutEPBForceNext.Click += new System.EventHandler(this.vdsBtnCutEPBForceNext_Click_1);
            // 
            // vdsBtnCutEPBForceExit
            // 
            this.vdsBtnCutEPBForceExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnCutEPBForceExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnCutEPBForceExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnCutEPBForceExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnCutEPBForceExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnCutEPBForceExit.ImageIndex = 0;
            this.vdsBtnCutEPBForceExit.ImageList = this.imageListButton;
            this.vdsBtnCutEPBForceExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnCutEPBForceExit.Name = "vdsBtnCutEPBForceExit";
            this.vdsBtnCutEPBForceExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnCutEPBForceExit.TabIndex = 5;
            this.vdsBtnCutEPBForceExit.Text = "退出";
            this.vdsBtnCutEPBForceExit.UseVisualStyleBackColor = true;
            this.vdsBtnCutEPBForceExit.Click += new System.EventHandler(this.vdsBtnCutEPBForceExit_Click);
            // 
            // myCutEPBForce
            // 
            this.myCutEPBForce.Controls.Add(this.tabPageCutEPBForceStart);
            this.myCutEPBForce.Controls.Add(this.tabPageCutEPBForceSuccess);
            this.myCutEPBForce.Controls.Add(this.tabPageCutEPBForceFailure);
            this.myCutEPBForce.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myCutEPBForce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myCutEPBForce.ItemSize = new System.Drawing.Size(20, 21);
            this.myCutEPBForce.Location = new System.Drawing.Point(0, 0);
            this.myCutEPBForce.Margin = new System.Windows.Forms.Padding(0);
            this.myCutEPBForce.Name = "myCutEPBForce";
            this.myCutEPBForce.SelectedIndex = 0;
            this.myCutEPBForce.Size = new System.Drawing.Size(697, 556);
            this.myCutEPBForce.TabIndex = 3;
            this.myCutEPBForce.SelectedIndexChanged += new System.EventHandler(this.myCutEPBForce_SelectedIndexChanged);
            // 
            // tabPageCutEPBForceStart
            // 
            this.tabPageCutEPBForceStart.BackColor = System.Drawing.Color.White;
            this.tabPageCutEPBForceStart.Controls.Add(myTableLayoutPanel169);
            this.tabPageCutEPBForceStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPBForceStart.Name = "tabPageCutEPBForceStart";
            this.tabPageCutEPBForceStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPBForceStart.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPBForceStart.TabIndex = 0;
            this.tabPageCutEPBForceStart.Text = "开始";
            this.tabPageCutEPBForceStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel169
            // 
            myTableLayoutPanel169.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel169.ColumnCount = 1;
            myTableLayoutPanel169.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel169.Controls.Add(myTableLayoutPanel178, 0, 0);
            myTableLayoutPanel169.Controls.Add(this.labCutEPBForceStart, 0, 1);
            myTableLayoutPanel169.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel169.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel169.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel169.MyShowBorder = true;
            myTableLayoutPanel169.Name = "myTableLayoutPanel169";
            myTableLayoutPanel169.RoundCornerBottom = true;
            myTableLayoutPanel169.RoundCornerTop = true;
            myTableLayoutPanel169.RowCount = 2;
            myTableLayoutPanel169.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel169.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel169.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel169.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel169.TabIndex = 9;
            // 
            // myTableLayoutPanel178
            // 
            myTableLayoutPanel178.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel178.ColumnCount = 1;
            myTableLayoutPanel178.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel178.Controls.Add(this.lb1ForceSenorMain1, 0, 0);
            myTableLayoutPanel178.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel178.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel178.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel178.MyShowBorder = false;
            myTableLayoutPanel178.Name = "myTableLayoutPanel178";
            myTableLayoutPanel178.RoundCornerBottom = false;
            myTableLayoutPanel178.RoundCornerTop = true;
            myTableLayoutPanel178.RowCount = 1;
            myTableLayoutPanel178.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel178.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel178.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel178.Size = new System.Drawing.Size(691, 21);
            myTableLayoutPanel178.TabIndex = 1;
            // 
            // lb1ForceSenorMain1
            // 
            this.lb1ForceSenorMain1.AutoSize = true;
            this.lb1ForceSenorMain1.BackColor = System.Drawing.Color.Transparent;
            this.lb1ForceSenorMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb1ForceSenorMain1.ForeColor = System.Drawing.Color.White;
            this.lb1ForceSenorMain1.Location = new System.Drawing.Point(3, 1);
            this.lb1ForceSenorMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lb1ForceSenorMain1.Name = "lb1ForceSenorMain1";
            this.lb1ForceSenorMain1.Size = new System.Drawing.Size(185, 20);
            this.lb1ForceSenorMain1.TabIndex = 2;
            this.lb1ForceSenorMain1.Text = "电子驻车力量传感器标定";
            this.lb1ForceSenorMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCutEPBForceStart
            // 
            this.labCutEPBForceStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCutEPBForceStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCutEPBForceStart.Location = new System.Drawing.Point(74, 162);
            this.labCutEPBForceStart.Name = "labCutEPBForceStart";
            this.labCutEPBForceStart.Size = new System.Drawing.Size(543, 227);
            this.labCutEPBForceStart.TabIndex = 2;
            this.labCutEPBForceStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageCutEPBForceSuccess
            // 
            this.tabPageCutEPBForceSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCutEPBForceSuccess.Controls.Add(myTableLayoutPanel179);
            this.tabPageCutEPBForceSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageCutEPBForceSuccess.Name = "tabPageCutEPBForceSuccess";
            this.tabPageCutEPBForceSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCutEPBForceSuccess.Size = new System.Drawing.Size(697, 536);
            this.tabPageCutEPBForceSuccess.TabIndex = 1;
            this.tabPageCutEPBForceSuccess.Text = "成功";
            this.tabPageCutEPBForceSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel179
            // 
            myTableLayoutPanel179.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel179.ColumnCount = 1;
            myTableLayoutPanel179.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel179.Controls.Add(this.tablePageCutEPBForceSuccess, 0, 0);
            myTableLayoutPanel179.Controls.Add(this.labCutEPBForceSuccess, 0, 1);
            myTableLayoutPanel179.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel179.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel179.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel179.MyShowBorder = true;
            myTableLayoutPanel179.Name = "myTableLayoutPanel179";
            myTableLayoutPanel179.RoundCornerBottom = true;
            myTableLayoutPanel179.RoundCornerTop = true;
            myTableLayoutPanel179.RowCount = 2;
            myTableLayoutPanel179.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel179.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel179.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel179.Size = new System.Drawing.Size(691, 530);
            myTableLayoutPanel179.TabIndex = 9;
            // 
            // tablePageCutEPBForceSuccess
            // 
            this.tablePageCutEPBForceSuccess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.tablePageCutEPBForceSuccess.ColumnCount = 1;
            this.tablePageCutEPBForceSuccess.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tablePageCutEPBForceSuccess.Controls.Add(this.lb1ForceSenorMain2, 0, 0);
            this.tablePageCutEPBForceSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePageCutEPBForceSuccess.Location = new System.Drawing.Point(0, 0);
            this.tablePageCutEPBForceSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.tablePageCutEPBForceSuccess.MyShowBorder = false;
            this.tablePageCutEPBForceSuccess.Name = "tablePageCutEPBForceSuccess";
            this.tablePageCutEPBForceSuccess.RoundCornerBottom = false;
            this.tablePageCutEPBForceSuccess.RoundCornerTop = true;
            this.tablePageCutEPBForceSuccess.RowCount = 1;
            this.tablePageCutEPBForceSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePageCutEPBForceSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePageCutEPBForceSuccess.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePageCutEPBForceSuccess.Size = new System.Drawing.Size(691, 25);
            this.tablePageCutEPBForceSuccess.TabIndex = 1;
            // 
            // lb1ForceSenorMain2
            // 
            this.lb1ForceSenorMain2.AutoSize = true;
            this.lb1ForceSenorMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb1ForceSenorMain2.ForeColor = System.Drawing.Color.White;
            this.lb1ForceSenorMain2.Location = new System.Drawing.Point(3, 1);
            this.lb1ForceSenorMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lb1ForceSenorMain2.Name = "lb1ForceSenorMain2";
            this.lb1ForceSenorMain2.Size = new System.Drawing.Size(185, 20);
            this.lb1ForceSenorMain2.TabIndex = 2;
            this.lb1ForceSenorMain2.Text = "电子驻车力量传感器标定";
            this.lb1ForceSenorMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCutEPBForceSuccess
            // 
            this.labCutEPBForceSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labCutEPBForceSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCutEPBForceSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
    }
}
