using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
	public partial class StudyAdjust : BaseUserControl
	{
		private void InitializeComponentPart7()
		{
			tabPageEMSBP12_1.Padding = new System.Windows.Forms.Padding(3);
			tabPageEMSBP12_1.Size = new System.Drawing.Size(697, 541);
			tabPageEMSBP12_1.TabIndex = 0;
			tabPageEMSBP12_1.Text = "欢迎界面";
			this.myTableLayoutPanel70.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel70.ColumnCount = 1;
			this.myTableLayoutPanel70.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel70.Controls.Add(this.label48, 0, 0);
			this.myTableLayoutPanel70.Controls.Add(this.myTableLayoutPanel71, 0, 1);
			this.myTableLayoutPanel70.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel70.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel70.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel70.MyShowBorder = true;
			this.myTableLayoutPanel70.Name = "myTableLayoutPanel70";
			this.myTableLayoutPanel70.RoundCornerBottom = true;
			this.myTableLayoutPanel70.RoundCornerTop = true;
			this.myTableLayoutPanel70.RowCount = 2;
			this.myTableLayoutPanel70.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel70.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel70.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel70.TabIndex = 0;
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label48.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label48.ForeColor = System.Drawing.SystemColors.Window;
			this.label48.Location = new System.Drawing.Point(1, 1);
			this.label48.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(689, 19);
			this.label48.TabIndex = 0;
			this.label48.Text = "发动机模块重置学习值";
			// 
			// myTableLayoutPanel71
			// 
			this.myTableLayoutPanel71.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel71.ColumnCount = 1;
			this.myTableLayoutPanel71.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel71.Controls.Add(this.label49, 0, 0);
			this.myTableLayoutPanel71.Controls.Add(this.myTableLayoutPanel72, 0, 1);
			this.myTableLayoutPanel71.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel71.Location = new System.Drawing.Point(1, 21);
			this.myTableLayoutPanel71.Margin = new System.Windows.Forms.Padding(1);
			this.myTableLayoutPanel71.MyShowBorder = false;
			this.myTableLayoutPanel71.Name = "myTableLayoutPanel71";
			this.myTableLayoutPanel71.RoundCornerBottom = true;
			this.myTableLayoutPanel71.RoundCornerTop = true;
			this.myTableLayoutPanel71.RowCount = 2;
			this.myTableLayoutPanel71.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.68811F));
			this.myTableLayoutPanel71.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80.31189F));
			this.myTableLayoutPanel71.Size = new System.Drawing.Size(689, 513);
			this.myTableLayoutPanel71.TabIndex = 1;
			// 
			// label49
			// 
			this.label49.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label49.Location = new System.Drawing.Point(4, 4);
			this.label49.Margin = new System.Windows.Forms.Padding(4);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(681, 93);
			this.label49.TabIndex = 4;
			this.label49.Text = "此功能将完成发动机控制模块重置学习值\r\n请打开点火开关至运行档（位置2），确保发动机处于熄火状态\r\n                 请选择学习内容：";
			this.label49.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// myTableLayoutPanel72
			// 
			this.myTableLayoutPanel72.AutoScroll = true;
			this.myTableLayoutPanel72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel72.ColumnCount = 2;
			this.myTableLayoutPanel72.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
			this.myTableLayoutPanel72.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
			this.myTableLayoutPanel72.Controls.Add(this.label51, 0, 0);
			this.myTableLayoutPanel72.Controls.Add(this.rbReset, 1, 0);
			this.myTableLayoutPanel72.Controls.Add(this.rbDynTrim, 1, 1);
			this.myTableLayoutPanel72.Controls.Add(this.rbThrottle, 1, 2);
			this.myTableLayoutPanel72.Controls.Add(this.rbIdle, 1, 3);
			this.myTableLayoutPanel72.Controls.Add(this.rbKnockCon, 1, 4);
			this.myTableLayoutPanel72.Controls.Add(this.rbKnockIgn, 1, 5);
			this.myTableLayoutPanel72.Controls.Add(this.rbmisFire, 1, 8);
			this.myTableLayoutPanel72.Controls.Add(this.rbMap, 1, 7);
			this.myTableLayoutPanel72.Controls.Add(this.rbLambda, 1, 6);
			this.myTableLayoutPanel72.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel72.Location = new System.Drawing.Point(8, 101);
			this.myTableLayoutPanel72.Margin = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.myTableLayoutPanel72.MyShowBorder = false;
			this.myTableLayoutPanel72.Name = "myTableLayoutPanel72";
			this.myTableLayoutPanel72.RoundCornerBottom = true;
			this.myTableLayoutPanel72.RoundCornerTop = true;
			this.myTableLayoutPanel72.RowCount = 9;
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel72.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.myTableLayoutPanel72.Size = new System.Drawing.Size(673, 404);
			this.myTableLayoutPanel72.TabIndex = 5;
			// 
			// label51
			// 
			this.label51.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label51.Location = new System.Drawing.Point(4, 4);
			this.label51.Margin = new System.Windows.Forms.Padding(4);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(294, 22);
			this.label51.TabIndex = 5;
			this.label51.Text = "\r\n\r\n";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbReset
			// 
			this.rbReset.AutoSize = true;
			this.rbReset.BackColor = System.Drawing.Color.Transparent;
			this.rbReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbReset.Location = new System.Drawing.Point(305, 3);
			this.rbReset.Name = "rbReset";
			this.rbReset.Size = new System.Drawing.Size(202, 24);
			this.rbReset.TabIndex = 9;
			this.rbReset.TabStop = true;
			this.rbReset.Text = "Reset all adaptive values";
			this.rbReset.UseVisualStyleBackColor = false;
			// 
			// rbDynTrim
			// 
			this.rbDynTrim.AutoSize = true;
			this.rbDynTrim.BackColor = System.Drawing.Color.Transparent;
			this.rbDynTrim.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbDynTrim.Location = new System.Drawing.Point(305, 33);
			this.rbDynTrim.Name = "rbDynTrim";
			this.rbDynTrim.Size = new System.Drawing.Size(130, 24);
			this.rbDynTrim.TabIndex = 10;
			this.rbDynTrim.TabStop = true;
			this.rbDynTrim.Text = "Dynamical trim";
			this.rbDynTrim.UseVisualStyleBackColor = false;
			// 
			// rbThrottle
			// 
			this.rbThrottle.AutoSize = true;
			this.rbThrottle.BackColor = System.Drawing.Color.Transparent;
			this.rbThrottle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbThrottle.Location = new System.Drawing.Point(305, 63);
			this.rbThrottle.Name = "rbThrottle";
            this.rbThrottle.Size = new System.Drawing.Size(161, 24);
            this.rbThrottle.TabIndex = 11;
			this.rbThrottle.TabStop = true;
			this.rbThrottle.Text = "Throttle adaptation";
			this.rbThrottle.UseVisualStyleBackColor = false;
			// 
			// rbIdle
			// 
			this.rbIdle.AutoSize = true;
			this.rbIdle.BackColor = System.Drawing.Color.Transparent;
			this.rbIdle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbIdle.Location = new System.Drawing.Point(305, 93);
			this.rbIdle.Name = "rbIdle";
			this.rbIdle.Size = new System.Drawing.Size(206, 24);
			this.rbIdle.TabIndex = 12;
			this.rbIdle.TabStop = true;
			this.rbIdle.Text = "Idle speed adaptive value";
			this.rbIdle.UseVisualStyleBackColor = false;
			// 
			// rbKnockCon
			// 
			this.rbKnockCon.AutoSize = true;
			this.rbKnockCon.BackColor = System.Drawing.Color.Transparent;
			this.rbKnockCon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbKnockCon.Location = new System.Drawing.Point(305, 123);
			this.rbKnockCon.Name = "rbKnockCon";
			this.rbKnockCon.Size = new System.Drawing.Size(228, 24);
			this.rbKnockCon.TabIndex = 13;
			this.rbKnockCon.TabStop = true;
			this.rbKnockCon.Text = "Knock control adaptive value";
			this.rbKnockCon.UseVisualStyleBackColor = false;
			// 
			// rbKnockIgn
			// 
			this.rbKnockIgn.AutoSize = true;
			this.rbKnockIgn.BackColor = System.Drawing.Color.Transparent;
			this.rbKnockIgn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbKnockIgn.Location = new System.Drawing.Point(305, 153);
			this.rbKnockIgn.Name = "rbKnockIgn";
			this.rbKnockIgn.Size = new System.Drawing.Size(283, 24);
			this.rbKnockIgn.TabIndex = 14;
			this.rbKnockIgn.TabStop = true;
			this.rbKnockIgn.Text = "Knock ignition angle slow adaptation";
			this.rbKnockIgn.UseVisualStyleBackColor = false;
			// 
			// rbmisFire
			// 
			this.rbmisFire.AutoSize = true;
			this.rbmisFire.BackColor = System.Drawing.Color.Transparent;
			this.rbmisFire.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbmisFire.Location = new System.Drawing.Point(305, 243);
			this.rbmisFire.Name = "rbmisFire";
			this.rbmisFire.Size = new System.Drawing.Size(178, 24);
			this.rbmisFire.TabIndex = 16;
			this.rbmisFire.Text = "Misfire adaptive value";
			this.rbmisFire.UseVisualStyleBackColor = false;
			// 
			// rbMap
			// 
			this.rbMap.AutoSize = true;
			this.rbMap.BackColor = System.Drawing.Color.Transparent;
			this.rbMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbMap.Location = new System.Drawing.Point(305, 213);
			this.rbMap.Name = "rbMap";
			this.rbMap.Size = new System.Drawing.Size(135, 24);
			this.rbMap.TabIndex = 15;
			this.rbMap.TabStop = true;
			this.rbMap.Text = "MAP correction";
			this.rbMap.UseVisualStyleBackColor = false;
			// 
			// rbLambda
			// 
			this.rbLambda.AutoSize = true;
			this.rbLambda.BackColor = System.Drawing.Color.Transparent;
			this.rbLambda.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbLambda.Location = new System.Drawing.Point(305, 183);
			this.rbLambda.Name = "rbLambda";
			this.rbLambda.Size = new System.Drawing.Size(190, 24);
			this.rbLambda.TabIndex = 17;
			this.rbLambda.TabStop = true;
			this.rbLambda.Text = "Lambda adaptive value";
			this.rbLambda.UseVisualStyleBackColor = false;
			// 
			// tabPageEMSBP12_2
			// 
			this.tabPageEMSBP12_2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageEMSBP12_2.Controls.Add(this.myTableLayoutPanel73);
			this.tabPageEMSBP12_2.Location = new System.Drawing.Point(0, 19);
			this.tabPageEMSBP12_2.Name = "tabPageEMSBP12_2";
			this.tabPageEMSBP12_2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageEMSBP12_2.Size = new System.Drawing.Size(697, 541);
			this.tabPageEMSBP12_2.TabIndex = 1;
			this.tabPageEMSBP12_2.Text = "成功";
			// 
			// myTableLayoutPanel73
			// 
			this.myTableLayoutPanel73.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel73.ColumnCount = 1;
			this.myTableLayoutPanel73.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel73.Controls.Add(this.label52, 0, 0);
			this.myTableLayoutPanel73.Controls.Add(this.label53, 0, 1);
			this.myTableLayoutPanel73.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel73.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel73.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel73.MyShowBorder = true;
			this.myTableLayoutPanel73.Name = "myTableLayoutPanel73";
			this.myTableLayoutPanel73.RoundCornerBottom = true;
			this.myTableLayoutPanel73.RoundCornerTop = true;
			this.myTableLayoutPanel73.RowCount = 2;
			this.myTableLayoutPanel73.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel73.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel73.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel73.TabIndex = 0;
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label52.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label52.ForeColor = System.Drawing.SystemColors.Window;
			this.label52.Location = new System.Drawing.Point(1, 1);
			this.label52.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(689, 19);
			this.label52.TabIndex = 1;
			this.label52.Text = "发动机模块重置学习值";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label53.Location = new System.Drawing.Point(2, 22);
			this.label53.Margin = new System.Windows.Forms.Padding(2);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(687, 511);
			this.label53.TabIndex = 2;
			this.label53.Text = "程序成功";
			this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageEMSBP12_3
			// 
			this.tabPageEMSBP12_3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageEMSBP12_3.Controls.Add(this.myTableLayoutPanel74);
			this.tabPageEMSBP12_3.Location = new System.Drawing.Point(0, 19);
			this.tabPageEMSBP12_3.Name = "tabPageEMSBP12_3";
			this.tabPageEMSBP12_3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageEMSBP12_3.Size = new System.Drawing.Size(697, 541);
			this.tabPageEMSBP12_3.TabIndex = 2;
			this.tabPageEMSBP12_3.Text = "失败";
			// 
			// myTableLayoutPanel74
			// 
			this.myTableLayoutPanel74.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel74.ColumnCount = 1;
			this.myTableLayoutPanel74.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel74.Controls.Add(this.label54, 0, 0);
			this.myTableLayoutPanel74.Controls.Add(this.myTableLayoutPanel75, 0, 1);
			this.myTableLayoutPanel74.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel74.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel74.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel74.MyShowBorder = true;
			this.myTableLayoutPanel74.Name = "myTableLayoutPanel74";
			this.myTableLayoutPanel74.RoundCornerBottom = true;
			this.myTableLayoutPanel74.RoundCornerTop = true;
			this.myTableLayoutPanel74.RowCount = 2;
			this.myTableLayoutPanel74.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel74.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel74.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel74.TabIndex = 0;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label54.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label54.ForeColor = System.Drawing.SystemColors.Window;
			this.label54.Location = new System.Drawing.Point(1, 1);
			this.label54.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(689, 19);
			this.label54.TabIndex = 2;
			this.label54.Text = "发动机模块重置学习值";
			// 
			// myTableLayoutPanel75
			// 
			this.myTableLayoutPanel75.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel75.ColumnCount = 1;
			this.myTableLayoutPanel75.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel75.Controls.Add(this.lblEMSErrorBP12, 0, 1);
			this.myTableLayoutPanel75.Controls.Add(this.label56, 0, 0);
			this.myTableLayoutPanel75.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel75.Location = new System.Drawing.Point(1, 21);
			this.myTableLayoutPanel75.Margin = new System.Windows.Forms.Padding(1);
			this.myTableLayoutPanel75.MyShowBorder = false;
			this.myTableLayoutPanel75.Name = "myTableLayoutPanel75";
			this.myTableLayoutPanel75.RoundCornerBottom = true;
			this.myTableLayoutPanel75.RoundCornerTop = true;
			this.myTableLayoutPanel75.RowCount = 2;
			this.myTableLayoutPanel75.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.17608F));
			this.myTableLayoutPanel75.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.82392F));
			this.myTableLayoutPanel75.Size = new System.Drawing.Size(689, 513);
			this.myTableLayoutPanel75.TabIndex = 3;
			// 
			// lblEMSErrorBP12
			// 
			this.lblEMSErrorBP12.AutoSize = true;
			this.lblEMSErrorBP12.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblEMSErrorBP12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblEMSErrorBP12.Location = new System.Drawing.Point(3, 245);
			this.lblEMSErrorBP12.Margin = new System.Windows.Forms.Padding(3);
			this.lblEMSErrorBP12.Name = "lblEMSErrorBP12";
			this.lblEMSErrorBP12.Size = new System.Drawing.Size(683, 17);
			this.lblEMSErrorBP12.TabIndex = 4;
			this.lblEMSErrorBP12.Text = "程序成功";
			this.lblEMSErrorBP12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label56
			// 
			this.label56.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label56.AutoSize = true;
			this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label56.Location = new System.Drawing.Point(3, 222);
			this.label56.Margin = new System.Windows.Forms.Padding(3);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(683, 17);
			this.label56.TabIndex = 3;
			this.label56.Text = "程序失败，原因为：";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageIdle
			// 
			this.tabPageIdle.Controls.Add(this.myTableLayoutPanel76);
			this.tabPageIdle.Location = new System.Drawing.Point(0, 19);
			this.tabPageIdle.Name = "tabPageIdle";
			this.tabPageIdle.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIdle.Size = new System.Drawing.Size(703, 626);
			this.tabPageIdle.TabIndex = 7;
			this.tabPageIdle.Text = "发动机模块怠速偏置";
			this.tabPageIdle.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel76
			// 
			this.myTableLayoutPanel76.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel76.ColumnCount = 1;
			this.myTableLayoutPanel76.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel76.Controls.Add(this.myTableLayoutPanel77, 0, 1);
			this.myTableLayoutPanel76.Controls.Add(this.myTabControl8, 0, 0);
			this.myTableLayoutPanel76.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel76.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel76.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel76.MyShowBorder = false;
			this.myTableLayoutPanel76.Name = "myTableLayoutPanel76";
			this.myTableLayoutPanel76.RoundCornerBottom = false;
			this.myTableLayoutPanel76.RoundCornerTop = false;
			this.myTableLayoutPanel76.RowCount = 2;
			this.myTableLayoutPanel76.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel76.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.myTableLayoutPanel76.Size = new System.Drawing.Size(697, 620);
			this.myTableLayoutPanel76.TabIndex = 1;
			// 
			// myTableLayoutPanel77
			// 
			this.myTableLayoutPanel77.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel77.ColumnCount = 2;
			this.myTableLayoutPanel77.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel77.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel77.Controls.Add(this.vdsButtonIdleNext, 1, 0);
			this.myTableLayoutPanel77.Controls.Add(this.vdsButtonIdleExit, 0, 0);
			this.myTableLayoutPanel77.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel77.Location = new System.Drawing.Point(8, 568);
			this.myTableLayoutPanel77.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel77.MyShowBorder = false;
			this.myTableLayoutPanel77.Name = "myTableLayoutPanel77";
			this.myTableLayoutPanel77.RoundCornerBottom = true;
			this.myTableLayoutPanel77.RoundCornerTop = true;
			this.myTableLayoutPanel77.RowCount = 1;
			this.myTableLayoutPanel77.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel77.Size = new System.Drawing.Size(681, 44);
			this.myTableLayoutPanel77.TabIndex = 0;
			// 
			// vdsButtonIdleNext
			// 
			this.vdsButtonIdleNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vdsButtonIdleNext.FlatAppearance.BorderSize = 0;
			this.vdsButtonIdleNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButtonIdleNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButtonIdleNext.ForeColor = System.Drawing.SystemColors.ControlText;
			this.vdsButtonIdleNext.ImageIndex = 0;
			this.vdsButtonIdleNext.ImageList = this.imageListButton;
			this.vdsButtonIdleNext.Location = new System.Drawing.Point(554, 6);
			this.vdsButtonIdleNext.Name = "vdsButtonIdleNext";
			this.vdsButtonIdleNext.Size = new System.Drawing.Size(124, 35);
			this.vdsButtonIdleNext.TabIndex = 3;
			this.vdsButtonIdleNext.Text = "下一步";
			this.vdsButtonIdleNext.UseVisualStyleBackColor = true;
			this.vdsButtonIdleNext.Click += new System.EventHandler(this.vdsButtonIdleNext_Click);
			// 
			// vdsButtonIdleExit
			// 
			this.vdsButtonIdleExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vdsButtonIdleExit.FlatAppearance.BorderSize = 0;
			this.vdsButtonIdleExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vdsButtonIdleExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vdsButtonIdleExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.vdsButtonIdleExit.ImageIndex = 0;
			this.vdsButtonIdleExit.ImageList = this.imageListButton;
			this.vdsButtonIdleExit.Location = new System.Drawing.Point(3, 6);
			this.vdsButtonIdleExit.Name = "vdsButtonIdleExit";
			this.vdsButtonIdleExit.Size = new System.Drawing.Size(124, 35);
			this.vdsButtonIdleExit.TabIndex = 2;
			this.vdsButtonIdleExit.Text = "退出";
			this.vdsButtonIdleExit.UseVisualStyleBackColor = true;
			this.vdsButtonIdleExit.Click += new System.EventHandler(this.vdsButtonIdleExit_Click);
			// 
			// myTabControl8
			// 
			this.myTabControl8.Controls.Add(this.tabPageIdle1);
			this.myTabControl8.Controls.Add(this.tabPageIdle3);
			this.myTabControl8.Controls.Add(this.tabPageIdle2);
			this.myTabControl8.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
			this.myTabControl8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTabControl8.ItemSize = new System.Drawing.Size(0, 20);
			this.myTabControl8.Location = new System.Drawing.Point(0, 0);
			this.myTabControl8.Margin = new System.Windows.Forms.Padding(0);
			this.myTabControl8.Name = "myTabControl8";
			this.myTabControl8.SelectedIndex = 0;
			this.myTabControl8.Size = new System.Drawing.Size(697, 560);
			this.myTabControl8.TabIndex = 1;
			// 
			// tabPageIdle1
			// 
			this.tabPageIdle1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageIdle1.Controls.Add(this.myTableLayoutPanel78);
			this.tabPageIdle1.Location = new System.Drawing.Point(0, 19);
			this.tabPageIdle1.Name = "tabPageIdle1";
			this.tabPageIdle1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIdle1.Size = new System.Drawing.Size(697, 541);
			this.tabPageIdle1.TabIndex = 0;
			this.tabPageIdle1.Text = "欢迎界面";
			// 
			// myTableLayoutPanel78
			// 
			this.myTableLayoutPanel78.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel78.ColumnCount = 1;
			this.myTableLayoutPanel78.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel78.Controls.Add(this.label50, 0, 0);
			this.myTableLayoutPanel78.Controls.Add(this.myTableLayoutPanel79, 0, 1);
			this.myTableLayoutPanel78.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel78.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel78.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel78.MyShowBorder = true;
			this.myTableLayoutPanel78.Name = "myTableLayoutPanel78";
			this.myTableLayoutPanel78.RoundCornerBottom = true;
			this.myTableLayoutPanel78.RoundCornerTop = true;
			this.myTableLayoutPanel78.RowCount = 2;
			this.myTableLayoutPanel78.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel78.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel78.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel78.TabIndex = 0;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label50.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label50.ForeColor = System.Drawing.SystemColors.Window;
			this.label50.Location = new System.Drawing.Point(1, 1);
			this.label50.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(689, 19);
			this.label50.TabIndex = 1;
			this.label50.Text = "发动机模块怠速偏置";
			// 
			// myTableLayoutPanel79
			// 
			this.myTableLayoutPanel79.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel79.ColumnCount = 1;
			this.myTableLayoutPanel79.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel79.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel79.Controls.Add(this.label55, 0, 0);
			this.myTableLayoutPanel79.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel79.Location = new System.Drawing.Point(1, 21);
			this.myTableLayoutPanel79.Margin = new System.Windows.Forms.Padding(1);
			this.myTableLayoutPanel79.MyShowBorder = false;
			this.myTableLayoutPanel79.Name = "myTableLayoutPanel79";
			this.myTableLayoutPanel79.RoundCornerBottom = true;
			this.myTableLayoutPanel79.RoundCornerTop = true;
			this.myTableLayoutPanel79.RowCount = 1;
			this.myTableLayoutPanel79.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel79.Size = new System.Drawing.Size(689, 513);
			this.myTableLayoutPanel79.TabIndex = 2;
			// 
			// label55
			// 
			this.label55.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label55.Location = new System.Drawing.Point(2, 2);
			this.label55.Margin = new System.Windows.Forms.Padding(2);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(685, 509);
			this.label55.TabIndex = 3;
			this.label55.Text = "该功能将完成发动机控制模块怠速偏置\r\n请打开点火开关至运行档（位置2），且发动机处于怠速状态\r\n\r\n\r\n";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageIdle3
			// 
			this.tabPageIdle3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageIdle3.Controls.Add(this.myTableLayoutPanel80);
			this.tabPageIdle3.Location = new System.Drawing.Point(0, 19);
			this.tabPageIdle3.Name = "tabPageIdle3";
			this.tabPageIdle3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIdle3.Size = new System.Drawing.Size(697, 541);
			this.tabPageIdle3.TabIndex = 1;
			this.tabPageIdle3.Text = "成功界面";
			// 
			// myTableLayoutPanel80
			// 
			this.myTableLayoutPanel80.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel80.ColumnCount = 1;
			this.myTableLayoutPanel80.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel80.Controls.Add(this.lblIdleMsg, 0, 1);
			this.myTableLayoutPanel80.Controls.Add(this.label58, 0, 0);
			this.myTableLayoutPanel80.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel80.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel80.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel80.MyShowBorder = true;
			this.myTableLayoutPanel80.Name = "myTableLayoutPanel80";
			this.myTableLayoutPanel80.RoundCornerBottom = true;
			this.myTableLayoutPanel80.RoundCornerTop = true;
			this.myTableLayoutPanel80.RowCount = 2;
			this.myTableLayoutPanel80.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel80.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel80.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel80.TabIndex = 0;
			// 
			// lblIdleMsg
			// 
			this.lblIdleMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIdleMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblIdleMsg.Location = new System.Drawing.Point(3, 23);
			this.lblIdleMsg.Margin = new System.Windows.Forms.Padding(3);
			this.lblIdleMsg.Name = "lblIdleMsg";
			this.lblIdleMsg.Size = new System.Drawing.Size(685, 509);
			this.lblIdleMsg.TabIndex = 3;
			this.lblIdleMsg.Text = "\r\n程序成功";
			this.lblIdleMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label58.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label58.ForeColor = System.Drawing.SystemColors.Window;
			this.label58.Location = new System.Drawing.Point(1, 1);
			this.label58.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(689, 19);
			this.label58.TabIndex = 2;
			this.label58.Text = "发动机模块怠速偏置";
			// 
			// tabPageIdle2
			// 
			this.tabPageIdle2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageIdle2.Controls.Add(this.myTableLayoutPanel81);
			this.tabPageIdle2.Location = new System.Drawing.Point(0, 19);
			this.tabPageIdle2.Name = "tabPageIdle2";
			this.tabPageIdle2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIdle2.Size = new System.Drawing.Size(697, 541);
			this.tabPageIdle2.TabIndex = 2;
			this.tabPageIdle2.Text = "错误界面";
			// 
			// myTableLayoutPanel81
			// 
			this.myTableLayoutPanel81.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel81.ColumnCount = 1;
			this.myTableLayoutPanel81.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel81.Controls.Add(this.myTableLayoutPanel82, 0, 1);
			this.myTableLayoutPanel81.Controls.Add(this.label61, 0, 0);
			this.myTableLayoutPanel81.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel81.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel81.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel81.MyShowBorder = true;
			this.myTableLayoutPanel81.Name = "myTableLayoutPanel81";
			this.myTableLayoutPanel81.RoundCornerBottom = true;
			this.myTableLayoutPanel81.RoundCornerTop = true;
			this.myTableLayoutPanel81.RowCount = 2;
			this.myTableLayoutPanel81.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.myTableLayoutPanel81.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel81.Size = new System.Drawing.Size(691, 535);
			this.myTableLayoutPanel81.TabIndex = 0;
			// 
			// myTableLayoutPanel82
			// 
			this.myTableLayoutPanel82.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel82.ColumnCount = 1;
			this.myTableLayoutPanel82.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel82.Controls.Add(this.label59, 0, 0);
			this.myTableLayoutPanel82.Controls.Add(this.myTableLayoutPanel83, 0, 1);
			this.myTableLayoutPanel82.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel82.Location = new System.Drawing.Point(1, 21);
			this.myTableLayoutPanel82.Margin = new System.Windows.Forms.Padding(1);
			this.myTableLayoutPanel82.MyShowBorder = false;
			this.myTableLayoutPanel82.Name = "myTableLayoutPanel82";
			this.myTableLayoutPanel82.RoundCornerBottom = true;
			this.myTableLayoutPanel82.RoundCornerTop = true;
			this.myTableLayoutPanel82.RowCount = 2;
			this.myTableLayoutPanel82.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.66667F));
			this.myTableLayoutPanel82.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73.33334F));
			this.myTableLayoutPanel82.Size = new System.Drawing.Size(689, 513);
			this.myTableLayoutPanel82.TabIndex = 4;
			// 
			// label59
			// 
			this.label59.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label59.Location = new System.Drawing.Point(3, 0);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(683, 136);
			this.label59.TabIndex = 5;
			this.label59.Text = "\r\n该功能可以设置发动机怠速偏置值\r\n请打开点火开关至运行档（位置2），且发动机处于怠速状态";
			this.label59.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// myTableLayoutPanel83
			// 
			this.myTableLayoutPanel83.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
			this.myTableLayoutPanel83.ColumnCount = 4;
			this.myTableLayoutPanel83.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.myTableLayoutPanel83.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.myTableLayoutPanel83.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.myTableLayoutPanel83.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
			this.myTableLayoutPanel83.Controls.Add(this.label60, 1, 0);
			this.myTableLayoutPanel83.Controls.Add(this.label62, 1, 1);
			this.myTableLayoutPanel83.Controls.Add(this.label63, 1, 2);
			this.myTableLayoutPanel83.Controls.Add(this.lblCurrentSetpoint, 2, 0);
			this.myTableLayoutPanel83.Controls.Add(this.lblCurrentOffset, 2, 1);
			this.myTableLayoutPanel83.Controls.Add(this.txtNewsetPoint, 2, 2);
			this.myTableLayoutPanel83.Controls.Add(this.label30, 3, 2);
			this.myTableLayoutPanel83.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel83.Location = new System.Drawing.Point(8, 144);
			this.myTableLayoutPanel83.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel83.MyShowBorder = false;
			this.myTableLayoutPanel83.Name = "myTableLayoutPanel83";
			this.myTableLayoutPanel83.RoundCornerBottom = true;
			this.myTableLayoutPanel83.RoundCornerTop = true;
			this.myTableLayoutPanel83.RowCount = 4;
			this.myTableLayoutPanel83.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel83.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel83.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.myTableLayoutPanel83.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel83.Size = new System.Drawing.Size(673, 361);
			this.myTableLayoutPanel83.TabIndex = 6;
			// 
			// label60
			// 
			this.label60.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label60.AutoSize = true;
			this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label60.Location = new System.Drawing.Point(149, 6);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(92, 17);
			this.label60.TabIndex = 2;
			this.label60.Text = "当前设置值：";
			// 
			// label62
			// 
			this.label62.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label62.AutoSize = true;
			this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label62.Location = new System.Drawing.Point(149, 36);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(92, 17);
			this.label62.TabIndex = 3;
			this.label62.Text = "当前偏置值：";
			// 
			// label63
			// 
			this.label63.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label63.AutoSize = true;
			this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label63.Location = new System.Drawing.Point(149, 66);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(134, 17);
			this.label63.TabIndex = 5;
			this.label63.Text = "请输入怠速偏置值：";
			// 
			// lblCurrentSetpoint
			// 
			this.lblCurrentSetpoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCurrentSetpoint.AutoSize = true;
			this.lblCurrentSetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCurrentSetpoint.Location = new System.Drawing.Point(349, 6);
			this.lblCurrentSetpoint.Name = "lblCurrentSetpoint";
			this.lblCurrentSetpoint.Size = new System.Drawing.Size(40, 17);
			this.lblCurrentSetpoint.TabIndex = 10;
			this.lblCurrentSetpoint.Text = "1000";
			// 
			// lblCurrentOffset
			// 
			this.lblCurrentOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCurrentOffset.AutoSize = true;
			this.lblCurrentOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCurrentOffset.Location = new System.Drawing.Point(349, 36);
			this.lblCurrentOffset.Name = "lblCurrentOffset";
			this.lblCurrentOffset.Size = new System.Drawing.Size(24, 17);
			this.lblCurrentOffset.TabIndex = 11;
			this.lblCurrentOffset.Text = "50";
			// 
			// txtNewsetPoint
			// 
			this.txtNewsetPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtNewsetPoint.Location = new System.Drawing.Point(349, 63);
			this.txtNewsetPoint.Name = "txtNewsetPoint";
			this.txtNewsetPoint.Size = new System.Drawing.Size(162, 23);
			this.txtNewsetPoint.TabIndex = 12;
			// 
			// label30
			// 
			this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label30.Location = new System.Drawing.Point(529, 66);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(106, 17);
			this.label30.TabIndex = 14;
			this.label30.Text = "【600，2500】";
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
			this.label61.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label61.ForeColor = System.Drawing.SystemColors.Window;
			this.label61.Location = new System.Drawing.Point(1, 1);
			this.label61.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(689, 19);
			this.label61.TabIndex = 3;
			this.label61.Text = "发动机模块怠速偏置";
			// 
			// tabPageTCU_ZP11
			// 
			this.tabPageTCU_ZP11.Controls.Add(this.myTableLayoutPanel84);
			this.tabPageTCU_ZP11.Location = new System.Drawing.Point(0, 19);
			this.tabPageTCU_ZP11.Name = "tabPageTCU_ZP11";
			this.tabPageTCU_ZP11.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTCU_ZP11.Size = new System.Drawing.Size(703, 626);
			this.tabPageTCU_ZP11.TabIndex = 8;
			this.tabPageTCU_ZP11.Text = "TCU重置学习值ZP11";
			this.tabPageTCU_ZP11.UseVisualStyleBackColor = true;
			// 
			// myTableLayoutPanel84
			// 
			this.myTableLayoutPanel84.BackColor = System.Drawing.SystemColors.Control;
			this.myTableLayoutPanel84.ColumnCount = 1;
			this.myTableLayoutPanel84.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel84.Controls.Add(this.myTableLayoutPanel85, 0, 1);
			this.myTableLayoutPanel84.Controls.Add(this.myTabControl9, 0, 0);
			this.myTableLayoutPanel84.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTableLayoutPanel84.Location = new System.Drawing.Point(3, 3);
			this.myTableLayoutPanel84.Margin = new System.Windows.Forms.Padding(8);
			this.myTableLayoutPanel84.MyShowBorder = false;
			this.myTableLayoutPanel84.Name = "myTableLayoutPanel84";
			this.myTableLayoutPanel84.RoundCornerBottom = false;
			this.myTableLayoutPanel84.RoundCornerTop = false;
			this.myTableLayoutPanel84.RowCount = 2;
			this.myTableLayoutPanel84.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.myTableLayoutPanel84.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.myTableLayoutPanel84.Size = new System.Drawing.Size(697, 620);
			this.myTableLayoutPanel84.TabIndex = 1;
			// 
			// myTableLayoutPanel85
			// 
			this.myTableLayoutPanel85.BackColor = System.Drawing.SystemColors.Control;
		}
	}
}
