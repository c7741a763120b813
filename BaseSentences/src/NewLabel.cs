/*
 * A Label with a right-click menu holding one item, titled from the A4Copy resource string, that
 * copies the label's text to the clipboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EventBus;
using SYRINEX.Commons;
using SYRINEX.ProcessConfiguration.PC;
using SYRINEX.UserControlBase.PC;

namespace BaseSentences
{
    internal class NewLabel : Label
    {
        public NewLabel()
        {
            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();

            contextMenuStrip1.Name = "contextMenuStrip1";

            contextMenuStrip1.Size = new System.Drawing.Size(153, 26);

            this.ContextMenuStrip = contextMenuStrip1;

            ToolStripMenuItem tsmi = new ToolStripMenuItem();

            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmi });

            tsmi.Name = "ToolStripMenuItem";

            tsmi.Size = new System.Drawing.Size(106, 22);

            tsmi.Text = CommonEvent.GetString("A4Copy");

            // The handler reads Text at click time, so the label's latest text is what gets
            // copied.
            tsmi.Click += new System.EventHandler(ToolStripMenuItem_Click);
            
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empty or null text is skipped, since Clipboard.SetText throws on both.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }
            Clipboard.SetText(this.Text);
        }
    }
}
