using System.Drawing;
using System.Windows.Forms;

namespace PrisaTia.View.Dialog
{
    /// <summary>
    /// The guided repair's message dialog: a text and an OK button.
    /// </summary>
    public class MsgForm : Form
    {
        public MsgForm(string message)
        {
            Text = string.Empty;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 150);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 32 };
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

namespace PrisaTia.View.Dialog.Msg
{
    public class MsgBox
    {
        public void showMsg(string message)
        {
            using (var form = new MsgForm(message))
            {
                form.ShowDialog();
            }
        }
    }
}
