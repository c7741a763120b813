using System;
using System.Drawing;
using System.Windows.Forms;

namespace VDS
{
    /// <summary>
    /// The licence agreement shown at start (VDS2 mode, DoLicenseConfirm). Accepting closes it and the
    /// program goes on; declining ends the program.
    /// </summary>
    public class LicenseForm : Form
    {
        public LicenseForm()
        {
            Text = "License";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            ClientSize = new Size(520, 360);
            TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(496, 290) };
            text.Text = "软件许可协议 (licence agreement): 使用本软件即表示同意许可条款。";
            Button buttonAccept = new Button { Name = "buttonAccept", Text = "同意", Location = new Point(318, 316), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            Button buttonDecline = new Button { Name = "buttonDecline", Text = "不同意", Location = new Point(418, 316), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            buttonDecline.Click += (s, e) => Environment.Exit(0);
            Controls.AddRange(new Control[] { text, buttonAccept, buttonDecline });
            AcceptButton = buttonAccept;
        }
    }
}
