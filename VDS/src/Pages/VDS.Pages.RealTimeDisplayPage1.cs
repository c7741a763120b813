/*
 * Sets up a page of two side-by-side tables under a path label and title bar; clicking the arrow
 * label selects the first tab of realTimeDisplayPage_Total1 on the main form, and Clear empties
 * both tables.
 */
using System;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class RealTimeDisplayPage1 : BaseUserControl
    {
        private VDS.Units.Family tempFamily;

        public RealTimeDisplayPage1()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the fetched strings replace the texts the
            // designer set.
            labelPath.Text = "ECM>" + VdsString.GetVdsString(313u);
            vdsTitleBar1.Title = VdsString.GetVdsString(322u);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            VDSCenter.VDSForm.realTimeDisplayPage_Total1.SelectTab(0);
        }

        public void RealTimeDisplayPage1_VisibleChanged(object sender, EventArgs e)
        {

        }

        public void Clear()
        {
            this.myTableWidDisplayLeft.Clear();
            this.myTableWidDisplayRight.Clear();
        }
    }
}
