using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// The software update: shows the installed version and asks the update service (the UpdateURL
    /// setting) for the latest one, which it compares with the installed one.
    /// </summary>
    public class UpdateForm : BaseForm
    {
        private readonly Label labelResult = new Label { Dock = DockStyle.Fill };

        public UpdateForm()
        {
            Text = "Update";
            ClientSize = new Size(420, 180);
            Label labelVersion = new Label { Dock = DockStyle.Top, Height = 40, Text = "VDS " + Version.VDS.Instance.VDSVersion };
            Button buttonCheck = new Button { Text = "检查更新", Dock = DockStyle.Bottom };
            buttonCheck.Click += buttonCheck_Click;
            Controls.AddRange(new Control[] { labelResult, labelVersion, buttonCheck });
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // PostHttp answers "" when the service can't be reached; an installed version that can't be read is older than any.
            string latest = HttpSend.HttpSend.PostHttp(ConfigurationManager.AppSettings["UpdateURL"], "version=" + Version.VDS.Instance.VDSVersion).Trim();
            System.Version installed, offered;
            if (!System.Version.TryParse(latest, out offered))
            {
                labelResult.Text = "The update service gave no version";
            }
            else if (System.Version.TryParse(Version.VDS.Instance.VDSVersion, out installed) && installed >= offered)
            {
                labelResult.Text = "No update available";
            }
            else
            {
                labelResult.Text = "Version " + latest + " is available";
            }
        }
    }
}
