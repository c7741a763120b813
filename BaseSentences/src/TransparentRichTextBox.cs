/*
 * A read-only, borderless rich text box that allows a transparent BackColor. Its context menu has
 * a single "Copy" item, and clicking it copies the current selection through RichTextBox.Copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace BaseSentences
{
    class TransparentRichTextBox : RichTextBox
    {
        public TransparentRichTextBox()
        {
            // 使控件支持透明背景色
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The menu is attached as this control's ContextMenuStrip, so a right-click anywhere
            // in the box shows it.
            ContextMenuStrip strip = new ContextMenuStrip();
            strip.Name = "contextMenuStrip1";
            strip.Size = new System.Drawing.Size(153, 26);
            this.ContextMenuStrip = strip;
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
            strip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
             {
                item
             });
            item.Name = "复制ToolStripMenuItem";
            item.Size = new System.Drawing.Size(106, 22);
            item.Text = "Copy";
            item.Click += new System.EventHandler(ToolStripMenuItem_Click);

            this.SuspendLayout();
            this.ResumeLayout(false);
            this.Location = new System.Drawing.Point(41, 26);
            this.Name = "richTextBox1";
            this.Size = new System.Drawing.Size(100, 96);
            this.TabIndex = 2;
            this.Text = "";
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReadOnly = true;
            // The box starts white even though transparency is enabled. A caller has to set
            // BackColor to Color.Transparent to get a see-through box.
            this.BackColor = System.Drawing.Color.White;
            this.SuspendLayout();
        }
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Copy();
        }
    }
}
