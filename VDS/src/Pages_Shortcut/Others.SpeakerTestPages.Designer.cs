namespace VDS.Pages_Shortcut
{
    public partial class Others : VDS.Common.Forms.BaseUserControl
    {
        private void InitializeComponentPart17()
        {
			// myTableLayoutPanel146 
			this.myTableLayoutPanel146.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel146.Controls.Add(this.myTableLayoutPanel145, 0, 0);
			this.myTableLayoutPanel146.Controls.Add(this.label161, 0, 1);
			this.myTableLayoutPanel146.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel146.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel146.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel146.MyShowBorder = true;
			this.myTableLayoutPanel146.Name = "myTableLayoutPanel146";
			this.myTableLayoutPanel146.RoundCornerBottom = true;
			this.myTableLayoutPanel146.RoundCornerTop = true;
			this.myTableLayoutPanel146.RowCount = 2;
			this.myTableLayoutPanel146.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel146.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel146.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel146.Size = new System.Drawing.Size(741, 443);
			this.myTableLayoutPanel146.TabIndex = 9;

			// label161 
			this.label161.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label161.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label161.Location = new System.Drawing.Point(99, 118);
			this.label161.Name = "label161";
			this.label161.Size = new System.Drawing.Size(543, 227);
			this.label161.TabIndex = 2;
			this.label161.Text = "保养里程重置失败，原因为：";
			this.label161.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// tabPage32 
			this.tabPage32.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage32.Controls.Add(this.myTableLayoutPanel146);
			this.tabPage32.Location = new System.Drawing.Point(0, 20);
			this.tabPage32.Name = "tabPage32";
			this.tabPage32.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage32.Size = new System.Drawing.Size(747, 449);
			this.tabPage32.TabIndex = 0;
			this.tabPage32.Text = "tabPage1";

			// tabPage33 
			this.tabPage33.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage33.Controls.Add(this.myTableLayoutPanel147);
			this.tabPage33.Location = new System.Drawing.Point(0, 20);
			this.tabPage33.Name = "tabPage33";
			this.tabPage33.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage33.Size = new System.Drawing.Size(747, 449);
			this.tabPage33.TabIndex = 1;
			this.tabPage33.Text = "tabPage2";

			// myTableLayoutPanel147 
			this.myTableLayoutPanel147.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel147.ColumnCount = 1;
			this.myTableLayoutPanel147.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel147.Controls.Add(this.myTableLayoutPanel148, 0, 0);
			this.myTableLayoutPanel147.Controls.Add(this.label164, 0, 1);
			this.myTableLayoutPanel147.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel147.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel147.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel147.MyShowBorder = true;
			this.myTableLayoutPanel147.Name = "myTableLayoutPanel147";
			this.myTableLayoutPanel147.RoundCornerBottom = true;
			this.myTableLayoutPanel147.RoundCornerTop = true;
			this.myTableLayoutPanel147.RowCount = 2;
			this.myTableLayoutPanel147.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel147.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel147.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel147.Size = new System.Drawing.Size(741, 443);
			this.myTableLayoutPanel147.TabIndex = 9;

			// myTableLayoutPanel148 
			this.myTableLayoutPanel148.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel148.ColumnCount = 1;
			this.myTableLayoutPanel148.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel148.Controls.Add(this.label162, 0, 0);
			this.myTableLayoutPanel148.Controls.Add(this.label163, 0, 1);
			this.myTableLayoutPanel148.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel148.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel148.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel148.MyShowBorder = false;
			this.myTableLayoutPanel148.Name = "myTableLayoutPanel148";
			this.myTableLayoutPanel148.RoundCornerBottom = false;
			this.myTableLayoutPanel148.RoundCornerTop = true;
			this.myTableLayoutPanel148.RowCount = 1;
			this.myTableLayoutPanel148.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel148.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel148.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel148.Size = new System.Drawing.Size(741, 25);
			this.myTableLayoutPanel148.TabIndex = 1;

			// label162 
			this.label162.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label162.AutoSize = true;
			this.label162.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label162.ForeColor = System.Drawing.Color.White;
			this.label162.Location = new System.Drawing.Point(3, 0);
			this.label162.Name = "label162";
			this.label162.Size = new System.Drawing.Size(52, 5);
			this.label162.TabIndex = 0;
			this.label162.Text = "VIN号";
			this.label162.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label163 
			this.label163.AutoSize = true;
			this.label163.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label163.ForeColor = System.Drawing.Color.White;
			this.label163.Location = new System.Drawing.Point(3, 6);
			this.label163.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label163.Name = "label163";
			this.label163.Size = new System.Drawing.Size(41, 19);
			this.label163.TabIndex = 1;
			this.label163.Text = "保养";
			this.label163.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label164 
			this.label164.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.label164.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label164.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label164.Location = new System.Drawing.Point(99, 120);
			this.label164.Name = "label164";
			this.label164.Size = new System.Drawing.Size(543, 227);
			this.label164.TabIndex = 2;
			this.label164.Text = "保养里程重置失败，原因为：";
			this.label164.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// tabPage34 
			this.tabPage34.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage34.Controls.Add(this.myTableLayoutPanel140);
			this.tabPage34.Location = new System.Drawing.Point(0, 20);
			this.tabPage34.Name = "tabPage34";
			this.tabPage34.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage34.Size = new System.Drawing.Size(747, 449);
			this.tabPage34.TabIndex = 2;
			this.tabPage34.Text = "tabPage3";

			// myTabControl15 
			this.myTabControl15.Controls.Add(this.tabPage32);
			this.myTabControl15.Controls.Add(this.tabPage33);
			this.myTabControl15.Controls.Add(this.tabPage34);
			this.myTabControl15.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTabControl15.ItemSize = new System.Drawing.Size(20, 21);
			this.myTabControl15.Location = new System.Drawing.Point(3, 3);
			this.myTabControl15.Margin = new System.Windows.Forms.Padding(0);
			this.myTabControl15.Name = "myTabControl15";
			this.myTabControl15.SelectedIndex = 0;
			this.myTabControl15.Size = new System.Drawing.Size(747, 469);
			this.myTabControl15.TabIndex = 22;

			// myTableLayoutPanel149 
			this.myTableLayoutPanel149.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel149.ColumnCount = 1;
			this.myTableLayoutPanel149.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel149.Controls.Add(this.myTableLayoutPanel144, 0, 0);
			this.myTableLayoutPanel149.Controls.Add(this.label165, 0, 1);
			this.myTableLayoutPanel149.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel149.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel149.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel149.MyShowBorder = true;
			this.myTableLayoutPanel149.Name = "myTableLayoutPanel149";
			this.myTableLayoutPanel149.RoundCornerBottom = true;
			this.myTableLayoutPanel149.RoundCornerTop = true;
			this.myTableLayoutPanel149.RowCount = 2;
			this.myTableLayoutPanel149.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.myTableLayoutPanel149.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel149.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel149.Size = new System.Drawing.Size(194, 94);
			this.myTableLayoutPanel149.TabIndex = 9;

			// label165 
			this.label165.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label165.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label165.Location = new System.Drawing.Point(3, 21);
			this.label165.Name = "label165";
			this.label165.Size = new System.Drawing.Size(188, 73);
			this.label165.TabIndex = 2;
			this.label165.Text = "保养里程重置失败，原因为：";
			this.label165.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// label166 
			this.label166.AutoSize = true;
			this.label166.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label166.ForeColor = System.Drawing.Color.White;
			this.label166.Location = new System.Drawing.Point(3, 1);
			this.label166.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label166.Name = "label166";
			this.label166.Size = new System.Drawing.Size(41, 19);
			this.label166.TabIndex = 1;
			this.label166.Text = "保养";
			this.label166.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// tabPage35 
			this.tabPage35.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage35.Controls.Add(this.myTableLayoutPanel149);
			this.tabPage35.Location = new System.Drawing.Point(0, 0);
			this.tabPage35.Name = "tabPage35";
			this.tabPage35.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage35.Size = new System.Drawing.Size(200, 100);
			this.tabPage35.TabIndex = 0;
			this.tabPage35.Text = "tabPageMaintain1";

			// myTabControl16 
			this.myTabControl16.Controls.Add(this.tabPage35);
			this.myTabControl16.Controls.Add(this.tabPage36);
			this.myTabControl16.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl16.ItemSize = new System.Drawing.Size(0, 1);
			this.myTabControl16.Location = new System.Drawing.Point(-63, -15);
			this.myTabControl16.Margin = new System.Windows.Forms.Padding(0);
			this.myTabControl16.Name = "myTabControl16";
			this.myTabControl16.SelectedIndex = 0;
			this.myTabControl16.Size = new System.Drawing.Size(200, 100);
			this.myTabControl16.TabIndex = 10;

			// tabPage36 
			this.tabPage36.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage36.Controls.Add(this.myTableLayoutPanel150);
			this.tabPage36.Location = new System.Drawing.Point(0, 0);
			this.tabPage36.Name = "tabPage36";
			this.tabPage36.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage36.Size = new System.Drawing.Size(200, 100);
			this.tabPage36.TabIndex = 1;
			this.tabPage36.Text = "tabPageMaintain2";

			// myTableLayoutPanel150 
			this.myTableLayoutPanel150.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel150.ColumnCount = 1;
			this.myTableLayoutPanel150.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel150.Controls.Add(this.myTableLayoutPanel151, 0, 0);
			this.myTableLayoutPanel150.Controls.Add(this.label169, 0, 1);
			this.myTableLayoutPanel150.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel150.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel150.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel150.MyShowBorder = true;
			this.myTableLayoutPanel150.Name = "myTableLayoutPanel150";
			this.myTableLayoutPanel150.RoundCornerBottom = true;
			this.myTableLayoutPanel150.RoundCornerTop = true;
			this.myTableLayoutPanel150.RowCount = 2;
			this.myTableLayoutPanel150.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.myTableLayoutPanel150.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel150.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel150.Size = new System.Drawing.Size(194, 94);
			this.myTableLayoutPanel150.TabIndex = 9;

			// myTableLayoutPanel151 
			this.myTableLayoutPanel151.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel151.ColumnCount = 1;
			this.myTableLayoutPanel151.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel151.Controls.Add(this.label167, 0, 0);
			this.myTableLayoutPanel151.Controls.Add(this.label168, 0, 1);
			this.myTableLayoutPanel151.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel151.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel151.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel151.MyShowBorder = false;
			this.myTableLayoutPanel151.Name = "myTableLayoutPanel151";
			this.myTableLayoutPanel151.RoundCornerBottom = false;
			this.myTableLayoutPanel151.RoundCornerTop = true;
			this.myTableLayoutPanel151.RowCount = 1;
			this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel151.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel151.Size = new System.Drawing.Size(194, 25);
			this.myTableLayoutPanel151.TabIndex = 1;

			// label167 
			this.label167.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label167.AutoSize = true;
			this.label167.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label167.ForeColor = System.Drawing.Color.White;
			this.label167.Location = new System.Drawing.Point(3, 0);
			this.label167.Name = "label167";
			this.label167.Size = new System.Drawing.Size(52, 5);
			this.label167.TabIndex = 0;
			this.label167.Text = "VIN号";
			this.label167.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label168 
			this.label168.AutoSize = true;
			this.label168.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label168.ForeColor = System.Drawing.Color.White;
			this.label168.Location = new System.Drawing.Point(3, 6);
			this.label168.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label168.Name = "label168";
			this.label168.Size = new System.Drawing.Size(41, 19);
			this.label168.TabIndex = 1;
			this.label168.Text = "保养";
			this.label168.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label169 
			this.label169.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.label169.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label169.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label169.Location = new System.Drawing.Point(3, 25);
			this.label169.Name = "label169";
			this.label169.Size = new System.Drawing.Size(188, 69);
			this.label169.TabIndex = 2;
			this.label169.Text = "保养里程重置失败，原因为：";
			this.label169.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// myTableLayoutPanel152 
			this.myTableLayoutPanel152.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel152.ColumnCount = 1;
			this.myTableLayoutPanel152.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel152.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel152.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel152.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel152.MyShowBorder = true;
			this.myTableLayoutPanel152.Name = "myTableLayoutPanel152";
			this.myTableLayoutPanel152.RoundCornerBottom = true;
			this.myTableLayoutPanel152.RoundCornerTop = true;
			this.myTableLayoutPanel152.RowCount = 2;
			this.myTableLayoutPanel152.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel152.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel152.Size = new System.Drawing.Size(200, 100);
			this.myTableLayoutPanel152.TabIndex = 0;

			// myTableLayoutPanel153 
			this.myTableLayoutPanel153.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel153.ColumnCount = 1;
			this.myTableLayoutPanel153.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel153.Controls.Add(this.label160, 0, 0);
			this.myTableLayoutPanel153.Controls.Add(this.label166, 0, 1);
			this.myTableLayoutPanel153.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel153.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel153.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel153.MyShowBorder = false;
			this.myTableLayoutPanel153.Name = "myTableLayoutPanel153";
			this.myTableLayoutPanel153.RoundCornerBottom = false;
			this.myTableLayoutPanel153.RoundCornerTop = true;
			this.myTableLayoutPanel153.RowCount = 1;
			this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel153.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel153.Size = new System.Drawing.Size(747, 20);
			this.myTableLayoutPanel153.TabIndex = 1;

			// myTableLayoutPanel205 
			this.myTableLayoutPanel205.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel205.ColumnCount = 2;
			this.myTableLayoutPanel205.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel205.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel205.Controls.Add(this.vdsButton34, 1, 0);
			this.myTableLayoutPanel205.Controls.Add(this.vdsButton35, 0, 0);
			this.myTableLayoutPanel205.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel205.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel205.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel205.MyShowBorder = false;
			this.myTableLayoutPanel205.Name = "myTableLayoutPanel205";
			this.myTableLayoutPanel205.RoundCornerBottom = true;
			this.myTableLayoutPanel205.RoundCornerTop = true;
			this.myTableLayoutPanel205.RowCount = 1;
			this.myTableLayoutPanel205.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel205.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
			this.myTableLayoutPanel205.Size = new System.Drawing.Size(747, 510);
			this.myTableLayoutPanel205.TabIndex = 6;

			// vdsButton34 
			this.vdsButton34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsButton34.FlatAppearance.BorderSize = 0;
			this.vdsButton34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton34.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton34.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton34.ImageIndex = 0;
			this.vdsButton34.ImageList = this.imageListButton;
			this.vdsButton34.Location = new System.Drawing.Point(620, 469);
			this.vdsButton34.Name = "vdsButton34";
			this.vdsButton34.Size = new System.Drawing.Size(124, 38);
			this.vdsButton34.TabIndex = 4;
			this.vdsButton34.Text = "下一步";
			this.vdsButton34.UseVisualStyleBackColor = true;

			// vdsButton35 
			this.vdsButton35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsButton35.FlatAppearance.BorderSize = 0;
			this.vdsButton35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton35.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton35.ForeColor = System.Drawing.SystemColors.Window;
			this.vdsButton35.ImageIndex = 0;
			this.vdsButton35.ImageList = this.imageListButton;
			this.vdsButton35.Location = new System.Drawing.Point(3, 469);
			this.vdsButton35.Name = "vdsButton35";
			this.vdsButton35.Size = new System.Drawing.Size(124, 38);
			this.vdsButton35.TabIndex = 5;
			this.vdsButton35.Text = "退出";
			this.vdsButton35.UseVisualStyleBackColor = true;

			// myTabControl17 
			this.myTabControl17.Controls.Add(this.tabPage37);
			this.myTabControl17.Controls.Add(this.tabPage38);
			this.myTabControl17.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl17.ItemSize = new System.Drawing.Size(0, 1);
			this.myTabControl17.Location = new System.Drawing.Point(0, 0);
			this.myTabControl17.Margin = new System.Windows.Forms.Padding(0);
			this.myTabControl17.Name = "myTabControl17";
			this.myTabControl17.SelectedIndex = 0;
			this.myTabControl17.Size = new System.Drawing.Size(200, 100);
			this.myTabControl17.TabIndex = 0;

			// tabPage37 
			this.tabPage37.BackColor = System.Drawing.Color.Transparent;
			this.tabPage37.Controls.Add(this.myTableLayoutPanel206);
			this.tabPage37.Location = new System.Drawing.Point(0, 0);
			this.tabPage37.Name = "tabPage37";
			this.tabPage37.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage37.Size = new System.Drawing.Size(200, 100);
			this.tabPage37.TabIndex = 0;
			this.tabPage37.Text = "开始";
			this.tabPage37.UseVisualStyleBackColor = true;

			// myTableLayoutPanel206 
			this.myTableLayoutPanel206.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel206.ColumnCount = 1;
			this.myTableLayoutPanel206.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel206.Controls.Add(this.myTableLayoutPanel207, 0, 0);
			this.myTableLayoutPanel206.Controls.Add(this.label71, 0, 1);
			this.myTableLayoutPanel206.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel206.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel206.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel206.MyShowBorder = true;
			this.myTableLayoutPanel206.Name = "myTableLayoutPanel206";
			this.myTableLayoutPanel206.RoundCornerBottom = true;
			this.myTableLayoutPanel206.RoundCornerTop = true;
			this.myTableLayoutPanel206.RowCount = 2;
			this.myTableLayoutPanel206.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.myTableLayoutPanel206.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel206.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.myTableLayoutPanel206.Size = new System.Drawing.Size(194, 94);
			this.myTableLayoutPanel206.TabIndex = 9;

			// myTableLayoutPanel207 
			this.myTableLayoutPanel207.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel207.ColumnCount = 1;
			this.myTableLayoutPanel207.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel207.Controls.Add(this.label70, 0, 0);
			this.myTableLayoutPanel207.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel207.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel207.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel207.MyShowBorder = false;
			this.myTableLayoutPanel207.Name = "myTableLayoutPanel207";
			this.myTableLayoutPanel207.RoundCornerBottom = false;
			this.myTableLayoutPanel207.RoundCornerTop = true;
			this.myTableLayoutPanel207.RowCount = 1;
			this.myTableLayoutPanel207.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel207.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.myTableLayoutPanel207.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.myTableLayoutPanel207.Size = new System.Drawing.Size(194, 23);
			this.myTableLayoutPanel207.TabIndex = 1;

			// label70 
			this.label70.AutoSize = true;
			this.label70.BackColor = System.Drawing.Color.Transparent;
			this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label70.ForeColor = System.Drawing.Color.White;
			this.label70.Location = new System.Drawing.Point(3, 1);
			this.label70.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(153, 20);
			this.label70.TabIndex = 2;
			this.label70.Text = "娱乐系统扬声器测试";
			this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label71 
			this.label71.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label71.Location = new System.Drawing.Point(3, 23);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(188, 71);
			this.label71.TabIndex = 2;

			this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// tabPage38 
			this.tabPage38.BackColor = System.Drawing.Color.Transparent;
			this.tabPage38.Controls.Add(this.myTableLayoutPanel208);
			this.tabPage38.Location = new System.Drawing.Point(0, 0);
			this.tabPage38.Name = "tabPage38";
			this.tabPage38.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage38.Size = new System.Drawing.Size(200, 100);
			this.tabPage38.TabIndex = 1;
			this.tabPage38.Text = "成功";
			this.tabPage38.UseVisualStyleBackColor = true;

			// myTableLayoutPanel208 
			this.myTableLayoutPanel208.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel208.ColumnCount = 1;
			this.myTableLayoutPanel208.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel208.Controls.Add(this.myTableLayoutPanel209, 0, 0);
			this.myTableLayoutPanel208.Controls.Add(this.label74, 0, 1);
			this.myTableLayoutPanel208.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel208.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel208.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel208.MyShowBorder = true;
			this.myTableLayoutPanel208.Name = "myTableLayoutPanel208";
			this.myTableLayoutPanel208.RoundCornerBottom = true;
			this.myTableLayoutPanel208.RoundCornerTop = true;
			this.myTableLayoutPanel208.RowCount = 2;
			this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel208.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.myTableLayoutPanel208.Size = new System.Drawing.Size(194, 94);
			this.myTableLayoutPanel208.TabIndex = 9;

			// myTableLayoutPanel209 
			this.myTableLayoutPanel209.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel209.ColumnCount = 1;
			this.myTableLayoutPanel209.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel209.Controls.Add(this.label73, 0, 0);
			this.myTableLayoutPanel209.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel209.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel209.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel209.MyShowBorder = false;
			this.myTableLayoutPanel209.Name = "myTableLayoutPanel209";
			this.myTableLayoutPanel209.RoundCornerBottom = false;
			this.myTableLayoutPanel209.RoundCornerTop = true;
			this.myTableLayoutPanel209.RowCount = 1;
			this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.myTableLayoutPanel209.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.myTableLayoutPanel209.Size = new System.Drawing.Size(194, 27);
			this.myTableLayoutPanel209.TabIndex = 1;

			// label73 
			this.label73.AutoSize = true;
			this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label73.ForeColor = System.Drawing.Color.White;
			this.label73.Location = new System.Drawing.Point(3, 1);
			this.label73.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(153, 20);
			this.label73.TabIndex = 2;
			this.label73.Text = "娱乐系统扬声器测试";
			this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// label74 
			this.label74.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.label74.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label74.Location = new System.Drawing.Point(3, 27);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(188, 67);
			this.label74.TabIndex = 2;
			this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// myTableLayoutPanel210 
			this.myTableLayoutPanel210.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel210.ColumnCount = 1;
			this.myTableLayoutPanel210.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel210.Controls.Add(this.myTableLayoutPanel211, 0, 0);
			this.myTableLayoutPanel210.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel210.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel210.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel210.MyShowBorder = true;
			this.myTableLayoutPanel210.Name = "myTableLayoutPanel210";
			this.myTableLayoutPanel210.RoundCornerBottom = true;
			this.myTableLayoutPanel210.RoundCornerTop = true;
			this.myTableLayoutPanel210.RowCount = 2;
			this.myTableLayoutPanel210.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel210.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel210.Size = new System.Drawing.Size(200, 100);
			this.myTableLayoutPanel210.TabIndex = 0;

			// myTableLayoutPanel211 
			this.myTableLayoutPanel211.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.myTableLayoutPanel211.ColumnCount = 1;
			this.myTableLayoutPanel211.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.myTableLayoutPanel211.Controls.Add(this.label75, 0, 0);
			this.myTableLayoutPanel211.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel211.Location = new System.Drawing.Point(0, 0);
			this.myTableLayoutPanel211.Margin = new System.Windows.Forms.Padding(0);
			this.myTableLayoutPanel211.MyShowBorder = false;
			this.myTableLayoutPanel211.Name = "myTableLayoutPanel211";
			this.myTableLayoutPanel211.RoundCornerBottom = false;
			this.myTableLayoutPanel211.RoundCornerTop = true;
			this.myTableLayoutPanel211.RowCount = 1;
			this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.myTableLayoutPanel211.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.myTableLayoutPanel211.Size = new System.Drawing.Size(200, 20);
			this.myTableLayoutPanel211.TabIndex = 1;

			// label75 
			this.label75.AutoSize = true;
			this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label75.ForeColor = System.Drawing.Color.White;
			this.label75.Location = new System.Drawing.Point(3, 1);
			this.label75.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(153, 19);
			this.label75.TabIndex = 2;
			this.label75.Text = "娱乐系统扬声器测试";
			this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// myTableLayoutPanel212 
			this.myTableLayoutPanel212.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel212.ColumnCount = 1;
			this.myTableLayoutPanel212.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel212.Controls.Add(this.myTableLayoutPanel213, 0, 1);
			this.myTableLayoutPanel212.Controls.Add(this.myTableLayoutPanel214, 0, 0);
			this.myTableLayoutPanel212.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel212.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel212.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel212.MyShowBorder = false;
			this.myTableLayoutPanel212.Name = "myTableLayoutPanel212";
			this.myTableLayoutPanel212.RoundCornerBottom = true;
			this.myTableLayoutPanel212.RoundCornerTop = true;
			this.myTableLayoutPanel212.RowCount = 2;
			this.myTableLayoutPanel212.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel212.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.myTableLayoutPanel212.Size = new System.Drawing.Size(747, 510);
			this.myTableLayoutPanel212.TabIndex = 1;

			// myTableLayoutPanel213 
			this.myTableLayoutPanel213.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel213.ColumnCount = 2;
			this.myTableLayoutPanel213.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel213.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel213.Controls.Add(this.vdsButton36, 0, 0);
			this.myTableLayoutPanel213.Controls.Add(this.vdsButton37, 0, 0);
			this.myTableLayoutPanel213.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel213.Location = new System.Drawing.Point(8, 454);
			this.myTableLayoutPanel213.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel213.MyShowBorder = false;
			this.myTableLayoutPanel213.Name = "myTableLayoutPanel213";
			this.myTableLayoutPanel213.RoundCornerBottom = true;
			this.myTableLayoutPanel213.RoundCornerTop = true;
			this.myTableLayoutPanel213.RowCount = 1;
			this.myTableLayoutPanel213.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel213.Size = new System.Drawing.Size(731, 47);
			this.myTableLayoutPanel213.TabIndex = 2;

			// vdsButton36 
			this.vdsButton36.Dock = System.Windows.Forms.DockStyle.Right;
			this.vdsButton36.FlatAppearance.BorderSize = 0;
			this.vdsButton36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton36.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton36.ForeColor = System.Drawing.SystemColors.ControlText;
			this.vdsButton36.ImageIndex = 0;
			this.vdsButton36.ImageList = this.imageListButton;
			this.vdsButton36.Location = new System.Drawing.Point(604, 3);
			this.vdsButton36.Name = "vdsButton36";
			this.vdsButton36.Size = new System.Drawing.Size(124, 41);
			this.vdsButton36.TabIndex = 2;
			this.vdsButton36.Text = "确定";
			this.vdsButton36.UseVisualStyleBackColor = true;

			// vdsButton37 
			this.vdsButton37.Dock = System.Windows.Forms.DockStyle.Left;
			this.vdsButton37.FlatAppearance.BorderSize = 0;
			this.vdsButton37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButton37.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButton37.ForeColor = System.Drawing.SystemColors.ControlText;
			this.vdsButton37.ImageIndex = 0;
			this.vdsButton37.ImageList = this.imageListButton;
			this.vdsButton37.Location = new System.Drawing.Point(3, 3);
			this.vdsButton37.Name = "vdsButton37";
			this.vdsButton37.Size = new System.Drawing.Size(124, 41);
			this.vdsButton37.TabIndex = 1;
			this.vdsButton37.Text = "退出";
			this.vdsButton37.UseVisualStyleBackColor = true;

			// myTableLayoutPanel214 
			this.myTableLayoutPanel214.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel214.ColumnCount = 1;
			this.myTableLayoutPanel214.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel214.Controls.Add(this.label77, 0, 0);
			this.myTableLayoutPanel214.Controls.Add(this.myTabControl18, 0, 1);
			this.myTableLayoutPanel214.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel214.Location = new System.Drawing.Point(8, 9);
			this.myTableLayoutPanel214.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.myTableLayoutPanel214.MyShowBorder = true;
			this.myTableLayoutPanel214.Name = "myTableLayoutPanel214";
			this.myTableLayoutPanel214.RoundCornerBottom = true;
			this.myTableLayoutPanel214.RoundCornerTop = true;
			this.myTableLayoutPanel214.RowCount = 2;
			this.myTableLayoutPanel214.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.myTableLayoutPanel214.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel214.Size = new System.Drawing.Size(731, 427);
			this.myTableLayoutPanel214.TabIndex = 0;

			// label77 
			this.label77.AutoSize = true;
			this.label77.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label77.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label77.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label77.ForeColor = System.Drawing.SystemColors.Window;
			this.label77.Location = new System.Drawing.Point(1, 1);
			this.label77.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(729, 21);
			this.label77.TabIndex = 6;
			this.label77.Text = "ABS/ESP维修排气";

			// myTabControl18 
			this.myTabControl18.Controls.Add(this.tabPage41);
			this.myTabControl18.Controls.Add(this.tabPage42);
			this.myTabControl18.Controls.Add(this.tabPage43);
			this.myTabControl18.Controls.Add(this.tabPage44);
			this.myTabControl18.Controls.Add(this.tabPage45);
			this.myTabControl18.Controls.Add(this.tabPage46);
			this.myTabControl18.Controls.Add(this.tabPage47);
			this.myTabControl18.Controls.Add(this.tabPage48);
			this.myTabControl18.Controls.Add(this.tabPage49);
			this.myTabControl18.Controls.Add(this.tabPage50);
			this.myTabControl18.Controls.Add(this.tabPage51);
			this.myTabControl18.Controls.Add(this.tabPage52);
			this.myTabControl18.Controls.Add(this.tabPage53);
			this.myTabControl18.Controls.Add(this.tabPage54);
			this.myTabControl18.Controls.Add(this.tabPage55);
			this.myTabControl18.Controls.Add(this.tabPage56);
			this.myTabControl18.Controls.Add(this.tabPage57);
			this.myTabControl18.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTabControl18.ItemSize = new System.Drawing.Size(0, 20);
			this.myTabControl18.Location = new System.Drawing.Point(2, 22);
			this.myTabControl18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
			this.myTabControl18.Name = "myTabControl18";
			this.myTabControl18.SelectedIndex = 0;
			this.myTabControl18.Size = new System.Drawing.Size(727, 403);
			this.myTabControl18.TabIndex = 7;

			// tabPage41 
			this.tabPage41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.tabPage41.Controls.Add(this.label78);
			this.tabPage41.Location = new System.Drawing.Point(0, 19);
			this.tabPage41.Name = "tabPage41";
			this.tabPage41.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage41.Size = new System.Drawing.Size(727, 384);
			this.tabPage41.TabIndex = 0;
        }
    }
}
