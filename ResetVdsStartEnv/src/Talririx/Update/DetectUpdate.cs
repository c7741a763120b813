using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talririx.Update
{
    /// <summary>
    /// Tells the user that an update package newer than the installed version was found and asks
    /// whether to install it. Closing the window counts as cancel.
    /// </summary>
    public class DetectUpdate : Form
    {
        private UpdateReqResult _updateResult = UpdateReqResult.eCancel;

        public UpdateReqResult UpdateResult
        {
            get { return _updateResult; }
        }

        public DetectUpdate(string[] currentVersion, string[] installVersions)
        {
            Label lblInfo = new Label();
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(330, 60);
            lblInfo.Text = string.Format("Current version: {0}.{1}\r\nUpdate found: {2}.{3}\r\nInstall the update now?",
                currentVersion[0], currentVersion[1], installVersions[0], installVersions[1]);

            Button btnUpdate = new Button();
            btnUpdate.Location = new Point(186, 80);
            btnUpdate.Text = "Update";
            btnUpdate.Click += delegate { _updateResult = UpdateReqResult.eOK; Close(); };

            Button btnCancel = new Button();
            btnCancel.Location = new Point(267, 80);
            btnCancel.Text = "Cancel";
            btnCancel.Click += delegate { _updateResult = UpdateReqResult.eCancel; Close(); };

            Text = "VDS Update";
            ClientSize = new Size(354, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnUpdate;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblInfo, btnUpdate, btnCancel });
        }
    }
}
