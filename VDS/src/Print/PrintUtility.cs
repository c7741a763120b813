using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VDS.Print
{
    /// <summary>
    /// Prints a tree view: its heading, then every node's text indented by its level, page after
    /// page. With showDialog the printer is chosen first.
    /// </summary>
    public class PrintUtility
    {
        private readonly bool showDialog;
        private readonly List<KeyValuePair<int, string>> lines = new List<KeyValuePair<int, string>>();
        private int next;

        public PrintUtility(bool showDialog)
        {
            this.showDialog = showDialog;
        }

        public void PrintTree(TreeView tree, string headName)
        {
            lines.Clear();
            lines.Add(new KeyValuePair<int, string>(0, headName));
            AddNodes(tree.Nodes, 0);
            next = 0;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = headName;
                document.PrintPage += PrintPage;
                if (showDialog)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                document.Print();
            }
        }

        private void AddNodes(TreeNodeCollection nodes, int level)
        {
            foreach (TreeNode node in nodes)
            {
                lines.Add(new KeyValuePair<int, string>(level, node.Text));
                AddNodes(node.Nodes, level + 1);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 10F))
            {
                float lineHeight = font.GetHeight(e.Graphics);
                float y = e.MarginBounds.Top;
                while (next < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[next].Value, font, Brushes.Black, e.MarginBounds.Left + lines[next].Key * 20, y);
                    y += lineHeight;
                    next++;
                }
            }
            e.HasMorePages = next < lines.Count;
        }
    }
}
