using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.DataContract.FaultConditionModel;

namespace Honeywell.Controls
{
    /// <summary>
    /// The filters of the fault case list; the list page reads its fields when Apply is pressed.
    /// </summary>
    public class FaultConditionFilter : UserControl
    {
        public TextBox tbVIN;
        public ComboBox cbRepeatStatus;
        public ComboBox cbFaultCaseStatus;
        public ComboBox cbClosingStatus;
        public DateTimePicker dtpStartDate;
        public DateTimePicker dtpEndDate;
        public ComboBox cbCorrectiveAction;
        public ComboBox cbInitialSymptom;
        public Button btnApply;
        public Button btnReset;
        private readonly Dictionary<string, Label> labels = new Dictionary<string, Label>();

        public FaultConditionFilter()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true };
            tbVIN = new TextBox();
            cbRepeatStatus = NewCombo("No", "Yes");
            cbFaultCaseStatus = NewCombo(FaultCaseStatus.Names.Keys.ToArray());
            cbClosingStatus = NewCombo("Open", "Closed");
            dtpStartDate = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
            dtpEndDate = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
            cbCorrectiveAction = NewCombo();
            cbInitialSymptom = NewCombo();
            btnApply = new Button { Name = "btnApply", Text = "Apply" };
            btnReset = new Button { Name = "btnReset", Text = "Reset" };
            Add(layout, "lVIN", "VIN", tbVIN);
            Add(layout, "lRepeatStatus", "Repeat", cbRepeatStatus);
            Add(layout, "lFaultCaseStatus", "State", cbFaultCaseStatus);
            Add(layout, "lClosingStatus", "Closed", cbClosingStatus);
            Add(layout, "lStartDate", "From", dtpStartDate);
            Add(layout, "lEndDate", "To", dtpEndDate);
            Add(layout, "lCorrectiveAction", "Corrective action", cbCorrectiveAction);
            Add(layout, "lInitialSymptom", "Initial symptom", cbInitialSymptom);
            layout.Controls.Add(btnApply);
            layout.Controls.Add(btnReset);
            Controls.Add(layout);
        }

        private static ComboBox NewCombo(params string[] items)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
            combo.Items.AddRange(items);
            return combo;
        }

        private void Add(TableLayoutPanel layout, string name, string text, Control field)
        {
            var label = new Label { Name = name, Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            labels[name] = label;
            layout.Controls.Add(label);
            layout.Controls.Add(field);
        }

        /// <summary>
        /// Fills the symptom and corrective action boxes with the names the service knows.
        /// </summary>
        public void BindData(List<Symptom> symptoms, List<CorrectiveAction> correctiveActions)
        {
            cbInitialSymptom.Items.Clear();
            cbInitialSymptom.Items.AddRange((symptoms ?? new List<Symptom>()).Select(s => (object)s.Name).ToArray());
            cbCorrectiveAction.Items.Clear();
            cbCorrectiveAction.Items.AddRange((correctiveActions ?? new List<CorrectiveAction>()).Select(c => (object)c.Name).ToArray());
        }

        public void SetLocale(string locale)
        {
            foreach (var label in labels)
            {
                LanguageManager.TrySet("FaultConditionFilter." + label.Key, c => label.Value.Text = c);
            }
            LanguageManager.TrySet("FaultConditionFilter.btnApply", c => btnApply.Text = c);
            LanguageManager.TrySet("FaultConditionFilter.btnReset", c => btnReset.Text = c);
        }
    }
}
