using VDS.Pages.BodyControl.ElectricParkingBrake;

namespace VDS.Pages_Shortcut
{
    partial class Others
    {
        
        #region 制动摩擦片检查

        private void InitializeComponentPart8()
        {

            this.vdsBtnBrakeLiningInspectionExit.Click += new System.EventHandler(this.vdsBtnBrakeLiningInspectionExit_Click);
            // 
            // myTCBtnBrakeLiningInspection
            // 
            this.myTCBtnBrakeLiningInspection.Controls.Add(this.tabPageBrakeLiningInspectionStart);
            this.myTCBtnBrakeLiningInspection.Controls.Add(this.tabPageBrakeLiningInspectionSuccess);
            this.myTCBtnBrakeLiningInspection.Controls.Add(this.tabPageBrakeLiningInspectionFailure);
            this.myTCBtnBrakeLiningInspection.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCBtnBrakeLiningInspection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCBtnBrakeLiningInspection.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCBtnBrakeLiningInspection.Location = new System.Drawing.Point(0, 0);
            this.myTCBtnBrakeLiningInspection.Margin = new System.Windows.Forms.Padding(0);
            this.myTCBtnBrakeLiningInspection.Name = "myTCBtnBrakeLiningInspection";
            this.myTCBtnBrakeLiningInspection.SelectedIndex = 0;
            this.myTCBtnBrakeLiningInspection.Size = new System.Drawing.Size(747, 495);
            this.myTCBtnBrakeLiningInspection.TabIndex = 3;
            // 
            // tabPageBrakeLiningInspectionStart
            // 
            this.tabPageBrakeLiningInspectionStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBrakeLiningInspectionStart.Controls.Add(this.myTableLayoutPanel186);
            this.tabPageBrakeLiningInspectionStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageBrakeLiningInspectionStart.Name = "tabPageBrakeLiningInspectionStart";
            this.tabPageBrakeLiningInspectionStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrakeLiningInspectionStart.Size = new System.Drawing.Size(747, 475);
            this.tabPageBrakeLiningInspectionStart.TabIndex = 0;
            this.tabPageBrakeLiningInspectionStart.Text = "开始";
            this.tabPageBrakeLiningInspectionStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel186
            // 
            this.myTableLayoutPanel186.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel186.ColumnCount = 1;
            this.myTableLayoutPanel186.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel186.Controls.Add(this.myTableLayoutPanel187, 0, 0);
            this.myTableLayoutPanel186.Controls.Add(this.lblBrakeLiningInspectionStart, 0, 1);
            this.myTableLayoutPanel186.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel186.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel186.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel186.MyShowBorder = true;
            this.myTableLayoutPanel186.Name = "myTableLayoutPanel186";
            this.myTableLayoutPanel186.RoundCornerBottom = true;
            this.myTableLayoutPanel186.RoundCornerTop = true;
            this.myTableLayoutPanel186.RowCount = 2;
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel186.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel186.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel186.TabIndex = 9;
            // 
            // myTableLayoutPanel187
            // 
            this.myTableLayoutPanel187.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel187.ColumnCount = 1;
            this.myTableLayoutPanel187.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel187.Controls.Add(this.lblBrakeLiningInspectionMain1, 0, 0);
            this.myTableLayoutPanel187.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel187.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel187.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel187.MyShowBorder = false;
            this.myTableLayoutPanel187.Name = "myTableLayoutPanel187";
            this.myTableLayoutPanel187.RoundCornerBottom = false;
            this.myTableLayoutPanel187.RoundCornerTop = true;
            this.myTableLayoutPanel187.RowCount = 1;
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel187.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel187.Size = new System.Drawing.Size(741, 21);
            this.myTableLayoutPanel187.TabIndex = 1;
            // 
            // lblBrakeLiningInspectionMain1
            // 
            this.lblBrakeLiningInspectionMain1.AutoSize = true;
            this.lblBrakeLiningInspectionMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblBrakeLiningInspectionMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionMain1.ForeColor = System.Drawing.Color.White;
            this.lblBrakeLiningInspectionMain1.Location = new System.Drawing.Point(3, 1);
            this.lblBrakeLiningInspectionMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBrakeLiningInspectionMain1.Name = "lblBrakeLiningInspectionMain1";
            this.lblBrakeLiningInspectionMain1.Size = new System.Drawing.Size(121, 20);
            this.lblBrakeLiningInspectionMain1.TabIndex = 2;
            this.lblBrakeLiningInspectionMain1.Text = "制动摩擦片检查";
            this.lblBrakeLiningInspectionMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBrakeLiningInspectionStart
            // 
            this.lblBrakeLiningInspectionStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBrakeLiningInspectionStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionStart.Location = new System.Drawing.Point(99, 131);
            this.lblBrakeLiningInspectionStart.Name = "lblBrakeLiningInspectionStart";
            this.lblBrakeLiningInspectionStart.Size = new System.Drawing.Size(543, 227);
            this.lblBrakeLiningInspectionStart.TabIndex = 2;
            this.lblBrakeLiningInspectionStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBrakeLiningInspectionSuccess
            // 
            this.tabPageBrakeLiningInspectionSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBrakeLiningInspectionSuccess.Controls.Add(this.myTableLayoutPanel188);
            this.tabPageBrakeLiningInspectionSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageBrakeLiningInspectionSuccess.Name = "tabPageBrakeLiningInspectionSuccess";
            this.tabPageBrakeLiningInspectionSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrakeLiningInspectionSuccess.Size = new System.Drawing.Size(747, 475);
            this.tabPageBrakeLiningInspectionSuccess.TabIndex = 1;
            this.tabPageBrakeLiningInspectionSuccess.Text = "成功";
            this.tabPageBrakeLiningInspectionSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel188
            // 
            this.myTableLayoutPanel188.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel188.ColumnCount = 1;
            this.myTableLayoutPanel188.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel188.Controls.Add(this.myTableLayoutPanel189, 0, 0);
            this.myTableLayoutPanel188.Controls.Add(this.lblBrakeLiningInspectionSuccess, 0, 1);
            this.myTableLayoutPanel188.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel188.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel188.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel188.MyShowBorder = true;
            this.myTableLayoutPanel188.Name = "myTableLayoutPanel188";
            this.myTableLayoutPanel188.RoundCornerBottom = true;
            this.myTableLayoutPanel188.RoundCornerTop = true;
            this.myTableLayoutPanel188.RowCount = 2;
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel188.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel188.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel188.TabIndex = 9;
            // 
            // myTableLayoutPanel189
            // 
            this.myTableLayoutPanel189.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel189.ColumnCount = 1;
            this.myTableLayoutPanel189.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel189.Controls.Add(this.lblBrakeLiningInspectionMain2, 0, 0);
            this.myTableLayoutPanel189.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel189.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel189.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel189.MyShowBorder = false;
            this.myTableLayoutPanel189.Name = "myTableLayoutPanel189";
            this.myTableLayoutPanel189.RoundCornerBottom = false;
            this.myTableLayoutPanel189.RoundCornerTop = true;
            this.myTableLayoutPanel189.RowCount = 1;
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel189.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel189.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel189.TabIndex = 1;
            // 
            // lblBrakeLiningInspectionMain2
            // 
            this.lblBrakeLiningInspectionMain2.AutoSize = true;
            this.lblBrakeLiningInspectionMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionMain2.ForeColor = System.Drawing.Color.White;
            this.lblBrakeLiningInspectionMain2.Location = new System.Drawing.Point(3, 1);
            this.lblBrakeLiningInspectionMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBrakeLiningInspectionMain2.Name = "lblBrakeLiningInspectionMain2";
            this.lblBrakeLiningInspectionMain2.Size = new System.Drawing.Size(121, 20);
            this.lblBrakeLiningInspectionMain2.TabIndex = 2;
            this.lblBrakeLiningInspectionMain2.Text = "制动摩擦片检查";
            this.lblBrakeLiningInspectionMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBrakeLiningInspectionSuccess
            // 
            this.lblBrakeLiningInspectionSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblBrakeLiningInspectionSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBrakeLiningInspectionSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionSuccess.Location = new System.Drawing.Point(99, 133);
            this.lblBrakeLiningInspectionSuccess.Name = "lblBrakeLiningInspectionSuccess";
            this.lblBrakeLiningInspectionSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblBrakeLiningInspectionSuccess.TabIndex = 2;
            this.lblBrakeLiningInspectionSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageBrakeLiningInspectionFailure
            // 
            this.tabPageBrakeLiningInspectionFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBrakeLiningInspectionFailure.Controls.Add(this.myTableLayoutPanel190);
            this.tabPageBrakeLiningInspectionFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageBrakeLiningInspectionFailure.Name = "tabPageBrakeLiningInspectionFailure";
            this.tabPageBrakeLiningInspectionFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrakeLiningInspectionFailure.Size = new System.Drawing.Size(747, 475);
            this.tabPageBrakeLiningInspectionFailure.TabIndex = 2;
            this.tabPageBrakeLiningInspectionFailure.Text = "失败";
            this.tabPageBrakeLiningInspectionFailure.UseVisualStyleBackColor = true;

            // 
            // myTableLayoutPanel190
            // 
            this.myTableLayoutPanel190.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel190.ColumnCount = 1;
            this.myTableLayoutPanel190.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel190.Controls.Add(this.myTableLayoutPanel191, 0, 0);
            this.myTableLayoutPanel190.Controls.Add(this.lblBrakeLiningInspectionFailure, 0, 1);
            this.myTableLayoutPanel190.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel190.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel190.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel190.MyShowBorder = true;
            this.myTableLayoutPanel190.Name = "myTableLayoutPanel190";
            this.myTableLayoutPanel190.RoundCornerBottom = true;
            this.myTableLayoutPanel190.RoundCornerTop = true;
            this.myTableLayoutPanel190.RowCount = 2;
            this.myTableLayoutPanel190.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel190.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel190.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel190.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel190.TabIndex = 8;
            // 
            // myTableLayoutPanel191
            // 
            this.myTableLayoutPanel191.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel191.ColumnCount = 1;
            this.myTableLayoutPanel191.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel191.Controls.Add(this.lblBrakeLiningInspectionMain3, 0, 0);
            this.myTableLayoutPanel191.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel191.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel191.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel191.MyShowBorder = false;
            this.myTableLayoutPanel191.Name = "myTableLayoutPanel191";
            this.myTableLayoutPanel191.RoundCornerBottom = false;
            this.myTableLayoutPanel191.RoundCornerTop = true;
            this.myTableLayoutPanel191.RowCount = 1;
            this.myTableLayoutPanel191.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel191.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel191.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel191.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel191.TabIndex = 1;
            // 
            // lblBrakeLiningInspectionMain3
            // 
            this.lblBrakeLiningInspectionMain3.AutoSize = true;
            this.lblBrakeLiningInspectionMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionMain3.ForeColor = System.Drawing.Color.White;
            this.lblBrakeLiningInspectionMain3.Location = new System.Drawing.Point(3, 1);
            this.lblBrakeLiningInspectionMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblBrakeLiningInspectionMain3.Name = "lblBrakeLiningInspectionMain3";
            this.lblBrakeLiningInspectionMain3.Size = new System.Drawing.Size(121, 20);
            this.lblBrakeLiningInspectionMain3.TabIndex = 2;
            this.lblBrakeLiningInspectionMain3.Text = "制动摩擦片检查";
            this.lblBrakeLiningInspectionMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBrakeLiningInspectionFailure
            // 
            this.lblBrakeLiningInspectionFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBrakeLiningInspectionFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBrakeLiningInspectionFailure.Location = new System.Drawing.Point(99, 133);
            this.lblBrakeLiningInspectionFailure.Name = "lblBrakeLiningInspectionFailure";
            this.lblBrakeLiningInspectionFailure.Size = new System.Drawing.Size(543, 227);
            this.lblBrakeLiningInspectionFailure.TabIndex = 2;
            this.lblBrakeLiningInspectionFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion
            #region 启用右侧执行器
            this.tabPageEnableRightActuator.Controls.Add(this.myTableLayoutPanel160);
            this.tabPageEnableRightActuator.Location = new System.Drawing.Point(0, 19);
            this.tabPageEnableRightActuator.Name = "tabPageEnableRightActuator";
            this.tabPageEnableRightActuator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableRightActuator.Size = new System.Drawing.Size(753, 565);
            this.tabPageEnableRightActuator.TabIndex = 9;
            this.tabPageEnableRightActuator.Text = "启用右侧执行器";
            this.tabPageEnableRightActuator.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel160
            // 
            this.myTableLayoutPanel160.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel160.ColumnCount = 1;
            this.myTableLayoutPanel160.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel160.Controls.Add(this.myTableLayoutPanel161, 0, 1);
            this.myTableLayoutPanel160.Controls.Add(this.myTCEnableRightActuator, 0, 0);
            this.myTableLayoutPanel160.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel160.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel160.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel160.MyShowBorder = false;
            this.myTableLayoutPanel160.Name = "myTableLayoutPanel160";
            this.myTableLayoutPanel160.RoundCornerBottom = true;
            this.myTableLayoutPanel160.RoundCornerTop = true;
            this.myTableLayoutPanel160.RowCount = 2;
            this.myTableLayoutPanel160.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel160.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel160.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel160.TabIndex = 3;
            // 
            // myTableLayoutPanel161
            // 
            this.myTableLayoutPanel161.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel161.ColumnCount = 2;
            this.myTableLayoutPanel161.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel161.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel161.Controls.Add(this.vdsBtnEnableRightActuatorNext, 1, 0);
            this.myTableLayoutPanel161.Controls.Add(this.vdsBtnEnableRightActuatorExit, 0, 0);
            this.myTableLayoutPanel161.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel161.Location = new System.Drawing.Point(8, 503);
            this.myTableLayoutPanel161.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel161.MyShowBorder = false;
            this.myTableLayoutPanel161.Name = "myTableLayoutPanel161";
            this.myTableLayoutPanel161.RoundCornerBottom = true;
            this.myTableLayoutPanel161.RoundCornerTop = true;
            this.myTableLayoutPanel161.RowCount = 1;
            this.myTableLayoutPanel161.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel161.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel161.Size = new System.Drawing.Size(731, 48);
            this.myTableLayoutPanel161.TabIndex = 4;
            // 
            // vdsBtnEnableRightActuatorNext
            // 
            this.vdsBtnEnableRightActuatorNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnEnableRightActuatorNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnEnableRightActuatorNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEnableRightActuatorNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEnableRightActuatorNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEnableRightActuatorNext.ImageIndex = 0;
            this.vdsBtnEnableRightActuatorNext.ImageList = this.imageListButton;
            this.vdsBtnEnableRightActuatorNext.Location = new System.Drawing.Point(604, 10);
            this.vdsBtnEnableRightActuatorNext.Name = "vdsBtnEnableRightActuatorNext";
            this.vdsBtnEnableRightActuatorNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnEnableRightActuatorNext.TabIndex = 4;
            this.vdsBtnEnableRightActuatorNext.Text = "下一步";
            this.vdsBtnEnableRightActuatorNext.UseVisualStyleBackColor = true;
            this.vdsBtnEnableRightActuatorNext.Click += new System.EventHandler(this.vdsBtnEnableRightActuatorNext_Click);
            // 
            // vdsBtnEnableRightActuatorExit
            // 
            this.vdsBtnEnableRightActuatorExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnEnableRightActuatorExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnEnableRightActuatorExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEnableRightActuatorExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEnableRightActuatorExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEnableRightActuatorExit.ImageIndex = 0;
            this.vdsBtnEnableRightActuatorExit.ImageList = this.imageListButton;
            this.vdsBtnEnableRightActuatorExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnEnableRightActuatorExit.Name = "vdsBtnEnableRightActuatorExit";
            this.vdsBtnEnableRightActuatorExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnEnableRightActuatorExit.TabIndex = 5;
            this.vdsBtnEnableRightActuatorExit.Text = "退出";
            this.vdsBtnEnableRightActuatorExit.UseVisualStyleBackColor = true;
            this.vdsBtnEnableRightActuatorExit.Click += new System.EventHandler(this.vdsBtnEnableRightActuatorExit_Click);
            // 
            // myTCEnableRightActuator
            // 
            this.myTCEnableRightActuator.Controls.Add(this.tabPageEnableRightActuatorStart);
            this.myTCEnableRightActuator.Controls.Add(this.tabPageEnableRightActuatorSuccess);
            this.myTCEnableRightActuator.Controls.Add(this.tabPageEnableRightActuatorFailure);
            this.myTCEnableRightActuator.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCEnableRightActuator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCEnableRightActuator.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCEnableRightActuator.Location = new System.Drawing.Point(0, 0);
            this.myTCEnableRightActuator.Margin = new System.Windows.Forms.Padding(0);
            this.myTCEnableRightActuator.Name = "myTCEnableRightActuator";
            this.myTCEnableRightActuator.SelectedIndex = 0;
            this.myTCEnableRightActuator.Size = new System.Drawing.Size(747, 495);
            this.myTCEnableRightActuator.TabIndex = 3;
            // 
            // tabPageEnableRightActuatorStart
            // 
            this.tabPageEnableRightActuatorStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEnableRightActuatorStart.Controls.Add(this.myTableLayoutPanel154);
            this.tabPageEnableRightActuatorStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageEnableRightActuatorStart.Name = "tabPageEnableRightActuatorStart";
            this.tabPageEnableRightActuatorStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableRightActuatorStart.Size = new System.Drawing.Size(747, 475);
            this.tabPageEnableRightActuatorStart.TabIndex = 0;
            this.tabPageEnableRightActuatorStart.Text = "开始";
            this.tabPageEnableRightActuatorStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel154
            // 
            this.myTableLayoutPanel154.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel154.ColumnCount = 1;
            this.myTableLayoutPanel154.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel154.Controls.Add(this.myTableLayoutPanel155, 0, 0);
            this.myTableLayoutPanel154.Controls.Add(this.lblEnableRightActuatorMsgStart, 0, 1);
            this.myTableLayoutPanel154.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel154.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel154.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel154.MyShowBorder = true;
            this.myTableLayoutPanel154.Name = "myTableLayoutPanel154";
            this.myTableLayoutPanel154.RoundCornerBottom = true;
            this.myTableLayoutPanel154.RoundCornerTop = true;
            this.myTableLayoutPanel154.RowCount = 2;
            this.myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel154.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel154.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel154.TabIndex = 9;
            // 
            // myTableLayoutPanel155
            // 
            this.myTableLayoutPanel155.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel155.ColumnCount = 1;
            this.myTableLayoutPanel155.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel155.Controls.Add(this.lblEnableLeftActuatorMain1, 0, 0);
            this.myTableLayoutPanel155.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel155.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel155.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel155.MyShowBorder = false;
            this.myTableLayoutPanel155.Name = "myTableLayoutPanel155";
            this.myTableLayoutPanel155.RoundCornerBottom = false;
            this.myTableLayoutPanel155.RoundCornerTop = true;
            this.myTableLayoutPanel155.RowCount = 1;
            this.myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel155.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel155.Size = new System.Drawing.Size(741, 21);
            this.myTableLayoutPanel155.TabIndex = 1;
            // 
            // lblEnableLeftActuatorMain1
            // 
            this.lblEnableLeftActuatorMain1.AutoSize = true;
            this.lblEnableLeftActuatorMain1.BackColor = System.Drawing.Color.Transparent;
            this.lblEnableLeftActuatorMain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableLeftActuatorMain1.ForeColor = System.Drawing.Color.White;
            this.lblEnableLeftActuatorMain1.Location = new System.Drawing.Point(3, 1);
            this.lblEnableLeftActuatorMain1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEnableLeftActuatorMain1.Name = "lblEnableLeftActuatorMain1";
            this.lblEnableLeftActuatorMain1.Size = new System.Drawing.Size(121, 20);
            this.lblEnableLeftActuatorMain1.TabIndex = 2;
            this.lblEnableLeftActuatorMain1.Text = "启用右侧执行器";
            this.lblEnableLeftActuatorMain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableRightActuatorMsgStart
            // 
            this.lblEnableRightActuatorMsgStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEnableRightActuatorMsgStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableRightActuatorMsgStart.Location = new System.Drawing.Point(99, 131);
            this.lblEnableRightActuatorMsgStart.Name = "lblEnableRightActuatorMsgStart";
            this.lblEnableRightActuatorMsgStart.Size = new System.Drawing.Size(543, 227);
            this.lblEnableRightActuatorMsgStart.TabIndex = 2;
            this.lblEnableRightActuatorMsgStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEnableRightActuatorSuccess
            // 
            this.tabPageEnableRightActuatorSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEnableRightActuatorSuccess.Controls.Add(this.myTableLayoutPanel156);
            this.tabPageEnableRightActuatorSuccess.Location = new System.Drawing.Point(0, 20);
            this.tabPageEnableRightActuatorSuccess.Name = "tabPageEnableRightActuatorSuccess";
            this.tabPageEnableRightActuatorSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableRightActuatorSuccess.Size = new System.Drawing.Size(747, 475);
            this.tabPageEnableRightActuatorSuccess.TabIndex = 1;
            this.tabPageEnableRightActuatorSuccess.Text = "成功";
            this.tabPageEnableRightActuatorSuccess.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel156
            // 
            this.myTableLayoutPanel156.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel156.ColumnCount = 1;
            this.myTableLayoutPanel156.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel156.Controls.Add(this.myTableLayoutPanel157, 0, 0);
            this.myTableLayoutPanel156.Controls.Add(this.lblEnableRightActuatorMsgSuccess, 0, 1);
            this.myTableLayoutPanel156.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel156.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel156.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel156.MyShowBorder = true;
            this.myTableLayoutPanel156.Name = "myTableLayoutPanel156";
            this.myTableLayoutPanel156.RoundCornerBottom = true;
            this.myTableLayoutPanel156.RoundCornerTop = true;
            this.myTableLayoutPanel156.RowCount = 2;
            this.myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel156.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel156.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel156.TabIndex = 9;
            // 
            // myTableLayoutPanel157
            // 
            this.myTableLayoutPanel157.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel157.ColumnCount = 1;
            this.myTableLayoutPanel157.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel157.Controls.Add(this.lblEnableLeftActuatorMain2, 0, 0);
            this.myTableLayoutPanel157.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel157.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel157.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel157.MyShowBorder = false;
            this.myTableLayoutPanel157.Name = "myTableLayoutPanel157";
            this.myTableLayoutPanel157.RoundCornerBottom = false;
            this.myTableLayoutPanel157.RoundCornerTop = true;
            this.myTableLayoutPanel157.RowCount = 1;
            this.myTableLayoutPanel157.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel157.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel157.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel157.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel157.TabIndex = 1;
            // 
            // lblEnableLeftActuatorMain2
            // 
            this.lblEnableLeftActuatorMain2.AutoSize = true;
            this.lblEnableLeftActuatorMain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableLeftActuatorMain2.ForeColor = System.Drawing.Color.White;
            this.lblEnableLeftActuatorMain2.Location = new System.Drawing.Point(3, 1);
            this.lblEnableLeftActuatorMain2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEnableLeftActuatorMain2.Name = "lblEnableLeftActuatorMain2";
            this.lblEnableLeftActuatorMain2.Size = new System.Drawing.Size(121, 20);
            this.lblEnableLeftActuatorMain2.TabIndex = 2;
            this.lblEnableLeftActuatorMain2.Text = "启用右侧执行器";
            this.lblEnableLeftActuatorMain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableRightActuatorMsgSuccess
            // 
            this.lblEnableRightActuatorMsgSuccess.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblEnableRightActuatorMsgSuccess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEnableRightActuatorMsgSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableRightActuatorMsgSuccess.Location = new System.Drawing.Point(99, 133);
            this.lblEnableRightActuatorMsgSuccess.Name = "lblEnableRightActuatorMsgSuccess";
            this.lblEnableRightActuatorMsgSuccess.Size = new System.Drawing.Size(543, 227);
            this.lblEnableRightActuatorMsgSuccess.TabIndex = 2;
            this.lblEnableRightActuatorMsgSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageEnableRightActuatorFailure
            // 
            this.tabPageEnableRightActuatorFailure.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEnableRightActuatorFailure.Controls.Add(this.myTableLayoutPanel158);
            this.tabPageEnableRightActuatorFailure.Location = new System.Drawing.Point(0, 20);
            this.tabPageEnableRightActuatorFailure.Name = "tabPageEnableRightActuatorFailure";
            this.tabPageEnableRightActuatorFailure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableRightActuatorFailure.Size = new System.Drawing.Size(747, 475);
            this.tabPageEnableRightActuatorFailure.TabIndex = 2;
            this.tabPageEnableRightActuatorFailure.Text = "失败";
            this.tabPageEnableRightActuatorFailure.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel158
            // 
            this.myTableLayoutPanel158.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel158.ColumnCount = 1;
            this.myTableLayoutPanel158.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel158.Controls.Add(this.myTableLayoutPanel159, 0, 0);
            this.myTableLayoutPanel158.Controls.Add(this.lblEnableRightActuatorMsgFailure, 0, 1);
            this.myTableLayoutPanel158.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel158.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel158.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel158.MyShowBorder = true;
            this.myTableLayoutPanel158.Name = "myTableLayoutPanel158";
            this.myTableLayoutPanel158.RoundCornerBottom = true;
            this.myTableLayoutPanel158.RoundCornerTop = true;
            this.myTableLayoutPanel158.RowCount = 2;
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel158.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel158.Size = new System.Drawing.Size(741, 469);
            this.myTableLayoutPanel158.TabIndex = 8;
            // 
            // myTableLayoutPanel159
            // 
            this.myTableLayoutPanel159.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel159.ColumnCount = 1;
            this.myTableLayoutPanel159.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel159.Controls.Add(this.lblEnableLeftActuatorMain3, 0, 0);
            this.myTableLayoutPanel159.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel159.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel159.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel159.MyShowBorder = false;
            this.myTableLayoutPanel159.Name = "myTableLayoutPanel159";
            this.myTableLayoutPanel159.RoundCornerBottom = false;
            this.myTableLayoutPanel159.RoundCornerTop = true;
            this.myTableLayoutPanel159.RowCount = 1;
            this.myTableLayoutPanel159.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel159.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel159.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel159.Size = new System.Drawing.Size(741, 25);
            this.myTableLayoutPanel159.TabIndex = 1;
            // 
            // lblEnableLeftActuatorMain3
            // 
            this.lblEnableLeftActuatorMain3.AutoSize = true;
            this.lblEnableLeftActuatorMain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableLeftActuatorMain3.ForeColor = System.Drawing.Color.White;
            this.lblEnableLeftActuatorMain3.Location = new System.Drawing.Point(3, 1);
            this.lblEnableLeftActuatorMain3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblEnableLeftActuatorMain3.Name = "lblEnableLeftActuatorMain3";
            this.lblEnableLeftActuatorMain3.Size = new System.Drawing.Size(121, 20);
            this.lblEnableLeftActuatorMain3.TabIndex = 2;
            this.lblEnableLeftActuatorMain3.Text = "启用右侧执行器";
            this.lblEnableLeftActuatorMain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableRightActuatorMsgFailure
            // 
            this.lblEnableRightActuatorMsgFailure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEnableRightActuatorMsgFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEnableRightActuatorMsgFailure.Location = new System.Drawing.Point(99, 133);
            this.lblEnableRightActuatorMsgFailure.Name = "lblEnableRightActuatorMsgFailure";
            this.lblEnableRightActuatorMsgFailure.Size = new System.Drawing.Size(543, 227);
            this.lblEnableRightActuatorMsgFailure.TabIndex = 2;
            this.lblEnableRightActuatorMsgFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion
            #region 启用两侧执行器
            this.tabPageEnableActuator.Controls.Add(this.myTableLayoutPanel168);
            this.tabPageEnableActuator.Location = new System.Drawing.Point(0, 19);
            this.tabPageEnableActuator.Name = "tabPageEnableActuator";
            this.tabPageEnableActuator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableActuator.Size = new System.Drawing.Size(753, 565);
            this.tabPageEnableActuator.TabIndex = 10;
            this.tabPageEnableActuator.Text = "启用两侧执行器";
            this.tabPageEnableActuator.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel168
            // 
            this.myTableLayoutPanel168.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel168.ColumnCount = 1;
            this.myTableLayoutPanel168.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel168.Controls.Add(this.myTableLayoutPanel169, 0, 1);
            this.myTableLayoutPanel168.Controls.Add(this.myTCEnableActuator, 0, 0);
            this.myTableLayoutPanel168.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel168.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel168.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel168.MyShowBorder = false;
            this.myTableLayoutPanel168.Name = "myTableLayoutPanel168";
            this.myTableLayoutPanel168.RoundCornerBottom = true;
            this.myTableLayoutPanel168.RoundCornerTop = true;
            this.myTableLayoutPanel168.RowCount = 2;
            this.myTableLayoutPanel168.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel168.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.myTableLayoutPanel168.Size = new System.Drawing.Size(747, 559);
            this.myTableLayoutPanel168.TabIndex = 3;
            // 
            // myTableLayoutPanel169
            // 
            this.myTableLayoutPanel169.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel169.ColumnCount = 2;
            this.myTableLayoutPanel169.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel169.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel169.Controls.Add(this.vdsBtnEnableActuatorNext, 1, 0);
            this.myTableLayoutPanel169.Controls.Add(this.vdsBtnEnableActuatorExit, 0, 0);
            this.myTableLayoutPanel169.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel169.Location = new System.Drawing.Point(8, 503);
            this.myTableLayoutPanel169.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel169.MyShowBorder = false;
            this.myTableLayoutPanel169.Name = "myTableLayoutPanel169";
            this.myTableLayoutPanel169.RoundCornerBottom = true;
            this.myTableLayoutPanel169.RoundCornerTop = true;
            this.myTableLayoutPanel169.RowCount = 1;
            this.myTableLayoutPanel169.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel169.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel169.Size = new System.Drawing.Size(731, 48);
            this.myTableLayoutPanel169.TabIndex = 4;
            // 
            // vdsBtnEnableActuatorNext
            // 
            this.vdsBtnEnableActuatorNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vdsBtnEnableActuatorNext.FlatAppearance.BorderSize = 0;
            this.vdsBtnEnableActuatorNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEnableActuatorNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEnableActuatorNext.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEnableActuatorNext.ImageIndex = 0;
            this.vdsBtnEnableActuatorNext.ImageList = this.imageListButton;
            this.vdsBtnEnableActuatorNext.Location = new System.Drawing.Point(604, 10);
            this.vdsBtnEnableActuatorNext.Name = "vdsBtnEnableActuatorNext";
            this.vdsBtnEnableActuatorNext.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnEnableActuatorNext.TabIndex = 4;
            this.vdsBtnEnableActuatorNext.Text = "下一步";
            this.vdsBtnEnableActuatorNext.UseVisualStyleBackColor = true;
            this.vdsBtnEnableActuatorNext.Click += new System.EventHandler(this.vdsBtnEnableActuatorNext_Click);
            // 
            // vdsBtnEnableActuatorExit
            // 
            this.vdsBtnEnableActuatorExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vdsBtnEnableActuatorExit.FlatAppearance.BorderSize = 0;
            this.vdsBtnEnableActuatorExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsBtnEnableActuatorExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsBtnEnableActuatorExit.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsBtnEnableActuatorExit.ImageIndex = 0;
            this.vdsBtnEnableActuatorExit.ImageList = this.imageListButton;
            this.vdsBtnEnableActuatorExit.Location = new System.Drawing.Point(3, 10);
            this.vdsBtnEnableActuatorExit.Name = "vdsBtnEnableActuatorExit";
            this.vdsBtnEnableActuatorExit.Size = new System.Drawing.Size(124, 35);
            this.vdsBtnEnableActuatorExit.TabIndex = 5;
            this.vdsBtnEnableActuatorExit.Text = "退出";
            this.vdsBtnEnableActuatorExit.UseVisualStyleBackColor = true;
            this.vdsBtnEnableActuatorExit.Click += new System.EventHandler(this.vdsBtnEnableActuatorExit_Click);
            // 
            // myTCEnableActuator
            // 
            this.myTCEnableActuator.Controls.Add(this.tabPageEnableActuatorStart);
            this.myTCEnableActuator.Controls.Add(this.tabPageEnableActuatorSuccess);
            this.myTCEnableActuator.Controls.Add(this.tabPageEnableActuatorFailure);
            this.myTCEnableActuator.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            this.myTCEnableActuator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTCEnableActuator.ItemSize = new System.Drawing.Size(20, 21);
            this.myTCEnableActuator.Location = new System.Drawing.Point(0, 0);
            this.myTCEnableActuator.Margin = new System.Windows.Forms.Padding(0);
            this.myTCEnableActuator.Name = "myTCEnableActuator";
            this.myTCEnableActuator.SelectedIndex = 0;
            this.myTCEnableActuator.Size = new System.Drawing.Size(747, 495);
            this.myTCEnableActuator.TabIndex = 3;
            // 
            // tabPageEnableActuatorStart
            // 
            this.tabPageEnableActuatorStart.BackColor = System.Drawing.Color.Transparent;
            this.tabPageEnableActuatorStart.Controls.Add(this.myTableLayoutPanel162);
            this.tabPageEnableActuatorStart.Location = new System.Drawing.Point(0, 20);
            this.tabPageEnableActuatorStart.Name = "tabPageEnableActuatorStart";
            this.tabPageEnableActuatorStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnableActuatorStart.Size = new System.Drawing.Size(747, 475);
            this.tabPageEnableActuatorStart.TabIndex = 0;
            this.tabPageEnableActuatorStart.Text = "开始";
            this.tabPageEnableActuatorStart.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel162
            // 
            this.myTableLayoutPanel162.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel162.ColumnCount = 1;
        }
        #endregion
    }
}
