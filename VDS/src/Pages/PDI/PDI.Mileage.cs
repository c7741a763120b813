using System;
using VDS.Shortcut;
using VDS.Utils;

namespace VDS.Pages.PDI
{
    /// <summary>
    /// The PDI page's log set-up and its instrument-cluster mileage offset task: the welcome page
    /// shows the cluster's mileage and offset, Next writes the entered target mileage and shows
    /// the success or error page, from which Next goes back to the start page.
    /// </summary>
    public partial class PDI
    {
        private void InitLogManager()
        {
            VDSCore.StrongLogManager.CreateLogManager(VDSCore.VdsExeDirectory + @"\..\Data\Log\ECUMapping.xml");
        }

        private void SetMileageOffset()
        {
            int currentMileage;
            int currentStepover;
            new ShortcutStudySetoverMileage().GetMileageValue(out currentMileage, out currentStepover);
            lblMileage2.Text = lblMileage2.Text.Split('\r', '\n')[0] + Environment.NewLine + currentMileage;
            lblMileage3.Text = lblMileage3.Text.Split('\r', '\n')[0] + Environment.NewLine + currentStepover;
            txtMileage.Text = string.Empty;
            this.tabControlPDI.SelectTab("tabPageIPKSM");
            this.myTabControl3.SelectTab("tabPageMileage1");
        }

        private void vdsButtonMileage_Click(object sender, EventArgs e)
        {
            if (this.myTabControl3.SelectedTab != tabPageMileage1)
            {
                GotoStartup();
                return;
            }
            int target;
            string resultMess = string.Empty;
            bool success = int.TryParse(txtMileage.Text.Trim(), out target)
                && new ShortcutStudySetoverMileage().SetoverMileageVehicle(target, out resultMess);
            VDSCore.StrongLogManager.StopLog(success);
            lblErrorMileage.Text = resultMess;
            this.myTabControl3.SelectTab(success ? "tabPageMileage2" : "tabPageMileage3");
        }
    }
}
