/*
 * A text box that accepts only digits from the main row or the numeric pad, letters A–Z and
 * Backspace. OnKeyDown records whether the pressed key is one of these, and the following
 * OnKeyPress suppresses the character when it is not.
 */
using System;
using System.Windows.Forms;

namespace VDS.Ctrls
{
    class VinTextBox:TextBox
    {
        private Boolean bNumPressed;
        public VinTextBox()
            : base()
        {

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bNumPressed = false;

            if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)
            {
                bNumPressed = true;
            }

            else if ((int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.D9)
            {
                bNumPressed = true;
            }
            else if ((int)e.KeyCode >= (int)Keys.A && (int)e.KeyCode <= (int)Keys.Z)
            {
                bNumPressed = true;
            }
            // Checked outside the else-if chain so Backspace is allowed on its own.
            if (e.KeyCode == Keys.Back)
            {
                bNumPressed = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Handled set to true stops the character from reaching the text.
            if (bNumPressed == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
