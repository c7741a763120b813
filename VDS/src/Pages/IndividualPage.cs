/*
 * Builds a two-column settings grid for the current vehicle from the "Personalisation" group list
 * that Dataset returns, then resets and disables every cell. Each group gets a name label in
 * column 0 and, in column 1, either a drop-down list of its option values ("keyword") or a panel
 * of radio buttons ("bool"), one row per group. The grid is built only while it has no controls,
 * so later InitForm calls only clear selections and disable cells. The Load handler runs InitForm
 * before switching the grid's excess-context display to visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Utils;
using VDS.Ctrls;

namespace VDS.Pages
{
    public partial class IndividualPage : BaseUserControl
    {
        public IndividualPage()
        {
            InitializeComponent();
            // Replaces the designer's fixed captions with strings looked up through VdsString, so
            // this must run after InitializeComponent has created the labels.
            label1.Text = VdsString.GetVdsString(161);
            label2.Text = VdsString.GetVdsString(231);
        }

        private void IndividualPage_Load(object sender, EventArgs e)
        {
            InitForm();
            // The designer leaves this Hidden, so it becomes Visible only after InitForm has
            // filled the grid.
            myTableTable.ExcessContextDisplay = ExcessContextDisplay.Visible;
        }
        /// <summary>
        /// 初始化个性化配置表格
        /// </summary>
        public bool InitForm()
        {
            // Starts true, so a null Vehicle returns true without building or resetting anything.
            bool bSuccess = true;
            try
            {
                if (VDSCenter.Vehicle != null)
                {
                    // Only an empty grid is built; once any control exists, later calls skip
                    // straight to the reset loop and do not rebuild, even if Vehicle has changed.
                    if (myTableTable.Controls.Count <= 0)
                    {
                        myTableTable.Controls.Clear();
                        // 获取车型名
                        string strModelName = VDSCenter.Vehicle.DisplayModel;
                        string fileName = Dataset.GetFileName(strModelName, "Personalisation");
                        // If the lookup fails, the method returns false at once and the grid stays
                        // empty, so the next call tries the build again.
                        List<NewGroup> groupList = Dataset.GetGroupList(strModelName, fileName, out bSuccess);
                        if (!bSuccess)
                        {
                            return bSuccess;
                        }
                        // Row of the grid that the current group fills; it grows by one per group,
                        // whatever the group type.
                        int rowIndex = 0;
                        if (groupList != null && groupList.Count > 0)
                        {
                            foreach (NewGroup group in groupList)
                            {
                                string name = group.ID;
                                string groupType = group.GroupType;
                                {
                                    Label myLabel = new Label();
                                    myLabel.Name = $"lbl{name}";
                                    myLabel.Text = name;
                                    myLabel.BackColor = Color.Transparent;
                                    myLabel.TextAlign = ContentAlignment.MiddleLeft;
                                    myLabel.Dock = DockStyle.Fill;
                                    myTableTable.Controls.Add(myLabel, 0, rowIndex);
                                }
                                // A combo is created for every group but is set up and added only
                                // for "keyword"; a group of any other type gets just its label,
                                // leaving column 1 empty.
                                ComboBox combo = new ComboBox();
                                if (groupType == "keyword")
                                {
                                    combo.Name = $"cbb{name}";
                                    combo.Width = 400;
                                    combo.Height = 23;
                                    combo.Anchor = AnchorStyles.Top;
                                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                                    combo.Margin = new Padding(0);
                                }
                                // Each bool group gets its own panel so its radios form a separate
                                // group and share one cell.
                                FlowLayoutPanel boolPanel = null;
                                if (groupType == "bool")
                                {
                                    boolPanel = new FlowLayoutPanel();
                                    boolPanel.Name = $"pnl{name}";
                                    boolPanel.AutoSize = true;
                                    boolPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                                    boolPanel.WrapContents = false;
                                    boolPanel.BackColor = Color.Transparent;
                                    boolPanel.Margin = new Padding(0);
                                    boolPanel.Anchor = AnchorStyles.Top;
                                }
                                // For "bool" groups boolPanel was created above, so it is non-null
                                // here; options of any other group type are skipped.
                                foreach (NewGroupOption option in group.Options)
                                {
                                    string optionName = option.Name;
                                    string optionValue = option.Value;
                                    if (groupType == "bool")
                                    {
                                        RadioButton radio = new RadioButton();
                                        // Radios take their name from option.Name and their
                                        // caption from option.Value, while keyword items below use
                                        // the value for both text and value.
                                        radio.Name = $"rdo{optionName}";
                                        radio.Text = optionValue;
                                        radio.Width = 200;
                                        radio.Height = 23;
                                        radio.BackColor = Color.Transparent;
                                        radio.Margin = new Padding(0);
                                        radio.Anchor = AnchorStyles.Top;
                                        boolPanel.Controls.Add(radio);
                                    }
                                    else if (groupType == "keyword")
                                    {
                                        ComboItem comboItem = new ComboItem();
                                        comboItem.Text = optionValue; comboItem.Value = optionValue;
                                        combo.Items.Add(comboItem);
                                    }
                                }
                                if (groupType == "keyword")
                                {
                                    // Leaves the list with no selection, so nothing appears chosen
                                    // until it is set elsewhere.
                                    combo.SelectedIndex = -1;
                                    myTableTable.Controls.Add(combo, 1, rowIndex);
                                }
                                if (groupType == "bool")
                                {
                                    myTableTable.Controls.Add(boolPanel, 1, rowIndex);
                                }
                                rowIndex++;
                            }
                        }
                        else
                        {
                            // A null or empty group list counts as failure; the grid stays empty
                            // and the next call rebuilds from the start.
                            bSuccess = false;
                        }
                    }
                    // Runs on every call, including right after a build, so each call leaves all
                    // cells unselected and disabled.
                    foreach (Control item in myTableTable.Controls)
                    {
                        if (item is ComboBox)
                        {
                            (item as ComboBox).SelectedIndex = -1;
                        }
                        else if (item is RadioButton)
                        {
                            (item as RadioButton).Checked = false;
                        }
                        else if (item is FlowLayoutPanel)
                        {
                            // Bool radios sit inside their FlowLayoutPanel, not in the grid
                            // itself, so they must be unchecked through the panel's children.
                            foreach (Control child in item.Controls)
                            {
                                if (child is RadioButton)
                                {
                                    (child as RadioButton).Checked = false;
                                }
                            }
                        }
                        // Disables the label, combo or panel itself; radios inside a panel are
                        // disabled along with their container.
                        item.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the method returns whatever bSuccess held when
                // it was thrown, and a build can stop part way with some rows already added.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            return bSuccess;
        }
    }
}
