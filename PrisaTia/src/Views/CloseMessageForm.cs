using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PrisaTia.Views
{
    /// <summary>
    /// Shown when a repair is reported fixed: the diagnosis can be ended. The main window ends it
    /// from either button.
    /// </summary>
    public class CloseMessageForm : Form
    {
        public SimpleButton simpleButton11 = new SimpleButton { Name = "simpleButton11", Text = "结束诊断", Width = 120, Height = 32 };
        public SimpleButton simpleButton2 = new SimpleButton { Name = "simpleButton2", Text = "关闭", Width = 120, Height = 32 };

        public CloseMessageForm()
        {
            Text = string.Empty;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(380, 150);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(simpleButton2);
            buttons.Controls.Add(simpleButton11);
            Controls.Add(new Label { Name = "lMessage", Text = "故障已修复，是否结束诊断？", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(buttons);
        }
    }
}
