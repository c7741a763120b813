using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Units;

namespace VDS.Pages
{
    /// <summary>
    /// The scan page: the vehicle's ECU map (vehicleScanPage1) on tab 0 and the same families as a
    /// table (vehicleScanPage11) on tab 1; the view-switch button picks the tab.
    /// </summary>
    public class VehicleScanPage_Total : BaseUserControl
    {
        public VehicleScanPage vehicleScanPage1;
        public VehicleScanPage1 vehicleScanPage11;
        private TabControl tabControl1;

        public VehicleScanPage_Total()
        {
            vehicleScanPage1 = new VehicleScanPage { Dock = DockStyle.Fill };
            vehicleScanPage11 = new VehicleScanPage1 { Dock = DockStyle.Fill };
            TabPage map = new TabPage();
            map.Controls.Add(vehicleScanPage1);
            TabPage table = new TabPage();
            table.Controls.Add(vehicleScanPage11);
            tabControl1 = new TabControl { Dock = DockStyle.Fill, Appearance = TabAppearance.FlatButtons, ItemSize = new System.Drawing.Size(0, 1), SizeMode = TabSizeMode.Fixed };
            tabControl1.TabPages.Add(map);
            tabControl1.TabPages.Add(table);
            Controls.Add(tabControl1);
        }

        public void selectTab(int index)
        {
            tabControl1.SelectedIndex = index;
        }

        /// <summary>Picks the family on the map, as a click on its ECU button does.</summary>
        public void selectFamily(Family family)
        {
            vehicleScanPage1.seletcFamily(family);
        }

        /// <summary>Shows the DTC counts read since the scan, on both views.</summary>
        public void RefreshDTCCount()
        {
            vehicleScanPage1.RefreshDTCCount();
            vehicleScanPage11.RefreshDTCCount();
        }
    }
}
