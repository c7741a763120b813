using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.RTDComponent;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// The live-data page: the parameter pick and display (realTimeDisplayPage1) on tab 0 and the
    /// wide two-column table (realTimeDisplayPage11) on tab 1.
    /// </summary>
    public class RealTimeDisplayPage_Total : BaseUserControl
    {
        public RealTimeDisplayPage realTimeDisplayPage1;
        public RealTimeDisplayPage1 realTimeDisplayPage11;
        private TabControl tabControl1;

        public RealTimeDisplayPage_Total()
        {
            realTimeDisplayPage1 = new RealTimeDisplayPage { Dock = DockStyle.Fill };
            realTimeDisplayPage11 = new RealTimeDisplayPage1 { Dock = DockStyle.Fill };
            TabPage display = new TabPage();
            display.Controls.Add(realTimeDisplayPage1);
            TabPage wide = new TabPage();
            wide.Controls.Add(realTimeDisplayPage11);
            tabControl1 = new TabControl { Dock = DockStyle.Fill, Appearance = TabAppearance.FlatButtons, ItemSize = new System.Drawing.Size(0, 1), SizeMode = TabSizeMode.Fixed };
            tabControl1.TabPages.Add(display);
            tabControl1.TabPages.Add(wide);
            Controls.Add(tabControl1);
        }

        public void SelectTab(int index)
        {
            tabControl1.SelectedIndex = index;
        }

        /// <summary>Another family was picked: back to the parameter list, shown as a table, listing the new family's parameters.</summary>
        public void ChangeTab()
        {
            SelectTab(0);
            realTimeDisplayPage1.IsChart = false;
            realTimeDisplayPage1.rtdControl.DisplayType = DisplayType.Tabular;
            realTimeDisplayPage1.InitRtdNewPage();
        }

        /// <summary>Shows the values as curves.</summary>
        public void Switch2ChartDisplay()
        {
            SelectTab(0);
            realTimeDisplayPage1.IsChart = true;
            realTimeDisplayPage1.rtdControl.DisplayType = DisplayType.Graphic;
        }

        /// <summary>Back to the table display, the end time of the run noted.</summary>
        public void StopDisplay()
        {
            realTimeDisplayPage1.IsChart = false;
            realTimeDisplayPage1.end = System.DateTime.Now;
            realTimeDisplayPage1.rtdControl.DisplayType = DisplayType.Tabular;
        }
    }
}
