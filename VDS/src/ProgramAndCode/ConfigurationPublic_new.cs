/*
 * Builds a WinForms TableLayoutPanel that shows one vehicle model's feature configuration, fills
 * it from a feature key, and converts between the key and the per-group selections.
 * GetNewFeatureGroupList parses the FCF XML that Dataset currently holds into groups and features.
 * The two Fill methods lay those groups out as label/editor pairs, two per row. The ByFK methods
 * then write the decoded values into the boxes, and in the combo layout two event handlers keep
 * the FK box and the combos in step. Editors are named "cbb" plus the group ID with spaces turned
 * into '0', and GetGroupIdFromName reverses that. The static _vehicleModel is shared state, and
 * the handlers and GetKeywordByDispText read whatever model the last Fill or conversion call
 * stored there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using System.IO;
using Brinetra.GALBERA.SMCS;
using System.Reflection;
using System.Configuration;
using VDS.Dico;
using VDS.ProgramAndCode2;
using VDS.Utils;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// Every member is static, so the stored model and the cached FCF text are shared by every
    /// table and caller in the process, not kept per panel.
    /// </summary>
    public class ConfigurationPublic_new
    {
        /// <summary>
        /// Unicode form of the Win32 INI reader, called only from GetLanguage; it copies the value,
        /// or the default when the key is absent, into the caller's buffer and returns the number
        /// of characters copied.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault,
                                                            System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);
        /// <summary>
        /// Model used by the last Fill or conversion call; FillConfigurationTable_New compares
        /// against it to detect a model change, and the event handlers and GetKeywordByDispText use
        /// it because they receive no model argument.
        /// </summary>
        public static string _vehicleModel = string.Empty;
        /// <summary>
        /// 新方法：以FeatureGroup为记载单元的建表方法
        /// iRet: 0代表 FK/VIN 都可读； 1代表FK可读，VIN不可读； 2代表 VIN可读，FK不可读
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void FillConfigurationTable_New(TableLayoutPanel myTableTable, string vehicleModel, int iRet)
        {
            try
            {
                myTableTable.Tag = "Config";
                //重置
                if (_vehicleModel != vehicleModel)
                {//清空
                    // On a model change every TextBox is blanked and then all controls are
                    // removed, so the count check below sees zero controls and the table is
                    // rebuilt for the new model.
                    foreach (Control con in myTableTable.Controls)
                    {
                        if (con is TextBox)
                        {
                            ((TextBox)con).Text = "";
                        }
                    }
                    myTableTable.Controls.Clear();
                }
                // Stored before the build so that txtFK_Leave and the keyword lookups, which read
                // the static field, work with this model.
                _vehicleModel = vehicleModel;

                int tableTableControlsCount = 4;
                // The table is only rebuilt while it holds at most the four FK/VIN controls. Once
                // group controls exist, a later call for the same model leaves them as they are.
                if (myTableTable.Controls.Count <= tableTableControlsCount)
                {
                    // Removes any FK/VIN controls left from an earlier build before they are
                    // recreated, so they are never added twice.
                    myTableTable.Controls.Clear();
                    // row and idx give the grid cell of the next group. idx 0 puts the label in
                    // column 0 and the box in column 1, and idx 2 puts them in columns 3 and 4, so
                    // column 2 stays empty as a gap, the same pairing the FK/VIN row uses.
                    int row = 1;
                    int idx = 0;
                    #region FK,Vin
                    {
                        Label fkLabel = new Label();
                        fkLabel.Name = "lblFK";
                        fkLabel.Text = "FK";
                        fkLabel.Height = 28;
                        fkLabel.BackColor = Color.Transparent;
                        fkLabel.Dock = DockStyle.Top;
                        fkLabel.TextAlign = ContentAlignment.MiddleLeft;
                        // The FK/VIN row uses columns 0–1 and 3–4 of row 0, which is the pattern
                        // every later group row follows.
                        myTableTable.Controls.Add(fkLabel, 0, 0);

                        TextBox fkTextBox = new TextBox();
                        fkTextBox.Name = "txtFK";
                        fkTextBox.Text = "";
                        fkTextBox.AutoSize = false;
                        fkTextBox.Width = 380;
                        fkTextBox.Height = 28;
                        fkTextBox.Margin = new Padding(1, 1, 0, 1);
                        fkTextBox.Dock = DockStyle.Fill;
                        // Leaving the FK box runs txtFK_Leave, which decodes the key into the
                        // group combos, but only while the box is enabled; the final loop of this
                        // method leaves it disabled.
                        fkTextBox.Leave += new EventHandler(txtFK_Leave);

                        myTableTable.Controls.Add(fkTextBox, 1, 0);

                        //---VIN
                        Label vinLabel = new Label();
                        vinLabel.Name = "lblVin";
                        vinLabel.Text = "VIN";
                        vinLabel.Height = 28;
                        vinLabel.BackColor = Color.Transparent;
                        vinLabel.Dock = DockStyle.Top;
                        vinLabel.TextAlign = ContentAlignment.MiddleLeft;
                        myTableTable.Controls.Add(vinLabel, 3, 0);

                        TextBox vinTextBox = new TextBox();
                        vinTextBox.Name = "txtVin";
                        vinTextBox.Text = "";
                        vinTextBox.AutoSize = false;
                        vinTextBox.Width = 385;
                        vinTextBox.Height = 28;
                        vinTextBox.Dock = DockStyle.Fill;
                        vinTextBox.Margin = new Padding(1, 1, 0, 1);
                        myTableTable.Controls.Add(vinTextBox, 4, 0);

                        // When iRet is 2 the FK/VIN row is hidden, so the first group goes into
                        // row 0, column 0. Otherwise groups start at row 1, column 0.
                        if (iRet == 2)
                        {
                            fkLabel.Visible = false;
                            vinLabel.Visible = false;
                            fkTextBox.Visible = false;
                            vinTextBox.Visible = false;
                            idx = 0;
                            row = 0;
                        }
                    }
                    #endregion


                    string softDire = GetFilePath("Dataset");
                    string filepath = string.Format("{0}{1}\\", softDire, vehicleModel);
                    string fcfFileName = GetFileName(vehicleModel, "FCFFile");
                    string language = GetLanguage();
                    // Groups come from the FCF XML currently loaded in Dataset; after a parse
                    // error the list can hold only the groups read before the failure.
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                    foreach (NewFeatureGroup featureGroup in newFeatureGroupList)
                    {
                        string id = featureGroup.ID;
                        string mask = featureGroup.Mask;
                        string index = featureGroup.Index;
                        string featureType = featureGroup.FeatureType;
                        string groupSize = featureGroup.GroupSize;

                        //添加标签
                        string groupID = id;
                        // A group gets a label and box only when at least one of its features has
                        // config equal to "true" in any letter case; other groups are skipped
                        // without using a grid slot.
                        bool showLable = false;

                        foreach (NewFeature feature in featureGroup.Features)
                        {
                            if (feature.Config != null && feature.Config.ToLower() == "true")
                            {
                                showLable = true;
                                break;
                            }
                        }
                        if (showLable)
                        {
                            if (groupID.Contains(" "))
                            {
                                // Spaces in a group ID become '0' so the ID can be part of a
                                // control name. Readers of the name look up the group whose ID
                                // maps to it, so real zeros are kept.
                                groupID = groupID.Replace(" ", "0");

                            }
                            Label lbl = new Label();
                            lbl.Name = "lbl" + groupID;
                            // The group ID itself is passed as the keyword, so the label shows its
                            // translation when the language file lists the ID, and otherwise the
                            // raw ID.
                            lbl.Text = GetKeywordDispText(id, language, vehicleModel);
                            lbl.BackColor = Color.Transparent;
                            lbl.Dock = DockStyle.Fill;
                            lbl.TextAlign = ContentAlignment.MiddleLeft;

                            // For idx 2 the label goes one column further right, into column 3, so
                            // the gap column 2 stays empty.
                            if (idx == 2)
                            {
                                myTableTable.Controls.Add(lbl, idx + 1, row);
                            }
                            else
                            { myTableTable.Controls.Add(lbl, idx, row); }


                            // The box takes the "cbb" prefix that the combo layout uses, so the
                            // ByFK methods find group boxes in both layouts by the same name rule.
                            TextBox cbb = new TextBox();
                            cbb.Name = "cbb" + groupID;
                            cbb.Width = 380;
                            cbb.Height = 23;
                            cbb.Anchor= AnchorStyles.None;                            
                            cbb.Margin = new Padding(1, 1, 0, 1);

                            if (idx == 2)
                            {
                                myTableTable.Controls.Add(cbb, idx + 1 + 1, row);
                            }
                            else
                            { myTableTable.Controls.Add(cbb, idx + 1, row); }
                            // Docking to Fill is applied after the add, so the box fills its cell
                            // and the width and anchor set above no longer decide its size.
                            cbb.Dock = DockStyle.Fill;
                            foreach (NewFeature feature in featureGroup.Features)
                            {
                                string code = feature.Code;
                                string keyword = feature.Keyword;
                                string mask1 = feature.Mask;
                                string config = feature.Config;
                                string description = feature.Description;
                                string comments = feature.Comments;
                                // Each feature marked config true overwrites the box text, so with
                                // several such features the last one in file order is the one
                                // shown.
                                if (config != null && config.ToLower() == "true")
                                {
                                    cbb.Text = GetKeywordDispText(keyword, language, vehicleModel);

                                }
                            }
                            //增加列信息
                            idx = idx + 2;
                                            //换行
                            if (idx > 2)
                            {
                                // Worked: with groups G1, G2 and G3 starting at row 1, G1 lands in
                                // columns 0/1 of row 1, G2 in columns 3/4 of row 1, and then idx
                                // becomes 4, which is over 2, so G3 wraps to columns 0/1 of row 2.
                                idx = 0;
                                row++;
                            }
                        }
                    }



                    // Runs only right after a rebuild. Every TextBox, including txtFK and txtVin,
                    // ends empty and disabled, and combos and radio buttons are reset and
                    // disabled. Values arrive later through the ByFK methods, which find the boxes
                    // by name.
                    foreach (Control con in myTableTable.Controls)
                    {
                        if (con is TextBox)
                        {
                            ((TextBox)con).Text = "";
                            con.Enabled = false;
                        }
                        else if (con is ComboBox)
                        {
                            ((ComboBox)con).SelectedIndex = -1;
                            con.Enabled = false;
                        }
                        else if (con is RadioButton)
                        {
                            ((RadioButton)con).Checked = false;
                            con.Enabled = false;
                        }
                        else if (con is TextBox)
                        {
                            ((TextBox)con).Text = "";
                            con.Enabled = false;
                        }
                    }


                }

            }
            catch (Exception ex)
            {
                // A failure is only written to the console, and the table may then be left partly
                // built.
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void FillConfigurationTable(TableLayoutPanel myTableTable, string vehicleModel)
        {
            try
            {

                // Unlike FillConfigurationTable_New there is no model-change reset here. The table
                // is rebuilt only when it holds at most four controls, so a table that already
                // holds group controls from another model keeps them.
                _vehicleModel = vehicleModel;

                int tableTableControlsCount = 4;
                if (myTableTable.Controls.Count <= tableTableControlsCount)
                {
                    myTableTable.Controls.Clear();
                    #region FK,Vin
                    {
                        Label fkLabel = new Label();
                        fkLabel.Name = "lblFK";
                        fkLabel.Text = "FK";
                        fkLabel.Height = 20;
                        fkLabel.BackColor = Color.Transparent;
                        fkLabel.Dock = DockStyle.Top;
                        fkLabel.TextAlign = ContentAlignment.MiddleLeft;
                        myTableTable.Controls.Add(fkLabel, 0, 0);

                        TextBox fkTextBox = new TextBox();
                        fkTextBox.Name = "txtFK";
                        fkTextBox.Text = "";
                        fkTextBox.AutoSize = false;
                        fkTextBox.Width = 380;
                        fkTextBox.Height = 28;
                        fkTextBox.Margin = new Padding(5, 0, 0, 0);
                        fkTextBox.Padding = new Padding(0);
                        // Left anchoring with a fixed width keeps the FK box 380 pixels wide on
                        // the left edge of its cell instead of stretching it.
                        fkTextBox.Anchor = AnchorStyles.Left;
                        fkTextBox.Leave += new EventHandler(txtFK_Leave);

                        myTableTable.Controls.Add(fkTextBox, 1, 0);

                        //---VIN
                        Label vinLabel = new Label();
                        vinLabel.Name = "lblVin";
                        vinLabel.Text = "VIN";
                        vinLabel.Height = 20;
                        vinLabel.BackColor = Color.Transparent;
                        vinLabel.Dock = DockStyle.Top;
                        vinLabel.TextAlign = ContentAlignment.MiddleLeft;
                        myTableTable.Controls.Add(vinLabel, 3, 0);

                        TextBox vinTextBox = new TextBox();
                        vinTextBox.Name = "txtVin";
                        vinTextBox.Text = "";
                        vinTextBox.AutoSize = false;
                        vinTextBox.Width = 380;
                        vinTextBox.Height = 28;
                        vinTextBox.Margin = new Padding(5, 0, 0, 0);
                        vinTextBox.Padding = new Padding(0);
                        vinTextBox.Anchor = AnchorStyles.Left;

                        myTableTable.Controls.Add(vinTextBox, 4, 0);
                    }
                    #endregion




                    string softDire = GetFilePath("Dataset");
                    string filepath = string.Format("{0}{1}\\", softDire, vehicleModel);
                    string fcfFileName = GetFileName(vehicleModel, "FCFFile");
                    string language = GetLanguage();
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                    // x is the column slot of the next group, 0 or 2, and y its row. Groups start
                    // at row 1 below the FK/VIN row, two per row, with x 2 shifted one column
                    // right as in FillConfigurationTable_New.
                    int x = 0;
                    int y = 1;
                    foreach (NewFeatureGroup featureGroup in newFeatureGroupList)
                    {
                        string id = featureGroup.ID;
                        string mask = featureGroup.Mask;
                        string index = featureGroup.Index;
                        string featureType = featureGroup.FeatureType;
                        string groupSize = featureGroup.GroupSize;

                        //添加标签
                        string groupID = id;
                        bool showLable = false;

                        foreach (NewFeature feature in featureGroup.Features)
                        {
                            if (feature.Config != null && feature.Config.ToLower() == "true")
                            {
                                showLable = true;
                                break;
                            }
                        }
                        if (showLable)
                        {
                            if (groupID.Contains(" "))
                            {
                                groupID = groupID.Replace(" ", "0");

                            }
                            Label lbl = new Label();
                            lbl.Name = "lbl" + groupID;
                            lbl.Text = GetKeywordDispText(id, language, vehicleModel);
                            lbl.BackColor = Color.Transparent;
                            lbl.Dock = DockStyle.Fill;
                            lbl.TextAlign = ContentAlignment.MiddleLeft;

                            if (x == 2)
                            {
                                myTableTable.Controls.Add(lbl, x + 1, y);
                            }
                            else
                            { myTableTable.Controls.Add(lbl, x, y); }


                            // 1.添加下拉框
                            ComboBox cbb = new ComboBox();
                            cbb.Name = "cbb" + groupID;
                            cbb.Width = 380;
                            cbb.Height = 23;
                            cbb.Anchor= AnchorStyles.None;                            
                            cbb.Margin = new Padding(1, 1, 0, 0);
                            // DropDownList stops free typing, so the combo text is always one of
                            // the listed display texts, which GetKeywordByDispText can map back to
                            // a keyword.
                            cbb.DropDownStyle = ComboBoxStyle.DropDownList;

                            if (x == 2)
                            {
                                myTableTable.Controls.Add(cbb, x + 1 + 1, y);
                            }
                            else
                            { myTableTable.Controls.Add(cbb, x + 1, y); }
                            cbb.Dock = DockStyle.Fill;
                            foreach (NewFeature feature in featureGroup.Features)
                            {
                                string code = feature.Code;
                                string keyword = feature.Keyword;
                                string mask1 = feature.Mask;
                                string config = feature.Config;
                                string description = feature.Description;
                                string comments = feature.Comments;
                                if (config != null && config.ToLower() == "true")
                                {
                                    // Each configurable feature becomes an item whose text is '*'
                                    // plus its display text and whose value is the feature code.
                                    // FeatureKeyToConfigurationTable removes the '*' from the item
                                    // a decoded key selects, and ConfigurationTableToFeatureKey
                                    // strips it before the keyword lookup.
                                    ComboItem item = new ComboItem();
                                    item.Text = "*" + GetKeywordDispText(keyword, language, vehicleModel);
                                    item.Value = code;
                                    cbb.Items.Add(item);

                                }
                            }
                            // The selection is cleared before the handler is attached, so building
                            // the item list does not start a key rebuild.
                            cbb.SelectedIndex = -1;
                            // Each later selection re-encodes all combos into the FK box through
                            // cbb_SelectedIndexChanged, but only while this combo is enabled.
                            cbb.SelectedIndexChanged += new EventHandler(cbb_SelectedIndexChanged);
                            //增加列信息
                            x = x + 2;
                            //换行
                            if (x > 2)
                            {
                                x = 0;
                                y++;
                            }
                        }


                    }
                }
                // This reset sits outside the rebuild check, so it runs on every call. Existing
                // selections and the FK/VIN text are cleared and every editor is disabled even
                // when the table was not rebuilt.
                foreach (Control con in myTableTable.Controls)
                {
                    if (con is TextBox)
                    {
                        ((TextBox)con).Text = "";
                        con.Enabled = false;
                    }
                    else if (con is ComboBox)
                    {
                        ((ComboBox)con).SelectedIndex = -1;
                        con.Enabled = false;
                    }
                    else if (con is RadioButton)
                    {
                        ((RadioButton)con).Checked = false;
                        con.Enabled = false;
                    }
                    else if (con is TextBox)
                    {
                        ((TextBox)con).Text = "";
                        con.Enabled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only written to the console; the caller gets no signal that the table
                // is incomplete.
                Console.WriteLine(ex.ToString());
            }


        }

        /// <summary>
        /// 状态改变时
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="_featureKey"></param>
        public static void FillConfigurationTableByFK(TableLayoutPanel myTableTable, string vehicleModel, string _featureKey, string _vin, string readtype)
        {
            // Groups are read first so that encoded control names can be mapped back to group IDs
            // during the matching below.
            List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);

            // The decoded key maps feature codes to values; a code's value is passed to
            // GetKeywordDispText to get the text shown in its group box.
            Dictionary<string, string> dFk = ConfigurationPublic.FeatureKeyToConfiguration(_featureKey, vehicleModel);
            string language = GetLanguage();
            // A first pass blanks and disables every TextBox, so no value from an earlier key
            // survives in a group that finds no match this time.
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    con.Enabled = false;
                    ((TextBox)con).Text = "";
                }
            }
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    #region FK,Vin

                    if (con.Name == "txtFK")
                    {
                        // For readtype "a1" or "a2" the raw key is shown. For any other readtype
                        // the FK box, and later every matched group box, shows VdsString text 796
                        // instead.
                        if (readtype == "a1" || readtype == "a2")
                        {
                            ((TextBox)con).Text = _featureKey;
                            con.Enabled = false;
                        }
                        else
                        {
                            ((TextBox)con).Text = VdsString.GetVdsString(796);
                            con.Enabled = false;
                        }
                        continue;
                    }
                    if (con.Name == "txtVin")
                    {
                        ((TextBox)con).Text = _vin;
                        con.Enabled = false;
                        continue;
                    }
                    #endregion

                    //类型判断
                    string groupId = ((TextBox)con).Name.Substring(3);
                    // Worked: group ID "A 1" was named "cbbA01". Dropping the three-character
                    // prefix gives "A01", which contains '0', and the lookup returns "A 1" because
                    // that group's ID maps to "A01".
                    if (groupId.Contains("0"))
                    {
                        // This reverses the space-to-'0' step used when the control was named.
                        // The group whose ID maps to this name is looked up, so real zeros are
                        // kept.
                        groupId = GetGroupIdFromName(groupId, newFeatureGroupList);
                    }
                    // Each feature of the matching group is checked against every decoded code.
                    // The break only leaves the loop over codes, so when several features match,
                    // the last matching feature's text is the one left in the box.
                    foreach (NewFeatureGroup grp in newFeatureGroupList)
                    {
                        if (grp.ID == groupId)
                        {
                            foreach (NewFeature f in grp.Features)
                            {
                                foreach (string code in dFk.Keys)
                                {
                                    if (code == f.Code)
                                    {
                                        if (readtype == "a1" || readtype == "a2")
                                        {
                                            string dispTxt = GetKeywordDispText(dFk[f.Code], language, vehicleModel);
                                            ((TextBox)con).Text = dispTxt;
                                            break;
                                        }
                                        else
                                        {
                                            {
                                                ((TextBox)con).Text = VdsString.GetVdsString(796);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A group box with no decoded code gets VdsString text 796 instead of staying
                    // blank.
                    if (((TextBox)con).Text == "")
                    {
                        ((TextBox)con).Text = VdsString.GetVdsString(796);
                    }

                }
            }
            myTableTable.Invalidate();

            // All boxes end disabled, so they are display only, and txtFK_Leave does nothing for
            // this table because it checks Enabled.
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    con.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 状态改变时 --- 不确定： 只是显示名字，而且有多个
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="_featureKey"></param>
        public static void FillConfigurationTableByFKNew(TableLayoutPanel myTableTable, string vehicleModel, string _featureKey, string _vin, string readtype)
        {
            List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);

            // Same flow as FillConfigurationTableByFK, but the key is decoded with
            // FeatureKeyToConfigurationNew, and matching values are collected in the box instead
            // of overwriting each other.
            Dictionary<string, string> dFk = ConfigurationPublic.FeatureKeyToConfigurationNew(_featureKey, vehicleModel);
            string language = GetLanguage();
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    con.Enabled = false;
                    ((TextBox)con).Text = "";
                }
            }
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    #region FK,Vin

                    if (con.Name == "txtFK")
                    {
                        if (readtype == "a1" || readtype == "a2")
                        {
                            ((TextBox)con).Text = _featureKey;
                            con.Enabled = false;
                        }
                        else
                        {
                            ((TextBox)con).Text = VdsString.GetVdsString(796);
                            con.Enabled = false;
                        }
                        continue;
                    }
                    if (con.Name == "txtVin")
                    {
                        ((TextBox)con).Text = _vin;
                        con.Enabled = false;
                        continue;
                    }
                    #endregion

                    //类型判断
                    string groupId = ((TextBox)con).Name.Substring(3);
                    if (groupId.Contains("0"))
                    {
                        groupId = GetGroupIdFromName(groupId, newFeatureGroupList);
                    }
                    foreach (NewFeatureGroup grp in newFeatureGroupList)
                    {
                        if (grp.ID == groupId)
                        {
                            foreach (NewFeature f in grp.Features)
                            {
                                foreach (string code in dFk.Keys)
                                {
                                    if (code == f.Code)
                                    {
                                        // Every matching feature is added: the first sets the text
                                        // and each later one is appended after a space and a line
                                        // break. Worked: "Red" and then "Blue" give "Red
                                        // \r\nBlue".
                                        if (readtype == "a1" || readtype == "a2")
                                        {
                                            string dispTxt = GetKeywordDispText(dFk[f.Code], language, vehicleModel);
                                            TextBox tb = (TextBox)con;
                                            if(string.IsNullOrEmpty(tb.Text))
                                            {
                                                tb.Text = dispTxt;
                                            }
                                            else
                                            {
                                                tb.Text = tb.Text + " \r\n" + dispTxt;
                                            }
                                        }
                                        else
                                        {
                                            {
                                                ((TextBox)con).Text = VdsString.GetVdsString(796);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (((TextBox)con).Text == "")
                    {
                        ((TextBox)con).Text = VdsString.GetVdsString(796);
                    }

                }
            }
            myTableTable.Invalidate();

            // Boxes end enabled but read-only, so their text can be selected and copied but not
            // edited. An enabled txtFK also lets txtFK_Leave run its decode when focus leaves it.
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox)
                {
                    ((TextBox)con).Enabled = true;
                    ((TextBox)con).ReadOnly = true;
                }
            }
        }


        /// <summary>
        /// Runs the wrapper's decode chain on the model's dataset folder, then returns the
        /// dictionary that ParseFKtoConfig builds for the same key and model.
        /// </summary>
        public static Dictionary<string, string> FeatureKeyToConfiguration(string featureKey, string vehicleModel)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string fcfFilePath = string.Format("{0}{1}\\", GetFilePath("Dataset"), vehicleModel);
            try
            {
                // Each wrapper call works on the object returned by the one before: schema
                // content, imported FCF, key type, parsed key, keywords, array, dictionary. The
                // imported FCF is disposed at the end.
                CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(fcfFilePath);
                object[] _fcffilecontent = CBrinetraSAICSMCSWrapper.Instance().GetProperty("FCFFile", "FCFSchema");
                object _fcf = CBrinetraSAICSMCSWrapper.Instance().Import(_fcffilecontent);
                object _fktype = CBrinetraSAICSMCSWrapper.Instance().FeatureKeyType(_fcf);
                object _fk = CBrinetraSAICSMCSWrapper.Instance().FeatureKey(_fktype, featureKey);
                object _karray = CBrinetraSAICSMCSWrapper.Instance().CreateKeywordsFromFeatureKey(_fktype, _fk);
                object[] _farray = CBrinetraSAICSMCSWrapper.Instance().FKToArray(_karray);
                object _dic = CBrinetraSAICSMCSWrapper.Instance().ToDictionary(_farray);
                CBrinetraSAICSMCSWrapper.Instance().dispose(_fcf);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            // The return value comes from ParseFKtoConfig whether or not the wrapper steps above
            // succeeded; none of the wrapper objects is part of the result.
            return ParseFKtoConfig.Instance().GetConfigFromFk(featureKey, vehicleModel);
        }

        /// <summary>
        /// 由保存有特征的Keyword集合生成Feature Key
        /// </summary>
        /// <param name="vehicleModel"></param>
        /// <param name="keywords"></param>
        /// <param name="featureKey"></param>
        /// <returns></returns>
        public static bool CreateFeatureKeyByKeywords(string vehicleModel, string keywords, out string featureKey)
        {
            bool result = false;
            featureKey = string.Empty;
            try
            {
                // The manager is set up on the model's dataset folder. keywords is passed as one
                // string, in the comma-separated form that ConfigurationTableToFeatureKey builds.
                string SMCS_FILEPATH = string.Empty;
                SMCS_FILEPATH = string.Format("{0}{1}\\", GetFilePath("Dataset"), vehicleModel);
                CodingManager manager = new CodingManager();
                manager.SMCSSetup(SMCS_FILEPATH);

                // The manager fills featureKey through out. The result is true only when no
                // exception was thrown, and featureKey stays empty on failure before this call.
                manager.CreateFeatureKeyFromKeywords(keywords, out featureKey);
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Maps an encoded name back to a group ID. The first group whose ID, with spaces turned
        /// into '0', equals the name is chosen, and groups with a null ID are skipped. With no
        /// match every '0' becomes a space, so "B20" gives "B2 ".
        /// </summary>
        private static string GetGroupIdFromName(string nameId, List<NewFeatureGroup> groups)
        {
            foreach (NewFeatureGroup grp in groups)
            {
                if (grp.ID != null && grp.ID.Replace(" ", "0") == nameId)
                {
                    return grp.ID;
                }
            }
            return nameId.Replace("0", " ");
        }

        /// <summary>
        /// Re-encodes the whole table into the FK box after a selection. The sender's parent must
        /// be the TableLayoutPanel, otherwise tl is null and the resulting exception is only
        /// logged. The model used is the one stored in _vehicleModel.
        /// </summary>
        private static void cbb_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TableLayoutPanel tl = ((Control)sender).Parent as TableLayoutPanel;
                if (((Control)sender).Enabled)
                {
                    ConfigurationTableToFeatureKey(tl, _vehicleModel);
                }
                tl.Focus();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Decodes the FK box into the combos when focus leaves it, only while the box is enabled,
        /// and then gives the table focus so the panel holds focus afterwards.
        /// </summary>
        private static void txtFK_Leave(object sender, EventArgs e)
        {
            try
            {
                TableLayoutPanel tl = ((Control)sender).Parent as TableLayoutPanel;
                if (((Control)sender).Enabled)
                {
                    FeatureKeyToConfigurationTable(tl, _vehicleModel);
                }
                tl.Focus();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// 将FeatureKey转换成configuration界面数据
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void FeatureKeyToConfigurationTable(TableLayoutPanel myTableTable, string vehicleModel)
        {
            try
            {
                #region new
                _vehicleModel = vehicleModel;
                // With no txtFK in the table the key stays empty and is still passed to the
                // decoder.
                string _featureKey = string.Empty;
                foreach (Control con in myTableTable.Controls)
                {
                    if ((con is TextBox) && ((TextBox)con).Name == "txtFK")
                    {
                        _featureKey = ((TextBox)con).Text.Trim();
                        break;
                    }
                }
                string language = GetLanguage();
                List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                //初步判断
                {
                    //调用Featurekey解析 翻译得到
                    Dictionary<string, string> dKeyCode = ConfigurationPublic.FeatureKeyToConfiguration(_featureKey, vehicleModel);
                    //遍历放置
                    foreach (Control con in myTableTable.Controls)
                    {
                        // Only ComboBoxes are updated, so this affects the FillConfigurationTable
                        // layout and leaves the TextBox layout as it is.
                        if (con is ComboBox)
                        {
                            //计算其ID，在Dictionary中用于区分判断
                            string id = ((ComboBox)con).Name.Substring(3);
                            string groupID = id;
                            if (id.Contains("0"))
                            {
                                groupID = GetGroupIdFromName(id, newFeatureGroupList);
                            }
                            //类型判断
                            foreach (NewFeatureGroup grp in newFeatureGroupList)
                            {
                                if (grp.ID == groupID)
                                {
                                    foreach (NewFeature f in grp.Features)
                                    {
                                        foreach (string code in dKeyCode.Keys)
                                        {
                                            if (code == f.Code)
                                            {
                                                // The display text comes from the feature's own
                                                // keyword, not from the dictionary value; here only
                                                // the presence of the code in the dictionary
                                                // matters.
                                                string dispTxt = GetKeywordDispText(f.Keyword, language, vehicleModel);


                                                for (int j = 0; j < ((ComboBox)con).Items.Count; j++)
                                                {
                                                    string txt = ((ComboBox)con).Items[j].ToString();

                                                    // Only starred items can match, so an item already
                                                    // unstarred by an earlier decode is not found again.
                                                    if (txt.Contains('*'))
                                                    {
                                                        // Worked: item "*Red" gives tmpTxt "Red". When that
                                                        // equals the display text, "*Red" is removed and a
                                                        // new "Red" item with the same code is appended to
                                                        // the end of the list.
                                                        string tmpTxt = txt.Substring(1, txt.Length - 1);
                                                        if (tmpTxt == dispTxt)
                                                        {
                                                            ((ComboBox)con).Items.Remove(((ComboBox)con).Items[j]);


                                                            ComboItem item = new ComboItem();
                                                            item.Text = tmpTxt;
                                                            // Setting Text on a DropDownList combo selects the
                                                            // item with that text and raises
                                                            // SelectedIndexChanged; the handler re-encodes the
                                                            // key only if this combo is enabled.
                                                            item.Value = code;
                                                            ((ComboBox)con).Items.Add(item);
                                                            ((ComboBox)con).Text = tmpTxt;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged, and any combos set before the failure keep their new
                // selection.
                Console.WriteLine(ex.ToString());
            }
        }



        /// <summary>
        /// 将configuration界面数据转换成FeatureKey
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void ConfigurationTableToFeatureKey(TableLayoutPanel myTableTable, string vehicleModel)
        {
            _vehicleModel = vehicleModel;
            string _featureKey = string.Empty;
            StringBuilder sbKeywords = new StringBuilder();
            // A detached box stands in when the table has no txtFK, so the built key is then shown
            // nowhere.
            TextBox txtFK = new TextBox();
            string fcfDirPath = string.Empty;
            string fcfFileName = string.Empty;
            string smcsFilePath = string.Empty;

            string language = GetLanguage();
            // The SMCS folder becomes the manager's SMCSDIR, and the model's dataset folder is
            // passed to SMCSSetup.
            fcfDirPath = Path.GetFullPath(GetFilePath("Dataset"));
            string brinetraDirPath = GetFilePath("SMCS");
            smcsFilePath = string.Format("{0}{1}\\", fcfDirPath, vehicleModel);

            // One keyword is collected per ComboBox, in the order of myTableTable.Controls, and
            // that order is kept in the string passed to the key builder.
            foreach (Control con in myTableTable.Controls)
            {
                if (con is TextBox && ((TextBox)con).Name == "txtFK")
                {
                    txtFK = (TextBox)con;
                    _featureKey = txtFK.Text.Trim();
                }

                {
                    //获取组ID
                    if (con is ComboBox)
                    {
                        string id = ((ComboBox)con).Name.Substring(3);
                        string groupId = id;
                        if (id.Contains("0"))
                        {
                            groupId = GetGroupIdFromName(id, GetNewFeatureGroupList(vehicleModel));
                        }

                        //获取当前代码对应的Keyword
                        string keyword = string.Empty;
                        string text = ((ComboBox)con).Text;
                        // A leading '*' marks an item not yet selected by a decode. Only the first
                        // character is removed, and only when the text contains a '*' somewhere.
                        if (text.Contains('*'))
                        {
                            text = text.Substring(1, text.Length - 1);
                        }

                        // An empty or unmatched selection gives an empty keyword that still adds
                        // its comma. Worked: K1, nothing selected, K2 give "K1,,K2".
                        keyword = GetKeywordByDispText(groupId, text, language);

                        sbKeywords.AppendFormat("{0},", keyword);
                    }
                }
            }

            // Drops the single trailing comma left by the last append.
            if (sbKeywords.ToString().EndsWith(","))
            {
                sbKeywords.Remove(sbKeywords.Length - 1, 1);
            }

            // There is no try/catch in this method, so a CodingManager failure reaches the caller;
            // cbb_SelectedIndexChanged catches and logs it.
            CodingManager manager = new CodingManager();
            manager.SMCSDIR = brinetraDirPath;
            manager.SMCSSetup(smcsFilePath);
            // _featureKey, the current FK text, is overwritten through out with the key
            // built from the keywords.
            manager.CreateFeatureKeyFromKeywords(sbKeywords.ToString(), out _featureKey);
            // Setting Text does not raise Leave, so writing the new key does not decode it back
            // into the combos.
            txtFK.Text = _featureKey;
        }

        private static System.Reflection.Assembly brinetraAssembly = null;
        public static System.Reflection.Assembly BrinetraAssembly
        {
            get { return brinetraAssembly; }
            set { brinetraAssembly = value; }
        }

        /// <summary>
        /// Resolves a named folder: the directory attribute of /Root/{node} in Data\PathConfig.xml
        /// under the app base directory, with leading ..\ steps handled by GetAbsolutePath, then
        /// made absolute.
        /// </summary>
        public static string GetFilePath(string node)
        {
            string fileDire = AppDomain.CurrentDomain.BaseDirectory + @"Data\PathConfig.xml";
            string filepath = string.Empty;

            XmlTextReader rdr = new XmlTextReader(fileDire);
            // With no XmlResolver, no external DTDs or entities are fetched while the file loads.
            rdr.XmlResolver = null;
            XmlDocument myxml = new XmlDocument();
            // Load errors happen outside the try, so a missing or malformed PathConfig.xml reaches
            // the caller.
            myxml.Load(rdr);
            rdr.Close();

            try
            {
                filepath = myxml.SelectSingleNode(string.Format("/Root/{0}", node)).Attributes["directory"].Value;
                filepath = GetAbsolutePath(filepath);
            }
            catch (Exception ex)
            {
                // A missing node or attribute leaves filepath empty; Path.GetFullPath then throws
                // for the empty string, so the error still reaches the caller.
                Console.WriteLine(ex.ToString());
            }
            filepath = Path.GetFullPath(filepath);
            return filepath;
        }

        public static string GetAbsolutePath(string relativePath)
        {
            string absolutePath = string.Empty;
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Each leading "..\" removes one folder from the base. Worked: base "C:\App\bin\" and
            // "..\Data\" drop the trailing '\' to "C:\App\bin", cut after the last '\' to
            // "C:\App\", and give "C:\App\Data\".
            while (relativePath.StartsWith(@"..\"))
            {
                relativePath = relativePath.Substring(3);
                baseDirectory = baseDirectory.Remove(baseDirectory.Length - 1);
                baseDirectory = baseDirectory.Remove(baseDirectory.LastIndexOf(@"\") + 1);
            }
            // Only leading "..\" segments are resolved; the rest of the path is appended
            // unchanged.
            return baseDirectory + relativePath;
        }

        /// <summary>
        /// Reads an appSettings value from the model's dataset.config; the keys used in this class
        /// are "FCFFile" and "LanguageFile".
        /// </summary>
        public static string GetFileName(string vehicleMode, string key)
        {
            string fileName = "";
            try
            {
                string softDire = GetFilePath("Dataset");
                string configfilepath = string.Format("{0}{1}\\dataset.config", softDire, vehicleMode);
                ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
                configMap.ExeConfigFilename = configfilepath;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                // A missing key gives a null setting, so the exception is logged and an empty file
                // name is returned.
                fileName = config.AppSettings.Settings[key].Value;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return fileName;
        }

        /// <summary>
        /// The FCF text is taken from Dataset.Xmldoc, the document Dataset holds at call time, and
        /// stored in fcfFileContent.
        /// </summary>
        public static void FillFCFFileContent(string vehicleMode)
        {
            GetFCFFileContent = Dataset.Xmldoc.InnerXml;
        }
        /// <summary>
        /// Text of the FCF XML; GetNewFeatureGroupList refills it on every call before parsing.
        /// </summary>
        private static string fcfFileContent = string.Empty;
        public static string GetFCFFileContent
        {
            get { return fcfFileContent; }
            set { fcfFileContent = value; }
        }
        /// <summary>
        /// 获取FCF文件中的
        /// </summary>
        /// <param name="vehicleMode"></param>
        /// <returns></returns>
        public static List<NewFeatureGroup> GetNewFeatureGroupList(string vehicleMode)
        {
            List<NewFeatureGroup> fKeyList = new List<NewFeatureGroup>();

            try
            {
                // The cached text is parsed into a new XmlDocument, so the groups are rebuilt from
                // Dataset's current document on every call.
                FillFCFFileContent(vehicleMode);

                string fcfContent = GetFCFFileContent;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(fcfContent);
                XmlNodeList nodeList;
                nodeList = xmldoc.SelectNodes(@"/FeatureConversionFile/FeatureKey/FeatureGroup");
                foreach (XmlNode node in nodeList)
                {
                    NewFeatureGroup fm = new NewFeatureGroup();
                    {
                        // id, mask, index, featureType and groupSize are required. A missing one
                        // throws, the catch ends the loop, and the list keeps only the groups
                        // finished before it.
                        fm.ID = node.Attributes["id"].Value;
                        fm.Mask = node.Attributes["mask"].Value;
                        fm.Index = node.Attributes["index"].Value;
                        fm.FeatureType = node.Attributes["featureType"].Value;
                        fm.GroupSize = node.Attributes["groupSize"].Value;
                        foreach (XmlNode featureNode in node.SelectNodes("Feature"))
                        {
                            NewFeature nf = new NewFeature();
                            // code, keyword, mask and config are required on each Feature with the
                            // same effect if missing; description and comments fall back to empty
                            // strings.
                            nf.Code = featureNode.Attributes["code"].Value;
                            nf.Keyword = featureNode.Attributes["keyword"].Value;
                            nf.Mask = featureNode.Attributes["mask"].Value;
                            nf.Config = featureNode.Attributes["config"].Value;
                            if (featureNode.Attributes["description"] != null)
                            {
                                nf.Description = featureNode.Attributes["description"].Value;
                            }
                            else
                            {
                                nf.Description = "";
                            }
                            if (featureNode.Attributes["comments"] != null)
                            {
                                nf.Comments = featureNode.Attributes["comments"].Value;
                            }
                            else
                            {
                                nf.Comments = "";
                            }
                            fm.Add(nf);
                        }
                    }

                    fKeyList.Add(fm);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }



            return fKeyList;
        }
        /// <summary>
        /// 获取word对应的显示Text
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static string GetKeywordDispText(string keyword, string language, string vehicleModel)
        {
            // Starts with the keyword itself, which is returned whenever the file, the keyword or
            // a culture for the language is missing.
            string result = keyword;
            try
            {
                string fileDirPath = GetFilePath("Dataset");
                string fileName = GetFileName(vehicleModel, "LanguageFile");
                // The language file is read from disk on every call; its name comes from the
                // LanguageFile key of the model's dataset.config.
                XmlTextReader rdr = new XmlTextReader(Path.GetFullPath(string.Format("{0}{1}\\{2}", fileDirPath, vehicleModel, fileName)));
                rdr.XmlResolver = null;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(rdr);
                rdr.Close();

                XmlNodeList nodeList;
                nodeList = xmlDoc.SelectNodes("/KeywordLanguages/Feature");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Attributes["keyword"] != null && node.Attributes["keyword"].Value == keyword)
                        {
                            XmlNodeList nodeChildList = node.SelectNodes("culture");
                            if (nodeChildList == null)
                            { break; }
                            foreach (XmlNode childNode in nodeChildList)
                            {
                                // Picks the first culture whose name begins with the lowercased
                                // language: "EN" becomes "en" and matches "en-US". A name shorter
                                // than two characters throws, and the catch keeps the keyword.
                                if (childNode.Attributes["name"] != null && childNode.Attributes["name"].Value.Substring(0, 2) == language.ToLower())
                                {
                                    result = childNode.Attributes["text"] != null ? childNode.Attributes["text"].Value : result;
                                    break;
                                }
                            }
                            // Only the first Feature with this keyword is used, even when none of
                            // its cultures matches.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 获取FCF文件中的
        /// </summary>
        /// <param name="featureGroupID"></param>
        /// <param name="displayText"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public static string GetKeywordByDispText(string featureGroupID, string displayText, string language)
        {
            string keyword = string.Empty;
            try
            {
                // The model comes from the static _vehicleModel rather than a parameter, so the
                // translations follow the last Fill or conversion call.
                string vehicleModel = _vehicleModel;
                XmlDocument xmldoc = new XmlDocument();
                XmlNodeList nodeList;
                // Reads Dataset.Xmldoc directly rather than the cached FCF text.
                nodeList = Dataset.Xmldoc.SelectNodes(@"/FeatureConversionFile/FeatureKey/FeatureGroup"); //三层循环
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Attributes["id"] != null && node.Attributes["id"].Value == featureGroupID)
                        {
                            XmlNodeList nodeFeatureList = node.SelectNodes("Feature");
                            if (nodeFeatureList == null)
                            { break; }
                            string[] keywords = new string[nodeFeatureList.Count];
                            for (int i = 0; i < nodeFeatureList.Count; i++)
                            {
                                if (nodeFeatureList[i].Attributes["keyword"] != null
                                    && nodeFeatureList[i].Attributes["keyword"].Value != null)
                                {
                                    keywords[i] = nodeFeatureList[i].Attributes["keyword"].Value;
                                }
                            }

                            foreach (string word in keywords)
                            {
                                // Trailing spaces are ignored on both sides. The first keyword of
                                // the group whose display text matches is returned; with no match
                                // the result stays empty.
                                if (GetKeywordDispText(word, language, vehicleModel).TrimEnd() == displayText.TrimEnd())
                                {
                                    keyword = word;
                                    break;
                                }
                            }
                            // Only the first group with this ID is searched.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return keyword;
        }

        /// <summary>
        /// 获取当前语言
        /// </summary>
        public static string GetLanguage()
        {
            System.Text.StringBuilder stringBuilderLanguage = new System.Text.StringBuilder(256);
            // Reads key Current in section LANGUAGE of ../Common/Language.ini and gives "EN" when
            // it is absent; GetKeywordDispText compares only its first two letters, lowercased.
            GetPrivateProfileStringW("LANGUAGE", "Current", "EN", stringBuilderLanguage, 260, @"../Common/Language.ini");
            return stringBuilderLanguage.ToString();
        }

    }
}
