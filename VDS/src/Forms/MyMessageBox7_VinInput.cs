/*
 * A dialog that asks for a VIN twice, validates it and hands it back through the public vin field.
 * Both constructors build the controls and then call Cleanup. The two-argument constructor also
 * fills the info and reason labels. The text-change handlers keep each box trimmed and uppercase.
 * OK hides the form only once both entries pass the checks and match; cancel hides it without
 * touching vin.
 */
using System;
using System.Windows.Forms;
using VDS.Dico;

namespace VDS.Forms
{
    public partial class MyMessageBox7_VinInput : Form
    {
        public MyMessageBox7_VinInput()
        {
            InitializeComponent();
            Cleanup();
            btnOK.Text = VdsString.GetVdsString(24);
            btnPrint.Text = VdsString.GetVdsString(744);
        }

        public MyMessageBox7_VinInput(string info, string reason)
        {
            InitializeComponent();

            if (string.IsNullOrEmpty(reason))
            {
                reason = "  ";
            }
            // Cleanup clears lblReason and sets the cancel caption to string 90, so the reason
            // text and the 744 caption must be assigned after this call or they would be wiped.
            Cleanup();

            btnOK.Text = VdsString.GetVdsString(24);
            btnPrint.Text = VdsString.GetVdsString(744);

            lblInfo.Text = info;
            lblReason.Text = reason;

            this.vinTextBox1.ShortcutsEnabled = true;
            this.vinTextBox2.ShortcutsEnabled = true;
        }


        #region 按钮事件
        private bool flag = true;
        public string vin = "";//vin值返回
        public string temp = "";
        public string vinText1 = "";
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Input is rejected if it is all letters, if it fits the numeric pattern (for example
            // seventeen digits), or if either box is shorter than 17 characters. Since MaxLength
            // is 17, passing input is exactly 17 characters long.
            if (System.Text.RegularExpressions.Regex.IsMatch(this.vinTextBox1.Text.ToString().Trim(), @"^[a-zA-Z]+$") ||
            System.Text.RegularExpressions.Regex.IsMatch(this.vinTextBox1.Text.ToString().Trim(), @"^[+-]?\d*[.]?\d*$") ||
            this.vinTextBox1.Text.ToString().Trim().Length < 17 ||
            this.vinTextBox2.Text.ToString().Trim().Length < 17)
            {
                this.checkInfo.Text = "当前输入VIN码格式不正确";
                this.vinTextBox1.Focus();
            }
            else if (!this.vinTextBox1.Text.ToString().Trim().Equals(this.vinTextBox2.Text.ToString().Trim()))
            {
                this.checkInfo.Text = "两次输入VIN号不一致";
                this.vinTextBox1.Focus();
            }
            else
            {
                // The caller reads vin once the form is hidden, so it is set before Hide.
                vin = this.vinTextBox2.Text.ToString().Trim();
                this.Hide();
            }
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        #endregion
        public void Cleanup()
        {
            this.lblReason.Text = string.Empty;
            this.btnOK.Text = VdsString.GetVdsString(24);
            this.btnPrint.Text = VdsString.GetVdsString(90);
        }

        private void vinTextBox1_input1(object sender, EventArgs e)
        {
            if (flag == false)
            {
                this.flag = true;
            }
        }

        private void vinTextBox1_input2(object sender, EventArgs e)
        {

        }



        private void vinTextBox1_TextChanged(object sender, EventArgs e)
        {
            int caret1 = this.vinTextBox1.SelectionStart;
            this.vinTextBox1.Text = this.vinTextBox1.Text.ToString().Trim().ToUpper();
            // Reassigning Text moves the caret, so the earlier position is restored. It is clamped
            // because trimming can shorten the text: caret 4 in " abc" becomes 3 in "ABC".
            this.vinTextBox1.SelectionStart = Math.Min(caret1, this.vinTextBox1.Text.Length);
        }

        private void vinTextBox2_TextChanged(object sender, EventArgs e)
        {
            int caret2 = this.vinTextBox2.SelectionStart;
            this.vinTextBox2.Text = this.vinTextBox2.Text.ToString().Trim().ToUpper();
            this.vinTextBox2.SelectionStart = Math.Min(caret2, this.vinTextBox2.Text.Length);
        }
    }
}
