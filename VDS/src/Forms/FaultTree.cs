/*
 * Shows a borderless, topmost dialog where the user checks fault codes in a tree, and returns the
 * chosen ones in selectFault for the caller to read after the form closes. One constructor builds
 * a nested tree from XML, and the other builds a flat list from a TcInfo. The confirm button
 * gathers the checked nodes that carry a Tag and closes only if at least one was found. The text
 * box filters the top-level nodes, keeping them in displayItems so that nodes hidden by a filter
 * can be put back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.Forms;
using VDS.Common.Utils;
using System.Linq;
using VDS.Dico;

namespace VDS.Forms
{
    public class FaultTree :BaseForm
    {
        /// <summary>
        /// Owns imageListButton, so Dispose releases it together with this container.
        /// </summary>
        private IContainer components;
        private MyButton myButton2;
        private ImageList imageListButton;
        private TreeView treeView1;
        private Label label1;
        private MyButton myButton1;
        private TextBox textBox1;
        /// <summary>
        /// The dialog's result, mapping the checked node's text to its code. It is filled only by
        /// GetCheckedNode.
        /// </summary>
        public Dictionary<string, string> selectFault = new Dictionary<string, string>();
        /// <summary>
        /// Name of the last root group created. Only a root entry that repeats this name right
        /// after it is merged into that group.
        /// </summary>
        private string tmpNodeL1Str = "";
        private string tmpNodeL2Str = "";
        /// <summary>
        /// Cache of top-level nodes keyed by their text. It is never cleared, so it keeps every
        /// root it has seen, in first-seen order.
        /// </summary>
        private Dictionary<string, TreeNode> displayItems = new Dictionary<string, TreeNode>();
        public FaultTree(XmlNodeList dtcNodeList)
        {
            InitializeComponent(); 
            // Passes no parent and isRoot true, so top-level entries go straight into
            // treeView1.Nodes.
            addTreeNode(null, dtcNodeList,true);
            // Replaces the designer's placeholder texts with localized strings.
            label1.Text = VdsString.GetVdsString(4913u);
            myButton1.Text = VdsString.GetVdsString(4542u);
            myButton2.Text = VdsString.GetVdsString(4526u);
        }
        /// <summary>
        /// Both constructors end with the same localized texts. Only how the tree is filled
        /// differs.
        /// </summary>
        public FaultTree(TcInfo tcInfo)
        {
            InitializeComponent();
            // Gives a single-level list, so filtering by text sees every entry.
            addTreeNode(tcInfo);
            label1.Text = VdsString.GetVdsString(4913u);
            myButton1.Text = VdsString.GetVdsString(4542u);
            myButton2.Text = VdsString.GetVdsString(4526u);
        }


        /// <summary>
        /// Builds the tree from catalogue XML. Entries named "dtc" become checkable leaves whose
        /// Tag holds the code. Other entries with attributes become group nodes without a Tag, and
        /// entries without attributes add their children straight to treeNode.
        /// </summary>
        private void addTreeNode(TreeNode treeNode,XmlNodeList dtcNodeList,bool isRoot)
        {
            foreach (XmlNode node in dtcNodeList)
            {
                TreeNode item;
                if (node.Name=="dtc")
                {
                    item = new TreeNode();
                    // The text shows both parts, for example code "A1" and name "B" become "A1-B".
                    // Tag keeps the bare code, which is what GetCheckedNode returns.
                    item.Text = node.Attributes["code"].Value +"-"+node.Attributes["name"].Value;
                    item.Tag = node.Attributes["code"].Value;
                }
                else 
                { 
                    if(node.Attributes != null && node.Attributes.Count > 0)
                    {
                        if (isRoot)
                        {
                            // A root entry with the same name as the previous root is not added
                            // again. Its children are merged into the last root node instead. Only
                            // consecutive repeats are merged.
                            if (node.Attributes["name"].Value == tmpNodeL1Str)
                            {
                                if (node.ChildNodes.Count > 0)
                                {
                                    // The last root node is the group named tmpNodeL1Str, because
                                    // roots are appended in order and a merge adds no new root.
                                    addTreeNode(treeView1.Nodes[treeView1.Nodes.Count - 1], node.ChildNodes, false);
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            item = new TreeNode();
                            item.Text = node.Attributes["name"].Value;
                            tmpNodeL1Str= item.Text;
                        }
                        else 
                        {
                            // Below the root, a name repeating the last child of treeNode merges
                            // its children into that child. tmpNodeL2Str is shared across all
                            // levels below the root.
                            if (node.Attributes["name"].Value == tmpNodeL2Str && treeNode.Nodes.Count > 0 && treeNode.Nodes[treeNode.Nodes.Count - 1].Text == tmpNodeL2Str)
                            {
                                if (node.ChildNodes.Count > 0)
                                {
                                    addTreeNode(treeNode.Nodes[treeNode.Nodes.Count - 1], node.ChildNodes, false);
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            item = new TreeNode();
                            item.Text = node.Attributes["name"].Value;
                            tmpNodeL2Str = item.Text;
                        }
                    }
                    else 
                    {
                        // An entry without attributes adds no node of its own. Its children are
                        // placed at the level of treeNode as non-root entries.
                        if (node.ChildNodes.Count > 0)
                        {
                            addTreeNode(treeNode, node.ChildNodes, false);
                            continue;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                // The new node goes under the tree itself at the root level, or under the current
                // parent below it.
                if (isRoot)
                {
                    treeView1.Nodes.Add(item);
                }
                else
                {
                    treeNode.Nodes.Add(item);
                }
                // Recursion uses the new node as parent, so even a "dtc" leaf that has child
                // entries gets them nested under it.
                if (node.ChildNodes.Count > 0)
                {
                    addTreeNode(item, node.ChildNodes, false);
                }
            }
        }

        /// <summary>
        /// Builds a flat list with one checkable root node per entry. A null or empty tcInfo leaves
        /// the tree empty.
        /// </summary>
        private void addTreeNode(TcInfo tcInfo)
        {
            if (tcInfo !=null && tcInfo.data.Count > 0)
            {
                foreach (var item in tcInfo.data)
                {
                    TreeNode node = new TreeNode();
                    // The visible text and the returned code come from the entry's tr member.
                    node.Text = item.tr.langStr;
                    node.Tag = item.tr.dtcHexValue;
                    treeView1.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Walks the whole tree, so checked children of unchecked groups are still collected. Only
        /// nodes with a Tag are added, so checking a group node adds nothing. Two checked nodes
        /// with the same text make Add throw.
        /// </summary>
        public void GetCheckedNode(TreeNodeCollection tnc)
        {
            // Depth-first. Parents are visited before their children, in tree order.
            foreach (TreeNode item in tnc)
            {
                if (item.Checked)
                {
                    if (item.Tag != null)
                    {
                        selectFault.Add(item.Text,item.Tag.ToString());
                    }
                }
                GetCheckedNode(item.Nodes);
            }
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a second press after an empty or failed attempt starts
                // fresh and does not hit duplicate keys.
                selectFault.Clear();
                GetCheckedNode(treeView1.Nodes);
                if (selectFault.Count > 0)
                {
                    // Closing only with a selection means the caller sees entries in selectFault
                    // only when the dialog was confirmed.
                    this.Close();
                }
                else
                {
                    // Drops TopMost so the prompt can show above this form. The finally block
                    // restores it.
                    TopMost = false;
                    using (MyMessageBoxConfirm showTip = new MyMessageBoxConfirm(VdsString.GetVdsString(4913u)))
                    {
                        VDS.MyFlatForm.showTransparentForm(showTip);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a duplicate key from GetCheckedNode, is shown to the user
                // and the form stays open.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                TopMost = true;
            }
        }

        /// <summary>
        /// Does nothing, so checking a group node neither checks nor unchecks its children.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            // Leaves selectFault empty, so the caller can treat an empty result as cancelled.
            this.Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast assumes the sender is the text box. Any other sender ends in the catch
                // below.
                string filterText = (sender as TextBox).Text;

                // Caches the current root nodes by text before the tree is cleared, so nodes
                // hidden by an earlier filter can be restored. Only the first root with a given
                // text is kept.
                foreach (var item in treeView1.Nodes)
                {
                    // The key check stops Add from throwing when the tree already holds cached
                    // roots. Roots whose text duplicates an earlier root are never cached, so they
                    // disappear after the first filter.
                    if (!displayItems.ContainsKey((item as TreeNode).Text))
                    {
                        displayItems.Add((item as TreeNode).Text, (item as TreeNode));
                    }
                }

                // For example, with roots "AB", "BC" and "CD", typing "B" shows "AB" and "BC".
                // Deleting the text brings back all three in cached order.
                if (!string.IsNullOrEmpty(filterText))
                {
                    treeView1.Nodes.Clear();
                    foreach (var item in displayItems.Values)
                    {
                        // Filters the top level only, and the match is case-sensitive. The same
                        // node objects are added back, so their check state and children are kept.
                        if (item.Text.Contains(filterText))
                        {
                            treeView1.Nodes.Add(item);
                        }
                    }
                    // The empty suspend and resume pair followed by Invalidate forces a new layout
                    // and a repaint after the node list is swapped.
                    this.SuspendLayout();
                    this.ResumeLayout();
                    treeView1.Invalidate();
                }
                else
                {
                    treeView1.Nodes.Clear();
                    foreach (var item in displayItems.Values)
                    {
                        treeView1.Nodes.Add(item);
                    }
                    this.SuspendLayout();
                    this.ResumeLayout();
                    treeView1.Invalidate();
                }
            }
            catch (Exception ex)
            {
                // Filter errors go to the console only, and the tree keeps whatever state it
                // reached.
                Console.WriteLine(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base form is disposed in every case. Designer components are disposed only when
            // disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. CheckBoxes must stay enabled for Checked to mean anything in
        /// GetCheckedNode, and the TopMost set here is the value the confirm handler restores.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FaultTree));
            this.treeView1 = new TreeView();
            this.imageListButton = new ImageList(this.components);
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.myButton1 = new MyButton();
            this.myButton2 = new MyButton();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.Location = new Point(12, 34);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(747, 439);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "botto_right_btn_normal.bmp");
            this.imageListButton.Images.SetKeyName(1, "botto_right_btn_over.bmp");
            this.imageListButton.Images.SetKeyName(2, "botto_right_btn_click.bmp");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(122, 22);
            this.label1.TabIndex = 4;
            this.label1.Text = "请选择故障症状";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.ForeColor = SystemColors.ScrollBar;
            this.textBox1.Location = new Point(186, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(216, 23);
            this.textBox1.TabIndex = 6;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // myButton1
            // 
            this.myButton1.BackColor = SystemColors.Control;
            this.myButton1.Backworking = false;
            this.myButton1.ButtonGroup = null;
            this.myButton1.Fake = false;
            this.myButton1.FlatAppearance.BorderSize = 0;
            this.myButton1.FlatStyle = FlatStyle.Flat;
            this.myButton1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myButton1.ForeColor = Color.Black;
            this.myButton1.ImageIndex = 0;
            this.myButton1.ImageList = this.imageListButton;
            this.myButton1.Location = new Point(633, 481);
            this.myButton1.Margin = new Padding(0);
            this.myButton1.Name = "myButton1";
            this.myButton1.Selected = false;
            this.myButton1.SelectEnable = true;
            this.myButton1.ShortcutKey = Keys.None;
            this.myButton1.Size = new Size(126, 35);
            this.myButton1.TabIndex = 5;
            this.myButton1.Text = "取消";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new EventHandler(this.myButton1_Click);
            // 
            // myButton2
            // 
            this.myButton2.BackColor = SystemColors.Control;
            this.myButton2.Backworking = false;
            this.myButton2.ButtonGroup = null;
            this.myButton2.Fake = false;
            this.myButton2.FlatAppearance.BorderSize = 0;
            this.myButton2.FlatStyle = FlatStyle.Flat;
            this.myButton2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myButton2.ForeColor = Color.Black;
            this.myButton2.ImageIndex = 0;
            this.myButton2.ImageList = this.imageListButton;
            this.myButton2.Location = new Point(488, 481);
            this.myButton2.Margin = new Padding(0);
            this.myButton2.Name = "myButton2";
            this.myButton2.Selected = false;
            this.myButton2.SelectEnable = true;
            this.myButton2.ShortcutKey = Keys.None;
            this.myButton2.Size = new Size(126, 35);
            this.myButton2.TabIndex = 2;
            this.myButton2.Text = "确定";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new EventHandler(this.myButton2_Click);
            // 
            // FaultTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(775, 525);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.myButton2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FaultTree";
            this.ShowInTaskbar = false;
            this.Text = "选择主故障";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
