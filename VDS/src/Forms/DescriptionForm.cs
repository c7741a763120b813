using System.Drawing;
using System.Windows.Forms;

namespace VDS.Forms
{
    /// <summary>Asks for the description saved with a live-data record.</summary>
    public class DescriptionForm : Form
    {
        private readonly TextBox textBox = new TextBox();

        public DescriptionForm()
        {
            Text = "Description";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 180);
            textBox.Multiline = true;
            textBox.SetBounds(12, 12, 376, 120);
            Button buttonOk = new Button { Text = "OK", Location = new Point(298, 142), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { textBox, buttonOk });
            AcceptButton = buttonOk;
        }

        /// <summary>The text entered.</summary>
        public string Description
        {
            get { return textBox.Text; }
        }
    }
}
