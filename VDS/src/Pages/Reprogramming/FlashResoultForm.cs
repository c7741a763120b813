using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.Units;

namespace VDS.Pages.Reprogramming
{
    /// <summary>
    /// Shows the ECUs of a forced flash group, their part numbers and which are flashed, and lets the
    /// user pick the family to flash next (OK) or leave (Cancel).
    /// </summary>
    public class FlashResoultForm : Form
    {
        private readonly ListView listView = new ListView();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public MasterFlashGroup Data { get; set; }
        public ReprogrammingPage reprogrammingPage { get; set; }

        /// <summary>The family of the row chosen, else of the first ECU not flashed yet.</summary>
        public string GetSelectFamily
        {
            get
            {
                if (listView.SelectedItems.Count > 0)
                    return ((FlashGroupECU)listView.SelectedItems[0].Tag).FamilyName;
                FlashGroupECU next = Data?.FlashGroupECUs.Find(e => !e.flashed);
                return next?.FamilyName;
            }
        }

        public FlashResoultForm()
        {
            Text = "Flash group";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 300);
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.Bounds = new Rectangle(10, 10, 540, 240);
            foreach (string column in new[] { "Family", "ECU", "Part number", "Read", "Target", "Flashed" })
                listView.Columns.Add(column, 88);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Bounds = new Rectangle(380, 262, 80, 28);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Bounds = new Rectangle(470, 262, 80, 28);
            Controls.AddRange(new Control[] { listView, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Data == null)
                return;
            foreach (FlashGroupECU ecu in Data.FlashGroupECUs)
            {
                ListViewItem item = new ListViewItem(new[] { ecu.FamilyName, ecu.ECUName, ecu.PartNumber, ecu.ReadPartNumber ?? "",
                    ecu.targetPartNumber ?? "", ecu.flashed ? "Yes" : "No" });
                item.Tag = ecu;
                listView.Items.Add(item);
            }
        }
    }
}
