using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>The vehicles identified before (HistoryVehicle.xml), listed each time the page is shown; the main window identifies the picked one again.</summary>
    public class HistoryVehiclePage : BaseUserControl
    {
        public MyTable myTable1;

        public HistoryVehiclePage()
        {
            myTable1 = new MyTable { Dock = DockStyle.Fill, SelectEnable = true };
            Controls.Add(myTable1);
            VisibleChanged += (s, e) =>
            {
                if (Visible)
                {
                    myTable1.SelectedIndex = -1;
                    myTable1.setItems(HistoryVehicle.loadHistoryVechile());
                }
            };
        }
    }
}
