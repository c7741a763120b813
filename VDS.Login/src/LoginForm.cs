using System;
using System.Drawing;
using System.Windows.Forms;

namespace VDS.Login
{
    /// <summary>
    /// The VDS3 sign-in dialog the main window shows when it is first shown. The sign-in service is
    /// not reachable from here, so every sign-in is refused and the workshop name stays empty.
    /// </summary>
    public class LoginForm : Form
    {
        /// <summary>The signed-in user's workshop, written to the identification log.</summary>
        public static string workshopname = string.Empty;

        private readonly TextBox textBoxUser = new TextBox();
        private readonly TextBox textBoxPassword = new TextBox();
        private readonly Label labelMessage = new Label();

        public LoginForm()
        {
            Text = "VDS";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 190);
            textBoxPassword.UseSystemPasswordChar = true;
            Button buttonLogin = new Button { Text = "登录", Location = new Point(150, 150), Size = new Size(90, 28) };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(250, 150), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            buttonLogin.Click += buttonLogin_Click;
            Controls.Add(new Label { Text = "用户名", Location = new Point(20, 24), AutoSize = true });
            Controls.Add(new Label { Text = "密码", Location = new Point(20, 64), AutoSize = true });
            textBoxUser.SetBounds(100, 20, 240, 24);
            textBoxPassword.SetBounds(100, 60, 240, 24);
            labelMessage.SetBounds(20, 100, 320, 40);
            labelMessage.ForeColor = Color.Red;
            Controls.AddRange(new Control[] { textBoxUser, textBoxPassword, labelMessage, buttonLogin, buttonCancel });
            AcceptButton = buttonLogin;
            CancelButton = buttonCancel;
        }

        /// <summary>Refuses: there is no sign-in service to check the account against.</summary>
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            workshopname = string.Empty;
            labelMessage.Text = "登录失败：无法连接登录服务 (sign-in refused)";
        }

        /// <summary>Ends the session when the program closes; with no one signed in there is nothing to end.</summary>
        public void ExitFunction()
        {
            workshopname = string.Empty;
        }
    }
}
