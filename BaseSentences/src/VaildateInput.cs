/*
 * User control with two stacked restricted input boxes that share one MaxLength and one
 * TransferUpper setting. Each box shows its text plainly while focused and masks it with a bullet
 * character once focus leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYRINEX.Commons;

namespace BaseSentences
{
    public class VaildateInput : UserControl
    {
        private const char PasswordChar = '●';
        /// <summary>
        /// A null PasswordChar turns masking off, so the text is shown plainly.
        /// </summary>
        private const char PasswordCharNormal = '\0';

        private TUN_PUN_TextBox txtFirstInput;
        private TUN_PUN_TextBox txtSecondInput;
        private System.ComponentModel.IContainer components = null;

        #region 控件属性
        public string InputValue_FirstTextBox
        {
            get { return this.txtFirstInput.Text; }
            set { this.txtFirstInput.Text = value; }
        }

        public string InputValue_SecondTextBox
        {
            get { return this.txtSecondInput.Text; }
            set { this.txtSecondInput.Text = value; }
        }

        /// <summary>
        /// Reads the first box's MaxLength but sets both boxes, so the two stay equal as long as
        /// only this property is used.
        /// </summary>
        public int Length
        {
            get { return this.txtFirstInput.MaxLength; }
            set
            {
                this.txtFirstInput.MaxLength = value;
                this.txtSecondInput.MaxLength = value;
            }
        }

        public bool TransferUpper
        {
            get { return this.txtFirstInput.TransferUpper; }
            set
            {
                this.txtFirstInput.TransferUpper = value;
                this.txtSecondInput.TransferUpper = value;
            }
        }
        #endregion

        public VaildateInput()
        {
            InitializeComponent();
            // The first box's Leave handler is attached in InitializeComponent and the second's
            // here, so both boxes end up with the same pair of handlers.
            this.txtFirstInput.GotFocus += new EventHandler(this.TextBox_Content_Normal);
            this.txtSecondInput.Leave += new EventHandler(this.TextBox_Leave);
            this.txtSecondInput.GotFocus += new EventHandler(this.TextBox_Content_Normal);
        }

        private void TextBox_Content_Normal(object sender, EventArgs e)
        {
            (sender as TextBox).PasswordChar = PasswordCharNormal;
        }

        /// <summary>
        /// Masking only starts on leave, so a value set through the properties stays readable until
        /// its box has been focused and left once.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).PasswordChar = PasswordChar;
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
            this.txtFirstInput = new TUN_PUN_TextBox();
            this.txtSecondInput = new TUN_PUN_TextBox();
            this.SuspendLayout();
            // 
            // txtFirstInput
            // 
            this.txtFirstInput.Dock = DockStyle.Top;
            this.txtFirstInput.Location = new Point(0, 0);
            this.txtFirstInput.Margin = new Padding(0);
            this.txtFirstInput.Name = "txtFirstInput";
            this.txtFirstInput.Size = new Size(108, 21);
            this.txtFirstInput.TabIndex = 15;
            this.txtFirstInput.Leave += new EventHandler(this.TextBox_Leave);
            // 
            // txtSecondInput
            // 
            this.txtSecondInput.Dock = DockStyle.Bottom;
            this.txtSecondInput.Location = new Point(0, 27);
            this.txtSecondInput.Name = "txtSecondInput";
            this.txtSecondInput.Size = new Size(108, 21);
            this.txtSecondInput.TabIndex = 16;
            // 
            // VaildateInput
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtSecondInput);
            this.Controls.Add(this.txtFirstInput);
            this.Margin = new Padding(0);
            this.Name = "VaildateInput";
            this.Size = new Size(108, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
