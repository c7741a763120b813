namespace VDS.Pages_Shortcut
{
    using GALBERA.VDS.Models;
    using GALBERA.VDS.Models.AngleCalState;
    using System;
    using System.Drawing;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Timers;
    using System.Windows.Forms;
    using VDS.Common;
    using VDS.Common.Forms;
    using VDS.Common.Properties;
    using VDS.Common.Tools;
    using VDS.Common.Tools.UDS;

    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Final layout step: adds the tab control, hooks VisibleChanged, then resumes each
        /// container's layout without an immediate relayout.
        /// </summary>
        private void InitializeComponentPart21()
        {
            myTableLayoutPanel256.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            myTableLayoutPanel256.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            myTableLayoutPanel256.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            myTableLayoutPanel256.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            myTableLayoutPanel256.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            myTableLayoutPanel256.Size = new System.Drawing.Size(697, 25);
            myTableLayoutPanel256.TabIndex = 1;
            this.label102.AutoSize = true;
            this.label102.Font = new System.Drawing.Font("Microsoft Sans Serif",
                                                         12F,
                                                         System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(134)));
            this.label102.ForeColor = System.Drawing.Color.White;
            this.label102.Location = new System.Drawing.Point(3, 1);
            this.label102.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(201, 20);
            this.label102.TabIndex = 2;
            this.label102.Text = "自动变速器模块重置学习值";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                    40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                    60F));
            this.tableLayoutPanel2.Controls.Add(this.radioButton5, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioButton6, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.radioButton7, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.radioButton8, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.radioButton9, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label104, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 35);
            this.tableLayoutPanel2.Margin = new Padding(10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                              40F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                              30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                              30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                              30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                              0F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                              30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                              60F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(677, 491);
            this.tableLayoutPanel2.TabIndex = 9;
            this.radioButton5.Anchor
                = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                   | AnchorStyles.Left)));
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(273, 151);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(83, 24);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "离合器排气";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton6.Anchor
                = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                   | AnchorStyles.Left)));
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(273, 241);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(125, 1);
            this.radioButton6.TabIndex = 6;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "读取新离合器参数 ";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton7.Anchor
                = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                   | AnchorStyles.Left)));
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(273, 241);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(101, 24);
            this.radioButton7.TabIndex = 7;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "擦除TCM中数据";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton8.Anchor
                = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                   | AnchorStyles.Left)));
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(273, 211);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(221, 24);
            this.radioButton8.TabIndex = 5;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "变速箱自学习(离合器啮合点和挡位) ";
            this.radioButton8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton9.Anchor
                = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                   | AnchorStyles.Left)));
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(273, 181);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(83, 24);
            this.radioButton9.TabIndex = 4;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "蓄能器泄压";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.label104.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label104.Location = new System.Drawing.Point(273, 0);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(401, 148);
            this.label104.TabIndex = 2;
            this.label104.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                     100F));
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute,
                                                                     20F));
            this.tableLayoutPanel12.Controls.Add(this.myTableLayoutPanel275, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.myTableLayoutPanel276, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                               100F));
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                               64F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(697, 600);
            this.tableLayoutPanel12.TabIndex = 1;
            this.myTableLayoutPanel275.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel275.ColumnCount = 2;
            this.myTableLayoutPanel275.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                        50F));
            this.myTableLayoutPanel275.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                        50F));
            this.myTableLayoutPanel275.Controls.Add(this.vdsButton17, 0, 0);
            this.myTableLayoutPanel275.Controls.Add(this.vdsButton18, 1, 0);
            this.myTableLayoutPanel275.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel275.Location = new System.Drawing.Point(8, 544);
            this.myTableLayoutPanel275.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel275.MyShowBorder = false;
            this.myTableLayoutPanel275.Name = "myTableLayoutPanel275";
            this.myTableLayoutPanel275.RoundCornerBottom = true;
            this.myTableLayoutPanel275.RoundCornerTop = true;
            this.myTableLayoutPanel275.RowCount = 1;
            this.myTableLayoutPanel275.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                                  50F));
            this.myTableLayoutPanel275.Size = new System.Drawing.Size(681, 48);
            this.myTableLayoutPanel275.TabIndex = 11;
            this.vdsButton17.Anchor = AnchorStyles.Left;
            this.vdsButton17.FlatAppearance.BorderSize = 0;
            this.vdsButton17.FlatStyle = FlatStyle.Flat;
            this.vdsButton17.Font = new Font("Microsoft Sans Serif",
                                             12F,
                                             System.Drawing.FontStyle.Regular,
                                             System.Drawing.GraphicsUnit.Point,
                                             ((byte)(134)));
            this.vdsButton17.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton17.ImageIndex = 0;
            this.vdsButton17.ImageList = this.imageListButton;
            this.vdsButton17.Location = new System.Drawing.Point(3, 6);
            this.vdsButton17.Name = "vdsButton17";
            this.vdsButton17.Size = new System.Drawing.Size(124, 35);
            this.vdsButton17.TabIndex = 2;
            this.vdsButton17.Text = "退出";
            this.vdsButton17.UseVisualStyleBackColor = true;
            this.vdsButton18.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.vdsButton18.FlatAppearance.BorderSize = 0;
            this.vdsButton18.FlatStyle = FlatStyle.Flat;
            this.vdsButton18.Font = new Font("Microsoft Sans Serif",
                                             12F,
                                             System.Drawing.FontStyle.Regular,
                                             System.Drawing.GraphicsUnit.Point,
                                             ((byte)(134)));
            this.vdsButton18.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton18.ImageIndex = 0;
            this.vdsButton18.ImageList = this.imageListButton;
            this.vdsButton18.Location = new System.Drawing.Point(554, 10);
            this.vdsButton18.Name = "vdsButton18";
            this.vdsButton18.Size = new System.Drawing.Size(124, 35);
            this.vdsButton18.TabIndex = 1;
            this.vdsButton18.Text = "确定";
            this.vdsButton18.UseVisualStyleBackColor = true;
            this.myTableLayoutPanel276.BackColor = System.Drawing.Color.FromArgb(((int
                                                                                       )(((byte
                                                                                           )(240)))),
                                                                                 ((int
                                                                                       )(((byte
                                                                                           )(240)))),
                                                                                 ((int
                                                                                       )(((byte
                                                                                           )(212)))));
            this.myTableLayoutPanel276.ColumnCount = 1;
            this.myTableLayoutPanel276.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                        100F));
            this.myTableLayoutPanel276.Controls.Add(this.myTableLayoutPanel277, 0, 0);
            this.myTableLayoutPanel276.Controls.Add(this.tableLayoutPanel13, 0, 1);
            this.myTableLayoutPanel276.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel276.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel276.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel276.MyShowBorder = true;
            this.myTableLayoutPanel276.Name = "myTableLayoutPanel276";
            this.myTableLayoutPanel276.RoundCornerBottom = true;
            this.myTableLayoutPanel276.RoundCornerTop = true;
            this.myTableLayoutPanel276.RowCount = 2;
            this.myTableLayoutPanel276.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel276.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                                  100F));
            this.myTableLayoutPanel276.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  20F));
            this.myTableLayoutPanel276.Size = new System.Drawing.Size(697, 536);
            this.myTableLayoutPanel276.TabIndex = 10;
            this.myTableLayoutPanel277.BackColor = System.Drawing.Color.FromArgb(((int
                                                                                      )(((byte
                                                                                          )(203)))),
                                                                                 ((int
                                                                                      )(((byte
                                                                                          )(189)))),
                                                                                 ((int
                                                                                      )(((byte
                                                                                          )(128)))));
            this.myTableLayoutPanel277.ColumnCount = 1;
            this.myTableLayoutPanel277.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                        100F));
            this.myTableLayoutPanel277.Controls.Add(this.label103, 0, 0);
            this.myTableLayoutPanel277.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel277.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel277.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel277.MyShowBorder = false;
            this.myTableLayoutPanel277.Name = "myTableLayoutPanel277";
            this.myTableLayoutPanel277.RoundCornerBottom = false;
            this.myTableLayoutPanel277.RoundCornerTop = true;
            this.myTableLayoutPanel277.RowCount = 1;
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                                  100F));
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel277.RowStyles.Add(new RowStyle(SizeType.Absolute,
                                                                  25F));
            this.myTableLayoutPanel277.Size = new System.Drawing.Size(697, 25);
            this.myTableLayoutPanel277.TabIndex = 1;
            this.label103.AutoSize = true;
            this.label103.Font = new System.Drawing.Font("Microsoft Sans Serif",
                                                         12F,
                                                         System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(134)));
            this.label103.ForeColor = System.Drawing.Color.White;
            this.label103.Location = new System.Drawing.Point(3, 1);
            this.label103.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(201, 20);
            this.label103.TabIndex = 2;
            this.label103.Text = "自动变速器模块重置学习值";
            this.label103.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tableLayoutPanel13.ColumnCount = 3;
            this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                     40F));
            this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                     40F));
            this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,
                                                                     20F));
            this.tableLayoutPanel13.Controls.Add(this.label105, 1, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent,
                                                               100F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(691, 505);
            this.tableLayoutPanel13.TabIndex = 9;
            this.label105.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label105.Font = new System.Drawing.Font("微软雅黑",
                                                         10.5F,
                                                         System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(134)));
            this.label105.Location = new System.Drawing.Point(279, 5);
            this.label105.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(270, 495);
            this.label105.TabIndex = 3;
            this.label105.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // StudyAdjust
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,
                                                                12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTabControl1);
            this.Name = "StudyAdjust";
            this.Size = new System.Drawing.Size(703, 645);
            this.VisibleChanged += new System.EventHandler(this.StudyAdjust_VisibleChanged);
            this.tabPage10.ResumeLayout(false);
            this.myTableLayoutPanel214.ResumeLayout(false);
            this.myTableLayoutPanel215.ResumeLayout(false);
            this.myTableLayoutPanel215.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.myTableLayoutPanel216.ResumeLayout(false);
            this.myTableLayoutPanel217.ResumeLayout(false);
            this.myTableLayoutPanel217.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.myTableLayoutPanel218.ResumeLayout(false);
            this.myTableLayoutPanel219.ResumeLayout(false);
            this.myTableLayoutPanel219.PerformLayout();
            this.myTabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel3.ResumeLayout(false);
            this.myTableLayoutPanel3.PerformLayout();
            this.myTableLayoutPanel2.ResumeLayout(false);
            this.tabPageEmsStudy.ResumeLayout(false);
            this.myTableLayoutPanel4.ResumeLayout(false);
            this.myTableLayoutPanel5.ResumeLayout(false);
            this.myTabControl2.ResumeLayout(false);
            this.tabPageEMS1.ResumeLayout(false);
            this.myTableLayoutPanel6.ResumeLayout(false);
            this.myTableLayoutPanel6.PerformLayout();
            this.myTableLayoutPanel51.ResumeLayout(false);
            this.tabPageEms2.ResumeLayout(false);
            this.myTableLayoutPanel7.ResumeLayout(false);
            this.myTableLayoutPanel7.PerformLayout();
            this.tabPageEMS3.ResumeLayout(false);
            this.myTableLayoutPanel8.ResumeLayout(false);
            this.myTableLayoutPanel8.PerformLayout();
            this.myTableLayoutPanel44.ResumeLayout(false);
            this.myTableLayoutPanel44.PerformLayout();
            this.tabPageStudyTCU.ResumeLayout(false);
            this.myTableLayoutPanel9.ResumeLayout(false);
            this.myTableLayoutPanel10.ResumeLayout(false);
            this.myTabControlTCU.ResumeLayout(false);
            this.tabPageTCU1.ResumeLayout(false);
            this.myTableLayoutPanel11.ResumeLayout(false);
            this.myTableLayoutPanel11.PerformLayout();
            this.myTableLayoutPanel52.ResumeLayout(false);
            this.tabPageTCU2.ResumeLayout(false);
            this.myTableLayoutPanel12.ResumeLayout(false);
            this.myTableLayoutPanel12.PerformLayout();
            this.tabPageTCU3.ResumeLayout(false);
            this.myTableLayoutPanel13.ResumeLayout(false);
            this.myTableLayoutPanel13.PerformLayout();
            this.myTableLayoutPanel45.ResumeLayout(false);
            this.myTableLayoutPanel45.PerformLayout();
            this.tabPageMileage.ResumeLayout(false);
            this.myTableLayoutPanel14.ResumeLayout(false);
            this.myTabControl3.ResumeLayout(false);
            this.tabPageMileage1.ResumeLayout(false);
            this.myTableLayoutPanel16.ResumeLayout(false);
            this.myTableLayoutPanel16.PerformLayout();
            this.myTableLayoutPanel20.ResumeLayout(false);
            this.myTableLayoutPanel20.PerformLayout();
            this.myTableLayoutPanel21.ResumeLayout(false);
            this.myTableLayoutPanel21.PerformLayout();
            this.tabPageMileage2.ResumeLayout(false);
            this.myTableLayoutPanel18.ResumeLayout(false);
            this.myTableLayoutPanel18.PerformLayout();
            this.myTableLayoutPanel50.ResumeLayout(false);
            this.myTableLayoutPanel50.PerformLayout();
            this.tabPageMileage3.ResumeLayout(false);
            this.myTableLayoutPanel19.ResumeLayout(false);
            this.myTableLayoutPanel19.PerformLayout();
            this.myTableLayoutPanel46.ResumeLayout(false);
            this.myTableLayoutPanel46.PerformLayout();
            this.myTableLayoutPanel17.ResumeLayout(false);
            this.tabPageResetHCU.ResumeLayout(false);
            this.myTableLayoutPanel22.ResumeLayout(false);
            this.myTableLayoutPanel28.ResumeLayout(false);
            this.myTabControl4.ResumeLayout(false);
            this.tabPageHCU1.ResumeLayout(false);
            this.myTableLayoutPanel23.ResumeLayout(false);
            this.myTableLayoutPanel23.PerformLayout();
            this.myTableLayoutPanel24.ResumeLayout(false);
            this.myTableLayoutPanel24.PerformLayout();
            this.tabPageHCU2.ResumeLayout(false);
            this.myTableLayoutPanel26.ResumeLayout(false);
            this.myTableLayoutPanel26.PerformLayout();
            this.myTableLayoutPanel53.ResumeLayout(false);
            this.tabPageHCU3.ResumeLayout(false);
            this.myTableLayoutPanel27.ResumeLayout(false);
            this.myTableLayoutPanel27.PerformLayout();
            this.tabPageHCU4.ResumeLayout(false);
            this.myTableLayoutPanel25.ResumeLayout(false);
            this.myTableLayoutPanel25.PerformLayout();
            this.myTableLayoutPanel47.ResumeLayout(false);
            this.myTableLayoutPanel47.PerformLayout();
            this.tabPageHCU5.ResumeLayout(false);
            this.myTableLayoutPanel29.ResumeLayout(false);
            this.myTableLayoutPanel29.PerformLayout();
            this.myTableLayoutPanel54.ResumeLayout(false);
            this.tabPageHCU6.ResumeLayout(false);
            this.myTableLayoutPanel30.ResumeLayout(false);
            this.myTableLayoutPanel30.PerformLayout();
            this.tabPageHCU7.ResumeLayout(false);
            this.myTableLayoutPanel31.ResumeLayout(false);
            this.myTableLayoutPanel31.PerformLayout();
            this.myTableLayoutPanel48.ResumeLayout(false);
            this.myTableLayoutPanel48.PerformLayout();
            this.tabPageStudyABS.ResumeLayout(false);
            this.myTableLayoutPanel32.ResumeLayout(false);
            this.myTableLayoutPanel38.ResumeLayout(false);
            this.myTabControl5.ResumeLayout(false);
            this.tabPageWelcome.ResumeLayout(false);
            this.myTableLayoutPanel33.ResumeLayout(false);
            this.myTableLayoutPanel33.PerformLayout();
            this.myTableLayoutPanel34.ResumeLayout(false);
            this.myTableLayoutPanel34.PerformLayout();
            this.myTableLayoutPanel56.ResumeLayout(false);
            this.myTableLayoutPanel56.PerformLayout();
            this.tabPageABS1.ResumeLayout(false);
            this.myTableLayoutPanel36.ResumeLayout(false);
            this.myTableLayoutPanel36.PerformLayout();
            this.tabPageABS2.ResumeLayout(false);
            this.myTableLayoutPanel37.ResumeLayout(false);
            this.myTableLayoutPanel37.PerformLayout();
            this.tabPageABS3.ResumeLayout(false);
            this.myTableLayoutPanel35.ResumeLayout(false);
            this.myTableLayoutPanel35.PerformLayout();
            this.tabPageABS4.ResumeLayout(false);
            this.myTableLayoutPanel40.ResumeLayout(false);
            this.myTableLayoutPanel40.PerformLayout();
            this.tabPageABS5.ResumeLayout(false);
            this.myTableLayoutPanel41.ResumeLayout(false);
            this.myTableLayoutPanel41.PerformLayout();
            this.tabPageABS6.ResumeLayout(false);
            this.myTableLayoutPanel42.ResumeLayout(false);
            this.myTableLayoutPanel42.PerformLayout();
            this.myTableLayoutPanel49.ResumeLayout(false);
            this.myTableLayoutPanel49.PerformLayout();
            this.tabPageABSSensor.ResumeLayout(false);
            this.myTableLayoutPanel57.ResumeLayout(false);
            this.myTableLayoutPanel57.PerformLayout();
            this.myTableLayoutPanel58.ResumeLayout(false);
            this.myTableLayoutPanel58.PerformLayout();
            this.myTableLayoutPanel59.ResumeLayout(false);
            this.myTableLayoutPanel59.PerformLayout();
            this.tabPageEMSBP12.ResumeLayout(false);
            this.myTableLayoutPanel68.ResumeLayout(false);
            this.myTableLayoutPanel69.ResumeLayout(false);
            this.myTabControl7.ResumeLayout(false);
            this.tabPageEMSBP12_1.ResumeLayout(false);
            this.myTableLayoutPanel70.ResumeLayout(false);
            this.myTableLayoutPanel70.PerformLayout();
            this.myTableLayoutPanel71.ResumeLayout(false);
            this.myTableLayoutPanel72.ResumeLayout(false);
            this.myTableLayoutPanel72.PerformLayout();
            this.tabPageEMSBP12_2.ResumeLayout(false);
            this.myTableLayoutPanel73.ResumeLayout(false);
            this.myTableLayoutPanel73.PerformLayout();
            this.tabPageEMSBP12_3.ResumeLayout(false);
            this.myTableLayoutPanel74.ResumeLayout(false);
            this.myTableLayoutPanel74.PerformLayout();
            this.myTableLayoutPanel75.ResumeLayout(false);
            this.myTableLayoutPanel75.PerformLayout();
            this.tabPageIdle.ResumeLayout(false);
            this.myTableLayoutPanel76.ResumeLayout(false);
            this.myTableLayoutPanel77.ResumeLayout(false);
            this.myTabControl8.ResumeLayout(false);
            this.tabPageIdle1.ResumeLayout(false);
            this.myTableLayoutPanel78.ResumeLayout(false);
            this.myTableLayoutPanel78.PerformLayout();
            this.myTableLayoutPanel79.ResumeLayout(false);
            this.tabPageIdle3.ResumeLayout(false);
            this.myTableLayoutPanel80.ResumeLayout(false);
            this.myTableLayoutPanel80.PerformLayout();
            this.tabPageIdle2.ResumeLayout(false);
            this.myTableLayoutPanel81.ResumeLayout(false);
            this.myTableLayoutPanel81.PerformLayout();
            this.myTableLayoutPanel82.ResumeLayout(false);
            this.myTableLayoutPanel83.ResumeLayout(false);
            this.myTableLayoutPanel83.PerformLayout();
            this.tabPageTCU_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel84.ResumeLayout(false);
            this.myTableLayoutPanel85.ResumeLayout(false);
            this.myTabControl9.ResumeLayout(false);
            this.tabPageTCU1_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel86.ResumeLayout(false);
            this.myTableLayoutPanel86.PerformLayout();
            this.myTableLayoutPanel87.ResumeLayout(false);
            this.myTableLayoutPanel91.ResumeLayout(false);
            this.myTableLayoutPanel91.PerformLayout();
            this.tabPageTCU2_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel88.ResumeLayout(false);
            this.myTableLayoutPanel88.PerformLayout();
            this.myTableLayoutPanel92.ResumeLayout(false);
            this.tabPageTCU3_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel89.ResumeLayout(false);
            this.myTableLayoutPanel89.PerformLayout();
            this.myTableLayoutPanel90.ResumeLayout(false);
            this.myTableLayoutPanel90.PerformLayout();
            this.tabPageTCU4_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel93.ResumeLayout(false);
            this.myTableLayoutPanel93.PerformLayout();
            this.myTableLayoutPanel94.ResumeLayout(false);
            this.myTableLayoutPanel94.PerformLayout();
            this.tabPageTCU5_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel95.ResumeLayout(false);
            this.myTableLayoutPanel95.PerformLayout();
            this.myTableLayoutPanel96.ResumeLayout(false);
            this.myTableLayoutPanel96.PerformLayout();
            this.tabPageTCU6_ZP11.ResumeLayout(false);
            this.myTableLayoutPanel158.ResumeLayout(false);
            this.myTableLayoutPanel159.ResumeLayout(false);
            this.myTableLayoutPanel159.PerformLayout();
            this.tabPageBrakeLiningReplacement.ResumeLayout(false);
            this.myTableLayoutPanel200.ResumeLayout(false);
            this.myTableLayoutPanel201.ResumeLayout(false);
            this.myTCBrakeLiningReplacement.ResumeLayout(false);
            this.tabPageBrakeLiningReplacementSelect.ResumeLayout(false);
            this.myTableLayoutPanel221.ResumeLayout(false);
            this.myTableLayoutPanel222.ResumeLayout(false);
            this.myTableLayoutPanel222.PerformLayout();
            this.myTableLayoutPanel223.ResumeLayout(false);
            this.myTableLayoutPanel223.PerformLayout();
            this.tabPageBrakeLiningReplacementStart.ResumeLayout(false);
            this.myTableLayoutPanel194.ResumeLayout(false);
            this.myTableLayoutPanel195.ResumeLayout(false);
            this.myTableLayoutPanel195.PerformLayout();
            this.tabPageBrakeLiningReplacementSuccess.ResumeLayout(false);
            this.myTableLayoutPanel196.ResumeLayout(false);
            this.myTableLayoutPanel197.ResumeLayout(false);
            this.myTableLayoutPanel197.PerformLayout();
            this.tabPageBrakeLiningReplacementFailure.ResumeLayout(false);
            this.myTableLayoutPanel198.ResumeLayout(false);
            this.myTableLayoutPanel199.ResumeLayout(false);
            this.myTableLayoutPanel199.PerformLayout();
            this.tabPageAccelerationSensorCalibration.ResumeLayout(false);
            this.myTableLayoutPanel102.ResumeLayout(false);
            this.myTableLayoutPanel103.ResumeLayout(false);
            this.myTCAccelerationSensorCalibration.ResumeLayout(false);
            this.tabPageAccelerationSensorCalibrationStart.ResumeLayout(false);
            this.myTableLayoutPanel55.ResumeLayout(false);
            this.myTableLayoutPanel97.ResumeLayout(false);
            this.myTableLayoutPanel97.PerformLayout();
            this.tabPageAccelerationSensorCalibrationSuccess.ResumeLayout(false);
            this.myTableLayoutPanel98.ResumeLayout(false);
            this.myTableLayoutPanel99.ResumeLayout(false);
            this.myTableLayoutPanel99.PerformLayout();
            this.tabPageAccelerationSensorCalibrationFailure.ResumeLayout(false);
            this.myTableLayoutPanel100.ResumeLayout(false);
            this.myTableLayoutPanel101.ResumeLayout(false);
            this.myTableLayoutPanel101.PerformLayout();
            this.tabPageAXSensorCalibration.ResumeLayout(false);
            this.myTableLayoutPanel110.ResumeLayout(false);
            this.myTableLayoutPanel111.ResumeLayout(false);
            this.myTCAXSensorCalibration.ResumeLayout(false);
            this.tabPageAXSensorCalibrationStart.ResumeLayout(false);
            this.myTableLayoutPanel104.ResumeLayout(false);
            this.myTableLayoutPanel105.ResumeLayout(false);
            this.myTableLayoutPanel105.PerformLayout();
            this.tabPageAXSensorCalibrationSuccess.ResumeLayout(false);
            this.myTableLayoutPanel106.ResumeLayout(false);
            this.myTableLayoutPanel107.ResumeLayout(false);
            this.myTableLayoutPanel107.PerformLayout();
            this.tabPageAXSensorCalibrationFailure.ResumeLayout(false);
            this.myTableLayoutPanel108.ResumeLayout(false);
            this.myTableLayoutPanel109.ResumeLayout(false);
            this.myTableLayoutPanel109.PerformLayout();
            this.tabPagePressureMonitoringReset.ResumeLayout(false);
            this.myTableLayoutPanel118.ResumeLayout(false);
            this.myTableLayoutPanel119.ResumeLayout(false);
            this.myTCPressureMonitoringReset.ResumeLayout(false);
            this.tabPagePressureMonitoringResetStart.ResumeLayout(false);
            this.myTableLayoutPanel112.ResumeLayout(false);
            this.myTableLayoutPanel113.ResumeLayout(false);
            this.myTableLayoutPanel113.PerformLayout();
            this.tabPagePressureMonitoringResetSuccess.ResumeLayout(false);
            this.myTableLayoutPanel114.ResumeLayout(false);
            this.myTableLayoutPanel115.ResumeLayout(false);
            this.myTableLayoutPanel115.PerformLayout();
            this.tabPagePressureMonitoringResetFailure.ResumeLayout(false);
            this.myTableLayoutPanel116.ResumeLayout(false);
            this.myTableLayoutPanel117.ResumeLayout(false);
            this.myTableLayoutPanel117.PerformLayout();
            this.tabPageResetTCULearning.ResumeLayout(false);
            this.myTableLayoutPanel126.ResumeLayout(false);
            this.myTableLayoutPanel127.ResumeLayout(false);
            this.myTCResetTCULearning.ResumeLayout(false);
            this.tabPageResetTCULearningStart.ResumeLayout(false);
            this.myTableLayoutPanel120.ResumeLayout(false);
            this.myTableLayoutPanel121.ResumeLayout(false);
            this.myTableLayoutPanel121.PerformLayout();
            this.tabPageResetTCULearningSuccess.ResumeLayout(false);
            this.myTableLayoutPanel122.ResumeLayout(false);
            this.myTableLayoutPanel123.ResumeLayout(false);
            this.myTableLayoutPanel123.PerformLayout();
            this.tabPageResetTCULearningFailure.ResumeLayout(false);
            this.myTableLayoutPanel124.ResumeLayout(false);
            this.myTableLayoutPanel125.ResumeLayout(false);
            this.myTableLayoutPanel125.PerformLayout();
            this.tabPagebtnBatteryID.ResumeLayout(false);
            this.myTableLayoutPanel134.ResumeLayout(false);
            this.myTableLayoutPanel135.ResumeLayout(false);
            this.myTCBatteryID.ResumeLayout(false);
            this.tabPageBatteryIDStart.ResumeLayout(false);
            this.myTableLayoutPanel128.ResumeLayout(false);
            this.myTableLayoutPanel129.ResumeLayout(false);
            this.myTableLayoutPanel129.PerformLayout();
            this.tabPageBatteryIDSuccess.ResumeLayout(false);
            this.myTableLayoutPanel130.ResumeLayout(false);
            this.myTableLayoutPanel131.ResumeLayout(false);
            this.myTableLayoutPanel131.PerformLayout();
            this.tabPageBatteryIDFailure.ResumeLayout(false);
            this.myTableLayoutPanel132.ResumeLayout(false);
            this.myTableLayoutPanel133.ResumeLayout(false);
            this.myTableLayoutPanel133.PerformLayout();
            this.tabPageEMSResetLearning.ResumeLayout(false);
            this.myTableLayoutPanel176.ResumeLayout(false);
            this.myTCEMSResetLearning.ResumeLayout(false);
            this.tabPageEMSResetLearningStart.ResumeLayout(false);
            this.myTableLayoutPanel170.ResumeLayout(false);
            this.myTableLayoutPanel171.ResumeLayout(false);
            this.myTableLayoutPanel171.PerformLayout();
            this.tabPageEMSResetLearningSuccess.ResumeLayout(false);
            this.myTableLayoutPanel172.ResumeLayout(false);
            this.myTableLayoutPanel173.ResumeLayout(false);
            this.myTableLayoutPanel173.PerformLayout();
            this.tabPageEMSResetLearningFailure.ResumeLayout(false);
            this.myTableLayoutPanel174.ResumeLayout(false);
            this.myTableLayoutPanel175.ResumeLayout(false);
            this.myTableLayoutPanel175.PerformLayout();
            this.myTableLayoutPanel177.ResumeLayout(false);
            this.tabPageTboxSwitchBattery.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.myTableLayoutPanel150.ResumeLayout(false);
            this.tabControlTbox.ResumeLayout(false);
            this.tabPageTboxStart.ResumeLayout(false);
            this.myTableLayoutPanel151.ResumeLayout(false);
            this.myTableLayoutPanel152.ResumeLayout(false);
            this.myTableLayoutPanel152.PerformLayout();
            this.tabPageSuccess.ResumeLayout(false);
            this.myTableLayoutPanel153.ResumeLayout(false);
            this.myTableLayoutPanel154.ResumeLayout(false);
            this.myTableLayoutPanel154.PerformLayout();
            this.tabPageFailure.ResumeLayout(false);
            this.myTableLayoutPanel155.ResumeLayout(false);
            this.myTableLayoutPanel156.ResumeLayout(false);
            this.myTableLayoutPanel156.PerformLayout();
            this.tabPageAngleCalibrationRoutine.ResumeLayout(false);
            this.myTableLayoutPanel160.ResumeLayout(false);
            this.myTableLayoutPanel161.ResumeLayout(false);
            this.myTCCutEPSAngle.ResumeLayout(false);
            this.tabPageCutEPSAngleStart.ResumeLayout(false);
            this.myTableLayoutPanel162.ResumeLayout(false);
            this.myTableLayoutPanel163.ResumeLayout(false);
            this.myTableLayoutPanel163.PerformLayout();
            this.tabPageCutEPSAngleSuccess.ResumeLayout(false);
            this.myTableLayoutPanel164.ResumeLayout(false);
            this.myTableLayoutPanel165.ResumeLayout(false);
            this.myTableLayoutPanel165.PerformLayout();
            this.tabPageCutEPSAngleFailure.ResumeLayout(false);
            this.myTableLayoutPanel166.ResumeLayout(false);
            this.myTableLayoutPanel220.ResumeLayout(false);
            this.myTableLayoutPanel220.PerformLayout();
            this.tabPageSenorCalibrationRoutine.ResumeLayout(false);
            this.myTableLayoutPanel167.ResumeLayout(false);
            this.myTableLayoutPanel168.ResumeLayout(false);
            this.myCutEPBForce.ResumeLayout(false);
            this.tabPageCutEPBForceStart.ResumeLayout(false);
            this.myTableLayoutPanel169.ResumeLayout(false);
            this.myTableLayoutPanel178.ResumeLayout(false);
            this.myTableLayoutPanel178.PerformLayout();
            this.tabPageCutEPBForceSuccess.ResumeLayout(false);
            this.myTableLayoutPanel179.ResumeLayout(false);
            this.tablePageCutEPBForceSuccess.ResumeLayout(false);
            this.tablePageCutEPBForceSuccess.PerformLayout();
            this.tabPageCutEPBForceFailure.ResumeLayout(false);
            this.myTableLayoutPanel181.ResumeLayout(false);
            this.myTableLayoutPanel182.ResumeLayout(false);
            this.myTableLayoutPanel182.PerformLayout();
            this.tabPageEPSAngleCalibration.ResumeLayout(false);
            this.myTableLayoutPanel180.ResumeLayout(false);
            this.myTableLayoutPanel183.ResumeLayout(false);
            this.myTCAngleCalibration.ResumeLayout(false);
            this.tpAngleCaliStart.ResumeLayout(false);
            this.myTableLayoutPanel184.ResumeLayout(false);
            this.myTableLayoutPanel185.ResumeLayout(false);
            this.myTableLayoutPanel185.PerformLayout();
            this.tpAngleCaliSuccess.ResumeLayout(false);
            this.myTableLayoutPanel186.ResumeLayout(false);
            this.myTableLayoutPanel187.ResumeLayout(false);
            this.myTableLayoutPanel187.PerformLayout();
            this.tpAngleCaliFail.ResumeLayout(false);
            this.myTableLayoutPanel188.ResumeLayout(false);
            this.myTableLayoutPanel189.ResumeLayout(false);
            this.myTableLayoutPanel189.PerformLayout();
            this.tabPageAPPZeroLearn.ResumeLayout(false);
            this.myTableLayoutPanel190.ResumeLayout(false);
            this.myTableLayoutPanel191.ResumeLayout(false);
            this.myTCAPPZeroLearn.ResumeLayout(false);
            this.tabPageAPPZeroLearnStart.ResumeLayout(false);
            this.myTableLayoutPanel192.ResumeLayout(false);
            this.myTableLayoutPanel193.ResumeLayout(false);
            this.myTableLayoutPanel193.PerformLayout();
            this.tabPageAPPZeroLearnSuccess.ResumeLayout(false);
            this.myTableLayoutPanel202.ResumeLayout(false);
            this.myTableLayoutPanel203.ResumeLayout(false);
            this.myTableLayoutPanel203.PerformLayout();
            this.tabPageAPPZeroLearnFailure.ResumeLayout(false);
        }
    }
}
