/*
 * TextBox that accepts from the keyboard only single ASCII letters and digits, after narrowing
 * full-width input with the VisualBasic StrConv routine, and that blocks copy, paste and its
 * context menu. TransferUpper can make it uppercase the whole text on every change while keeping
 * the caret and selection where they were.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BaseSentences
{
    internal class TUN_PUN_TextBox : TextBox
    {
        #region 禁用复制,粘贴及鼠标右键
        private const int WM_COPY = 0x0301; //复制
        private const int WM_PASTE = 0x0302; //粘贴
        private const int WM_CONTEXTMENU = 0x007B; //右键菜单

        /// <summary>
        /// Dropping these messages before the base TextBox sees them stops clipboard copy, paste
        /// and the right-click menu.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_CONTEXTMENU || m.Msg == WM_COPY || m.Msg == WM_PASTE)
                return;
            base.WndProc(ref m);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int start = this.SelectionStart;
            int length = this.SelectionLength;

            base.OnTextChanged(e);

            // The base call raises TextChanged, whose subscribers, such as the uppercase handler,
            // may replace Text; the saved selection is put back afterwards.
            this.Select(start, length);
        }
        #endregion

        #region


        private bool _transferUpper = false;

        /// <summary>
        /// true：输入的文本都自动将小写字母转换为大写
        /// </summary>
        public bool TransferUpper
        {
            get { return this._transferUpper; }
            set
            {
                this._transferUpper = value;
                // Removing the handler before adding it keeps at most one subscription, however
                // often the property is set to true.
                this.TextChanged -= new EventHandler(TUN_PUN_TextBox_TextChanged);
                if (value == true)
                {
                    this.TextChanged += new EventHandler(TUN_PUN_TextBox_TextChanged);
                }
            }
        }

        private void TUN_PUN_TextBox_TextChanged(object sender, EventArgs e)
        {
            int start = this.SelectionStart;
            int length = this.SelectionLength;

            // Replacing the whole text would move the caret, so the saved selection is restored
            // after uppercasing.
            this.Text = this.Text.ToUpper();

            this.Select(start, length);
        }
        #endregion

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            int kc = e.KeyChar;
            // Backspace, character code 8, is always let through.
            if (kc.Equals(8))
            {
                e.Handled = false;
                return;
            }

            string narrowed = Microsoft.VisualBasic.Strings.StrConv(e.KeyChar.ToString(), Microsoft.VisualBasic.VbStrConv.Narrow, 0);

            // A character that narrows to more than one character is rejected. Otherwise the
            // narrowed character replaces the typed one and must be an ASCII letter or digit, so a
            // full-width "Ａ" becomes "A" and is accepted.
            if (!narrowed.ToCharArray().Length.Equals(1))
            {
                e.Handled = true;
                return;
            }
            else
            {
                e.KeyChar = narrowed.ToCharArray()[0];

                string pattern = @"^[A-Za-z0-9]";
                Regex regEx = new Regex(pattern);
                e.Handled = !regEx.IsMatch(e.KeyChar.ToString());
            }

        }
    }
}
