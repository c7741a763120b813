using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>The fault codes the scan read, family by family (the selected ECU's codes).</summary>
    public class ViewDTCListForm : BaseForm
    {
        public ViewDTCListForm()
        {
            Text = "DTC";
            ClientSize = new Size(560, 420);
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Family", 160);
            list.Columns.Add("DTC", 120);
            list.Columns.Add("Description", 260);
            if (VDSCenter.Vehicle != null)
            {
                foreach (Family family in VDSCenter.Vehicle.Familys)
                {
                    if (family.ActionEcu == null || family.ActionEcu.DtcInfoArray == null)
                    {
                        continue;
                    }
                    foreach (global::DTCInfo info in family.ActionEcu.DtcInfoArray)
                    {
                        list.Items.Add(new ListViewItem(new[] { family.Name, info.dtcCode.raw, info.dtcCode.label }));
                    }
                }
            }
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { list, buttonOk });
        }
    }
}
