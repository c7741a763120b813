using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;

namespace VDS.Forms
{
    /// <summary>
    /// Asks which of the read fault codes and the chosen symptoms is the main one; mainDtc is the chosen
    /// code, empty where the dialog is closed without a choice.
    /// </summary>
    public class MyBox2 : BaseForm
    {
        public string mainDtc = string.Empty;

        public MyBox2(Dictionary<string, string> dtcs, Dictionary<string, string> faults)
        {
            Text = "DTC";
            ClientSize = new Size(420, 320);
            ListBox listBox = new ListBox { Dock = DockStyle.Fill };
            foreach (KeyValuePair<string, string> item in dtcs)
            {
                listBox.Items.Add(item.Key);
            }
            foreach (KeyValuePair<string, string> item in faults)
            {
                listBox.Items.Add(item.Value);
            }
            Button buttonOk = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            buttonOk.Click += (s, e) => mainDtc = listBox.SelectedItem == null ? string.Empty : listBox.SelectedItem.ToString();
            Controls.AddRange(new Control[] { listBox, buttonOk });
            AcceptButton = buttonOk;
        }
    }
}
