using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// The EU OBD protection's authorization: the vehicle and ECU are shown, an authorization code is
    /// asked for. No authorization service can check it here, so a submitted code is refused: it is
    /// handed back in the value box (the caller then ends the program). Cancel hands back nothing.
    /// </summary>
    public class EUOBDProtectAuthorizeForm : BaseForm
    {
        public EUOBDProtectAuthorizeForm(ValueBox values, string vin, string vehicleName, string familyName, string ecuName)
        {
            Text = "OBD";
            ClientSize = new Size(420, 200);
            Label label = new Label { Dock = DockStyle.Top, Height = 80, Text = "VIN: " + vin + "\r\n" + vehicleName + " / " + familyName + " / " + ecuName };
            TextBox code = new TextBox { Dock = DockStyle.Top };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonOk = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttonOk.Click += (s, e) => values.Value = code.Text;
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });
            Controls.AddRange(new Control[] { code, label, buttons });
        }
    }
}
