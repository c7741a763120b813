/*
 * A text box that marks every key press handled, so typed characters are discarded.
 */
using System.Windows.Forms;

namespace LauncherCommon
{
    class NoInputTextBox : TextBox
    {
        public NoInputTextBox()
            : base()
        {

        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
        }
    }
}
