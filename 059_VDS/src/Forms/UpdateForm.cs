using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// The software update: shows the installed version and asks the update service (the UpdateURL
    /// setting) for the latest one.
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
            try
            {
                labelResult.Text = HttpSend.HttpSend.PostHttp(ConfigurationManager.AppSettings["UpdateURL"], "version=" + Version.VDS.Instance.VDSVersion);
            }
            catch (Exception ex)
            {
                labelResult.Text = ex.Message;
            }
        }
    }
}
