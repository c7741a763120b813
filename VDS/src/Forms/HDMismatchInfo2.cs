using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;

namespace VDS.Forms
{
    /// <summary>
    /// After a scan: the ECUs whose hardware number is not one the program knows, each with its
    /// family, the numbers expected and the number read.
    /// </summary>
    public class HDMismatchInfo2 : BaseForm
    {
        public MyTable myTable1;

        public HDMismatchInfo2(List<VDS.Units.ECU> ecus)
        {
            StartPosition = FormStartPosition.CenterScreen;
            Width = 640;
            Height = 320;
            myTable1 = new MyTable { Dock = DockStyle.Fill, MyShowHeader = true };
            // the family, the ECU, the hardware numbers expected and the one read
            myTable1.ColumnCount = 4;
            myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myTable1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            List<TableItem> items = new List<TableItem>();
            TableItem header = new TableItem(4);
            header.setText(VdsString.GetVdsString(243), VdsString.GetVdsString(93), VdsString.GetVdsString(1340), VdsString.GetVdsString(91));
            header.SelectAble = false;
            items.Add(header);
            foreach (VDS.Units.ECU ecu in ecus)
            {
                TableItem item = new TableItem(4);
                item.setText(ecu.Family == null ? "" : ecu.Family.Name, ecu.Name, string.Join(",", ecu.HardwareNumberList), ecu.ReadHardwareNumber ?? "");
                items.Add(item);
            }
            myTable1.setItems(items);
            Button ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(myTable1);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
