/*
 * Shows a fixed three-row legend, each row a status icon beside a caption, then appends one row
 * per protocol made of a coloured VDSLine and a text label. The designer pins the legend to
 * explicit cells in rows 0–2, while addProtocol adds controls with no position, so the table flows
 * them into the next free cells. Every added control is recorded in proControls. Clear walks that
 * list to remove the protocol rows and then empties it, so the legend stays and later rows again
 * begin right below it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VDS.Dico;

namespace VDS.Ctrls
{
    /// <summary>
    /// Legend of communication states with status icons, followed by one coloured line and one text
    /// label for each protocol added.
    /// </summary>
    public class ProtocolInfo : UserControl
    {
        private IContainer components;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private Label label1;
        private Label label5;
        private Label label3;
        private Label label2;
        private Label label6;
        private Label label4;

        /// <summary>
        /// Controls added by addProtocol, so Clear removes only these and keeps the fixed icons and
        /// captions.
        /// </summary>
        List<Control> proControls = new List<Control>();
        /// <summary>
        /// Captions are replaced only after InitializeComponent has created the labels; entries 17,
        /// 16 and 15 go to the captions beside the icons in rows 0, 1 and 2.
        /// </summary>
        public ProtocolInfo()
        {
            InitializeComponent();
            label6.Text = VdsString.GetVdsString(15);
            label4.Text = VdsString.GetVdsString(16);
            label2.Text = VdsString.GetVdsString(17);
        }

        /// <summary>
        /// colorStr needs at least three integer parts split on ';' or ','. For example,
        /// "200;100,50" gives R=200, G=100, B=50. Fewer parts, non-numbers or values outside 0–255
        /// throw.
        /// </summary>
        public void addProtocol(string protocol, string colorStr)
        {
            string[] rgbParts = colorStr.Trim().Split(';', ',');
            // Parts past the third are ignored and empty parts are not dropped, so "1,2,3,9" gives
            // (1,2,3) while "200;;100" makes int.Parse throw on the empty second part.
            int R = int.Parse(rgbParts[0]);
            int G = int.Parse(rgbParts[1]);
            int B = int.Parse(rgbParts[2]);

            Color color = Color.FromArgb(R, G, B);

            Label label = new Label();
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label.ForeColor = Color.Black;
            label.Text = protocol + VdsString.GetVdsString(14);
            proControls.Add(label);

            VDSLine line = new VDSLine();
            line.LineColor = color;
            line.LineTitle = "";
            proControls.Add(line);

            // The table fills cells in order, so the line goes into the 50-pixel column and the
            // label into the wide column of the same row. Keep this order.
            myTableLayoutPanel1.Controls.Add(line);
            myTableLayoutPanel1.Controls.Add(label);
        }

        /// <summary>
        /// Parses the colour and fails the same way as the two-argument overload; the line carries
        /// text as its title and the label reads protocol, a colon, then Speed, so ("P1",
        /// "0,0,255", "", "500k") shows "P1:500k" beside a blue line.
        /// </summary>
        public void addProtocol(string protocol, string colorStr, string text, string Speed)
        {
            string[] rgbParts = colorStr.Trim().Split(';', ',');
            int R = int.Parse(rgbParts[0]);
            int G = int.Parse(rgbParts[1]);
            int B = int.Parse(rgbParts[2]);

            Color color = Color.FromArgb(R, G, B);

            VDSLine line = new VDSLine();
            line.LineColor = color;
            line.LineTitle = text;
            proControls.Add(line);

            // The line must be added before the label so both share one row.
            myTableLayoutPanel1.Controls.Add(line);

            Label label = new Label();
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label.ForeColor = Color.Black;
            label.Text = protocol + ":" + Speed;//通讯速度
            proControls.Add(label);

            myTableLayoutPanel1.Controls.Add(label);
        }




        /// <summary>
        /// Removes only the protocol rows, leaving the fixed icon rows in place.
        /// </summary>
        public void Clear()
        {
            // Suspending layout avoids a relayout for every removed control.
            this.myTableLayoutPanel1.SuspendLayout();
            foreach (Control control in proControls)
            {
                this.myTableLayoutPanel1.Controls.Remove(control);
            }
            this.myTableLayoutPanel1.ResumeLayout();
            // Emptied only after the removals, so a second Clear does nothing and the next added
            // row again fills the first free cell after the legend.
            proControls.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table, a 50-pixel icon column and one taking the rest, with twelve
        /// 35-pixel rows and a last row filling the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProtocolInfo));
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.myTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = Color.FromArgb(240, 240, 212);
            this.myTableLayoutPanel1.ColumnCount = 2;
            this.myTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.myTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.label6, 1, 2);
            this.myTableLayoutPanel1.Controls.Add(this.label4, 1, 1);
            this.myTableLayoutPanel1.Controls.Add(this.label5, 0, 2);
            this.myTableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.myTableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.myTableLayoutPanel1.Dock = DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new Point(0, 0);
            this.myTableLayoutPanel1.Margin = new Padding(8);
            this.myTableLayoutPanel1.MyShowBorder = false;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = false;
            this.myTableLayoutPanel1.RoundCornerTop = false;
            this.myTableLayoutPanel1.RowCount = 13;
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Size = new Size(391, 267);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = SystemColors.ControlText;
            this.label6.Location = new Point(53, 77);
            this.label6.Name = "label6";
            this.label6.Size = new Size(74, 21);
            this.label6.TabIndex = 7;
            this.label6.Text = "通讯异常";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(53, 42);
            this.label4.Name = "label4";
            this.label4.Size = new Size(154, 21);
            this.label4.TabIndex = 6;
            this.label4.Text = "通讯正常且有故障码";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = DockStyle.Fill;
            this.label5.Image = ((Image)(resources.GetObject("label5.Image")));
            this.label5.Location = new Point(5, 75);
            this.label5.Margin = new Padding(5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 25);
            this.label5.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Image = ((Image)(resources.GetObject("label3.Image")));
            this.label3.Location = new Point(5, 40);
            this.label3.Margin = new Padding(5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 25);
            this.label3.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Image = ((Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new Point(5, 5);
            this.label1.Margin = new Padding(5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 25);
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(53, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(154, 21);
            this.label2.TabIndex = 5;
            this.label2.Text = "通讯正常且无故障码";
            // 
            // ProtocolInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "ProtocolInfo";
            this.Size = new Size(391, 267);
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
