/*
 * A flat Windows Forms button that swaps its background image and colors with mouse state: the
 * normal look on creation and on leave, the hover look with white text on enter and on release,
 * and the click image while pressed.
 */
namespace Honeywell.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class GMButton : Button
    {
        public GMButton()
        {
            this.InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // The click image stays until release or leave replaces it.
            this.BackgroundImage = Properties.Resources.button_click;

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            this.BackgroundImage = Properties.Resources.button_hover;

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.BackColor = Color.FromArgb(0, 94, 202);
            this.ForeColor = Color.FromArgb(255, 255, 255);
            this.BackgroundImage = Properties.Resources.button_hover;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            this.BackColor = System.Drawing.Color.FromArgb(2, 87, 176);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BackgroundImage = Properties.Resources.button_normal;
        }

        /// <summary>
        /// Builds the normal look: flat, borderless, 126 by 41, a stretched normal image and a hand
        /// cursor. The later BackColor assignment overrides SystemColors.Control, and setting
        /// UseVisualStyleBackColor to false keeps the theme from replacing that color.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackColor = System.Drawing.SystemColors.Control;
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(126, 41);
            this.BackColor = Color.FromArgb(2, 87, 176);
            this.ForeColor = Color.FromArgb(0, 0, 0);
            this.UseVisualStyleBackColor = false;

            this.ResumeLayout(false);

            this.Cursor = Cursors.Hand;
            this.BackgroundImage = Honeywell.Properties.Resources.button_normal;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
    }
}
