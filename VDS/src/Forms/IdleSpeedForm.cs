using System;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Asks for the engine's target idle speed between the minimum and maximum the ECU reported;
    /// the chosen speed is the ValueBox's Value (an int), IsTrue tells whether it was confirmed.
    /// </summary>
    public class IdleSpeedForm : MessageBoxBase
    {
        private readonly NumericUpDown speed;
        private readonly ValueBox valueBox;

        public IdleSpeedForm(int min, int max, ValueBox valueBox)
            : base(string.Format("{0} - {1} rpm", min, max))
        {
            this.valueBox = valueBox;
            valueBox.IsTrue = false;
            valueBox.Value = min;
            speed = new NumericUpDown { Minimum = Math.Min(min, max), Maximum = Math.Max(min, max), Value = Math.Min(min, max), Dock = DockStyle.Bottom };
            Controls.Add(speed);
            speed.BringToFront();
            labelMessage.SendToBack();
            AddButton("取消", (s, e) => Answer(false));
            AddButton("确定", (s, e) => Answer(true));
        }

        private void Answer(bool yes)
        {
            valueBox.IsTrue = yes;
            if (yes)
            {
                valueBox.Value = (int)speed.Value;
            }
            DialogResult = yes ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
