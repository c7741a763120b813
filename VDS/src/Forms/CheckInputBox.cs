using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// A confirmation that the user can give only after ticking the feedback line (the condition
    /// the routine needs, e.g. the wheel held straight); IsTrue of the ValueBox tells the answer.
    /// </summary>
    public class CheckInputBox : MessageBoxBase
    {
        private readonly ValueBox valueBox;

        public CheckInputBox(string message, string feedbackMessage, ValueBox valueBox)
            : base(message)
        {
            this.valueBox = valueBox;
            valueBox.IsTrue = false;
            CheckBox feedback = new CheckBox { Text = feedbackMessage, Dock = DockStyle.Bottom, Padding = new Padding(16, 0, 0, 0) };
            Controls.Add(feedback);
            feedback.BringToFront();
            labelMessage.SendToBack();
            AddButton("取消", (s, e) => Answer(false));
            Button confirm = AddButton("确定", (s, e) => Answer(true));
            confirm.Enabled = false;
            feedback.CheckedChanged += (s, e) => confirm.Enabled = feedback.Checked;
        }

        private void Answer(bool yes)
        {
            valueBox.IsTrue = yes;
            DialogResult = yes ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
