using System.Drawing;
using System.Windows.Forms;
using EventBus;

namespace SIPS.UserControlBase
{
    /// <summary>
    /// Message box in the dialog style: caption as title, an icon, the text, OK (and Cancel when
    /// asked) and optionally the print button.
    /// </summary>
    public class FrmMessage : FrmDialog
    {
        private readonly Label lblText = new Label();
        private readonly PictureBox ptbIcon = new PictureBox();
        private readonly Button btnCancel = new Button();
        private readonly Form _parent;

        public FrmMessage(string text, string caption, MessageBoxIcon icon, bool showPrint)
        {
            lblTitle.Text = caption;
            lblText.Text = text;
            lblText.Location = new Point(60, 40);
            lblText.Size = new Size(330, 110);
            ptbIcon.Location = new Point(10, 40);
            ptbIcon.Size = new Size(40, 40);
            ptbIcon.SizeMode = PictureBoxSizeMode.Zoom;
            ptbIcon.Image = CommonEvent.GetImage(IconName(icon));
            btnCancel.Size = btnOK.Size;
            btnCancel.Location = new Point(btnOK.Left - 100, btnOK.Top);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Visible = false;
            btnPrint.Visible = showPrint;
            Controls.Add(lblText);
            Controls.Add(ptbIcon);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
        }

        public FrmMessage(string text, string caption, MessageBoxIcon icon, Form parent)
            : this(text, caption, icon, false)
        {
            _parent = parent;
        }

        public FrmMessage(string text, string caption, MessageBoxIcon icon, int showCancel)
            : this(text, caption, icon, false)
        {
            btnCancel.Visible = showCancel != 0;
            CancelButton = btnCancel;
        }

        public DialogResult ShowMessage()
        {
            return ShowDialog(_parent ?? CommonEvent.GetMainForm());
        }

        public DialogResult ShowMessage(Form parent)
        {
            return ShowDialog(parent);
        }

        private static string IconName(MessageBoxIcon icon)
        {
            if (icon == MessageBoxIcon.Error)
                return "error";
            if (icon == MessageBoxIcon.Warning)
                return "Waring";
            return "information";
        }
    }
}
