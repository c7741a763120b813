/*
 * Loads a per-language XML file of countries, brands and platforms into two lookup tables, then
 * drives three linked drop-down lists. Picking a country fills the brand list, and picking a brand
 * fills the platform list. Only a platform pick sets VDSCenter.VDSForm.AutoEnable to true.
 * loadHalfAutoIdentifyChoices has to run before the lists are used. identifyVehicle reads the
 * three picks and either starts the program named by the platform's GDSPath or builds a Vehicle,
 * stores it in VDSCenter.Vehicle and returns it. One isFillingChoices flag is shared by all three
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    public class HalfAutoIdentifyPage : BaseUserControlDev
    {
        /// <summary>
        /// Maps a country name to a table of its brands; both the name and dispText columns hold
        /// the brand name.
        /// </summary>
        private Dictionary<string, DataTable> CountryToBrand;
        /// <summary>
        /// Maps country name plus brand name to a table of platforms whose columns are name,
        /// dispText, GDSPath and TISWebPath, in that order.
        /// </summary>
        private Dictionary<string, DataTable> BrandToPlat;
        private bool isFillingChoices = false;

        #region 字段
        /// <summary>
        /// Set only by identifyVehicle or through ActualVehicle, and it holds the unshortened
        /// platform value of the last vehicle built.
        /// </summary>
        private static string actualVehicle;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTable myTable1;
        private Label lblCountry;
        private ComboBox cbContury;
        private Label lblBrand;
        private ComboBox cbBrand;
        private Label lblPlat;
        private ComboBox cbPlat;
        private Label label13;
        private Label lblIden;
        #endregion

        #region Init
        public HalfAutoIdentifyPage()
        {
            InitializeComponent();
            // Label texts come from VdsString by id and replace the designer's placeholder text.
            lblIden.Text = VdsString.GetVdsString(310);
            lblIden.Width = 300;
            lblCountry.Text = VdsString.GetVdsString(248);
            lblBrand.Text = VdsString.GetVdsString(309);
            lblPlat.Text = VdsString.GetVdsString(247);
        }

        /// <summary>
        /// Must run before the user picks anything, since every selection handler reads these
        /// dictionaries.
        /// </summary>
        public void loadHalfAutoIdentifyChoices()
        {
            // Fresh dictionaries are created on each call before the file is read into them.
            CountryToBrand = new Dictionary<string, DataTable>();
            BrandToPlat = new Dictionary<string, DataTable>();
            fillHalfAutoIdentifyChoices();
        }
        /// <summary>
        /// Clears all three selections and disables AutoEnable until a platform is chosen again.
        /// </summary>
        public void initCombox()
        {
            // Each assignment can raise its combo box's SelectedIndexChanged. The cbPlat handler
            // sets AutoEnable to true, so AutoEnable is reset only after all three are cleared.
            cbBrand.SelectedIndex = -1;
            cbContury.SelectedIndex = -1;
            cbPlat.SelectedIndex = -1;
            cbBrand.Text = "";
            cbContury.Text = "";
            cbPlat.Text = "";
            VDSCenter.VDSForm.AutoEnable = false;
        }
        private void fillHalfAutoIdentifyChoices()
        {
            // The path is relative to the working directory, and XDocument.Load throws if the file
            // for the current language is missing.
            string configFilePath = @"data\VehicleIdent\HalfAutoIdentify_" + VDSCore.GetLanguage() + ".xml";
            XDocument xDoc = XDocument.Load(configFilePath);
            // The root element must be named vehicle. Otherwise element is null and the loop below
            // throws.
            var element = xDoc.Element("vehicle");
            foreach (var country in element.Elements("country"))
            {
                // A country, brand or plat element without a name attribute throws a
                // NullReferenceException here.
                string countryStr = country.Attribute("name").Value;
                // The country list holds plain strings, so SelectedItem later gives the country
                // name directly.
                cbContury.Items.Add(countryStr);
                DataTable brandTable = new DataTable();
                brandTable.Columns.Add("name");
                brandTable.Columns.Add("dispText");

                foreach (var brand in country.Elements("brand"))
                {
                    string brandStr = brand.Attribute("name").Value;

                    // Brand rows repeat the name as dispText, so the brand list shows and returns
                    // the same string.
                    DataRow newRow = brandTable.NewRow();
                    newRow["name"] = brandStr;
                    newRow["dispText"] = brandStr;
                    brandTable.Rows.Add(newRow);

                    // Each brand gets its own platform table. A brand with no plat elements gets
                    // an empty table.
                    DataTable platTable = new DataTable();
                    platTable.Columns.Add("name");
                    platTable.Columns.Add("dispText");
                    platTable.Columns.Add("GDSPath");
                    platTable.Columns.Add("TISWebPath");
                    foreach (var plat in brand.Elements("plat"))
                    {
                        string platStr = plat.Attribute("name").Value;

                        //平台属性
                        DataRow platRow = platTable.NewRow();

                        platRow["name"] = platStr;
                        // dispText falls back to the name, and both paths fall back to an empty
                        // string.
                        if (plat.Attribute("dispText") != null)
                        {
                            platRow["dispText"] = plat.Attribute("dispText").Value;
                        }
                        else
                        {
                            platRow["dispText"] = platStr;
                        }
                        if (plat.Attribute("GDSPath") != null)
                        {
                            platRow["GDSPath"] = plat.Attribute("GDSPath").Value;
                        }
                        else
                        {
                            platRow["GDSPath"] = string.Empty;
                        }
                        if (plat.Attribute("TISWebPath") != null)
                        {
                            platRow["TISWebPath"] = plat.Attribute("TISWebPath").Value;
                        }
                        else
                        {
                            platRow["TISWebPath"] = string.Empty;
                        }
                        
                        // Platforms keep their file order, which is the row order identifyVehicle
                        // indexes by SelectedIndex.
                        platTable.Rows.Add(platRow);
                    }
                    // The key is country and brand joined with no separator, so the lookup in
                    // cbBrand_SelectedIndexChanged must build it the same way. Dictionary.Add
                    // throws if a country and brand pair occurs twice in the file.
                    BrandToPlat.Add(countryStr + brandStr, platTable);
                }
                // A country name listed twice in the file makes this Add throw.
                CountryToBrand.Add(countryStr, brandTable);
            }
            // No platform is selected after loading, so AutoEnable starts off.
            VDSCenter.VDSForm.AutoEnable = false;
        }

        private void cbContury_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting DataSource or SelectedIndex below raises SelectedIndexChanged on the other
            // combo boxes. This shared flag makes those nested handlers return at once.
            if (isFillingChoices) return;
            isFillingChoices = true;

            string strSelectedText = cbContury.SelectedItem as string;
            if (strSelectedText != null && CountryToBrand.ContainsKey(strSelectedText))
            {
                cbBrand.DataSource = CountryToBrand[strSelectedText];
                // Brands show and return their name; only platforms show dispText while returning
                // name.
                cbBrand.DisplayMember = "name";
                cbBrand.ValueMember = "name";
                // Binding a non-empty DataSource selects its first row, so the selection is
                // cleared and the user must pick a brand.
                cbBrand.SelectedIndex = -1;

                // The platform list is emptied so a platform of the previous brand can't stay
                // selected.
                cbPlat.DataSource = new DataTable();
            }
            isFillingChoices = false;
            VDSCenter.VDSForm.AutoEnable = false;
        }

        private void cbBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices) return;
            isFillingChoices = true;
            // 确保this.cbCountry.SelectedItem与BrandToPlatDic中的元素相同
            string strCountry = cbContury.SelectedItem as string;
            // SelectedValue is the brand name because ValueMember is name. For example, country
            // "A" with brand "B" looks up "AB".
            string strBrand = cbBrand.SelectedValue as string;
            // A null country or brand is joined as an empty string, so with nothing selected the
            // key is normally not found and the platform list stays as it was.
            if (BrandToPlat.ContainsKey(strCountry + strBrand))
            {
                cbPlat.DataSource = BrandToPlat[strCountry + strBrand];
                cbPlat.DisplayMember = "dispText";
                cbPlat.ValueMember = "name";
                // As with brands, the first row that binding selects is cleared so no platform
                // counts as chosen yet.
                cbPlat.SelectedIndex = -1;
            }
            isFillingChoices = false;
            VDSCenter.VDSForm.AutoEnable = false;
        }

        private void cbPlat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices) return;
            isFillingChoices = true;
            isFillingChoices = false;
            // Only a platform choice enables AutoEnable; country and brand changes turn it off
            // again.
            VDSCenter.VDSForm.AutoEnable = true;
        }
        #endregion

        public static string ActualVehicle
        {
            get { return HalfAutoIdentifyPage.actualVehicle; }
            set { HalfAutoIdentifyPage.actualVehicle = value; }
        }
        public Vehicle identifyVehicle()
        {
            //获取车辆识别界面上半自动识别界面上对应的车辆配置
            //1、获取上下文件中应该设置的VDS.Utils.VDSCenter.Vehicle的三个属性：国家、品牌、平台
            if (cbContury.SelectedIndex == -1 || cbBrand.SelectedIndex == -1 ||
                    cbPlat.SelectedIndex == -1)
            {
                using (MyMessageBox2 msb =
                new MyMessageBox2(VdsString.GetVdsString(307)))
                {

                    MyFlatForm.showTransparentForm(msb);
                }
                return null;
            }
            // With a platform selected, DataSource is the table taken from BrandToPlat, and
            // SelectedIndex matches its row order.
            DataTable dt = cbPlat.DataSource as DataTable;
            if (dt.Rows[cbPlat.SelectedIndex] != null)
            {
                // Items 2 and 3 rely on the column order set when the table was built: name,
                // dispText, GDSPath, TISWebPath.
                string GDSPath = dt.Rows[cbPlat.SelectedIndex].ItemArray[2].ToString();
                string TISWebPath = dt.Rows[cbPlat.SelectedIndex].ItemArray[3].ToString();
                // An empty GDSPath marks an ordinary platform; a path that is set but missing on
                // disk stops identification.
                if (!string.IsNullOrEmpty(GDSPath) && !File.Exists(GDSPath))
                {
                    MessageBox.Show("GDS 未安装！");
                    return null;
                }
                if (!string.IsNullOrEmpty(GDSPath) && File.Exists(GDSPath))
                {
                    // After the external program starts, null is returned, so VDSCenter.Vehicle is
                    // left unchanged.
                    Process.Start(GDSPath);
                    if (!string.IsNullOrEmpty(TISWebPath))
                    {
                        // TISWebPath is passed as the command-line argument to iexplore.exe.
                        Process.Start("iexplore.exe", TISWebPath);
                    }
                    // The hosting form is minimized while the external program runs.
                    this.FindForm().WindowState = FormWindowState.Minimized;
                    return null;
                }
            }

            // Only reached when the selected platform has an empty GDSPath.
            VDS.Units.Vehicle vehicle = new VDS.Units.Vehicle();
            // Country is the string item. Brand is the name column value bound as ValueMember.
            vehicle.Country = cbContury.SelectedItem as string;
            vehicle.Brand = cbBrand.SelectedValue as string;

            // The full platform name is kept here, shared by all instances, while Platform may be
            // shortened below.
            actualVehicle = cbPlat.SelectedValue.ToString();
            switch (cbPlat.SelectedValue.ToString())
            {
                // For these names only the first two characters are kept, e.g. "AP1" gives "AP".
                // Any other name is used whole.
                case "AP1" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "AS2" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "BP1" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "ZP1" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "EP1" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "IP2" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                case "IS1" : vehicle.Platform = cbPlat.SelectedValue.ToString().Substring(0,2); break;
                // The name column was created without a type, so its values are strings and the
                // cast keeps the full name.
                default : vehicle.Platform = cbPlat.SelectedValue as string; break;
            }
            // VDSCenter.Vehicle is only replaced on this path, after all checks pass.
            VDSCenter.Vehicle = vehicle;
            return vehicle;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Releases the designer container only when disposing is true, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header panel holding lblIden and label13, with myTable1 below it at y 33.
        /// myTable1 has three columns and seventeen rows: sixteen are 30 pixels high and the last
        /// takes the rest. The country, brand and platform label and combo pairs sit in rows 3, 5
        /// and 7, with labels in column 0 and combos in column 1. The combo boxes use DropDownList
        /// so only listed items can be chosen, and their SelectedIndexChanged handlers are attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.myTable1 = new MyTable();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cbContury = new System.Windows.Forms.ComboBox();
            this.lblBrand = new System.Windows.Forms.Label();
            this.cbBrand = new System.Windows.Forms.ComboBox();
            this.lblPlat = new System.Windows.Forms.Label();
            this.cbPlat = new System.Windows.Forms.ComboBox();
            this.myTableLayoutPanel1 = new MyTableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.lblIden = new System.Windows.Forms.Label();
            this.myTable1.SuspendLayout();
            this.myTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTable1
            // 
            this.myTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myTable1.AutoScroll = true;
            this.myTable1.AutoSize = true;
            this.myTable1.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            this.myTable1.ColumnCount = 3;
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.myTable1.Controls.Add(this.lblCountry, 0, 3);
            this.myTable1.Controls.Add(this.cbContury, 1, 3);
            this.myTable1.Controls.Add(this.lblBrand, 0, 5);
            this.myTable1.Controls.Add(this.cbBrand, 1, 5);
            this.myTable1.Controls.Add(this.lblPlat, 0, 7);
            this.myTable1.Controls.Add(this.cbPlat, 1, 7);
            this.myTable1.ExcessContextDisplay = default(ExcessContextDisplay);
            this.myTable1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTable1.LastMultiIndex = -1;
            this.myTable1.Location = new System.Drawing.Point(0, 33);
            this.myTable1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.myTable1.MultiSelectEnable = false;
            this.myTable1.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            this.myTable1.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTable1.MyBackColorOddRow = System.Drawing.Color.White;
            this.myTable1.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            this.myTable1.MyRowHeight = 30;
            this.myTable1.MyShowBorder = true;
            this.myTable1.MyShowHeader = false;
            this.myTable1.MyShowSeperator = false;
            this.myTable1.Name = "myTable1";
            this.myTable1.RoundCornerBottom = true;
            this.myTable1.RoundCornerTop = true;
            this.myTable1.RowCount = 17;
            for (int i = 0; i < 16; i++)
            {
                this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            }
            this.myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTable1.SelectedIndex = -1;
            this.myTable1.SelectedIndexs = new System.Collections.Generic.List<int>();
            this.myTable1.SelectEnable = false;
            this.myTable1.Size = new System.Drawing.Size(741, 492);
            this.myTable1.TabIndex = 1;
            // 
            // lblCountry
            // 
            this.lblCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountry.AutoSize = true;
            this.lblCountry.BackColor = System.Drawing.Color.Transparent;
            this.lblCountry.Location = new System.Drawing.Point(156, 90);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(63, 30);
            this.lblCountry.TabIndex = 1;
            this.lblCountry.Text = "国 家：";
            // 
            // cbContury
            // 
            this.cbContury.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbContury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContury.FormattingEnabled = true;
            this.cbContury.Location = new System.Drawing.Point(225, 90);
            this.cbContury.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbContury.Name = "cbContury";
            this.cbContury.Size = new System.Drawing.Size(290, 29);
            this.cbContury.TabIndex = 2;
            this.cbContury.SelectedIndexChanged += new System.EventHandler(this.cbContury_SelectedIndexChanged);
            // 
            // lblBrand
            // 
            this.lblBrand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBrand.AutoSize = true;
            this.lblBrand.BackColor = System.Drawing.Color.Transparent;
            this.lblBrand.Location = new System.Drawing.Point(156, 150);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(63, 30);
            this.lblBrand.TabIndex = 3;
            this.lblBrand.Text = "品 牌：";
            // 
            // cbBrand
            // 
            this.cbBrand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBrand.FormattingEnabled = true;
            this.cbBrand.Location = new System.Drawing.Point(225, 150);
            this.cbBrand.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbBrand.Name = "cbBrand";
            this.cbBrand.Size = new System.Drawing.Size(290, 29);
            this.cbBrand.TabIndex = 4;
            this.cbBrand.SelectedIndexChanged += new System.EventHandler(this.cbBrand_SelectedIndexChanged);
            // 
            // lblPlat
            // 
            this.lblPlat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlat.AutoSize = true;
            this.lblPlat.BackColor = System.Drawing.Color.Transparent;
            this.lblPlat.Location = new System.Drawing.Point(156, 210);
            this.lblPlat.Name = "lblPlat";
            this.lblPlat.Size = new System.Drawing.Size(63, 30);
            this.lblPlat.TabIndex = 5;
            this.lblPlat.Text = "平 台：";
            // 
            // cbPlat
            // 
            this.cbPlat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPlat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlat.FormattingEnabled = true;
            this.cbPlat.Location = new System.Drawing.Point(225, 210);
            this.cbPlat.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbPlat.Name = "cbPlat";
            this.cbPlat.Size = new System.Drawing.Size(290, 29);
            this.cbPlat.TabIndex = 6;
            this.cbPlat.SelectedIndexChanged += new System.EventHandler(this.cbPlat_SelectedIndexChanged);
            // 
            // myTableLayoutPanel1
            // 
            this.myTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(203, 189, 128);
            this.myTableLayoutPanel1.ColumnCount = 1;
            this.myTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Controls.Add(this.label13, 0, 1);
            this.myTableLayoutPanel1.Controls.Add(this.lblIden, 0, 0);
            this.myTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.myTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(9);
            this.myTableLayoutPanel1.MyShowBorder = true;
            this.myTableLayoutPanel1.Name = "myTableLayoutPanel1";
            this.myTableLayoutPanel1.RoundCornerBottom = true;
            this.myTableLayoutPanel1.RoundCornerTop = true;
            this.myTableLayoutPanel1.RowCount = 2;
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.myTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.myTableLayoutPanel1.Size = new System.Drawing.Size(741, 516);
            this.myTableLayoutPanel1.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(6, 265);
            this.label13.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 21);
            this.label13.TabIndex = 2;
            this.label13.Text = "识别选项：";
            // 
            // lblIden
            // 
            this.lblIden.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIden.ForeColor = System.Drawing.Color.White;
            this.lblIden.Location = new System.Drawing.Point(3, 0);
            this.lblIden.Name = "lblIden";
            this.lblIden.Size = new System.Drawing.Size(92, 35);
            this.lblIden.TabIndex = 7;
            this.lblIden.Text = " 识别选项";
            // 
            // HalfAutoIdentifyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTable1);
            this.Controls.Add(this.myTableLayoutPanel1);
            this.Name = "HalfAutoIdentifyPage";
            this.Size = new System.Drawing.Size(741, 516);
            this.myTable1.ResumeLayout(false);
            this.myTable1.PerformLayout();
            this.myTableLayoutPanel1.ResumeLayout(false);
            this.myTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
