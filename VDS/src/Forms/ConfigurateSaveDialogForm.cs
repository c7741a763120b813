using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>Tells that the calibration values were saved.</summary>
    public class ConfigurateSaveDialogForm : BaseForm
    {
        public ConfigurateSaveDialogForm()
        {
            Text = "Save";
            ClientSize = new Size(320, 140);
            Label label = new Label { Dock = DockStyle.Fill, Text = "保存成功", TextAlign = ContentAlignment.MiddleCenter };
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { label, buttonOk });
            AcceptButton = buttonOk;
        }
    }
}
