/*
 * A user control that shows a title above a thin colored bar. The bar is a 3-pixel-high label
 * whose BackColor is the line color. Both properties are write-only and pass their values straight
 * to the labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VDS.Common.Forms;

namespace VDS.Ctrls
{
    public class VDSLine : BaseUserControl
    {
        private IContainer components;
        private Label lblText;
        private Label lblLine;

        public Color LineColor
        {
            set
            {
                this.lblLine.BackColor = value;
            }
        }
        public string LineTitle
        {
            set
            {
                this.lblText.Text = value;
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public VDSLine()
        {
            InitializeComponent();
        }

        private void VDSLine_Load(object sender, EventArgs e)
        {
            // Centers the title over the bar, then shifts it 4 pixels left. For example, with the
            // bar at Left 3 and Width 50, and a title 30 wide, Left is 3 + 25 - 15 - 4 = 9. This
            // runs only on Load.
            lblText.Left = lblLine.Left + lblLine.Width / 2 - lblText.Width / 2 - 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.lblLine = new Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new Point(20, 4);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(0, 12);
            this.lblText.TabIndex = 0;
            // 
            // lblLine
            // 
            this.lblLine.BackColor = Color.Red;
            this.lblLine.Location = new Point(3, 16);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(50, 3);
            this.lblLine.TabIndex = 1;
            // 
            // VDSLine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblText);
            this.Name = "VDSLine";
            this.Size = new Size(60, 20);
            this.Load += new EventHandler(this.VDSLine_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
