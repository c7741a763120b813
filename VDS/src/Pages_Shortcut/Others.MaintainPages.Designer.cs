using System.Windows.Forms;
using Color = System.Drawing.Color;
using DataTable = System.Data.DataTable;
using Label = System.Windows.Forms.Label;
using FontStyle = System.Drawing.FontStyle;

namespace VDS.Pages_Shortcut
{
    public partial class Others
    {
        void InitializeComponentPart13()
        {
            tabControlMaintain.TabIndex = 5;
            tabPageMaintain1.BackColor = System.Drawing.SystemColors.Control;
            tabPageMaintain1.Controls.Add(this.myTableLayoutPanel45);
            tabPageMaintain1.Location = new System.Drawing.Point(0, 20);
            tabPageMaintain1.Name = "tabPageMaintain1";
            tabPageMaintain1.Padding = new System.Windows.Forms.Padding(3);
            tabPageMaintain1.Size = new System.Drawing.Size(100, 60);
            tabPageMaintain1.TabIndex = 0;
            tabPageMaintain1.Text = "tabPageMaintain1";
            // 
            // myTableLayoutPanel45
            // 
            this.myTableLayoutPanel45.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel45.ColumnCount = 1;
            this.myTableLayoutPanel45.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel45.Controls.Add(this.myTableLayoutPanel46, 0, 0);
            this.myTableLayoutPanel45.Controls.Add(this.labelMaintain1, 0, 1);
            this.myTableLayoutPanel45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel45.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel45.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel45.MyShowBorder = true;
            this.myTableLayoutPanel45.Name = "myTableLayoutPanel45";
            this.myTableLayoutPanel45.RoundCornerBottom = true;
            this.myTableLayoutPanel45.RoundCornerTop = true;
            this.myTableLayoutPanel45.RowCount = 2;
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel45.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel45.Size = new System.Drawing.Size(94, 54);
            this.myTableLayoutPanel45.TabIndex = 9;
            // 
            // myTableLayoutPanel46
            // 
            this.myTableLayoutPanel46.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel46.ColumnCount = 1;
            this.myTableLayoutPanel46.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel46.Controls.Add(this.label49, 0, 0);
            this.myTableLayoutPanel46.Controls.Add(this.label53, 0, 1);
            this.myTableLayoutPanel46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel46.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel46.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel46.MyShowBorder = false;
            this.myTableLayoutPanel46.Name = "myTableLayoutPanel46";
            this.myTableLayoutPanel46.RoundCornerBottom = false;
            this.myTableLayoutPanel46.RoundCornerTop = true;
            this.myTableLayoutPanel46.RowCount = 1;
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel46.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel46.Size = new System.Drawing.Size(94, 21);
            this.myTableLayoutPanel46.TabIndex = 1;
            // 
            // label49
            // 
            this.label49.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label49.ForeColor = Color.White;
            this.label49.Location = new System.Drawing.Point(3, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(52, 1);
            this.label49.TabIndex = 0;
            this.label49.Text = "VIN号";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.BackColor = Color.Transparent;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label53.ForeColor = Color.White;
            this.label53.Location = new System.Drawing.Point(3, 2);
            this.label53.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(41, 19);
            this.label53.TabIndex = 1;
            this.label53.Text = "保养";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain1
            // 
            this.labelMaintain1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain1.Location = new System.Drawing.Point(3, 21);
            this.labelMaintain1.Name = "labelMaintain1";
            this.labelMaintain1.Size = new System.Drawing.Size(88, 33);
            this.labelMaintain1.TabIndex = 2;
            this.labelMaintain1.Text = "保养里程重置失败，原因为：";
            this.labelMaintain1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMaintain2
            // 
            this.tabPageMaintain2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMaintain2.Controls.Add(this.myTableLayoutPanel47);
            this.tabPageMaintain2.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain2.Name = "tabPageMaintain2";
            this.tabPageMaintain2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain2.Size = new System.Drawing.Size(100, 60);
            this.tabPageMaintain2.TabIndex = 1;
            this.tabPageMaintain2.Text = "tabPageMaintain2";
            // 
            // myTableLayoutPanel47
            // 
            this.myTableLayoutPanel47.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel47.ColumnCount = 1;
            this.myTableLayoutPanel47.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel47.Controls.Add(this.myTableLayoutPanel48, 0, 0);
            this.myTableLayoutPanel47.Controls.Add(this.labelMaintain2, 0, 1);
            this.myTableLayoutPanel47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel47.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel47.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel47.MyShowBorder = true;
            this.myTableLayoutPanel47.Name = "myTableLayoutPanel47";
            this.myTableLayoutPanel47.RoundCornerBottom = true;
            this.myTableLayoutPanel47.RoundCornerTop = true;
            this.myTableLayoutPanel47.RowCount = 2;
            this.myTableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel47.Size = new System.Drawing.Size(94, 54);
            this.myTableLayoutPanel47.TabIndex = 9;
            // 
            // myTableLayoutPanel48
            // 
            this.myTableLayoutPanel48.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel48.ColumnCount = 1;
            this.myTableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel48.Controls.Add(this.label57, 0, 0);
            this.myTableLayoutPanel48.Controls.Add(this.label59, 0, 1);
            this.myTableLayoutPanel48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel48.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel48.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel48.MyShowBorder = false;
            this.myTableLayoutPanel48.Name = "myTableLayoutPanel48";
            this.myTableLayoutPanel48.RoundCornerBottom = false;
            this.myTableLayoutPanel48.RoundCornerTop = true;
            this.myTableLayoutPanel48.RowCount = 1;
            this.myTableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel48.Size = new System.Drawing.Size(94, 25);
            this.myTableLayoutPanel48.TabIndex = 1;
            // 
            // label57
            // 
            this.label57.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.ForeColor = Color.White;
            this.label57.Location = new System.Drawing.Point(3, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(52, 5);
            this.label57.TabIndex = 0;
            this.label57.Text = "VIN号";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.ForeColor = Color.White;
            this.label59.Location = new System.Drawing.Point(3, 6);
            this.label59.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(41, 19);
            this.label59.TabIndex = 1;
            this.label59.Text = "保养";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain2
            // 
            this.labelMaintain2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelMaintain2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain2.Location = new System.Drawing.Point(3, 25);
            this.labelMaintain2.Name = "labelMaintain2";
            this.labelMaintain2.Size = new System.Drawing.Size(88, 29);
            this.labelMaintain2.TabIndex = 2;
            this.labelMaintain2.Text = "保养里程重置失败，原因为：";
            this.labelMaintain2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMaintain3
            // 
            this.tabPageMaintain3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMaintain3.Controls.Add(this.myTableLayoutPanel50);
            this.tabPageMaintain3.Location = new System.Drawing.Point(0, 20);
            this.tabPageMaintain3.Name = "tabPageMaintain3";
            this.tabPageMaintain3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMaintain3.Size = new System.Drawing.Size(100, 60);
            this.tabPageMaintain3.TabIndex = 2;
            this.tabPageMaintain3.Text = "tabPageMaintain3";
            // 
            // myTableLayoutPanel50
            // 
            this.myTableLayoutPanel50.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel50.ColumnCount = 1;
            this.myTableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel50.Controls.Add(this.myTableLayoutPanel51, 0, 0);
            this.myTableLayoutPanel50.Controls.Add(this.labelMaintain3, 0, 1);
            this.myTableLayoutPanel50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel50.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel50.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel50.MyShowBorder = true;
            this.myTableLayoutPanel50.Name = "myTableLayoutPanel50";
            this.myTableLayoutPanel50.RoundCornerBottom = true;
            this.myTableLayoutPanel50.RoundCornerTop = true;
            this.myTableLayoutPanel50.RowCount = 2;
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel50.Size = new System.Drawing.Size(94, 54);
            this.myTableLayoutPanel50.TabIndex = 8;
            // 
            // myTableLayoutPanel51
            // 
            this.myTableLayoutPanel51.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel51.ColumnCount = 1;
            this.myTableLayoutPanel51.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel51.Controls.Add(this.label60, 0, 0);
            this.myTableLayoutPanel51.Controls.Add(this.labelMaintainTitle3, 0, 1);
            this.myTableLayoutPanel51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel51.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel51.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel51.MyShowBorder = false;
            this.myTableLayoutPanel51.Name = "myTableLayoutPanel51";
            this.myTableLayoutPanel51.RoundCornerBottom = false;
            this.myTableLayoutPanel51.RoundCornerTop = true;
            this.myTableLayoutPanel51.RowCount = 1;
            this.myTableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel51.Size = new System.Drawing.Size(94, 25);
            this.myTableLayoutPanel51.TabIndex = 1;
            // 
            // label60
            // 
            this.label60.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label60.ForeColor = Color.White;
            this.label60.Location = new System.Drawing.Point(3, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(52, 5);
            this.label60.TabIndex = 0;
            this.label60.Text = "VIN号";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintainTitle3
            // 
            this.labelMaintainTitle3.AutoSize = true;
            this.labelMaintainTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintainTitle3.ForeColor = Color.White;
            this.labelMaintainTitle3.Location = new System.Drawing.Point(3, 6);
            this.labelMaintainTitle3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.labelMaintainTitle3.Name = "labelMaintainTitle3";
            this.labelMaintainTitle3.Size = new System.Drawing.Size(41, 19);
            this.labelMaintainTitle3.TabIndex = 1;
            this.labelMaintainTitle3.Text = "保养";
            this.labelMaintainTitle3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaintain3
            // 
            this.labelMaintain3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMaintain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMaintain3.Location = new System.Drawing.Point(3, 25);
            this.labelMaintain3.Name = "labelMaintain3";
            this.labelMaintain3.Size = new System.Drawing.Size(88, 29);
            this.labelMaintain3.TabIndex = 2;
            this.labelMaintain3.Text = "保养里程重置失败，原因为：";
            this.labelMaintain3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vdsButton8
            // 
            this.vdsButton8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton8.FlatAppearance.BorderSize = 0;
            this.vdsButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton8.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton8.ImageIndex = 0;
            this.vdsButton8.ImageList = imageListButton;
            this.vdsButton8.Location = new System.Drawing.Point(3, 3);
            this.vdsButton8.Name = "vdsButton8";
            this.vdsButton8.Size = new System.Drawing.Size(94, 14);
            this.vdsButton8.TabIndex = 2;
            this.vdsButton8.Text = "下一步";
            this.vdsButton8.UseVisualStyleBackColor = true;
            // 
            // vdsButton9
            // 
            this.vdsButton9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton9.FlatAppearance.BorderSize = 0;
            this.vdsButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton9.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton9.ImageIndex = 0;
            this.vdsButton9.ImageList = imageListButton;
            this.vdsButton9.Location = new System.Drawing.Point(620, 431);
            this.vdsButton9.Name = "vdsButton9";
            this.vdsButton9.Size = new System.Drawing.Size(124, 35);
            this.vdsButton9.TabIndex = 1;
            this.vdsButton9.Text = "下一步";
            this.vdsButton9.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel52
            // 
            this.myTableLayoutPanel52.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel52.ColumnCount = 2;
            this.myTableLayoutPanel52.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel52.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel52.Controls.Add(this.vdsButton12, 0, 0);
            this.myTableLayoutPanel52.Controls.Add(this.vdsButton13, 1, 0);
            this.myTableLayoutPanel52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel52.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel52.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel52.MyShowBorder = false;
            this.myTableLayoutPanel52.Name = "myTableLayoutPanel52";
            this.myTableLayoutPanel52.RoundCornerBottom = true;
            this.myTableLayoutPanel52.RoundCornerTop = true;
            this.myTableLayoutPanel52.RowCount = 1;
            this.myTableLayoutPanel52.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel52.Size = new System.Drawing.Size(747, 469);
            this.myTableLayoutPanel52.TabIndex = 6;
            // 
            // vdsButton12
            // 
            this.vdsButton12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton12.FlatAppearance.BorderSize = 0;
            this.vdsButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton12.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton12.ImageIndex = 0;
            this.vdsButton12.ImageList = imageListButton;
            this.vdsButton12.Location = new System.Drawing.Point(3, 217);
            this.vdsButton12.Name = "vdsButton12";
            this.vdsButton12.Size = new System.Drawing.Size(124, 35);
            this.vdsButton12.TabIndex = 2;
            this.vdsButton12.Text = "下一步";
            this.vdsButton12.UseVisualStyleBackColor = true;
            // 
            // vdsButton13
            // 
            this.vdsButton13.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton13.FlatAppearance.BorderSize = 0;
            this.vdsButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton13.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton13.ImageIndex = 0;
            this.vdsButton13.ImageList = imageListButton;
            this.vdsButton13.Location = new System.Drawing.Point(620, 431);
            this.vdsButton13.Name = "vdsButton13";
            this.vdsButton13.Size = new System.Drawing.Size(124, 35);
            this.vdsButton13.TabIndex = 1;
            this.vdsButton13.Text = "下一步";
            this.vdsButton13.UseVisualStyleBackColor = true;
            // 
            // myTabControl5
            // 
            this.myTabControl5.Controls.Add(this.tabPage7);
            this.myTabControl5.Controls.Add(this.tabPage8);
            this.myTabControl5.DisplayAdjust = new System.Windows.Forms.Padding(4 * (-1), 5 * (-1), 4, 4);
            this.myTabControl5.ItemSize = new System.Drawing.Size(0, 1);
            this.myTabControl5.Location = new System.Drawing.Point(0, 0);
            this.myTabControl5.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl5.Name = "myTabControl5";
            this.myTabControl5.SelectedIndex = 0;
            this.myTabControl5.Size = new System.Drawing.Size(200, 100);
            this.myTabControl5.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.myTableLayoutPanel53);
            this.tabPage7.Location = new System.Drawing.Point(0, 0);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(200, 100);
            this.tabPage7.TabIndex = 0;
            this.tabPage7.Text = "tabPage7";
            // 
            // myTableLayoutPanel53
            // 
            this.myTableLayoutPanel53.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel53.ColumnCount = 1;
            this.myTableLayoutPanel53.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel53.Controls.Add(this.myTableLayoutPanel54, 0, 0);
            this.myTableLayoutPanel53.Controls.Add(this.label63, 0, 1);
            this.myTableLayoutPanel53.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel53.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel53.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel53.MyShowBorder = true;
            this.myTableLayoutPanel53.Name = "myTableLayoutPanel53";
            this.myTableLayoutPanel53.RoundCornerBottom = true;
            this.myTableLayoutPanel53.RoundCornerTop = true;
            this.myTableLayoutPanel53.RowCount = 2;
            this.myTableLayoutPanel53.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel53.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel53.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel53.Size = new System.Drawing.Size(194, 94);
            this.myTableLayoutPanel53.TabIndex = 9;
            // 
            // myTableLayoutPanel54
            // 
            this.myTableLayoutPanel54.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel54.ColumnCount = 1;
            this.myTableLayoutPanel54.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel54.Controls.Add(this.label61, 0, 0);
            this.myTableLayoutPanel54.Controls.Add(this.label62, 0, 1);
            this.myTableLayoutPanel54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel54.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel54.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel54.MyShowBorder = false;
            this.myTableLayoutPanel54.Name = "myTableLayoutPanel54";
            this.myTableLayoutPanel54.RoundCornerBottom = false;
            this.myTableLayoutPanel54.RoundCornerTop = true;
            this.myTableLayoutPanel54.RowCount = 1;
            this.myTableLayoutPanel54.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel54.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel54.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel54.Size = new System.Drawing.Size(194, 21);
            this.myTableLayoutPanel54.TabIndex = 1;
            // 
            // label61
            // 
            this.label61.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label61.ForeColor = Color.White;
            this.label61.Location = new System.Drawing.Point(3, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(52, 1);
            this.label61.TabIndex = 0;
            this.label61.Text = "VIN号";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.BackColor = Color.Transparent;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label62.ForeColor = Color.White;
            this.label62.Location = new System.Drawing.Point(3, 2);
            this.label62.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(41, 19);
            this.label62.TabIndex = 1;
            this.label62.Text = "保养";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label63
            // 
            this.label63.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label63.Location = new System.Drawing.Point(3, 21);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(188, 73);
            this.label63.TabIndex = 2;
            this.label63.Text = "保养里程重置失败，原因为：";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage8.Controls.Add(this.myTableLayoutPanel55);
            this.tabPage8.Location = new System.Drawing.Point(0, 0);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(200, 100);
            this.tabPage8.TabIndex = 1;
            this.tabPage8.Text = "tabPage8";
            // 
            // myTableLayoutPanel55
            // 
            this.myTableLayoutPanel55.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel55.ColumnCount = 1;
            this.myTableLayoutPanel55.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel55.Controls.Add(this.myTableLayoutPanel56, 0, 0);
            this.myTableLayoutPanel55.Controls.Add(this.label66, 0, 1);
            this.myTableLayoutPanel55.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel55.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel55.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel55.MyShowBorder = true;
            this.myTableLayoutPanel55.Name = "myTableLayoutPanel55";
            this.myTableLayoutPanel55.RoundCornerBottom = true;
            this.myTableLayoutPanel55.RoundCornerTop = true;
            this.myTableLayoutPanel55.RowCount = 2;
            this.myTableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.myTableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel55.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel55.Size = new System.Drawing.Size(194, 94);
            this.myTableLayoutPanel55.TabIndex = 9;
            // 
            // myTableLayoutPanel56
            // 
            this.myTableLayoutPanel56.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel56.ColumnCount = 1;
            this.myTableLayoutPanel56.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel56.Controls.Add(this.label64, 0, 0);
            this.myTableLayoutPanel56.Controls.Add(this.label65, 0, 1);
            this.myTableLayoutPanel56.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel56.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel56.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel56.MyShowBorder = false;
            this.myTableLayoutPanel56.Name = "myTableLayoutPanel56";
            this.myTableLayoutPanel56.RoundCornerBottom = false;
            this.myTableLayoutPanel56.RoundCornerTop = true;
            this.myTableLayoutPanel56.RowCount = 1;
            this.myTableLayoutPanel56.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel56.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel56.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel56.Size = new System.Drawing.Size(194, 25);
            this.myTableLayoutPanel56.TabIndex = 1;
            // 
            // label64
            // 
            this.label64.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label64.ForeColor = Color.White;
            this.label64.Location = new System.Drawing.Point(3, 0);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(52, 5);
            this.label64.TabIndex = 0;
            this.label64.Text = "VIN号";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label65.ForeColor = Color.White;
            this.label65.Location = new System.Drawing.Point(3, 6);
            this.label65.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(41, 19);
            this.label65.TabIndex = 1;
            this.label65.Text = "保养";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label66
            // 
            this.label66.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.label66.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label66.Location = new System.Drawing.Point(3, 25);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(188, 69);
            this.label66.TabIndex = 2;
            this.label66.Text = "保养里程重置失败，原因为：";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel57
            // 
            this.myTableLayoutPanel57.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel57.ColumnCount = 1;
            this.myTableLayoutPanel57.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel57.Controls.Add(this.myTableLayoutPanel58, 0, 0);
            this.myTableLayoutPanel57.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel57.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel57.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel57.MyShowBorder = true;
            this.myTableLayoutPanel57.Name = "myTableLayoutPanel57";
            this.myTableLayoutPanel57.RoundCornerBottom = true;
            this.myTableLayoutPanel57.RoundCornerTop = true;
            this.myTableLayoutPanel57.RowCount = 2;
            this.myTableLayoutPanel57.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel57.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel57.Size = new System.Drawing.Size(200, 100);
            this.myTableLayoutPanel57.TabIndex = 0;
            // 
            // myTableLayoutPanel58
            // 
            this.myTableLayoutPanel58.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel58.ColumnCount = 1;
            this.myTableLayoutPanel58.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel58.Controls.Add(this.label67, 0, 0);
            this.myTableLayoutPanel58.Controls.Add(this.label68, 0, 1);
            this.myTableLayoutPanel58.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel58.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel58.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel58.MyShowBorder = false;
            this.myTableLayoutPanel58.Name = "myTableLayoutPanel58";
            this.myTableLayoutPanel58.RoundCornerBottom = false;
            this.myTableLayoutPanel58.RoundCornerTop = true;
            this.myTableLayoutPanel58.RowCount = 1;
            this.myTableLayoutPanel58.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel58.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel58.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel58.Size = new System.Drawing.Size(200, 20);
            this.myTableLayoutPanel58.TabIndex = 1;
            // 
            // label67
            // 
            this.label67.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label67.ForeColor = Color.White;
            this.label67.Location = new System.Drawing.Point(3, 0);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(52, 1);
            this.label67.TabIndex = 0;
            this.label67.Text = "VIN号";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label68.ForeColor = Color.White;
            this.label68.Location = new System.Drawing.Point(3, 1);
            this.label68.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(41, 19);
            this.label68.TabIndex = 1;
            this.label68.Text = "保养";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vdsButton14
            // 
            this.vdsButton14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton14.FlatAppearance.BorderSize = 0;
            this.vdsButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton14.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton14.ImageIndex = 0;
            this.vdsButton14.ImageList = imageListButton;
            this.vdsButton14.Location = new System.Drawing.Point(3, 4);
            this.vdsButton14.Name = "vdsButton14";
            this.vdsButton14.Size = new System.Drawing.Size(124, 35);
            this.vdsButton14.TabIndex = 2;
            this.vdsButton14.Text = "下一步";
            this.vdsButton14.UseVisualStyleBackColor = true;
            // 
            // vdsButton15
            // 
            this.vdsButton15.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton15.FlatAppearance.BorderSize = 0;
            this.vdsButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton15.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton15.ImageIndex = 0;
            this.vdsButton15.ImageList = imageListButton;
            this.vdsButton15.Location = new System.Drawing.Point(717, 6);
            this.vdsButton15.Name = "vdsButton15";
            this.vdsButton15.Size = new System.Drawing.Size(124, 35);
            this.vdsButton15.TabIndex = 1;
            this.vdsButton15.Text = "下一步";
            this.vdsButton15.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel74
            // 
            this.myTableLayoutPanel74.BackColor = System.Drawing.SystemColors.Control;
            this.myTableLayoutPanel74.ColumnCount = 2;
            this.myTableLayoutPanel74.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel74.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel74.Controls.Add(this.vdsButton16, 1, 0);
            this.myTableLayoutPanel74.Controls.Add(this.vdsButton17, 0, 0);
            this.myTableLayoutPanel74.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel74.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel74.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel74.MyShowBorder = false;
            this.myTableLayoutPanel74.Name = "myTableLayoutPanel74";
            this.myTableLayoutPanel74.RoundCornerBottom = true;
            this.myTableLayoutPanel74.RoundCornerTop = true;
            this.myTableLayoutPanel74.RowCount = 1;
            this.myTableLayoutPanel74.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.myTableLayoutPanel74.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.myTableLayoutPanel74.Size = new System.Drawing.Size(747, 469);
            this.myTableLayoutPanel74.TabIndex = 6;
            // 
            // vdsButton16
            // 
            this.vdsButton16.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vdsButton16.FlatAppearance.BorderSize = 0;
            this.vdsButton16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton16.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton16.ImageIndex = 0;
            this.vdsButton16.ImageList = imageListButton;
            this.vdsButton16.Location = new System.Drawing.Point(620, 431);
            this.vdsButton16.Name = "vdsButton16";
            this.vdsButton16.Size = new System.Drawing.Size(124, 35);
            this.vdsButton16.TabIndex = 4;
            this.vdsButton16.Text = "下一步";
            this.vdsButton16.UseVisualStyleBackColor = true;
            // 
            // vdsButton17
            // 
            this.vdsButton17.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vdsButton17.FlatAppearance.BorderSize = 0;
            this.vdsButton17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vdsButton17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vdsButton17.ForeColor = System.Drawing.SystemColors.Window;
            this.vdsButton17.ImageIndex = 0;
            this.vdsButton17.ImageList = imageListButton;
            this.vdsButton17.Location = new System.Drawing.Point(3, 431);
            this.vdsButton17.Name = "vdsButton17";
            this.vdsButton17.Size = new System.Drawing.Size(124, 35);
            this.vdsButton17.TabIndex = 5;
            this.vdsButton17.Text = "退出";
            this.vdsButton17.UseVisualStyleBackColor = true;
            // 
            // myTabControl8
            // 
            this.myTabControl8.Controls.Add(this.tabPage10);
            this.myTabControl8.Controls.Add(this.tabPage11);
            this.myTabControl8.DisplayAdjust = new System.Windows.Forms.Padding(4 * (-1), 5 * (-1), 4, 4);
            this.myTabControl8.ItemSize = new System.Drawing.Size(0, 1);
            this.myTabControl8.Location = new System.Drawing.Point(0, 0);
            this.myTabControl8.Margin = new System.Windows.Forms.Padding(0);
            this.myTabControl8.Name = "myTabControl8";
            this.myTabControl8.SelectedIndex = 0;
            this.myTabControl8.Size = new System.Drawing.Size(200, 100);
            this.myTabControl8.TabIndex = 0;
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = Color.Transparent;
            this.tabPage10.Controls.Add(this.myTableLayoutPanel75);
            this.tabPage10.Location = new System.Drawing.Point(0, 0);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(200, 100);
            this.tabPage10.TabIndex = 0;
            this.tabPage10.Text = "开始";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel75
            // 
            this.myTableLayoutPanel75.BackColor = Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            this.myTableLayoutPanel75.ColumnCount = 1;
            this.myTableLayoutPanel75.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel75.Controls.Add(this.myTableLayoutPanel76, 0, 0);
            this.myTableLayoutPanel75.Controls.Add(this.label85, 0, 1);
            this.myTableLayoutPanel75.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel75.Location = new System.Drawing.Point(3, 3);
            this.myTableLayoutPanel75.Margin = new System.Windows.Forms.Padding(8);
            this.myTableLayoutPanel75.MyShowBorder = true;
            this.myTableLayoutPanel75.Name = "myTableLayoutPanel75";
            this.myTableLayoutPanel75.RoundCornerBottom = true;
            this.myTableLayoutPanel75.RoundCornerTop = true;
            this.myTableLayoutPanel75.RowCount = 2;
            this.myTableLayoutPanel75.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.myTableLayoutPanel75.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel75.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel75.Size = new System.Drawing.Size(194, 94);
            this.myTableLayoutPanel75.TabIndex = 9;
            // 
            // myTableLayoutPanel76
            // 
            this.myTableLayoutPanel76.BackColor = Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            this.myTableLayoutPanel76.ColumnCount = 1;
            this.myTableLayoutPanel76.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTableLayoutPanel76.Controls.Add(this.label79, 0, 0);
            this.myTableLayoutPanel76.Controls.Add(this.label82, 0, 1);
            this.myTableLayoutPanel76.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel76.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel76.Margin = new System.Windows.Forms.Padding(0);
            this.myTableLayoutPanel76.MyShowBorder = false;
            this.myTableLayoutPanel76.Name = "myTableLayoutPanel76";
            this.myTableLayoutPanel76.RoundCornerBottom = false;
            this.myTableLayoutPanel76.RoundCornerTop = true;
            this.myTableLayoutPanel76.RowCount = 1;
            this.myTableLayoutPanel76.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel76.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel76.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.myTableLayoutPanel76.Size = new System.Drawing.Size(194, 21);
            this.myTableLayoutPanel76.TabIndex = 1;
            // 
            // label79
            // 
            this.label79.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label79.ForeColor = Color.White;
            this.label79.Location = new System.Drawing.Point(3, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(52, 1);
            this.label79.TabIndex = 0;
            this.label79.Text = "VIN号";
            this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.BackColor = Color.Transparent;
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label82.ForeColor = Color.White;
            this.label82.Location = new System.Drawing.Point(3, 2);
        }
    }
}
