/*
 * Builds WinForms TableLayoutPanel grids that show a vehicle model's configuration groups, and
 * converts between an FK string and per-group selections. Groups are parsed from the dataset XML
 * held in Dataset.Xmldoc, or Dataset.XmlDoc_95 for the "95" overloads. Each shown group becomes a
 * "lbl" label and a "cbb" editor named after its ID, which later passes find again by name, so a
 * fill method must run first. FK decoding uses the SMCS wrapper with ParseFKtoConfig, or bit
 * fields via MaskFKBy95 for "95" data, and encoding uses CodingManager. Event handlers rely on the
 * static _vehicleModel, since they get no model argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Configuration;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Linq;
using VDS.Dico;
using VDS.Utils;
using VDS.Ctrls;

namespace VDS.ProgramAndCode2
{
    /// <summary>
    /// All members are static, and so is the shared state. _vehicleModel holds the model last
    /// passed to a fill or conversion method, and cbb_SelectedIndexChanged, txtFK_Leave and
    /// GetKeywordByDispText read it because they take no model argument. The two content fields
    /// cache the XML text of the loaded datasets. Every panel in the process therefore shares one
    /// current model: filling a second panel for another model changes what the first panel's
    /// handlers decode and encode against.
    /// </summary>
    public class ConfigurationPublic
    {
        /// <summary>
        /// 存储vehicleModle
        /// </summary>
        public static string _vehicleModel = string.Empty;//车系型号
        
        /// <summary>
        /// Backing field for BrinetraAssembly; being static it holds a single Assembly for the
        /// whole process, and whatever assigns the property decides what it refers to.
        /// </summary>
        private static Assembly brinetraAssembly;      // 读取Omitec.GALBERA.SMCS dll的反射

        /// <summary>
        /// Plain get/set over the static field with no checks, so a later assignment replaces the
        /// value for every caller.
        /// </summary>
        public static Assembly BrinetraAssembly
        {
            get { return ConfigurationPublic.brinetraAssembly; }
            set { ConfigurationPublic.brinetraAssembly = value; }
        }

        /// <summary>
        /// Win32 INI reader used by GetLanguage: it copies the value of a key in a section into the
        /// StringBuilder, or the supplied default when the key is absent, and returns the number of
        /// characters copied.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Builds the configuration grid for vehicleModel from the FCF dataset: a header row with
        /// FK and VIN boxes, then one label and TextBox pair per group that has a selectable
        /// feature, two pairs to a row. iRet equal to 2 hides the header. An existing table for the
        /// same model with more than four controls is left untouched. Any exception is written to
        /// the console and the panel keeps whatever was added before it.
        /// </summary>
        public static void FillConfigurationTable_New(TableLayoutPanel myTableTable, string vehicleModel, int iRet)
        {
            try
            {
                // Every builder in this class tags the panel with "Config" first, so the tag is
                // set even when the rebuild is skipped or fails part way.
                myTableTable.Tag = "Config";
            
                // When the vehicle model changes, the existing text boxes are cleared and disabled
                // before the stored model is overwritten, and the table is rebuilt below.
                bool bModelChanged = ConfigurationPublic._vehicleModel != vehicleModel;
                if (ConfigurationPublic._vehicleModel != vehicleModel)
                {
                    foreach (Control myControl in myTableTable.Controls)
                    {
                        if (myControl is TextBox)
                        {
                            myControl.Enabled = false;

                            ((TextBox)myControl).Text = "";
                        }
                    }
                }

                // Stored before the rebuild because the FK box's Leave handler attached below
                // reads this static field to know which model to decode against.
                ConfigurationPublic._vehicleModel = vehicleModel;      // 存储vehicleModle

                // 初始化表格
                int count = 4;
                // The table is rebuilt while it holds four controls or fewer, which is the
                // header row alone or an empty table, or when the vehicle model has changed.
                // A filled table for the same model keeps its layout.
                if (myTableTable.Controls.Count <= count || bModelChanged)
                {
                    // Clearing first lets the header and groups go into an empty grid. Header row
                    // 0 uses columns 0 and 1 for FK and columns 3 and 4 for VIN, leaving column 2
                    // empty; the group pairs below follow the same column plan, so labels and
                    // editors line up under the header.
                    myTableTable.Controls.Clear();
                    
                    //Feature Key
                    Label myLblFK = new Label();
                    myLblFK.Name = "lblFK";
                    myLblFK.Text = "FK";
                    myLblFK.Height = 28;
                    myLblFK.BackColor = Color.Transparent;
                    myLblFK.Dock = DockStyle.Top;
                    myLblFK.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblFK, 0, 0);

                    // AutoSize false lets the explicit height of 28 apply to a single-line
                    // TextBox; with Dock Fill the cell size finally governs both dimensions.
                    TextBox myTxtFK = new TextBox();
                    myTxtFK.Name = "txtFK";
                    myTxtFK.Text = "";
                    myTxtFK.AutoSize = false;
                    myTxtFK.Width = 380;
                    myTxtFK.Height = 28;
                    myTxtFK.BackColor = Color.White;
                    myTxtFK.Margin = new Padding(1, 1, 0, 1);
                    myTxtFK.Dock = DockStyle.Fill;
                    // Leaving the FK box decodes its text into the group editors through
                    // txtFK_Leave, but only while the box is enabled, and the clearing pass at the
                    // end of this rebuild disables it.
                    myTxtFK.Leave += new EventHandler(txtFK_Leave);
                    myTableTable.Controls.Add(myTxtFK, 1, 0);

                    //VIN
                    Label myLblVin = new Label();
                    myLblVin.Name = "lblVin";
                    myLblVin.Text = "VIN";
                    myLblVin.Height = 28;
                    myLblVin.BackColor = Color.Transparent;
                    myLblVin.Dock = DockStyle.Top;
                    myLblVin.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblVin, 3, 0);

                    TextBox myTxtVin = new TextBox();
                    myTxtVin.Name = "txtVin";
                    myTxtVin.Text = "";
                    myTxtVin.AutoSize = false;
                    myTxtVin.Width = 385;
                    myTxtVin.Height = 28;
                    myTxtVin.Dock = DockStyle.Fill;
                    myTxtVin.Margin = new Padding(1, 1, 0, 1);
                    myTxtVin.BackColor = Color.White;
                    myTableTable.Controls.Add(myTxtVin, 4, 0);

                    // iLeft is 0 for the left pair slot and 2 for the right one; iTop is the grid
                    // row. Trace: the first shown group goes to columns 0 and 1 of row 1, the
                    // second, with iLeft 2, to columns 3 and 4 of row 1; iLeft then becomes 4,
                    // exceeds 2, and resets to 0 with iTop 2 for the third group.
                    int iLeft = 0;
                    int iTop = 1;
                    // With iRet 2 the header controls stay in the grid but hidden, and iTop starts
                    // at 0 so the first group row takes the header's row instead of leaving an
                    // empty band at the top. Any other iRet value keeps the header visible and
                    // starts groups at row 1.
                    if (iRet == 2)
                    {
                        myLblFK.Visible = false;
                        myLblVin.Visible = false;
                        myTxtFK.Visible = false;
                        myTxtVin.Visible = false;
                        iTop = 0;
                    }

                    // 获取FK TestCaseFile路径，其中bytes文件路径与TestCaseFile路径一致
                    string datasetCombinePath = GetFilePath("Dataset");
                    string vehicleModelFolder = "";  // 车系型号对应数据文件夹路径
                    vehicleModelFolder = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);
                    // These path and file-name lookups read PathConfig.xml and the model's
                    // dataset.config. GetFilePath lets a load failure of PathConfig.xml escape to
                    // this method, in which case the outer catch ends the rebuild with only the
                    // header in place.
                    string featureConversionFilename = GetFileName(vehicleModel, "FCFFile");
                    
                    //加载语言文件
                    string language = GetLanguage();

                    //获取特征组列表
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                    // Groups come from Dataset.Xmldoc through GetNewFeatureGroupList, which
                    // returns an empty or shortened list on parse errors, so a broken dataset
                    // yields a grid with fewer rows rather than an exception here. Groups appear
                    // in file order.
                    foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                    {
                        string featureGroupID = myNewFeatureGroup.ID;
                        string mask = myNewFeatureGroup.Mask;
                        string index = myNewFeatureGroup.Index;
                        string featureType = myNewFeatureGroup.FeatureType;
                        string groupSize = myNewFeatureGroup.GroupSize;
                        
                       
                        string name = featureGroupID;

                        //判断该配置组是否需要显示
                        bool bParam = false;
                        // A group is shown only when at least one of its features has config equal
                        // to "true" in any letter case; a null config counts as false. Groups
                        // whose features are all false take no grid cell and do not advance iLeft
                        // or iTop, so the next shown group fills the slot.
                        foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                        {
                            if ((myNewFeature.Config != null) && (myNewFeature.Config.ToLower() == "true"))
                            {
                                bParam = true;
                                break;
                            }
                        }
                        if (bParam)
                        {
                            //判断名称中是否有空格字符，如果有则将空格替换为0
                            if (name.Contains(" "))
                                name = name.Replace(" ", "0");
                            //特征组
                            Label myLbl = new Label();
                            // Controls are named "lbl" and "cbb" plus the group ID with spaces
                            // turned to "0"; FillConfigurationTableByFK and the other lookups
                            // strip the three-letter prefix with Substring(3) and rely on this
                            // scheme. The editor keeps the "cbb" prefix even though it is a
                            // TextBox in this builder.
                            myLbl.Name = "lbl" + name;
                            // The label shows the group ID translated through the model's language
                            // file; when no translation exists GetKeywordDispText returns the ID
                            // itself, so an untranslated group still gets a readable label.
                            myLbl.Text = GetKeywordDispText(featureGroupID, language,vehicleModel);
                            myLbl.BackColor = Color.Transparent;
                            myLbl.Dock = DockStyle.Fill;
                            myLbl.TextAlign = ContentAlignment.MiddleLeft;
                            // A left pair (iLeft 0) uses columns 0 and 1; a right pair (iLeft 2)
                            // is shifted one column to 3 and 4, skipping the empty column 2 that
                            // also separates FK from VIN in the header.
                            if (iLeft == 2)
                                myTableTable.Controls.Add(myLbl, iLeft + 1, iTop);
                            else
                                myTableTable.Controls.Add(myLbl, iLeft, iTop);

                            //特征配置
                            TextBox myCbb = new TextBox();
                            myCbb.Name = "cbb" + name;
                            myCbb.Width = 380;
                            myCbb.Height = 23;
                            // Anchor is set before the editor is added and Dock Fill after it;
                            // Dock takes precedence over Anchor, so the editor ends up filling its
                            // cell.
                            myCbb.Anchor = AnchorStyles.None;
                            myCbb.Margin = new Padding(1, 1, 0, 1);
                            // Editor colour alternates by iTop: even rows white, odd rows light
                            // gray (220, 220, 220). With the header shown the first group row is
                            // row 1 and therefore gray; with iRet 2 it is row 0 and white.
                            if (iTop % 2 == 0)
                                myCbb.BackColor = Color.White;
                            else
                                myCbb.BackColor = Color.FromArgb(220, 220, 220);
                            if (iLeft == 2)
                                myTableTable.Controls.Add(myCbb, iLeft + 1 + 1, iTop);
                            else
                                myTableTable.Controls.Add(myCbb, iLeft + 1, iTop);

                            myCbb.Dock = DockStyle.Fill;
                            // Each selectable feature overwrites the editor text, so the last
                            // config "true" feature of the group is what remains; the clearing
                            // pass below then empties every TextBox, so this text does not survive
                            // the rebuild.
                            foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                            {
                                string code = myNewFeature.Code;
                                string keyword = myNewFeature.Keyword;
                                string mask2 = myNewFeature.Mask;
                                string config = myNewFeature.Config;
                                string description = myNewFeature.Description;
                                string comments = myNewFeature.Comments;
                                if ((config != null) && (config.ToLower()== "true"))
                                {
                                    myCbb.Text = GetKeywordDispText(keyword, language,vehicleModel);
                                }
                            }

                            // Advancing by 2 and wrapping above 2 keeps iLeft at 0 or 2 only,
                            // giving exactly two group pairs per row.
                            iLeft = iLeft + 2;
                            if (iLeft > 2)
                            {
                                iLeft = 0;
                                iTop++;
                            }
                        }
                    }

                    //清空表格的内容
                    foreach (Control myControl in myTableTable.Controls)
                    {
                        // Clears and disables every TextBox, ComboBox and RadioButton in the
                        // panel, header boxes included. Here it runs only inside the rebuild
                        // branch, so a call that reuses an existing table keeps its current values
                        // and enabled state.
                        if (myControl is TextBox)
                        {
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }
                        else if (myControl is ComboBox)
                        {
                            ((ComboBox)myControl).SelectedIndex = -1;
                            myControl.Enabled = false;
                        }
                        else if (myControl is RadioButton)
                        {
                            ((RadioButton)myControl).Checked = false;
                            myControl.Enabled = false;
                        }
                        else if (myControl is TextBox)
                        {
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {

                // Errors stop the build where they happen and are only printed to the console; the
                // caller gets no signal, and the panel keeps the controls added so far.
                System.Console.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// 是否需要按背影颜色展示数据
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        public static void FillConfigurationTable_NewBackColor(TableLayoutPanel myTableTable, string vehicleModel, int iRet) {
            // Same construction as FillConfigurationTable_New, except that the FK and VIN boxes
            // keep their default background instead of being set to white; the group rows still
            // alternate white and gray by row index. Only the FCF dataset under the "Dataset" path
            // is used.
            try {
                myTableTable.Tag = "Config";

                bool bModelChanged = ConfigurationPublic._vehicleModel != vehicleModel;
                if (ConfigurationPublic._vehicleModel != vehicleModel) { 
                    foreach (Control myControl in myTableTable.Controls) { 
                        if (myControl is TextBox) { 
                            myControl.Enabled = false;

                            ((TextBox)myControl).Text = "";
                        }
                    }
                }

                ConfigurationPublic._vehicleModel = vehicleModel;      // 存储vehicleModle

                // 初始化表格
                int count = 4;
                if (myTableTable.Controls.Count <= count || bModelChanged) { 
                    myTableTable.Controls.Clear();

                    //Feature Key
                    Label myLblFK = new Label();
                    myLblFK.Name = "lblFK";
                    myLblFK.Text = "FK";
                    myLblFK.Height = 28;
                    myLblFK.BackColor = Color.Transparent;
                    myLblFK.Dock = DockStyle.Top;
                    myLblFK.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblFK, 0, 0);

                    TextBox myTxtFK = new TextBox();
                    myTxtFK.Name = "txtFK";
                    myTxtFK.Text = "";
                    myTxtFK.AutoSize = false;
                    myTxtFK.Width = 380;
                    myTxtFK.Height = 28;
                    myTxtFK.Margin = new Padding(1, 1, 0, 1);
                    myTxtFK.Dock = DockStyle.Fill;
                    myTxtFK.Leave += new EventHandler(txtFK_Leave);
                    myTableTable.Controls.Add(myTxtFK, 1, 0);

                    //VIN
                    Label myLblVin = new Label();
                    myLblVin.Name = "lblVin";
                    myLblVin.Text = "VIN";
                    myLblVin.Height = 28;
                    myLblVin.BackColor = Color.Transparent;
                    myLblVin.Dock = DockStyle.Top;
                    myLblVin.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblVin, 3, 0);

                    TextBox myTxtVin = new TextBox();
                    myTxtVin.Name = "txtVin";
                    myTxtVin.Text = "";
                    myTxtVin.AutoSize = false;
                    myTxtVin.Width = 385;
                    myTxtVin.Height = 28;
                    myTxtVin.Dock = DockStyle.Fill;
                    myTxtVin.Margin = new Padding(1, 1, 0, 1);
                    myTableTable.Controls.Add(myTxtVin, 4, 0);

                    int iLeft = 0;
                    int iTop = 1;
                    // Same iRet rule as the other builders: 2 hides the header and starts groups
                    // at row 0, any other value starts them at row 1 below a visible header.
                    if (iRet == 2) {
                        myLblFK.Visible = false;
                        myLblVin.Visible = false;
                        myTxtFK.Visible = false;
                        myTxtVin.Visible = false;
                        iTop = 0;
                    }

                    // 获取FK TestCaseFile路径，其中bytes文件路径与TestCaseFile路径一致
                    string datasetCombinePath = GetFilePath("Dataset");
                    string vehicleModelFolder = "";  // 车系型号对应数据文件夹路径
                    vehicleModelFolder = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);
                    string featureConversionFilename = GetFileName(vehicleModel, "FCFFile");

                    //加载语言文件
                    string language = GetLanguage();

                    //获取特征组列表
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                    // Group selection, naming, placement and shading follow
                    // FillConfigurationTable_New step for step, so a change to the layout rules
                    // has to be made in each builder to keep the grids alike.
                    foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList) { 
                        string featureGroupID = myNewFeatureGroup.ID;
                        string mask = myNewFeatureGroup.Mask;
                        string index = myNewFeatureGroup.Index;
                        string featureType = myNewFeatureGroup.FeatureType;
                        string groupSize = myNewFeatureGroup.GroupSize;
                        
                        string name = featureGroupID;

                        //判断该配置组是否需要显示
                        bool bParam = false;
                        foreach (NewFeature myNewFeature in myNewFeatureGroup.Features) { 
                            if ((myNewFeature.Config != null) && (myNewFeature.Config.ToLower() == "true")) { 
                                bParam = true;
                                break;
                            }
                        }
                        // Spaces become "0" so the control name holds no spaces; the lookups that
                        // later read the name compare group IDs in this same form.
                        if (bParam) { 
                            //判断名称中是否有空格字符，如果有则将空格替换为0
                            if (name.Contains(" ")){
                                name = name.Replace(" ", "0");
                            }

                            //特征组
                            Label myLbl = new Label();
                            myLbl.Name = "lbl" + name;
                            myLbl.Text = GetKeywordDispText(featureGroupID, language, vehicleModel);
                            myLbl.BackColor = Color.Transparent;
                            myLbl.Dock = DockStyle.Fill;
                            myLbl.TextAlign = ContentAlignment.MiddleLeft;
                            if (iLeft == 2) { 
                                myTableTable.Controls.Add(myLbl, iLeft + 1, iTop);
                            } else {
                                myTableTable.Controls.Add(myLbl, iLeft, iTop);
                            }

                            //特征配置
                            TextBox myCbb = new TextBox();
                            myCbb.Name = "cbb" + name;
                            myCbb.Width = 380;
                            myCbb.Height = 23;
                            myCbb.Anchor = AnchorStyles.None;
                            myCbb.Margin = new Padding(1, 1, 0, 1);
                            if (iTop % 2 == 0)
                                myCbb.BackColor = Color.White;
                            else
                                myCbb.BackColor = Color.FromArgb(220, 220, 220);

                            if (iLeft == 2)
                                myTableTable.Controls.Add(myCbb, iLeft + 1 + 1, iTop);
                            else
                                myTableTable.Controls.Add(myCbb, iLeft + 1, iTop);

                            myCbb.Dock = DockStyle.Fill;
                            foreach (NewFeature myNewFeature in myNewFeatureGroup.Features){
                                string code = myNewFeature.Code;
                                string keyword = myNewFeature.Keyword;
                                string mask2 = myNewFeature.Mask;
                                string config = myNewFeature.Config;
                                string description = myNewFeature.Description;
                                string comments = myNewFeature.Comments;
                                if ((config != null) && (config.ToLower() == "true")) { 
                                    myCbb.Text = GetKeywordDispText(keyword, language, vehicleModel);
                                }
                            }

                            iLeft = iLeft + 2;
                            if (iLeft > 2){
                                iLeft = 0;
                                iTop++;
                            }
                        }
                    }

                    //清空表格的内容
                    foreach (Control myControl in myTableTable.Controls) { 
                        // As in the other dataset builders, this pass leaves every editor empty
                        // and disabled, so visible values come only from a later
                        // FillConfigurationTableByFK call.
                        if (myControl is TextBox) { 
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }else if (myControl is ComboBox){ 
                            ((ComboBox)myControl).SelectedIndex = -1;
                            myControl.Enabled = false;
                        }else if (myControl is RadioButton){ 
                            ((RadioButton)myControl).Checked = false;
                            myControl.Enabled = false;
                        }else if (myControl is TextBox){ 
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }
                    }
                }
            }catch (System.Exception err){ 
                System.Console.WriteLine(err.ToString());
            }

        }


        /// <summary>
        /// 是否需要按背影颜色展示数据
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        /// <param name="type">展示的依据 95为新数据，其他的以前的非95</param>
        public static void FillConfigurationTable_NewBackColor(TableLayoutPanel myTableTable, string vehicleModel, int iRet,string type)
        {
            // Only the "95" dataset kind is handled: any other type returns at once without
            // touching the panel, its Tag or _vehicleModel. The build then mirrors the
            // three-argument overload but reads paths, groups and display text from the "DataNew"
            // side.
            if (type != "95")
            {
                return;
            }
            try
            {
                myTableTable.Tag = "Config";

                bool bModelChanged = ConfigurationPublic._vehicleModel != vehicleModel;
                if (ConfigurationPublic._vehicleModel != vehicleModel)
                {
                    foreach (Control myControl in myTableTable.Controls)
                    {
                        if (myControl is TextBox)
                        {
                            myControl.Enabled = false;

                            ((TextBox)myControl).Text = "";
                        }
                    }
                }

                ConfigurationPublic._vehicleModel = vehicleModel;      // 存储vehicleModle

                // 初始化表格
                int count = 4;
                if (myTableTable.Controls.Count <= count || bModelChanged)
                {
                    myTableTable.Controls.Clear();

                    //Feature Key
                    Label myLblFK = new Label();
                    myLblFK.Name = "lblFK";
                    myLblFK.Text = "FK";
                    myLblFK.Height = 28;
                    myLblFK.BackColor = Color.Transparent;
                    myLblFK.Dock = DockStyle.Top;
                    myLblFK.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblFK, 0, 0);

                    TextBox myTxtFK = new TextBox();
                    myTxtFK.Name = "txtFK";
                    myTxtFK.Text = "";
                    myTxtFK.AutoSize = false;
                    myTxtFK.Width = 380;
                    myTxtFK.Height = 28;
                    myTxtFK.Margin = new Padding(1, 1, 0, 1);
                    myTxtFK.Dock = DockStyle.Fill;
                    myTxtFK.Leave += new EventHandler(txtFK_Leave);
                    myTableTable.Controls.Add(myTxtFK, 1, 0);

                    //VIN
                    Label myLblVin = new Label();
                    myLblVin.Name = "lblVin";
                    myLblVin.Text = "VIN";
                    myLblVin.Height = 28;
                    myLblVin.BackColor = Color.Transparent;
                    myLblVin.Dock = DockStyle.Top;
                    myLblVin.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblVin, 3, 0);

                    TextBox myTxtVin = new TextBox();
                    myTxtVin.Name = "txtVin";
                    myTxtVin.Text = "";
                    myTxtVin.AutoSize = false;
                    myTxtVin.Width = 385;
                    myTxtVin.Height = 28;
                    myTxtVin.Dock = DockStyle.Fill;
                    myTxtVin.Margin = new Padding(1, 1, 0, 1);
                    myTableTable.Controls.Add(myTxtVin, 4, 0);

                    int iLeft = 0;
                    int iTop = 1;
                    if (iRet == 2)
                    {
                        myLblFK.Visible = false;
                        myLblVin.Visible = false;
                        myTxtFK.Visible = false;
                        myTxtVin.Visible = false;
                        iTop = 0;
                    }

                    // 获取FK TestCaseFile路径，其中bytes文件路径与TestCaseFile路径一致
                    string datasetCombinePath = GetFilePath("DataNew");
                    string vehicleModelFolder = "";  // 车系型号对应数据文件夹路径
                    vehicleModelFolder = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);
                    // The "95File" key is read from the dataset.config under the "DataNew" path;
                    // type is passed on because the typed GetFileName returns an empty string for
                    // anything but "95".
                    string featureConversionFilename = GetFileName(vehicleModel, "95File",type);

                    //加载语言文件
                    string language = GetLanguage();

                    //获取特征组列表
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel,type);
                    // Groups here are the parameters tied to the DidList entry whose DidNo is
                    // "F1A8" in Dataset.XmlDoc_95. Every feature built from them has config
                    // "true", so each parameter with at least one ConfData entry gets a row.
                    foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                    {
                        string featureGroupID = myNewFeatureGroup.ID;
                        string mask = myNewFeatureGroup.Mask;
                        string index = myNewFeatureGroup.Index;
                        string featureType = myNewFeatureGroup.FeatureType;
                        string groupSize = myNewFeatureGroup.GroupSize;

                        string name = featureGroupID;

                        //判断该配置组是否需要显示
                        bool bParam = false;
                        foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                        {
                            if ((myNewFeature.Config != null) && (myNewFeature.Config.ToLower() == "true"))
                            {
                                bParam = true;
                                break;
                            }
                        }
                        if (bParam)
                        {
                            //判断名称中是否有空格字符，如果有则将空格替换为0
                            if (name.Contains(" "))
                            {
                                name = name.Replace(" ", "0");
                            }

                            //特征组
                            Label myLbl = new Label();
                            myLbl.Name = "lbl" + name;
                            // The four-argument GetKeywordDispText reads the language file named
                            // by the "DataNew" dataset.config, so translations for this grid come
                            // from the 95 data and not from the FCF data.
                            myLbl.Text = GetKeywordDispText(featureGroupID, language, vehicleModel, type);
                            myLbl.BackColor = Color.Transparent;
                            myLbl.Dock = DockStyle.Fill;
                            myLbl.TextAlign = ContentAlignment.MiddleLeft;
                            if (iLeft == 2)
                            {
                                myTableTable.Controls.Add(myLbl, iLeft + 1, iTop);
                            }
                            else
                            {
                                myTableTable.Controls.Add(myLbl, iLeft, iTop);
                            }

                            //特征配置
                            TextBox myCbb = new TextBox();
                            myCbb.Name = "cbb" + name;
                            myCbb.Width = 380;
                            myCbb.Height = 23;
                            myCbb.Anchor = AnchorStyles.None;
                            myCbb.Margin = new Padding(1, 1, 0, 1);
                            if (iTop % 2 == 0)
                                myCbb.BackColor = Color.White;
                            else
                                myCbb.BackColor = Color.FromArgb(220, 220, 220);

                            if (iLeft == 2)
                                myTableTable.Controls.Add(myCbb, iLeft + 1 + 1, iTop);
                            else
                                myTableTable.Controls.Add(myCbb, iLeft + 1, iTop);

                            myCbb.Dock = DockStyle.Fill;
                            foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                            {
                                string code = myNewFeature.Code;
                                string keyword = myNewFeature.Keyword;
                                string mask2 = myNewFeature.Mask;
                                string config = myNewFeature.Config;
                                string description = myNewFeature.Description;
                                string comments = myNewFeature.Comments;
                                if ((config != null) && (config.ToLower() == "true"))
                                {
                                    // The literal "95" equals type here, since any other type
                                    // returned at the top of the method.
                                    myCbb.Text = GetKeywordDispText(keyword, language, vehicleModel, "95");
                                }
                            }

                            iLeft = iLeft + 2;
                            if (iLeft > 2)
                            {
                                iLeft = 0;
                                iTop++;
                            }
                        }
                    }

                    //清空表格的内容
                    foreach (Control myControl in myTableTable.Controls)
                    {
                        // Same clearing pass; after it the grid shows only labels until
                        // FillConfigurationTableByFKNew with type "95" writes decoded values.
                        if (myControl is TextBox)
                        {
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }
                        else if (myControl is ComboBox)
                        {
                            ((ComboBox)myControl).SelectedIndex = -1;
                            myControl.Enabled = false;
                        }
                        else if (myControl is RadioButton)
                        {
                            ((RadioButton)myControl).Checked = false;
                            myControl.Enabled = false;
                        }
                        else if (myControl is TextBox)
                        {
                            ((TextBox)myControl).Text = "";
                            myControl.Enabled = false;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }

        }


        /// <summary>
        /// FillConfigurationTable_ByFull
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void FillConfigurationTable_ByFullFeature(TableLayoutPanel myTableTable)
        {
            try
            {
                myTableTable.Tag = "Config";
                
                // With a threshold of 0 the table is built only into an empty panel; any existing
                // control, even one, blocks the rebuild. There is no header row, so features start
                // at row 0, whose editors are white.
                int count = 0;
                if (myTableTable.Controls.Count <= count)
                {
                    myTableTable.Controls.Clear();

                    int iLeft = 0;
                    int iTop = 0;

                    // Rows come from VDSCenter.VDSForm.FeatureCodeList rather than a dataset file,
                    // one label and TextBox per entry, two entries per row with the same column
                    // plan as the other builders.
                    foreach (FeatureCodeEntity myFCEntity in VDSCenter.VDSForm.FeatureCodeList)
                    {
                        //标题
                        Label myLbl = new Label();
                        // Names use "lbl_" and "cbb_" plus familyCode and featureCode joined by
                        // underscores, e.g. codes "F1" and "02" give "lbl_F1_02" and "cbb_F1_02",
                        // a different scheme from the Substring(3) names of the dataset-built
                        // grids.
                        myLbl.Name = "lbl_" + myFCEntity.familyCode + "_" + myFCEntity.featureCode;
                        myLbl.Text = myFCEntity.familyName;
                        myLbl.BackColor = Color.Transparent;
                        myLbl.Dock = DockStyle.Fill;
                        myLbl.TextAlign = ContentAlignment.MiddleLeft;
                        if (iLeft == 2)
                            myTableTable.Controls.Add(myLbl, iLeft + 1, iTop);
                        else
                            myTableTable.Controls.Add(myLbl, iLeft, iTop);

                        //配置项
                        TextBox myTxt = new TextBox();
                        myTxt.Name = "cbb_" + myFCEntity.familyCode + "_" + myFCEntity.featureCode;
                        // The TextBox is filled with the feature name at once; unlike the dataset
                        // builders there is no clearing pass afterwards, so the values stay
                        // visible and the boxes stay enabled.
                        myTxt.Text = myFCEntity.featureName;
                        myTxt.Width = 380;
                        myTxt.Height = 23;
                        myTxt.Anchor = AnchorStyles.None;
                        myTxt.Margin = new Padding(1, 1, 0, 1);
                        // Same shading rule; with rows starting at 0 the first, third and fifth
                        // rows are white and the others gray.
                        if (iTop % 2 == 0)
                            myTxt.BackColor = Color.White;
                        else
                            myTxt.BackColor = Color.FromArgb(220, 220, 220);
                        if (iLeft == 2)
                            myTableTable.Controls.Add(myTxt, iLeft + 1 + 1, iTop);
                        else
                            myTableTable.Controls.Add(myTxt, iLeft + 1, iTop);

                        myTxt.Dock = DockStyle.Fill;
                        
                        iLeft = iLeft + 2;
                        if (iLeft > 2)
                        {
                            iLeft = 0;
                            iTop++;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// 获取TestCase中的配置信息
        /// </summary>
        /// <param name="vehicleModel"></param>
        /// <param name="isRead"></param>
        /// <returns></returns>
        public static List<TableItem> GetConfigureList_ByFullFeature(string vehicleModel, bool isRead)
        {
            //list
            List<TableItem> tableItemList = new List<TableItem>();
            // Returns the layout of FillConfigurationTable_ByFullFeature as TableItem rows of five
            // cells: a header row with "FK" and "VIN" labels and their values, then features two
            // to a row. An exception stops collection, but the rows gathered so far are still
            // filtered and returned.
            try
            { 
                /*
                 * C61C90Simulator中增加了读功能，将读取到的fk、vin刷新到界面
                 */
                string _featureKey = "";
                string _vin = "";

                // With isRead the values come from VDSCenter.Vehicle; a null FK becomes an empty
                // string, while VIN is taken as it is. Without isRead both value cells stay empty,
                // but the header row still carries its "FK" and "VIN" labels.
                if (isRead)
                {
                    if (VDSCenter.Vehicle.FK != null)
                    {
                        _featureKey = VDSCenter.Vehicle.FK;
                    }                    

                    _vin = VDSCenter.Vehicle.VIN;
                }
                //FEATURE_KEY
                TableItem myItem = new TableItem(5);
                // Cells 0 and 3 hold labels and cells 1 and 4 values, matching the grid columns;
                // cell 2 stays empty as the spacer.
                myItem.setText(0, "FK");
                myItem.setText(1, _featureKey);
                myItem.setText(3, "VIN");
                myItem.setText(4, _vin);
                tableItemList.Add(myItem);

                //配置
                int index = 0;
                // A new row is opened on every even index and the previous one is added only then,
                // so the last row has to be added after the loop. Trace with entries A, B, C:
                // index 0 opens row 1 and puts A in cells 0 and 1, index 1 puts B in 3 and 4,
                // index 2 adds row 1 and opens row 2 with C, and the post-loop add stores row 2
                // with cells 3 and 4 empty.
                TableItem featureRow = null;
                foreach (FeatureCodeEntity myFCEntity in VDSCenter.VDSForm.FeatureCodeList)
                {
                    if (index % 2 == 0)
                    {
                        if (featureRow != null) { tableItemList.Add(featureRow); }
                        featureRow = new TableItem(5);
                    }
                    string sFamilyName = myFCEntity.familyName;
                    string sFeatureName = myFCEntity.featureName;
                    if (index % 2 != 0)
                        featureRow.setText(3, sFamilyName);
                    else
                        featureRow.setText(0, sFamilyName);
                    if (index % 2 != 0)
                        featureRow.setText(4, sFeatureName);
                    else
                        featureRow.setText(1, sFeatureName);
                    index++;
                }
                if (featureRow != null) { tableItemList.Add(featureRow); }

                featureRow = new TableItem(5);
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }

            /*
             * 检查是否存在空的情况
             */
            for (int i = 0; i < tableItemList.Count; i++)
            {
                // Drops rows whose four text cells 0, 1, 3 and 4 are all null or empty, stepping i
                // back after each removal so the row that moved into slot i is checked as well.
                // The header row keeps its "FK" and "VIN" labels, so only feature rows can be
                // dropped.
                if (string.IsNullOrEmpty(tableItemList[i].getText(0)) &&
                    string.IsNullOrEmpty(tableItemList[i].getText(1)) &&
                    string.IsNullOrEmpty(tableItemList[i].getText(3)) &&
                    string.IsNullOrEmpty(tableItemList[i].getText(4)))
                {
                    tableItemList.RemoveAt(i);
                    i--;
                }
            }

            // An empty FeatureCodeList gives a single header row.
            return tableItemList;
        }


        /// <summary>
        /// FillConfigurationTable
        /// </summary>
        /// <param name="myTableTable"></param>
        public static void FillConfigurationTable(TableLayoutPanel myTableTable, string vehicleModel)
        {
            // Builds an editable variant of the grid: each shown group gets a DropDownList
            // ComboBox whose items are its selectable features, so the user picks options and
            // cbb_SelectedIndexChanged encodes them into the FK box. Rebuilding depends only on
            // the control count, not on a model change, and there is no iRet header hiding.
            try
            {
                ConfigurationPublic._vehicleModel = vehicleModel;      // 存储vehicleModle

                // 初始化表格
                int count = 4;
                if (myTableTable.Controls.Count <= count)
                {
                    myTableTable.Controls.Clear();

                    //Feature Key
                    Label myLblFK = new Label();
                    // Header labels here are 20 high, and the FK and VIN boxes use a left anchor
                    // with a 5-pixel left margin instead of Dock Fill.
                    myLblFK.Name = "lblFK";
                    myLblFK.Text = "FK";
                    myLblFK.Height = 20;
                    myLblFK.BackColor = Color.Transparent;
                    myLblFK.Dock = DockStyle.Top;
                    myLblFK.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblFK, 0, 0);

                    TextBox myTxtFK = new TextBox();
                    myTxtFK.Name = "txtFK";
                    myTxtFK.Text = "";
                    myTxtFK.AutoSize = false;
                    myTxtFK.Width = 380;
                    myTxtFK.Height = 28;
                    myTxtFK.Margin = new Padding(5, 0, 0, 0);
                    myTxtFK.Padding = new Padding(0, 0, 0, 0);
                    // With only a left anchor the box keeps its set width of 380 inside the cell
                    // rather than stretching to it.
                    myTxtFK.Anchor = AnchorStyles.Left;
                    myTxtFK.Leave += new EventHandler(txtFK_Leave);
                    myTableTable.Controls.Add(myTxtFK, 1, 0);

                    //VIN
                    Label myLblVin = new Label();
                    myLblVin.Name = "lblVin";
                    myLblVin.Text = "VIN";
                    myLblVin.Height = 20;
                    myLblVin.BackColor = Color.Transparent;
                    myLblVin.Dock = DockStyle.Top;
                    myLblVin.TextAlign = ContentAlignment.MiddleLeft;
                    myTableTable.Controls.Add(myLblVin, 3, 0);

                    TextBox myTxtVin = new TextBox();
                    myTxtVin.Name = "txtVin";
                    myTxtVin.Text = "";
                    myTxtVin.AutoSize = false;
                    myTxtVin.Width = 380;
                    myTxtVin.Height = 28;
                    myTxtVin.Margin = new Padding(5, 0, 0, 0);
                    myTxtVin.Padding = new Padding(0, 0, 0, 0);
                    myTxtVin.Anchor = AnchorStyles.Left;
                    myTableTable.Controls.Add(myTxtVin, 4, 0);

                    // 获取FK TestCaseFile路径，其中bytes文件路径与TestCaseFile路径一致
                    string datasetCombinePath = GetFilePath("Dataset");
                    string vehicleModelFolder = "";  // 车系型号对应数据文件夹路径
                    vehicleModelFolder = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);
                    string featureConversionFilename = GetFileName(vehicleModel, "FCFFile");

                    //加载语言文件
                    string language = GetLanguage();

                    //获取特征组列表
                    List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
                    // Group rows start at row 1 here, directly under the visible FK and VIN
                    // header.
                    int iLeft = 0;
                    int iTop = 1;
                    foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                    {
                        string featureGroupID = myNewFeatureGroup.ID;

                        string name = featureGroupID;

                        //判断该配置组是否需要显示
                        bool bParam = false;
                        foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                        {
                            if ((myNewFeature.Config != null) && (myNewFeature.Config.ToLower() == "true"))
                            {
                                bParam = true;
                                break;
                            }
                        }
                        if (bParam)
                        {
                            //判断名称中是否有空格字符，如果有则将空格替换为0
                            if (name.Contains(" "))
                                name = name.Replace(" ", "0");
                            //特征组
                            Label myLbl = new Label();
                            myLbl.Name = "lbl" + name;
                            myLbl.Text = GetKeywordDispText(featureGroupID, language, vehicleModel);
                            myLbl.BackColor = Color.Transparent;
                            myLbl.Dock = DockStyle.Fill;
                            myLbl.TextAlign = ContentAlignment.MiddleLeft;
                            if (iLeft == 2)
                                myTableTable.Controls.Add(myLbl, iLeft + 1, iTop);
                            else
                                myTableTable.Controls.Add(myLbl, iLeft, iTop);

                            //特征配置
                            ComboBox myCbb = new ComboBox();
                            // Same "cbb" plus group ID naming as the TextBox builders, which
                            // FeatureKeyToConfigurationTable and ConfigurationTableToFeatureKey
                            // strip with Substring(3).
                            myCbb.Name = "cbb" + name;
                            myCbb.Width = 380;
                            myCbb.Height = 23;
                            myCbb.Anchor = AnchorStyles.None;
                            myCbb.Margin = new Padding(1, 1, 0, 0);
                            // DropDownList limits the editor to its items, so the text read back
                            // in ConfigurationTableToFeatureKey is one of the item texts or empty.
                            myCbb.DropDownStyle = ComboBoxStyle.DropDownList;
                            if (iLeft == 2)
                                myTableTable.Controls.Add(myCbb, iLeft + 1 + 1, iTop);
                            else
                                myTableTable.Controls.Add(myCbb, iLeft + 1, iTop);

                            myCbb.Dock = DockStyle.Fill;
                            foreach (NewFeature myNewFeature in myNewFeatureGroup.Features)
                            {
                                string code = myNewFeature.Code;
                                string keyword = myNewFeature.Keyword;
                                string mask2 = myNewFeature.Mask;
                                string config = myNewFeature.Config;
                                string description = myNewFeature.Description;
                                string comments = myNewFeature.Comments;

                                if ((config != null) && (config.ToLower() == "true"))
                                {
                                    ComboItem myComboItem = new ComboItem();
                                    // Option texts carry a leading "*";
                                    // FeatureKeyToConfigurationTable replaces an item with a
                                    // star-free copy once a decoded FK selects it, and
                                    // ConfigurationTableToFeatureKey drops the first character
                                    // before looking the text up. The item value is the feature
                                    // code, not the keyword.
                                    myComboItem.Text = "*" + GetKeywordDispText(keyword, language, vehicleModel);
                                    myComboItem.Value = code;
                                    myCbb.Items.Add(myComboItem);
                                }
                            }
                            // The handler is attached after SelectedIndex is set to -1, so
                            // building the option list does not trigger an FK encode.
                            myCbb.SelectedIndex = -1;
                            myCbb.SelectedIndexChanged += new EventHandler(cbb_SelectedIndexChanged);

                            iLeft = iLeft + 2;
                            if (iLeft > 2)
                            {
                                iLeft = 0;
                                iTop++;
                            }
                        }
                    }
                }

                //清空表格的内容
                foreach (Control myControl in myTableTable.Controls)
                {
                    // Unlike the other builders this pass sits outside the rebuild branch, so
                    // every call empties and disables all editors, including the FK and VIN boxes,
                    // even when the existing grid is reused.
                    if (myControl is TextBox)
                    {
                        ((TextBox)myControl).Text = "";
                        myControl.Enabled = false;
                    }
                    else if (myControl is ComboBox)
                    {
                        ((ComboBox)myControl).SelectedIndex = -1;
                        myControl.Enabled = false;
                    }
                    else if (myControl is RadioButton)
                    {
                        ((RadioButton)myControl).Checked = false;
                        myControl.Enabled = false;
                    }
                    else if (myControl is TextBox)
                    {
                        ((TextBox)myControl).Text = "";
                        myControl.Enabled = false;
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="vehicleModel"></param>
        /// <param name="featureKey"></param>
        /// <param name="vin"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetInfo(string vehicleModel, string featureKey, string vin, string language)
        {
            // Produces display pairs for an FK: "FK" and "VIN" first, then translated group name
            // to translated keyword for every decoded value that equals a selectable feature's
            // keyword. The decoded dictionary's values are compared with NewFeature.Keyword; its
            // keys only drive the loop.
            Dictionary<string, string> info = new Dictionary<string, string>();
            List<NewFeatureGroup> list = GetNewFeatureGroupList(vehicleModel);
            Dictionary<string, string> keys = FeatureKeyToConfiguration(featureKey, vehicleModel);
            info.Add("FK", featureKey);
            info.Add("VIN", vin);
            foreach (string keyK in keys.Keys)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    for (int j = 0; j < list[i].Features.Count; j++)
                    {
                        if (list[i].Features[j].Config.ToString().ToLower() == "true" &&
                            list[i].Features[j].Keyword.ToString() == keys[keyK])
                        {
                            string UserKeywords = GetKeywordDispText(list[i].ID, language, vehicleModel);
                            string UserKeywordsItem = GetKeywordDispText(keys[keyK], language, vehicleModel);
                            // The first pair per translated group name wins: if two decoded values
                            // hit the same group, or a group name translates to "FK" or "VIN", the
                            // later pair is skipped instead of throwing on a duplicate key.
                            if (!info.ContainsKey(UserKeywords))
                            {
                                info.Add(UserKeywords, UserKeywordsItem);
                            }
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 根据FK填写控件(已过时)
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        public static void FillConfigurationTableByFK(TableLayoutPanel myTableTable, string vehicleModel, string _featureKey, string _vin)
        {
            // Writes a decoded FK into a grid built with TextBox editors. FK and VIN boxes get the
            // given strings; each other TextBox gets the translated keyword of a decoded feature
            // in its group, or the text from VdsString.GetVdsString(796) when nothing matched. All
            // TextBoxes end disabled. Keys from FeatureKeyToConfiguration are compared with
            // feature codes and its values are what is shown.
            List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);          
            Dictionary<string, string> featureKeyDict = FeatureKeyToConfiguration(_featureKey, vehicleModel);
            string language = GetLanguage();
            foreach (Control myControl in myTableTable.Controls)
            {
                if (myControl is TextBox)
                {
                    // txtFK and txtVin are matched by name first, so the group branch never sees
                    // them, and they receive the raw strings without translation.
                    if (myControl.Name == "txtFK")
                    {
                        ((TextBox)myControl).Text = _featureKey;
                        myControl.Enabled = false;
                    }
                    else if (myControl.Name == "txtVin")
                    {
                        ((TextBox)myControl).Text = _vin;
                        myControl.Enabled = false;
                    }
                    else
                    {
                        // Substring(3) removes the three-letter "cbb" prefix the builders put on
                        // each editor name.
                        string name = ((TextBox)myControl).Name.Substring(3);
                        // Reverses the space-to-"0" substitution made when the control was named;
                        // the group is matched with its own spaces turned to "0", so real zeros match.
                        if (name.Contains("0"))
                            name = name.Replace("0", " ");

                        //将显示Parameter
                        foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                        {
                            if (myNewFeatureGroup.ID.Replace(" ", "0") == name.Replace(" ", "0"))
                            {
                                foreach (NewFeature Features in myNewFeatureGroup.Features)
                                {
                                    foreach (string key in featureKeyDict.Keys)
                                    {
                                        // Inside a matching group every feature is checked; the
                                        // break below only leaves the key loop, so when several
                                        // features of one group are decoded the last one's text is
                                        // what stays.
                                        if (key == Features.Code)
                                        {
                                            string displayText = GetKeywordDispText(featureKeyDict[Features.Code], language, vehicleModel);
                                            ((TextBox)myControl).Text = displayText;
                                            ((TextBox)myControl).Enabled = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        //若特征组未找到，显示默认文本
                        if (((TextBox)myControl).Text == "")
                        {
                            ((TextBox)myControl).Text = VdsString.GetVdsString(796);
                        }
                        (myControl).Enabled = false;
                    }
                }
            }
            // Invalidate requests a repaint of the panel so the new texts are drawn.
            myTableTable.Invalidate();
            foreach (Control myControl in myTableTable.Controls)
            {
                if (myControl is TextBox)
                {
                    (myControl).Enabled = false;
                }
            }
        }

        /// <summary>
        /// 根据FK填写控件
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        public static void FillConfigurationTableByFKNew(TableLayoutPanel myTableTable, string vehicleModel, string _featureKey, string _vin)
        {
            // Like FillConfigurationTableByFK but decodes with FeatureKeyToConfigurationNew,
            // leaves the enabled state of the boxes alone, and lists every decoded feature of a
            // group instead of only the last. Each group editor is emptied first so values from an
            // earlier FK do not carry over.
            List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);
            Dictionary<string, string> featureKeyDict = FeatureKeyToConfigurationNew(_featureKey, vehicleModel);
            string language = GetLanguage();
            foreach (Control myControl in myTableTable.Controls)
            {
                if (myControl is TextBox)
                {
                    // The FK and VIN boxes are overwritten without being emptied first; only group
                    // editors go through the emptying step.
                    if (myControl.Name == "txtFK")
                    {
                        ((TextBox)myControl).Text = _featureKey;
                    }
                    else if (myControl.Name == "txtVin")
                    {
                        ((TextBox)myControl).Text = _vin;
                    }
                    else
                    {
                        ((TextBox)myControl).Text = string.Empty;
                        string name = ((TextBox)myControl).Name.Substring(3);
                        if (name.Contains("0"))
                        {
                            name = name.Replace("0", " ");
                        }
                        

                        //将显示Parameter
                        foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                        {
                            if (myNewFeatureGroup.ID.Replace(" ", "0") == name.Replace(" ", "0"))
                            {
                                foreach (NewFeature Features in myNewFeatureGroup.Features)
                                {
                                    foreach (string key in featureKeyDict.Keys)
                                    {
                                        if (key == Features.Code)
                                        {
                                            
                                            string displayText = GetKeywordDispText(featureKeyDict[Features.Code], language, vehicleModel);
                                            TextBox tbControl = (TextBox)myControl;
                                            if (string.IsNullOrEmpty(tbControl.Text))
                                            {
                                                tbControl.Text = displayText;
                                            }
                                            else
                                            {
                                                // Later matches are appended after a space and a
                                                // CRLF. Trace: features decoded as A and then B in
                                                // one group give "A", then "A \r\nB".
                                                tbControl.Text = tbControl.Text + " \r\n" + displayText;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //若特征组未找到，显示默认文本
                        if (((TextBox)myControl).Text == "")
                        {
                            ((TextBox)myControl).Text = VdsString.GetVdsString(796);
                        }
                    }
                }
            }
            myTableTable.Invalidate();
        }

        /// <summary>
        /// 根据FK填写控件
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        /// <param name="type">展示的依据 95为新数据，其他的以前的非95</param>
        public static void FillConfigurationTableByFKNew(TableLayoutPanel myTableTable, string vehicleModel, string _featureKey, string _vin, string type)
        {
            // Returns without any change for a type other than "95"; otherwise decodes with the
            // bit-field decoder and looks up texts in the "DataNew" language file, with the same
            // emptying and appending rules as the overload without type.
            if (type != "95")
            {
                return;
            }
            // Group features and decoded keys both come from ConfigExpression values with their
            // parentheses removed, so a decoded key matches a feature code exactly when the two
            // expressions are equal.
            List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel, type);
            Dictionary<string, string> featureKeyDict = FeatureKeyToConfigurationNew(_featureKey, vehicleModel,type);
            string language = GetLanguage();
            foreach (Control myControl in myTableTable.Controls)
            {
                if (myControl is TextBox)
                {
                    if (myControl.Name == "txtFK")
                    {
                        ((TextBox)myControl).Text = _featureKey;
                    }
                    else if (myControl.Name == "txtVin")
                    {
                        ((TextBox)myControl).Text = _vin;
                    }
                    else
                    {
                        ((TextBox)myControl).Text = string.Empty;
                        string name = ((TextBox)myControl).Name.Substring(3);
                        if (name.Contains("0"))
                        {
                            name = name.Replace("0", " ");
                        }


                        //将显示Parameter
                        foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                        {
                            if (myNewFeatureGroup.ID.Replace(" ", "0") == name.Replace(" ", "0"))
                            {
                                foreach (NewFeature Features in myNewFeatureGroup.Features)
                                {
                                    foreach (string key in featureKeyDict.Keys)
                                    {
                                        if (key == Features.Code)
                                        {

                                            string displayText = GetKeywordDispText(featureKeyDict[Features.Code], language, vehicleModel, type);
                                            TextBox tbControl = (TextBox)myControl;
                                            if (string.IsNullOrEmpty(tbControl.Text))
                                            {
                                                tbControl.Text = displayText;
                                            }
                                            else
                                            {
                                                tbControl.Text = tbControl.Text + " \r\n" + displayText;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //若特征组未找到，显示默认文本
                        if (((TextBox)myControl).Text == "")
                        {
                            ((TextBox)myControl).Text = VdsString.GetVdsString(796);
                        }
                    }
                }
            }
            myTableTable.Invalidate();
        }

        /// <summary>
        /// FeatureKeyToConfiguration
        /// </summary>
        /// <param name="featureKey"></param>
        /// <param name="vehicleModel"></param>
        /// <returns></returns>
        public static Dictionary<string, string> FeatureKeyToConfiguration(string featureKey, string vehicleModel)
        {
            // Decodes featureKey for the model. The wrapper chain loads the model's SMCS setup,
            // imports the FCF file, builds keywords from the key, converts them to a dictionary
            // and frees the imported object; the result is then replaced by
            // ParseFKtoConfig.GetConfigFromFk, so that call decides the mapping returned. Callers
            // treat keys as feature codes and values as keywords.
            Dictionary<string, string> keywordList = new Dictionary<string, string>();
            //读取C61的SMCSMapper.xml，获取SMCSMapper.dll地址
            string datasetCombinePath = GetFilePath("Dataset");
            string xmlFilePath = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);

            try
            {
                // Each step passes its object to the next, so they must run in this order. An
                // exception anywhere is printed and the method returns whatever keywordList held
                // then: empty if it failed before ToDictionary, the wrapper's dictionary if it
                // failed after it.
                VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(xmlFilePath);
                object[] strFCFFile = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().GetProperty("FCFFile", "FCFSchema");
                object objFCF = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().Import(strFCFFile);
                object objFeatureKeyType = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FeatureKeyType(objFCF);
                object objFeatureKey = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FeatureKey(objFeatureKeyType, featureKey);
                object objKeywords = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().CreateKeywordsFromFeatureKey(objFeatureKeyType, objFeatureKey);
                object[] keywordList1 = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FKToArray(objKeywords);
                keywordList = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().ToDictionary(keywordList1);
                VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().dispose(objFCF);

                // Called with the original featureKey string and model, independently of the
                // wrapper objects above.
                keywordList = VDS.ProgramAndCode.ParseFKtoConfig.Instance().GetConfigFromFk(featureKey, vehicleModel);
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return keywordList;
        }




        /// <summary>
        /// FeatureKeyToConfiguration
        /// </summary>
        /// <param name="featureKey"></param>
        /// <param name="vehicleModel"></param>
        /// <returns></returns>
        public static Dictionary<string, string> FeatureKeyToConfigurationNew(string featureKey, string vehicleModel)
        {
            // Same chain as FeatureKeyToConfiguration, with the final mapping taken from
            // ParseFKtoConfig.GetConfigFromFkNew instead.
            Dictionary<string, string> keywordList = new Dictionary<string, string>();
            //读取C61的SMCSMapper.xml，获取SMCSMapper.dll地址
            string datasetCombinePath = GetFilePath("Dataset");
            string xmlFilePath = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);

            try
            {
                VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(xmlFilePath);
                object[] strFCFFile = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().GetProperty("FCFFile", "FCFSchema");
                object objFCF = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().Import(strFCFFile);
                object objFeatureKeyType = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FeatureKeyType(objFCF);
                object objFeatureKey = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FeatureKey(objFeatureKeyType, featureKey);
                object objKeywords = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().CreateKeywordsFromFeatureKey(objFeatureKeyType, objFeatureKey);
                object[] keywordList1 = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().FKToArray(objKeywords);
                keywordList = VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().ToDictionary(keywordList1);
                VDS.Utils.CBrinetraSAICSMCSWrapper.Instance().dispose(objFCF);

                keywordList = VDS.ProgramAndCode.ParseFKtoConfig.Instance().GetConfigFromFkNew(featureKey, vehicleModel);
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return keywordList;
        }


        /// <summary>
        /// FeatureKeyToConfiguration
        /// </summary>
        /// <param name="featureKey"></param>
        /// <param name="vehicleModel"></param>
        /// <returns></returns>
        public static Dictionary<string, string> FeatureKeyToConfigurationNew(string featureKey, string vehicleModel,string type)
        {
            // Decodes an FK against the 95 data without the SMCS wrapper. It finds the DidList
            // entry whose DidNo is "F1A8", takes its ID, picks the first ModificationSection child
            // whose IDREF equals that ID, and for each parameter there reads a bit field from the
            // FK and maps its value to a ConfData ConfigExpression. Any other type yields an empty
            // dictionary.
            Dictionary<string, string> keywordList = new Dictionary<string, string>();
            if (type != "95")
            {
                return keywordList;
            }
            string datasetCombinePath = GetFilePath("DataNew");

            string xmlFilePath = string.Format("{0}{1}\\", datasetCombinePath, vehicleModel);

            // Reads Dataset.XmlDoc_95 directly rather than the cached Get95FileContent text, so
            // that document must already be loaded; a null document fails inside the try and an
            // empty dictionary comes back.
            XmlDocument xmlDoc = Dataset.XmlDoc_95;
            XmlNode xmlNode = null;
            try
            {
                string id = "";
                string didNoStr = "F1A8";
                // Only the first DidList child whose DidNo text is "F1A8" is used, and only its ID
                // feeds the steps below; with no match id stays empty, so only a
                // ModificationSection child with an empty IDREF could be picked.
                foreach (XmlNode item in xmlDoc.SelectNodes("/ConfigurationModule/DidList")[0].ChildNodes)
                {
                    if (item.SelectNodes("DidNo")[0].InnerText.Equals(didNoStr))
                    {
                        //文件ID
                        id = item.SelectNodes("ID")[0].InnerText;
                        //文件类型
                        string didIndicatorStr = item.SelectNodes("DidIndicator")[0].InnerText;
                        //文件名称
                        string didNoStrNode = item.SelectNodes("Name")[0].InnerText;
                        //Did数据长度
                        string didLengthStr = item.SelectNodes("DidLength")[0].InnerText;
                        //默认值
                        string defaultValueStr = item.SelectNodes("DefaultValue")[0].InnerText;
                        break;
                    }
                }

                //获取数据文件节点信息
                XmlNodeList xmlNodeListTemp = xmlDoc.SelectNodes("/ConfigurationModule/ModificationSection");
                // If no child matches, xmlNode stays null and the parameter loop throws, which the
                // catch turns into an empty result. Every child passed over is expected to carry
                // an IDREF attribute.
                foreach (XmlNode item in xmlNodeListTemp[0].ChildNodes)
                {
                    if (item.Attributes["IDREF"].Value.Equals(id))
                    {
                        xmlNode = item;
                        break;
                    }
                }

                // Each parameter names a byte (1-based), a bit offset inside it and a bit count;
                // together these locate its field in the FK hex string.
                foreach (XmlNode item in xmlNode.ChildNodes)
                {
                    //参数名称
                    string parameterNameStr = item.SelectNodes("ParameterName")[0].InnerText;
                    string byteStr = item.SelectNodes("BytePosition")[0].InnerText;
                    string bitStr = item.SelectNodes("BitPosition")[0].InnerText;
                    string bitLen = item.SelectNodes("BitLength")[0].InnerText;
                    string targetValue = "";
                    // The field comes back as two uppercase hex digits, or empty when the FK is
                    // too short or a position is not a number; an empty value falls back to the
                    // parameter's ParamDefaultValue attribute.
                    string targetValueWithMask = MaskFKBy95(featureKey, byteStr, bitStr, bitLen);
                    //如果没找到值就取默认值
                    if (string.IsNullOrEmpty(targetValueWithMask))
                    {
                        targetValueWithMask = item.Attributes["ParamDefaultValue"].Value;
                    }

                    //获取ConfData相应的值
                    foreach (XmlNode confData in item.SelectNodes("ConfData")[0].ChildNodes)
                    {
                        // Values are compared as exact strings, so a ConfData Value must use the
                        // same two-digit uppercase form, e.g. "07", to match. The first matching
                        // entry wins and its ConfigExpression, stripped of parentheses, becomes
                        // the result, e.g. "(X1)" gives "X1".
                        if (confData.Attributes["Value"].Value.Equals(targetValueWithMask))
                        {
                            targetValue = confData.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(targetValue))
                    {
                        // Key and value are the same expression. A parameter with no matching
                        // ConfData adds nothing, and an expression produced by two parameters is
                        // stored once.
                        if (!keywordList.Keys.Contains(targetValue))
                        {
                            keywordList.Add(targetValue, targetValue);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return keywordList;
        }


        /// <summary>
        /// 根据提供的FK、字节、bit偏移、bit长度截取到相应的值
        /// </summary>
        /// <param name="fk"></param>
        /// <param name="BytePosition"></param>
        /// <param name="BitPosition"></param>
        /// <param name="BitLength"></param>
        /// <returns></returns>
        private static string MaskFKBy95(string fk, string BytePosition, string BitPosition, string BitLength)
        {
            // Extracts a bit field from an FK given as hex text. BytePosition is 1-based and
            // selects two hex characters, BitPosition is the shift from the least significant bit,
            // and BitLength is the field width. Any parse failure, an out-of-range substring, or a
            // BitLength of 0, whose empty string of ones cannot be parsed, returns an empty
            // string.
            string result = "";
            try
            {
                //byte操作
                int iBytePos = Convert.ToInt32(BytePosition);
                int iBitPos = Convert.ToInt32(BitPosition);
                int iBitlen = Convert.ToInt32(BitLength);
                // Byte n starts at character (n - 1) * 2: byte 1 is characters 0 and 1, byte 3 is
                // characters 4 and 5, each pair parsed as base-16.
                byte targetValue = Convert.ToByte(fk.Substring((iBytePos - 1) * 2, 2), 16);
                string binaryStr = "";
                for (int i = 0; i < iBitlen; i++)
                {
                    binaryStr = binaryStr + "1";
                }
                // The mask is BitLength ones shifted left by BitPosition, ANDed with the byte,
                // cast to byte and shifted back. Trace: byte "3C" (0011 1100), BitPosition 2,
                // BitLength 3: mask 111 becomes 0001 1100, the AND gives 0x1C, and shifting right
                // by 2 gives 7. Mask bits shifted past bit 7 fall away with the byte cast.
                result = Convert.ToString((byte)(Convert.ToUInt32(binaryStr, 2) << iBitPos & targetValue) >> iBitPos, 16);
                // Pads to two digits and uppercases, so 7 becomes "07" and 0xA becomes "0A", the
                // form compared with ConfData values.
                result = result.PadLeft(2, '0').ToUpper();
            }
            catch (Exception)
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// 根据用户列表的Feature创建FK。若Feature没有相应的FK，则返回false
        /// </summary>
        /// <param name="_featureKey"></param>
        /// <returns></returns>
        public static bool CreateFeatureKeyByKeywords(string vehicleModel, string keywords, out string featureKey)
        {
            // Encodes a keyword list into an FK with a CodingManager set up from the model's
            // folder under the "Dataset" path. Returns true when both calls finish without an
            // exception, with featureKey holding what CreateFeatureKeyFromKeywords produced; on an
            // exception the error is printed and false is returned, featureKey having been set to
            // empty before the attempt.
            bool result = false;
            featureKey = string.Empty;
            try
            {
                //读取文件路径
                string xmlFilePath = string.Empty;
                //读取C61的SMCSMapper.xml，获取SMCSMapper.dll地址
                xmlFilePath = string.Format("{0}{1}\\", GetFilePath("Dataset"), vehicleModel);
                // A new CodingManager is created on each call; nothing is kept between encodes.
                Brinetra.GALBERA.SMCS.CodingManager mycmanager = new Brinetra.GALBERA.SMCS.CodingManager();

                mycmanager.SMCSSetup(xmlFilePath);
                // ConfigurationTableToFeatureKey feeds the same call a comma-separated list of
                // keywords collected from the grid's combo boxes.
                mycmanager.CreateFeatureKeyFromKeywords(keywords, out featureKey);

                result = true;
            }
            catch (Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return result;
        }

        /// <summary>
        /// 特征配置组合框值修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void cbb_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-encodes the whole grid into the FK box whenever an enabled group combo
                // changes, using the static _vehicleModel; selection changes on a disabled combo
                // do not encode.
                TableLayoutPanel tableLayoutPanel = ((ComboBox)sender).Parent as TableLayoutPanel;
                if (((ComboBox)sender).Enabled)
                    ConfigurationTableToFeatureKey(tableLayoutPanel, ConfigurationPublic._vehicleModel);

                // Focus moves to the panel after every change, encoded or not.
                tableLayoutPanel.Focus();
            }
            catch (System.Exception err)
            {

                System.Console.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// 离开焦点事件，当FK发生变化时，更新数据表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void txtFK_Leave(object sender, EventArgs e)
        {
            try
            {
                // When an enabled FK box loses focus its text is decoded into the group combos of
                // the same panel for the stored model, then focus moves to the panel. The handler
                // does not compare with a previous value, so every Leave decodes again.
                TableLayoutPanel tableLayoutPanel = ((TextBox)sender).Parent as TableLayoutPanel;
                if (((TextBox)sender).Enabled)
                    FeatureKeyToConfigurationTable(tableLayoutPanel, ConfigurationPublic._vehicleModel);

                tableLayoutPanel.Focus();
            }
            catch (System.Exception err)
            {

                System.Console.WriteLine(err.ToString());
            }
        }

        /// <summary>
        /// FeatureKeyToConfigurationTable feature_key转数据表格
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        public static void FeatureKeyToConfigurationTable(TableLayoutPanel myTableTable, string vehicleModel)
        {
            try{
                // Decodes the FK box of a combo grid back into the combos: it sets the shared
                // model, reads txtFK, decodes with FeatureKeyToConfiguration and, for every
                // decoded code in a combo's group, marks the matching option as chosen. Only
                // ComboBox editors are touched, so grids built with TextBox editors are left
                // unchanged.
                ConfigurationPublic._vehicleModel = vehicleModel;
                string featureKey = string.Empty;
                //获取featureKey
                foreach (Control myControl in myTableTable.Controls)
                {
                    if ((myControl is TextBox) && (myControl.Name == "txtFK"))
                    {
                        // Trimmed so surrounding spaces in the box do not reach the decoder; the
                        // first control named txtFK is the one read.
                        featureKey = ((TextBox)myControl).Text.Trim();
                        break;
                    }
                }

                //得到语言环境
                string language = GetLanguage();

                //获取特征组列表
                List<NewFeatureGroup> newFeatureGroupList = GetNewFeatureGroupList(vehicleModel);

                // Keys are compared with feature codes below; the shown text comes from the
                // matching feature's own keyword rather than from the dictionary values.
                Dictionary<string, string> keywordList = FeatureKeyToConfiguration(featureKey, vehicleModel);
                foreach (Control myControl in myTableTable.Controls){
                    if (myControl is ComboBox){
                        // Substring(3) drops the "cbb" prefix and __name puts spaces back; the
                        // group comparison turns them into "0" again, so the match is made on the
                        // control-name form.
                        string name = ((ComboBox)myControl).Name.Substring(3);
                        string __name = name;
                        if (name.Contains("0"))
                            __name = name.Replace("0", " ");

                        //将显示Parameter
                        foreach (NewFeatureGroup myNewFeatureGroup in newFeatureGroupList)
                        {
                            if (myNewFeatureGroup.ID.Replace(" ", "0") == __name.Replace(" ", "0"))
                            {
                                foreach (NewFeature Features in myNewFeatureGroup.Features)
                                {
                                    foreach (string key in keywordList.Keys)
                                    {
                                        if (key == Features.Code)
                                        {
                                            // The text looked for is the translation of the
                                            // feature's keyword, which must equal an item text
                                            // from FillConfigurationTable, either after its "*"
                                            // or, after an earlier decode, on its own.
                                            string displayText = GetKeywordDispText(Features.Keyword, language,vehicleModel);
                                            for (int i = 0; i < ((ComboBox)myControl).Items.Count; i++)
                                            {
                                                string comboText = ((ComboBox)myControl).Items[i].ToString();
                                                //有“*”或已去除“*”的项，进行匹配查找
                                                if (comboText.Contains('*') || comboText == displayText)
                                                {
                                                    // A "*"-prefixed item whose text equals the decoded
                                                    // option is replaced by a copy without the star that
                                                    // carries the key as its value, and the combo shows
                                                    // that text. Items already stripped by an earlier
                                                    // decode match on their plain text.
                                                    string szItemChar = comboText.StartsWith("*") ? comboText.Substring(1, comboText.Length - 1) : comboText;
                                                    if (szItemChar == displayText)
                                                    {
                                                        //移除Item，并构建Itme
                                                        ((ComboBox)myControl).Items.Remove(((ComboBox)myControl).Items[i]);
                                                        ComboItem items = new ComboItem();
                                                        items.Text = szItemChar;
                                                        items.Value = key;

                                                        ((ComboBox)myControl).Items.Add(items);
                                                        ((ComboBox)myControl).Text = szItemChar;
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
            }catch (Exception e){
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// 将data grid view的数据转换为featurl key
        /// </summary>
        /// <param name="myTableTable"></param>
        /// <param name="vehicleModel"></param>
        public static void ConfigurationTableToFeatureKey(TableLayoutPanel myTableTable, string vehicleModel)
        {
            try
            {
                // Encodes the current combo choices into an FK. Keywords are collected in the
                // panel's control order, one per ComboBox, joined with commas, passed to a
                // CodingManager set up from the model folder, and the result replaces the FK box
                // text. An exception is printed and leaves the FK box as it was.
                ConfigurationPublic._vehicleModel = vehicleModel;

                string featureKey = string.Empty;
                //key words
                StringBuilder keywords = new StringBuilder();
                // targetTXT starts as a new TextBox that is in no panel; if the grid has no txtFK
                // control, the encoded key is written to that detached box and is not shown.
                TextBox targetTXT = new TextBox();
                string xmlFilePath = string.Empty;
                string xmlFCFFilePath = string.Empty;
                string xmlGenerateFilePath = string.Empty;
                //获取语言
                string language = GetLanguage();
                xmlFilePath = Path.GetFullPath(GetFilePath("Dataset"));
                GetFilePath("SMCS");
                // The model folder is the full "Dataset" path plus the model name and a backslash,
                // the same folder the decoders set up from.
                xmlGenerateFilePath = string.Format("{0}{1}\\", xmlFilePath, vehicleModel);

                foreach (Control myControl in myTableTable.Controls)
                {
                    //获取featureKey
                    if ((myControl is TextBox) && (myControl.Name == "txtFK"))
                    {
                        // The FK box's text is read here but replaced by the encoded key at the
                        // end, so the old value survives only when encoding throws.
                        targetTXT = (TextBox)myControl; //获取Textbox的原始值
                        featureKey = targetTXT.Text.Trim();
                    }
                    //获取comboBox的值
                    if (myControl is ComboBox)
                    {
                        string name = ((ComboBox)myControl).Name.Substring(3);
                        string __name = name;
                        // Control names replaced spaces in the group ID with "0", so this reverses
                        // that. GetKeywordByDispText matches the group with its spaces turned to
                        // "0", so an ID with a real "0" is found too.
                        if (name.Contains("0"))
                            __name = name.Replace("0", " ");

                        string keyword = string.Empty;
                        // A combo with no selection has empty text, so its lookup yields an empty
                        // keyword and the list gets an empty slot, e.g. "K1,,K3" for three combos
                        // with the middle one unset.
                        string displayText = ((ComboBox)myControl).Text; 
                        // Any text with a "*" loses its first character, which relies on the star
                        // leading the text, as FillConfigurationTable writes it.
                        if (displayText.Contains('*'))
                        { 
                            displayText = displayText.Substring(1,displayText.Length-1);
                        }
                        // __name has its spaces back; GetKeywordByDispText finds the group in
                        // Dataset.Xmldoc and returns the first keyword whose translation equals
                        // the text, or an empty string.
                        keyword = GetKeywordByDispText(__name, displayText, language);
                        keywords.AppendFormat("{0},", keyword);
                    }

                }
                // Removes only the trailing comma, e.g. "K1,K2," becomes "K1,K2"; empty slots
                // inside the list stay.
                if (keywords.ToString().EndsWith(","))
                    keywords.Remove(keywords.Length - 1, 1);


                //Brinetra.GALBERA.SMCS.CodingManager
                Brinetra.GALBERA.SMCS.CodingManager mycmanager = new Brinetra.GALBERA.SMCS.CodingManager();
                // The manager is set up from the model folder before the keywords are converted;
                // the out value goes straight into featureKey.
                mycmanager.SMCSSetup(xmlGenerateFilePath);
                mycmanager.CreateFeatureKeyFromKeywords(keywords.ToString(), out featureKey);
                targetTXT.Text = featureKey;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        #region Generic methods - Shared by controls(ConfigrationTable TestCases PageCoding)
        /// <summary>
        /// 获取PathConfig.xml文件中指定节点的directory路径，如果目录中包含 ..\\，则转换为绝对路径
        /// </summary>
        /// <param name="node">Dataset/FLASH/SMCSMapper/Coding</param>
        /// <returns></returns>
        public static string GetFilePath(string node)
        {
            // Resolves a directory named in Data\PathConfig.xml under the application base
            // directory: the directory attribute of /Root/<node> is read, a leading run of ..\ is
            // resolved against the base directory, and the result is made absolute. Callers append
            // the model name and a backslash directly, so the stored directory is expected to end
            // with a separator.
            string GlobleSetXmlPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PathConfig.xml");
            string configPath = string.Empty;

            // Loading happens outside the try, so a missing or malformed PathConfig.xml throws to
            // the caller. XmlResolver set to null stops the reader from fetching external
            // resources named in the file.
            XmlTextReader xmlRead = new XmlTextReader(GlobleSetXmlPath);
            xmlRead.XmlResolver = null;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(xmlRead);
            xmlRead.Close();
            try
            {
                // A missing node or attribute throws a NullReferenceException that is printed;
                // configPath then stays empty, and Path.GetFullPath on an empty string throws to
                // the caller.
                configPath = xmlDocument.SelectSingleNode(string.Format("/Root/{0}", node)).Attributes["directory"].Value;
                // 相对
                configPath = GetAbsolutePath(configPath);
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }

            // GetFullPath normalises the result and keeps a trailing backslash, which the callers'
            // string concatenation needs.
            configPath = System.IO.Path.GetFullPath(configPath);

            return configPath;
        }

        /// <summary>
        /// 由相对路径转换为绝对路径
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        public static string GetAbsolutePath(string relativePath)
        {
            //根据当前路径修改
            string characterString = string.Empty;
            //绝对路径
            string absolutePath = System.AppDomain.CurrentDomain.BaseDirectory;

            // Each leading ..\ removes one folder from the base directory, which is expected to
            // end with a backslash. Trace: base C:\App\bin\ with ..\Data\ strips to Data\;
            // removing the last character gives C:\App\bin, cutting after the last backslash gives
            // C:\App\, and the result is C:\App\Data\. Only the backslash form is recognised.
            while (relativePath.StartsWith("..\\"))
            {
                relativePath = relativePath.Substring(3);
                absolutePath = absolutePath.Remove(absolutePath.Length - 1);
                absolutePath = absolutePath.Remove(absolutePath.LastIndexOf("\\") + 1);
            }

            // Any remaining path, whether it began with ..\ or not, is appended to the base
            // directory as it stands.
            return absolutePath + relativePath;
        }

        /// <summary>
        /// 获取车系目录中dataset.config文件的某个键值
        /// </summary>
        /// <param name="vehicleMode"></param>
        /// <returns></returns>
        public static string GetFileName(string vehicleMode, string key)
        {
            // Reads one appSettings value from dataset.config in the model's folder under the
            // "Dataset" path, through a mapped configuration file so the application's own config
            // is not involved. A missing key makes Settings[key] null, the access throws, and the
            // empty string is returned.
            string result = "";

            try
            {
                string fullDir = GetFilePath("Dataset");
                result = ConfigurationManager.OpenMappedExeConfiguration(
                            new ExeConfigurationFileMap
                            {
                                ExeConfigFilename = string.Format("{0}{1}\\dataset.config",
                                    fullDir,
                                    vehicleMode)

                            }, ConfigurationUserLevel.None).AppSettings.Settings[key].Value;


            }
            catch
            {
                // Only the marker "2" is printed, so the exception detail is not kept.
                System.Console.WriteLine("2");
            }

            return result;
        }

        /// <summary>
        /// 获取车系目录中dataset.config文件的某个键值
        /// </summary>
        /// <param name="vehicleMode"></param>
        /// <returns></returns>
        public static string GetFileName(string vehicleMode, string key,string type)
        {
            string result = "";
            // Returns an empty string for any type other than "95"; otherwise reads the same key
            // from the dataset.config under the "DataNew" path.
            if (type != "95")
            {
                return result;
            }
            try
            {
                string fullDir = GetFilePath("DataNew");

                result = ConfigurationManager.OpenMappedExeConfiguration(
                            new ExeConfigurationFileMap
                            {
                                ExeConfigFilename = string.Format("{0}{1}\\dataset.config",
                                    fullDir,
                                    vehicleMode)

                            }, ConfigurationUserLevel.None).AppSettings.Settings[key].Value;


            }
            catch
            {
                System.Console.WriteLine("2");
            }

            return result;
        }

        // 先行初始化属性：FCFContent File95Content
        private static string fcfFileContent = string.Empty;
        /// <summary>
        /// Cached XML text of the FCF dataset and of the 95 dataset, refreshed from Dataset.Xmldoc
        /// and Dataset.XmlDoc_95 each time a group list is built.
        /// </summary>
        private static string File95Content = string.Empty;

        /// <summary>
        /// Read-write access to the FCF cache; in this class FillFCFFileContent writes it and
        /// GetNewFeatureGroupList reads it.
        /// </summary>
        public static string GetFCFFileContent
        {
            get { return fcfFileContent; }
            set { fcfFileContent = value; }
        }

        public static string Get95FileContent
        {
            get { return File95Content; }
            set { File95Content = value; }
        }

        /// <summary>
        /// The content is whatever Dataset.Xmldoc holds at call time, so that document must have
        /// been loaded for the intended model beforehand; a null document throws to the caller.
        /// </summary>
        public static void FillFCFFileContent(string vehicleMode)
        {
            // 已经使用过LoadDataset读取Dataset.Xmldoc属性，因此直接load其属性
            GetFCFFileContent = Dataset.Xmldoc.InnerXml;
        }

        /// <summary>
        /// Same for the 95 dataset held in Dataset.XmlDoc_95.
        /// </summary>
        public static void Fill95FileContent(string vehicleMode)
        {
            Get95FileContent= Dataset.XmlDoc_95.InnerXml;
        }

        /// <summary>
        /// 获取特征组列表
        /// </summary>
        /// <param name="vehicleMode"></param>
        /// <returns></returns>
        public static List<NewFeatureGroup> GetNewFeatureGroupList(string vehicleMode)
        {
            // Parses the cached FCF XML into groups: each
            // /FeatureConversionFile/FeatureKey/FeatureGroup becomes a NewFeatureGroup and each of
            // its Feature children a NewFeature. The list is rebuilt from a fresh XmlDocument on
            // every call and follows file order.
            List<NewFeatureGroup> newFeatureGroupList = new List<NewFeatureGroup>();

            try
            {
                FillFCFFileContent(vehicleMode);
                string xmlContent = GetFCFFileContent;
                //读取Feature Key文件
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlContent);
                XmlNodeList featureGroupNodeList = xmlDoc.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup");
                foreach (XmlNode myNode in featureGroupNodeList)
                {
                    NewFeatureGroup myNewFeatureGroup = new NewFeatureGroup();
                    // id, mask, index, featureType and groupSize are required; a missing one
                    // throws, and the list returned holds only the groups finished before the
                    // failing one.
                    myNewFeatureGroup.ID = myNode.Attributes["id"].Value;
                    myNewFeatureGroup.Mask = myNode.Attributes["mask"].Value;
                    myNewFeatureGroup.Index = myNode.Attributes["index"].Value;
                    myNewFeatureGroup.FeatureType = myNode.Attributes["featureType"].Value;
                    myNewFeatureGroup.GroupSize = myNode.Attributes["groupSize"].Value;

                    foreach (XmlNode featureNode in myNode.SelectNodes("Feature"))
                    {                       
                        NewFeature myNewFeature = new NewFeature();
                        // code, keyword, mask and config are required on each Feature, and a
                        // missing one drops its whole group the same way; description and comments
                        // are optional and default to an empty string.
                        myNewFeature.Code = featureNode.Attributes["code"].Value;
                        myNewFeature.Keyword = featureNode.Attributes["keyword"].Value;
                        myNewFeature.Mask = featureNode.Attributes["mask"].Value;
                        myNewFeature.Config = featureNode.Attributes["config"].Value;
                        if (featureNode.Attributes["description"] != null)
                        {
                            myNewFeature.Description = featureNode.Attributes["description"].Value;
                        }
                        else
                        {
                            myNewFeature.Description = "";
                        }

                        if (featureNode.Attributes["comments"] != null)
                        {
                            myNewFeature.Comments = featureNode.Attributes["comments"].Value;
                        }
                        else
                        {
                            myNewFeature.Comments = "";
                        }                     

                        myNewFeatureGroup.Add(myNewFeature);
                    }
                    newFeatureGroupList.Add(myNewFeatureGroup);
                }
            }
            catch
            {
                // Only "1" is printed, and the partly built list is still returned.
                System.Console.WriteLine("1");
            }
            
            return newFeatureGroupList;
        }


        /// <summary>
        /// 获取特征组列表
        /// </summary>
        /// <param name="vehicleMode"></param>
        /// <returns></returns>
        public static List<NewFeatureGroup> GetNewFeatureGroupList(string vehicleMode, string type)
        {
            List<NewFeatureGroup> newFeatureGroupList = new List<NewFeatureGroup>();

            // Builds groups from the 95 dataset: only for type "95", otherwise an empty list. Each
            // parameter under the ModificationSection child tied to the "F1A8" DidList entry
            // becomes a group, and each of its ConfData children a feature.
            if (type != "95")
            {
                return newFeatureGroupList;
            }

            try
            {
                Fill95FileContent(vehicleMode);
                string xmlContent = Get95FileContent;
                //读取Feature Key文件
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlContent);

                string id = "";
                string didNoStr = "F1A8";
                // Same DidList search as FeatureKeyToConfigurationNew, run on a document parsed
                // from the cached text; only the matched entry's ID is carried on.
                foreach (XmlNode item in xmlDoc.SelectNodes("/ConfigurationModule/DidList")[0].ChildNodes)
                {
                    if (item.SelectNodes("DidNo")[0].InnerText.Equals(didNoStr))
                    {
                        //文件ID
                        id = item.SelectNodes("ID")[0].InnerText;
                        //文件类型
                        string didIndicatorStr = item.SelectNodes("DidIndicator")[0].InnerText;
                        //文件名称
                        string didNoStrNode = item.SelectNodes("Name")[0].InnerText;
                        //Did数据长度
                        string didLengthStr = item.SelectNodes("DidLength")[0].InnerText;
                        //默认值
                        string defaultValueStr = item.SelectNodes("DefaultValue")[0].InnerText;
                        break;
                    }
                }

                //获取数据文件节点信息
                XmlNodeList nodeList = xmlDoc.SelectNodes("/ConfigurationModule/ModificationSection");
                XmlNodeList nodeTarget = null;
                // With no matching IDREF nodeTarget stays null and the loop below throws; the
                // catch then returns an empty list.
                foreach (XmlNode item in nodeList[0].ChildNodes)
                {
                    if (item.Attributes["IDREF"].Value.Equals(id))
                    {
                        nodeTarget= item.ChildNodes;
                        break;
                    }
                }
                foreach (XmlNode nodeItem in nodeTarget)
                {
                    NewFeatureGroup myNewFeatureGroup = new NewFeatureGroup();
                    // Field mapping: ParameterName becomes the group ID, BitLength is stored as
                    // Mask, BytePosition as Index, and the type and size are fixed to "value" and
                    // "byte".
                    myNewFeatureGroup.ID = nodeItem.SelectNodes("ParameterName")[0].InnerText;
                    myNewFeatureGroup.Mask = nodeItem.SelectNodes("BitLength")[0].InnerText;
                    myNewFeatureGroup.Index = nodeItem.SelectNodes("BytePosition")[0].InnerText;
                    myNewFeatureGroup.FeatureType = "value";
                    myNewFeatureGroup.GroupSize = "byte";

                    foreach (XmlNode confDataNode in nodeItem.SelectNodes("ConfData")[0].ChildNodes)
                    {
                        NewFeature myNewFeature = new NewFeature();
                        // Code, Keyword and Description are all the ConfigExpression without
                        // parentheses, Mask is the ConfData Value, and Config is set to "true", so
                        // every option is selectable and FeatureKeyToConfigurationNew's keys match
                        // Code directly.
                        myNewFeature.Code = confDataNode.Attributes["ConfigExpression"].Value.Replace("(","").Replace(")", "");
                        myNewFeature.Keyword = confDataNode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", ""); 
                        myNewFeature.Mask = confDataNode.Attributes["Value"].Value;
                        myNewFeature.Config = "true";
                        if (confDataNode.Attributes["ConfigExpression"] != null)
                        {
                            myNewFeature.Description = confDataNode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");
                        }
                        else
                        {
                            myNewFeature.Description = "";
                        }

                        myNewFeature.Comments = "";

                        myNewFeatureGroup.Add(myNewFeature);
                    }
                    newFeatureGroupList.Add(myNewFeatureGroup);
                }
            }
            catch
            {
                System.Console.WriteLine("1");
            }

            return newFeatureGroupList;
        }

        /// <summary>
        /// 根据keyword获取相应的KeywordDispText(Languages文件夹中的*.xml文件)
        /// <param name="keyword">配置组</param>
        /// <param name="language">语言环境</param>
        /// </summary>
        ///<returns></returns>
        public static string GetKeywordDispText(string keyword, string language, string vehicleModel)
        {
            // Translates a keyword through the model's language XML named by the LanguageFile key.
            // The first Feature whose keyword matches is used, with its first culture whose name
            // starts with the lowercased language code. Trace: language "EN" becomes "en", so a
            // culture named "en-US" matches and its text is returned. No matching feature, culture
            // or text attribute, or any load error, returns the keyword unchanged.
            string result = keyword;
            try
            {
                //语言环境
                string datasetCombinePath = GetFilePath("Dataset");
                // An absent LanguageFile key gives an empty name, so the path points at the model
                // folder itself, loading fails, and the keyword is returned.
                string languageFilename = GetFileName(vehicleModel, "LanguageFile");
                // The file is read from disk on every call; callers that translate in loops, such
                // as GetKeywordByDispText, reload it once per keyword.
                XmlTextReader myXmlRead = new XmlTextReader(Path.GetFullPath(string.Format("{0}{1}\\{2}", datasetCombinePath, vehicleModel, languageFilename)));
                myXmlRead.XmlResolver = null;
                XmlDocument myXmlDocument = new XmlDocument();
                myXmlDocument.Load(myXmlRead);
                myXmlRead.Close();

                //获取对应语言Feature节点
                XmlNodeList xmlNodeList = myXmlDocument.SelectNodes("/KeywordLanguages/Feature");
                if (xmlNodeList != null)
                {
                    foreach (XmlNode myNode in xmlNodeList)
                    {
                        if ((myNode.Attributes["keyword"] != null)
                            && (myNode.Attributes["keyword"].Value == keyword))
                        {
                            XmlNodeList cultureNodes = myNode.SelectNodes("culture");
                            if (cultureNodes == null)
                                break;
                            foreach (XmlNode cultureNode in cultureNodes)
                            {
                                // Only the first two characters of the culture name are compared;
                                // a name shorter than two characters throws, and the catch returns
                                // the result as it stood.
                                if ((cultureNode.Attributes["name"] != null)
                                    && (cultureNode.Attributes["name"].Value.Substring(0, 2) == language.ToLower()))
                                {
                                    result = cultureNode.Attributes["text"] != null ? cultureNode.Attributes["text"].Value : result;
                                    break;
                                }
                            }
                            // After the first Feature with the keyword the search stops, whether
                            // or not a culture matched.
                            break;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return result;
        }



        /// <summary>
        /// 根据keyword获取相应的KeywordDispText(Languages文件夹中的*.xml文件)
        /// <param name="keyword">配置组</param>
        /// <param name="language">语言环境</param>
        /// </summary>
        ///<returns></returns>
        public static string GetKeywordDispText(string keyword, string language, string vehicleModel,string type)
        {
            string result = keyword;
            // Any type other than "95" returns the keyword unchanged; otherwise the lookup matches
            // the other overload but takes the language file name from the "DataNew"
            // dataset.config.
            if (type != "95")
            {
                return result;
            }
            try
            {
                //语言环境
                string datasetCombinePath = GetFilePath("DataNew");

                string languageFilename = GetFileName(vehicleModel, "LanguageFile", type);
                XmlTextReader myXmlRead = new XmlTextReader(Path.GetFullPath(string.Format("{0}{1}\\{2}", datasetCombinePath, vehicleModel, languageFilename)));
                myXmlRead.XmlResolver = null;
                XmlDocument myXmlDocument = new XmlDocument();
                myXmlDocument.Load(myXmlRead);
                myXmlRead.Close();

                //获取对应语言Feature节点
                XmlNodeList xmlNodeList = myXmlDocument.SelectNodes("/KeywordLanguages/Feature");
                if (xmlNodeList != null)
                {
                    foreach (XmlNode myNode in xmlNodeList)
                    {
                        if ((myNode.Attributes["keyword"] != null)
                            && (myNode.Attributes["keyword"].Value == keyword))
                        {
                            XmlNodeList cultureNodes = myNode.SelectNodes("culture");
                            if (cultureNodes == null)
                                break;
                            foreach (XmlNode cultureNode in cultureNodes)
                            {
                                if ((cultureNode.Attributes["name"] != null)
                                    && (cultureNode.Attributes["name"].Value.Substring(0, 2) == language.ToLower()))
                                {
                                    result = cultureNode.Attributes["text"] != null ? cultureNode.Attributes["text"].Value : result;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }
            return result;
        }

        /// <summary>
        /// 根据featureGroupID和显示值displayText获取相应的Keyword
        /// </summary>
        /// <param name="featureGroupID"></param>
        /// <param name="displayText"></param>
        /// <returns></returns>
        public static string GetKeywordByDispText(string featureGroupID, string displayText, string language)
        {
            // Reverse of GetKeywordDispText for one group: finds the FeatureGroup whose id, spaces
            // turned to "0", equals featureGroupID treated alike, translates each keyword, and
            // returns the first whose text equals displayText ignoring trailing whitespace. No
            // matching group or text gives an empty string. Translation uses the static
            // _vehicleModel.
            string result = string.Empty;
            try
            {
                string vehicleModel = ConfigurationPublic._vehicleModel;
                XmlDocument myXmlDocument = new XmlDocument();
                // Reads the FCF document directly rather than the cached text, so Dataset.Xmldoc
                // must be loaded for the model held in _vehicleModel.
                XmlNodeList xmlNodeList =
                    Dataset.Xmldoc.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup");
                if (xmlNodeList != null)
                {
                    foreach (XmlNode myNode in xmlNodeList)
                    {
                        if ((myNode.Attributes["id"] != null)
                            && (myNode.Attributes["id"].Value.Replace(" ", "0") == featureGroupID.Replace(" ", "0")))
                        {
                            XmlNodeList featureNodes = myNode.SelectNodes("Feature");
                            if (featureNodes == null)
                                break;
                            //搜索值 Keyword
                            string[] keywordArray = new string[featureNodes.Count];
                            for (int i = 0; i < featureNodes.Count; i++)
                            {
                                if (featureNodes[i].Attributes["keyword"] != null)
                                {
                                    keywordArray[i] = featureNodes[i].Attributes["keyword"].Value;
                                }
                            }
                            //搜索当前文本显示值
                            foreach (string keyword in keywordArray)
                            {
                                // If two keywords translate to the same text, the earlier one in
                                // file order is returned.
                                if ((GetKeywordDispText(keyword, language,vehicleModel).TrimEnd() == displayText.TrimEnd()))
                                {
                                    result = keyword;
                                    break;
                                }
                            }
                            // Only the first group with a matching id is searched.
                            break;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.ToString());
            }

            return result;
        }

        /// <summary>
        /// 得到语言环境
        /// </summary>
        /// <returns></returns>
        public static string GetLanguage()
        {
            // Reads the Current key of the LANGUAGE section from ../Common/Language.ini, falling
            // back to "EN" when the key is absent. GetKeywordDispText lowercases the code and
            // compares it with the first two letters of culture names, so it is expected to be two
            // letters.
            StringBuilder strb = new StringBuilder(256);
            GetPrivateProfileStringW(
                "LANGUAGE", 
                "Current",
                "EN",
                strb,
                260,
                "../Common/Language.ini");

            // The string is cut at the first null written by the call, so only the value itself is
            // returned.
            return strb.ToString();
        }
        #endregion
    }
}
