using System.Drawing;
using System.Windows.Forms;
using VDS.ProgramAndCode2;
using VDS.Utils;

namespace VDSUI.Forms
{
    /// <summary>
    /// The configuration editor: the vehicle's feature groups as drop-down lists, set from the
    /// feature key given. On confirm the key of the chosen features is FK and the ValueBox's IsTrue
    /// is set; on cancel IsTrue stays false.
    /// </summary>
    public class Main : Form
    {
        public TableLayoutPanel myTableTable;
        private readonly ValueBox valueBox;
        private readonly string vehicleModel;

        public Main(ValueBox valueBox, string featureKey, string vin)
        {
            this.valueBox = valueBox;
            valueBox.IsTrue = false;
            vehicleModel = VDSCenter.Vehicle.DisplayModel;
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.CenterParent;
            myTableTable = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "取消", Size = new Size(100, 32) };
            Button confirm = new Button { Text = "确定", Size = new Size(100, 32) };
            cancel.Click += (s, e) => Close();
            confirm.Click += (s, e) => Confirm();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(confirm);
            Controls.Add(myTableTable);
            Controls.Add(buttons);

            ConfigurationPublic.FillConfigurationTable(myTableTable, vehicleModel);
            myTableTable.Controls["txtFK"].Text = featureKey;
            myTableTable.Controls["txtVin"].Text = vin;
            ConfigurationPublic.FeatureKeyToConfigurationTable(myTableTable, vehicleModel);
        }

        /// <summary>The feature key of the features chosen in the lists.</summary>
        public string FK
        {
            get { return myTableTable.Controls["txtFK"].Text; }
        }

        public void Confirm()
        {
            ConfigurationPublic.ConfigurationTableToFeatureKey(myTableTable, vehicleModel);
            valueBox.IsTrue = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
