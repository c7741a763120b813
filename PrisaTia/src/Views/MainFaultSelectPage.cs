using System.Data;
using System.Linq;
using System.Windows.Forms;
using PrisaTia.BindingData;
using PrisaTia.Views.BaseView;

namespace PrisaTia.Views
{
    /// <summary>
    /// With several faults read, the technician ticks those to diagnose and chooses the main one.
    /// Confirming sets the diagnosis list (codes joined by ',') and the main diagnosis; closing
    /// without it cancels the diagnosis.
    /// </summary>
    public class MainFaultSelectPage : UserControl
    {
        private readonly GardetraBaseForm baseForm;
        private readonly CheckedListBox clbFaults = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly ComboBox cbMain = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public MainFaultSelectPage(GardetraBaseForm baseForm)
        {
            this.baseForm = baseForm;
            MainFauliListBindingData.isCloseDiag = false;
            var faults = MainFauliListBindingData.mainFaultDataTable.Rows.Cast<DataRow>().Select(r => (object)r["symptomCode"].ToString()).ToArray();
            clbFaults.Items.AddRange(faults);
            cbMain.Items.AddRange(faults);
            var ok = new Button { Name = "btnOk", Text = "确定", Dock = DockStyle.Bottom, Height = 36 };
            ok.Click += (s, e) => Confirm();
            Controls.Add(clbFaults);
            Controls.Add(cbMain);
            Controls.Add(ok);
        }

        /// <summary>
        /// "P056200-System voltage low" gives "P056200".
        /// </summary>
        private static string Code(object fault)
        {
            string text = fault.ToString();
            int index = text.IndexOf("-");
            return index < 0 ? text : text.Substring(0, index);
        }

        private void Confirm()
        {
            if (cbMain.SelectedItem == null)
            {
                return;
            }
            var codes = clbFaults.CheckedItems.Cast<object>().Select(Code).ToList();
            string main = Code(cbMain.SelectedItem);
            if (!codes.Contains(main))
            {
                codes.Insert(0, main);
            }
            MainFauliListBindingData.DiagnosisList = string.Join(",", codes);
            MainFauliListBindingData.MainDiagnosis = main;
            MainFauliListBindingData.isCloseDiag = true;
            baseForm.Close();
        }
    }
}
