using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>The activation's failure message, with its detail below.</summary>
    public class ActivateFailureDialogForm : BaseForm
    {
        public ActivateFailureDialogForm(string message, string detail = "")
        {
            Text = "Activation";
            ClientSize = new Size(420, 180);
            Label label = new Label { Dock = DockStyle.Fill, Text = message + "\r\n" + detail, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.Red };
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { label, buttonOk });
            AcceptButton = buttonOk;
        }
    }

    /// <summary>The activation succeeded.</summary>
    public class ActivateSuccessDialogForm : BaseForm
    {
        public ActivateSuccessDialogForm()
        {
            Text = "Activation";
            ClientSize = new Size(420, 160);
            Label label = new Label { Dock = DockStyle.Fill, Text = "激活成功", TextAlign = ContentAlignment.MiddleCenter };
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { label, buttonOk });
            AcceptButton = buttonOk;
        }
    }
}
