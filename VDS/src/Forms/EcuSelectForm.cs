using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Asks which of the family's ECUs to work with (those that did not answer the scan): the notice
    /// above, the ECUs listed by name; OK puts the chosen ECU in the value box, cancel leaves it empty.
    /// </summary>
    public class EcuSelectForm : BaseForm
    {
        private readonly ListBox listBox = new ListBox();

        public EcuSelectForm(string notice, ValueBox valueBox, List<ECU> ecuList)
        {
            Text = "ECU";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 320);
            Label label = new Label { Text = notice, Dock = DockStyle.Top, Height = 60 };
            listBox.Dock = DockStyle.Fill;
            listBox.DisplayMember = "Name";
            listBox.DataSource = ecuList;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonOk = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttonOk.Click += (s, e) => valueBox.Value = listBox.SelectedItem;
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });
            Controls.AddRange(new Control[] { listBox, label, buttons });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }
    }
}
