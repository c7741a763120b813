using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class Others: BaseUserControl
    {
        /// <summary>
        /// Only sets properties and nesting; every control must already be constructed.
        /// </summary>
        private void InitializeComponentPart15() {
            label116.ForeColor = System.Drawing.Color.White;
            label116.Location = new System.Drawing.Point(3, 0);
            label116.Name = "label116";
            label116.Size = new System.Drawing.Size(52, 5);
            label116.TabIndex = 0;
            label116.Text = "VIN号";
            label116.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            myTabControl11.Controls.Add(tabPage19);
            myTabControl11.Controls.Add(tabPage20);
            myTabControl11.Controls.Add(tabPage21);
            myTabControl11.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            myTabControl11.Dock = System.Windows.Forms.DockStyle.Fill;
            myTabControl11.ItemSize = new System.Drawing.Size(20, 21);
            myTabControl11.Location = new System.Drawing.Point(0, 0);
            myTabControl11.Margin = new System.Windows.Forms.Padding(0);
            myTabControl11.Name = "myTabControl11";
            myTabControl11.SelectedIndex = 0;
            myTabControl11.Size = new System.Drawing.Size(747, 405);
            myTabControl11.TabIndex = 3;
            // 
            // tabPage19
            // 
            tabPage19.BackColor = System.Drawing.Color.Transparent;
            tabPage19.Controls.Add(myTableLayoutPanel111);
            tabPage19.Location = new System.Drawing.Point(0, 20);
            tabPage19.Name = "tabPage19";
            tabPage19.Padding = new System.Windows.Forms.Padding(3);
            tabPage19.Size = new System.Drawing.Size(747, 385);
            tabPage19.TabIndex = 0;
            tabPage19.Text = "tabPageStart";
            tabPage19.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel111
            // 
            myTableLayoutPanel111.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel111.ColumnCount = 1;
            myTableLayoutPanel111.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel111.Controls.Add(myTableLayoutPanel112, 0, 0);
            myTableLayoutPanel111.Controls.Add(label119, 0, 1);
            myTableLayoutPanel111.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel111.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel111.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel111.MyShowBorder = true;
            myTableLayoutPanel111.Name = "myTableLayoutPanel111";
            myTableLayoutPanel111.RoundCornerBottom = true;
            myTableLayoutPanel111.RoundCornerTop = true;
            myTableLayoutPanel111.RowCount = 2;
            myTableLayoutPanel111.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel111.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel111.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel111.Size = new System.Drawing.Size(741, 379);
            myTableLayoutPanel111.TabIndex = 9;
            // 
            // myTableLayoutPanel112
            // 
            myTableLayoutPanel112.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel112.ColumnCount = 1;
            myTableLayoutPanel112.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel112.Controls.Add(label117, 0, 0);
            myTableLayoutPanel112.Controls.Add(label118, 0, 1);
            myTableLayoutPanel112.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel112.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel112.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel112.MyShowBorder = false;
            myTableLayoutPanel112.Name = "myTableLayoutPanel112";
            myTableLayoutPanel112.RoundCornerBottom = false;
            myTableLayoutPanel112.RoundCornerTop = true;
            myTableLayoutPanel112.RowCount = 1;
            myTableLayoutPanel112.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel112.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel112.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel112.Size = new System.Drawing.Size(741, 21);
            myTableLayoutPanel112.TabIndex = 1;
            // 
            // label117
            // 
            label117.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label117.AutoSize = true;
            label117.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label117.ForeColor = System.Drawing.Color.White;
            label117.Location = new System.Drawing.Point(3, 0);
            label117.Name = "label117";
            label117.Size = new System.Drawing.Size(52, 1);
            label117.TabIndex = 0;
            label117.Text = "VIN号";
            label117.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label118
            // 
            label118.AutoSize = true;
            label118.BackColor = System.Drawing.Color.Transparent;
            label118.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label118.ForeColor = System.Drawing.Color.White;
            label118.Location = new System.Drawing.Point(3, 2);
            label118.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label118.Name = "label118";
            label118.Size = new System.Drawing.Size(201, 19);
            label118.TabIndex = 1;
            label118.Text = "自动变速器控制单元自测试";
            label118.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label119
            // 
            label119.Anchor = System.Windows.Forms.AnchorStyles.None;
            label119.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label119.Location = new System.Drawing.Point(99, 86);
            label119.Name = "label119";
            label119.Size = new System.Drawing.Size(543, 227);
            label119.TabIndex = 2;
            label119.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage20
            // 
            tabPage20.BackColor = System.Drawing.Color.Transparent;
            tabPage20.Controls.Add(myTableLayoutPanel113);
            tabPage20.Location = new System.Drawing.Point(0, 20);
            tabPage20.Name = "tabPage20";
            tabPage20.Padding = new System.Windows.Forms.Padding(3);
            tabPage20.Size = new System.Drawing.Size(747, 385);
            tabPage20.TabIndex = 1;
            tabPage20.Text = "tabPageSuccess";
            tabPage20.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel113
            // 
            myTableLayoutPanel113.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel113.ColumnCount = 1;
            myTableLayoutPanel113.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel113.Controls.Add(myTableLayoutPanel114, 0, 0);
            myTableLayoutPanel113.Controls.Add(label122, 0, 1);
            myTableLayoutPanel113.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel113.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel113.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel113.MyShowBorder = true;
            myTableLayoutPanel113.Name = "myTableLayoutPanel113";
            myTableLayoutPanel113.RoundCornerBottom = true;
            myTableLayoutPanel113.RoundCornerTop = true;
            myTableLayoutPanel113.RowCount = 2;
            myTableLayoutPanel113.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel113.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel113.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel113.Size = new System.Drawing.Size(741, 379);
            myTableLayoutPanel113.TabIndex = 9;
            // 
            // myTableLayoutPanel114
            // 
            myTableLayoutPanel114.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel114.ColumnCount = 1;
            myTableLayoutPanel114.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel114.Controls.Add(label120, 0, 0);
            myTableLayoutPanel114.Controls.Add(label121, 0, 1);
            myTableLayoutPanel114.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel114.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel114.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel114.MyShowBorder = false;
            myTableLayoutPanel114.Name = "myTableLayoutPanel114";
            myTableLayoutPanel114.RoundCornerBottom = false;
            myTableLayoutPanel114.RoundCornerTop = true;
            myTableLayoutPanel114.RowCount = 1;
            myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel114.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel114.Size = new System.Drawing.Size(741, 25);
            myTableLayoutPanel114.TabIndex = 1;
            // 
            // label120
            // 
            label120.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label120.AutoSize = true;
            label120.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label120.ForeColor = System.Drawing.Color.White;
            label120.Location = new System.Drawing.Point(3, 0);
            label120.Name = "label120";
            label120.Size = new System.Drawing.Size(52, 5);
            label120.TabIndex = 0;
            label120.Text = "VIN号";
            label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label121
            // 
            label121.AutoSize = true;
            label121.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label121.ForeColor = System.Drawing.Color.White;
            label121.Location = new System.Drawing.Point(3, 6);
            label121.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label121.Name = "label121";
            label121.Size = new System.Drawing.Size(201, 19);
            label121.TabIndex = 1;
            label121.Text = "自动变速器控制单元自测试";
            label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label122
            // 
            label122.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            label122.Anchor = System.Windows.Forms.AnchorStyles.None;
            label122.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label122.Location = new System.Drawing.Point(99, 88);
            label122.Name = "label122";
            label122.Size = new System.Drawing.Size(543, 227);
            label122.TabIndex = 2;
            label122.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage21
            // 
            tabPage21.BackColor = System.Drawing.Color.Transparent;
            tabPage21.Controls.Add(myTableLayoutPanel115);
            tabPage21.Location = new System.Drawing.Point(0, 20);
            tabPage21.Name = "tabPage21";
            tabPage21.Padding = new System.Windows.Forms.Padding(3);
            tabPage21.Size = new System.Drawing.Size(747, 385);
            tabPage21.TabIndex = 2;
            tabPage21.Text = "tabPageFailure";
            tabPage21.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel115
            // 
            myTableLayoutPanel115.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel115.ColumnCount = 1;
            myTableLayoutPanel115.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel115.Controls.Add(myTableLayoutPanel116, 0, 0);
            myTableLayoutPanel115.Controls.Add(label125, 0, 1);
            myTableLayoutPanel115.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel115.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel115.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel115.MyShowBorder = true;
            myTableLayoutPanel115.Name = "myTableLayoutPanel115";
            myTableLayoutPanel115.RoundCornerBottom = true;
            myTableLayoutPanel115.RoundCornerTop = true;
            myTableLayoutPanel115.RowCount = 2;
            myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel115.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel115.Size = new System.Drawing.Size(741, 379);
            myTableLayoutPanel115.TabIndex = 8;
            // 
            // myTableLayoutPanel116
            // 
            myTableLayoutPanel116.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel116.ColumnCount = 1;
            myTableLayoutPanel116.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel116.Controls.Add(label123, 0, 0);
            myTableLayoutPanel116.Controls.Add(label124, 0, 1);
            myTableLayoutPanel116.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel116.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel116.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel116.MyShowBorder = false;
            myTableLayoutPanel116.Name = "myTableLayoutPanel116";
            myTableLayoutPanel116.RoundCornerBottom = false;
            myTableLayoutPanel116.RoundCornerTop = true;
            myTableLayoutPanel116.RowCount = 1;
            myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel116.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel116.Size = new System.Drawing.Size(741, 25);
            myTableLayoutPanel116.TabIndex = 1;
            // 
            // label123
            // 
            label123.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label123.AutoSize = true;
            label123.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label123.ForeColor = System.Drawing.Color.White;
            label123.Location = new System.Drawing.Point(3, 0);
            label123.Name = "label123";
            label123.Size = new System.Drawing.Size(52, 5);
            label123.TabIndex = 0;
            label123.Text = "VIN号";
            label123.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label124
            // 
            label124.AutoSize = true;
            label124.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label124.ForeColor = System.Drawing.Color.White;
            label124.Location = new System.Drawing.Point(3, 6);
            label124.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label124.Name = "label124";
            label124.Size = new System.Drawing.Size(201, 19);
            label124.TabIndex = 1;
            label124.Text = "自动变速器控制单元自测试";
            label124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label125
            // 
            label125.Anchor = System.Windows.Forms.AnchorStyles.None;
            label125.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label125.Location = new System.Drawing.Point(99, 88);
            label125.Name = "label125";
            label125.Size = new System.Drawing.Size(543, 227);
            label125.TabIndex = 2;
            label125.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel117
            // 
            myTableLayoutPanel117.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel117.ColumnCount = 1;
            myTableLayoutPanel117.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel117.Controls.Add(myTableLayoutPanel118, 0, 0);
            myTableLayoutPanel117.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel117.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel117.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel117.MyShowBorder = true;
            myTableLayoutPanel117.Name = "myTableLayoutPanel117";
            myTableLayoutPanel117.RoundCornerBottom = true;
            myTableLayoutPanel117.RoundCornerTop = true;
            myTableLayoutPanel117.RowCount = 2;
            myTableLayoutPanel117.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel117.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel117.Size = new System.Drawing.Size(747, 469);
            myTableLayoutPanel117.TabIndex = 14;
            // 
            // myTableLayoutPanel118
            // 
            myTableLayoutPanel118.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel118.ColumnCount = 1;
            myTableLayoutPanel118.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel118.Controls.Add(label126, 0, 0);
            myTableLayoutPanel118.Controls.Add(label127, 0, 1);
            myTableLayoutPanel118.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel118.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel118.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel118.MyShowBorder = false;
            myTableLayoutPanel118.Name = "myTableLayoutPanel118";
            myTableLayoutPanel118.RoundCornerBottom = false;
            myTableLayoutPanel118.RoundCornerTop = true;
            myTableLayoutPanel118.RowCount = 1;
            myTableLayoutPanel118.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel118.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel118.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel118.Size = new System.Drawing.Size(747, 20);
            myTableLayoutPanel118.TabIndex = 1;
            // 
            // label126
            // 
            label126.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label126.AutoSize = true;
            label126.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label126.ForeColor = System.Drawing.Color.White;
            label126.Location = new System.Drawing.Point(3, 0);
            label126.Name = "label126";
            label126.Size = new System.Drawing.Size(52, 1);
            label126.TabIndex = 0;
            label126.Text = "VIN号";
            label126.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label127
            // 
            label127.AutoSize = true;
            label127.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label127.ForeColor = System.Drawing.Color.White;
            label127.Location = new System.Drawing.Point(3, 1);
            label127.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label127.Name = "label127";
            label127.Size = new System.Drawing.Size(41, 19);
            label127.TabIndex = 1;
            label127.Text = "保养";
            label127.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage22
            // 
            tabPage22.BackColor = System.Drawing.SystemColors.Control;
            tabPage22.Controls.Add(myTableLayoutPanel119);
            tabPage22.Location = new System.Drawing.Point(0, 0);
            tabPage22.Name = "tabPage22";
            tabPage22.Padding = new System.Windows.Forms.Padding(3);
            tabPage22.Size = new System.Drawing.Size(200, 100);
            tabPage22.TabIndex = 0;
            tabPage22.Text = "tabPage22";
            // 
            // myTableLayoutPanel119
            // 
            myTableLayoutPanel119.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel119.ColumnCount = 1;
            myTableLayoutPanel119.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel119.Controls.Add(myTableLayoutPanel120, 0, 0);
            myTableLayoutPanel119.Controls.Add(label130, 0, 1);
            myTableLayoutPanel119.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel119.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel119.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel119.MyShowBorder = true;
            myTableLayoutPanel119.Name = "myTableLayoutPanel119";
            myTableLayoutPanel119.RoundCornerBottom = true;
            myTableLayoutPanel119.RoundCornerTop = true;
            myTableLayoutPanel119.RowCount = 2;
            myTableLayoutPanel119.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel119.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel119.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel119.Size = new System.Drawing.Size(194, 94);
            myTableLayoutPanel119.TabIndex = 9;
            // 
            // myTableLayoutPanel120
            // 
            myTableLayoutPanel120.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel120.ColumnCount = 1;
            myTableLayoutPanel120.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel120.Controls.Add(label128, 0, 0);
            myTableLayoutPanel120.Controls.Add(label129, 0, 1);
            myTableLayoutPanel120.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel120.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel120.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel120.MyShowBorder = false;
            myTableLayoutPanel120.Name = "myTableLayoutPanel120";
            myTableLayoutPanel120.RoundCornerBottom = false;
            myTableLayoutPanel120.RoundCornerTop = true;
            myTableLayoutPanel120.RowCount = 1;
            myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel120.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel120.Size = new System.Drawing.Size(194, 21);
            myTableLayoutPanel120.TabIndex = 1;
            // 
            // label128
            // 
            label128.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label128.AutoSize = true;
            label128.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label128.ForeColor = System.Drawing.Color.White;
            label128.Location = new System.Drawing.Point(3, 0);
            label128.Name = "label128";
            label128.Size = new System.Drawing.Size(52, 1);
            label128.TabIndex = 0;
            label128.Text = "VIN号";
            label128.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label129
            // 
            label129.AutoSize = true;
            label129.BackColor = System.Drawing.Color.Transparent;
            label129.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label129.ForeColor = System.Drawing.Color.White;
            label129.Location = new System.Drawing.Point(3, 2);
            label129.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label129.Name = "label129";
            label129.Size = new System.Drawing.Size(41, 19);
            label129.TabIndex = 1;
            label129.Text = "保养";
            label129.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label130
            // 
            label130.Anchor = System.Windows.Forms.AnchorStyles.None;
            label130.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label130.Location = new System.Drawing.Point(3, 21);
            label130.Name = "label130";
            label130.Size = new System.Drawing.Size(188, 73);
            label130.TabIndex = 2;
            label130.Text = "保养里程重置失败，原因为：";
            label130.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label131
            // 
            label131.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            label131.Anchor = System.Windows.Forms.AnchorStyles.None;
            label131.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label131.Location = new System.Drawing.Point(3, 25);
            label131.Name = "label131";
            label131.Size = new System.Drawing.Size(188, 69);
            label131.TabIndex = 2;
            label131.Text = "保养里程重置失败，原因为：";
            label131.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label132
            // 
            label132.AutoSize = true;
            label132.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label132.ForeColor = System.Drawing.Color.White;
            label132.Location = new System.Drawing.Point(3, 6);
            label132.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label132.Name = "label132";
            label132.Size = new System.Drawing.Size(41, 19);
            label132.TabIndex = 1;
            label132.Text = "保养";
            label132.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTableLayoutPanel121
            // 
            myTableLayoutPanel121.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel121.ColumnCount = 1;
            myTableLayoutPanel121.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel121.Controls.Add(label116, 0, 0);
            myTableLayoutPanel121.Controls.Add(label132, 0, 1);
            myTableLayoutPanel121.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel121.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel121.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel121.MyShowBorder = false;
            myTableLayoutPanel121.Name = "myTableLayoutPanel121";
            myTableLayoutPanel121.RoundCornerBottom = false;
            myTableLayoutPanel121.RoundCornerTop = true;
            myTableLayoutPanel121.RowCount = 1;
            myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel121.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel121.Size = new System.Drawing.Size(194, 25);
            myTableLayoutPanel121.TabIndex = 1;
            // 
            // vdsButton22
            // 
            vdsButton22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            vdsButton22.FlatAppearance.BorderSize = 0;
            vdsButton22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            vdsButton22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            vdsButton22.ForeColor = System.Drawing.SystemColors.Window;
            vdsButton22.ImageIndex = 0;
            vdsButton22.Location = new System.Drawing.Point(3, 217);
            vdsButton22.Name = "vdsButton22";
            vdsButton22.Size = new System.Drawing.Size(124, 35);
            vdsButton22.TabIndex = 2;
            vdsButton22.Text = "退出";
            vdsButton22.UseVisualStyleBackColor = true;
            // 
            // vdsButton23
            // 
            vdsButton23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            vdsButton23.FlatAppearance.BorderSize = 0;
            vdsButton23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            vdsButton23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            vdsButton23.ForeColor = System.Drawing.SystemColors.Window;
            vdsButton23.ImageIndex = 0;
            vdsButton23.Location = new System.Drawing.Point(620, 431);
            vdsButton23.Name = "vdsButton23";
            vdsButton23.Size = new System.Drawing.Size(124, 35);
            vdsButton23.TabIndex = 1;
            vdsButton23.Text = "下一步";
            vdsButton23.UseVisualStyleBackColor = true;
            // 
            // tabPage23
            // 
            tabPage23.BackColor = System.Drawing.SystemColors.Control;
            tabPage23.Controls.Add(myTableLayoutPanel122);
            tabPage23.Location = new System.Drawing.Point(0, 0);
            tabPage23.Name = "tabPage23";
            tabPage23.Padding = new System.Windows.Forms.Padding(3);
            tabPage23.Size = new System.Drawing.Size(200, 100);
            tabPage23.TabIndex = 0;
            tabPage23.Text = "tabPage7";
            // 
            // myTableLayoutPanel122
            // 
            myTableLayoutPanel122.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel122.ColumnCount = 1;
            myTableLayoutPanel122.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel122.Controls.Add(myTableLayoutPanel123, 0, 0);
            myTableLayoutPanel122.Controls.Add(label135, 0, 1);
            myTableLayoutPanel122.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel122.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel122.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel122.MyShowBorder = true;
            myTableLayoutPanel122.Name = "myTableLayoutPanel122";
            myTableLayoutPanel122.RoundCornerBottom = true;
            myTableLayoutPanel122.RoundCornerTop = true;
            myTableLayoutPanel122.RowCount = 2;
            myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel122.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel122.Size = new System.Drawing.Size(194, 94);
            myTableLayoutPanel122.TabIndex = 9;
            // 
            // myTableLayoutPanel123
            // 
            myTableLayoutPanel123.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel123.ColumnCount = 1;
            myTableLayoutPanel123.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel123.Controls.Add(label133, 0, 0);
            myTableLayoutPanel123.Controls.Add(label134, 0, 1);
            myTableLayoutPanel123.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel123.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel123.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel123.MyShowBorder = false;
            myTableLayoutPanel123.Name = "myTableLayoutPanel123";
            myTableLayoutPanel123.RoundCornerBottom = false;
            myTableLayoutPanel123.RoundCornerTop = true;
            myTableLayoutPanel123.RowCount = 1;
            myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel123.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel123.Size = new System.Drawing.Size(194, 21);
            myTableLayoutPanel123.TabIndex = 1;
            // 
            // label133
            // 
            label133.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label133.AutoSize = true;
            label133.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label133.ForeColor = System.Drawing.Color.White;
            label133.Location = new System.Drawing.Point(3, 0);
            label133.Name = "label133";
            label133.Size = new System.Drawing.Size(52, 1);
            label133.TabIndex = 0;
            label133.Text = "VIN号";
            label133.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label134
            // 
            label134.AutoSize = true;
            label134.BackColor = System.Drawing.Color.Transparent;
            label134.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label134.ForeColor = System.Drawing.Color.White;
            label134.Location = new System.Drawing.Point(3, 2);
            label134.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label134.Name = "label134";
            label134.Size = new System.Drawing.Size(41, 19);
            label134.TabIndex = 1;
            label134.Text = "保养";
            label134.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label135
            // 
            label135.Anchor = System.Windows.Forms.AnchorStyles.None;
            label135.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label135.Location = new System.Drawing.Point(3, 21);
            label135.Name = "label135";
            label135.Size = new System.Drawing.Size(188, 73);
            label135.TabIndex = 2;
            label135.Text = "保养里程重置失败，原因为：";
            label135.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTabControl12
            // 
            myTabControl12.Controls.Add(tabPage23);
            myTabControl12.Controls.Add(tabPage24);
            myTabControl12.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            myTabControl12.ItemSize = new System.Drawing.Size(0, 1);
            myTabControl12.Location = new System.Drawing.Point(-63, -15);
            myTabControl12.Margin = new System.Windows.Forms.Padding(0);
            myTabControl12.Name = "myTabControl12";
            myTabControl12.SelectedIndex = 0;
            myTabControl12.Size = new System.Drawing.Size(200, 100);
            myTabControl12.TabIndex = 13;
            // 
            // tabPage24
            // 
            tabPage24.BackColor = System.Drawing.SystemColors.Control;
            tabPage24.Controls.Add(myTableLayoutPanel124);
            tabPage24.Location = new System.Drawing.Point(0, 0);
            tabPage24.Name = "tabPage24";
            tabPage24.Padding = new System.Windows.Forms.Padding(3);
            tabPage24.Size = new System.Drawing.Size(200, 100);
            tabPage24.TabIndex = 1;
            tabPage24.Text = "tabPage8";
            // 
            // myTableLayoutPanel124
            // 
            myTableLayoutPanel124.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel124.ColumnCount = 1;
            myTableLayoutPanel124.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel124.Controls.Add(myTableLayoutPanel125, 0, 0);
            myTableLayoutPanel124.Controls.Add(label138, 0, 1);
            myTableLayoutPanel124.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel124.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel124.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel124.MyShowBorder = true;
            myTableLayoutPanel124.Name = "myTableLayoutPanel124";
            myTableLayoutPanel124.RoundCornerBottom = true;
            myTableLayoutPanel124.RoundCornerTop = true;
            myTableLayoutPanel124.RowCount = 2;
            myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel124.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel124.Size = new System.Drawing.Size(194, 94);
            myTableLayoutPanel124.TabIndex = 9;
            // 
            // myTableLayoutPanel125
            // 
            myTableLayoutPanel125.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(189)))), ((int)(((byte)(128)))));
            myTableLayoutPanel125.ColumnCount = 1;
            myTableLayoutPanel125.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTableLayoutPanel125.Controls.Add(label136, 0, 0);
            myTableLayoutPanel125.Controls.Add(label137, 0, 1);
            myTableLayoutPanel125.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel125.Location = new System.Drawing.Point(0, 0);
            myTableLayoutPanel125.Margin = new System.Windows.Forms.Padding(0);
            myTableLayoutPanel125.MyShowBorder = false;
            myTableLayoutPanel125.Name = "myTableLayoutPanel125";
            myTableLayoutPanel125.RoundCornerBottom = false;
            myTableLayoutPanel125.RoundCornerTop = true;
            myTableLayoutPanel125.RowCount = 1;
            myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel125.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel125.Size = new System.Drawing.Size(194, 25);
            myTableLayoutPanel125.TabIndex = 1;
            // 
            // label136
            // 
            label136.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label136.AutoSize = true;
            label136.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label136.ForeColor = System.Drawing.Color.White;
            label136.Location = new System.Drawing.Point(3, 0);
            label136.Name = "label136";
            label136.Size = new System.Drawing.Size(52, 5);
            label136.TabIndex = 0;
            label136.Text = "VIN号";
            label136.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label137
            // 
            label137.AutoSize = true;
            label137.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label137.ForeColor = System.Drawing.Color.White;
            label137.Location = new System.Drawing.Point(3, 6);
            label137.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            label137.Name = "label137";
            label137.Size = new System.Drawing.Size(41, 19);
            label137.TabIndex = 1;
            label137.Text = "保养";
            label137.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label138
            // 
            label138.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            label138.Anchor = System.Windows.Forms.AnchorStyles.None;
            label138.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label138.Location = new System.Drawing.Point(3, 25);
            label138.Name = "label138";
            label138.Size = new System.Drawing.Size(188, 69);
            label138.TabIndex = 2;
            label138.Text = "保养里程重置失败，原因为：";
            label138.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTableLayoutPanel126
            // 
            myTableLayoutPanel126.BackColor = System.Drawing.SystemColors.Control;
            myTableLayoutPanel126.ColumnCount = 2;
            myTableLayoutPanel126.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel126.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel126.Controls.Add(vdsButton22, 0, 0);
            myTableLayoutPanel126.Controls.Add(vdsButton23, 1, 0);
            myTableLayoutPanel126.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel126.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel126.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel126.MyShowBorder = false;
            myTableLayoutPanel126.Name = "myTableLayoutPanel126";
            myTableLayoutPanel126.RoundCornerBottom = true;
            myTableLayoutPanel126.RoundCornerTop = true;
            myTableLayoutPanel126.RowCount = 1;
            myTableLayoutPanel126.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTableLayoutPanel126.Size = new System.Drawing.Size(747, 469);
            myTableLayoutPanel126.TabIndex = 26;
            // 
            // myTableLayoutPanel127
            // 
            myTableLayoutPanel127.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(212)))));
            myTableLayoutPanel127.ColumnCount = 1;
            myTableLayoutPanel127.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel127.Controls.Add(myTableLayoutPanel121, 0, 0);
            myTableLayoutPanel127.Controls.Add(label131, 0, 1);
            myTableLayoutPanel127.Dock = System.Windows.Forms.DockStyle.Fill;
            myTableLayoutPanel127.Location = new System.Drawing.Point(3, 3);
            myTableLayoutPanel127.Margin = new System.Windows.Forms.Padding(8);
            myTableLayoutPanel127.MyShowBorder = true;
            myTableLayoutPanel127.Name = "myTableLayoutPanel127";
            myTableLayoutPanel127.RoundCornerBottom = true;
            myTableLayoutPanel127.RoundCornerTop = true;
            myTableLayoutPanel127.RowCount = 2;
            myTableLayoutPanel127.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTableLayoutPanel127.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTableLayoutPanel127.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            myTableLayoutPanel127.Size = new System.Drawing.Size(194, 94);
            myTableLayoutPanel127.TabIndex = 9;
            // 
            // vdsButton24
            // 
            vdsButton24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            vdsButton24.FlatAppearance.BorderSize = 0;
            vdsButton24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            vdsButton24.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            vdsButton24.ForeColor = System.Drawing.SystemColors.Window;
            vdsButton24.ImageIndex = 0;
            vdsButton24.Location = new System.Drawing.Point(691, 454);
            vdsButton24.Name = "vdsButton24";
            vdsButton24.Size = new System.Drawing.Size(124, 35);
            vdsButton24.TabIndex = 16;
            vdsButton24.Text = "下一步";
            vdsButton24.UseVisualStyleBackColor = true;
            // 
            // tabPage25
            // 
            tabPage25.BackColor = System.Drawing.SystemColors.Control;
            tabPage25.Controls.Add(myTableLayoutPanel127);
            tabPage25.Location = new System.Drawing.Point(0, 0);
            tabPage25.Name = "tabPage25";
            tabPage25.Padding = new System.Windows.Forms.Padding(3);
            tabPage25.Size = new System.Drawing.Size(200, 100);
            tabPage25.TabIndex = 1;
            tabPage25.Text = "tabPage5";
            // 
            // vdsButton25
            // 
            vdsButton25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            vdsButton25.FlatAppearance.BorderSize = 0;
            vdsButton25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            vdsButton25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            vdsButton25.ForeColor = System.Drawing.SystemColors.Window;
            vdsButton25.ImageIndex = 0;
            vdsButton25.Location = new System.Drawing.Point(3, 217);
            vdsButton25.Name = "vdsButton25";
            vdsButton25.Size = new System.Drawing.Size(94, 35);
            vdsButton25.TabIndex = 2;
            vdsButton25.Text = "退出";
            vdsButton25.UseVisualStyleBackColor = true;
            // 
            // myTableLayoutPanel128
            // 
            myTableLayoutPanel128.BackColor = System.Drawing.SystemColors.Control;
            myTableLayoutPanel128.ColumnCount = 2;
        }
    }
}
