/*
 * Collects a VIN and a country, brand and model choice, then replays a fixed set of diagnostic
 * database requests on a background worker so that the shared Download object builds an offline
 * package for that VIN. The constructor loads the ManualIdentify and HalfAutoIdentify XML files
 * for the current language into the cascaded combo boxes and lookup tables. button1_Click
 * validates the input, fills the static entity and Dbentity objects and starts the worker. Its
 * DoWork runs DownLoadFunction, which starts a timer thread and then calls OpenVehicle,
 * SimulateGetECUJobFunctions (which may call DownloadA5A6File) and DownloadFeatureInfo in that
 * order, before the package file gets its .galbera extension. Every request reuses the single
 * static Dbentity, so its fields must be set before each LoadDBInfo call. Worker-side log lines
 * reach listBox1 through Invoke, and isAllComplete ties the timer thread, completion and the close
 * prompt together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VDS.Login.Entity;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Entity;
using WELDEMEX;
using VDS.Dico;
using System.IO;
using VDS.Utils;
using System.Diagnostics;
using System.Reflection;
using Newtonsoft.Json;
using System.Threading;
using VDS3.Common;
using System.Xml;
using static VDS.Login.Untils.SUmulateVichlescanConfig;
using VDS.Login.Untils;

namespace VDS.Login
{
    public partial class frmDownLoadNew : Form
    {
        /// <summary>
        /// Static map from country name plus brand name to a table of plats with name, dispText,
        /// GDSPath and TISWebPath columns, filled by fillHalfAutoIdentifyChoices. Because it is
        /// static it outlives the form instance, and the ContainsKey check there stops a second
        /// instance from adding an existing key, which Dictionary.Add would reject with an
        /// exception.
        /// </summary>
        private static Dictionary<string, DataTable> BrandToPlat = new Dictionary<string, DataTable>();
        /// <summary>
        /// Static holder for the current job: button1_Click fills VIN, Countries, Brands, Models,
        /// Platform and LocalPath. The worker methods read Platform to find the XML files under
        /// Data\VehicleScan and LocalPath to rename the finished package.
        /// </summary>
        static DownloadEntity entity = new DownloadEntity();
        /// <summary>
        /// Starts empty and is passed by ref to each GetVehicleType LoadDBInfo call in
        /// SimulateGetECUJobFunctions; only the exact value "1" makes that method call
        /// DownloadA5A6File.
        /// </summary>
        static string IsA5A6 = "";
        /// <summary>
        /// Parent folder of the startup folder; the offline package is written under
        /// Data\OfflineInfo there, while the XML files read elsewhere use paths relative to the
        /// working directory.
        /// </summary>
        static string dir = Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf(Path.DirectorySeparatorChar));
        /// <summary>
        /// The one request descriptor handed to every LoadDBInfo call. Vin is set once per click,
        /// while EcuName, VehicleName, Familyname, RequestName and RequestPara are rewritten for
        /// each request, so a call sees whatever was assigned just before it.
        /// </summary>
        static GALBERA.VDS.Web.Entity.DbInfoEntity Dbentity = new DbInfoEntity();
        static VichiclescanEntity Vechicleentity = new VichiclescanEntity();
        /// <summary>
        /// Tree of vehicle, country, brand and model elements loaded by InitComboText.
        /// FillComboText and the model handler both walk it, so it must be loaded before any combo
        /// event fires.
        /// </summary>
        private XDocument manualIdentifyXDoc;
        /// <summary>
        /// Re-entrancy guard that is true while a handler is rebuilding the combos, so the
        /// SelectedIndexChanged events raised by Items.Clear and by SelectedIndex assignments
        /// inside FillComboText return at once.
        /// </summary>
        private bool isFillingChoices;
        private List<GALBERA.VDS.Web.Entity.VechicleScanEntity> EcuInfoList = new List<GALBERA.VDS.Web.Entity.VechicleScanEntity>();
        /// <summary>
        /// Starts true, so closing the form before any download kills the process without a prompt.
        /// DoWork sets it false before starting, and DownLoadFunction sets it true again only after
        /// feature info is saved, which also ends the TakenTime loop.
        /// </summary>
        private bool isAllComplete = true;
        /// <summary>
        /// Request names walked in this order for every ECU. Each loop matches them with exact
        /// string comparisons, so a name without a matching branch sends nothing:
        /// getGALBERALoginRequest and getGALBERAPingReq have no branch in any loop, and
        /// GetVehicleType has one only in SimulateGetECUJobFunctions. Reordering the array changes
        /// the order of requests.
        /// </summary>
        static String[] FunctionArry = { "OpenVehicle", "GetECUJobFunctions", "GetIOCConfigfromIOCParameter", "ECUJobMap", "EcuIsCanBus", "GetVehicleRTD", "getGALBERALoginRequest", "getGALBERAPingReq", "GetVehicleType", "GetVCIParam", "GetECUDTCDisplays", "GetECUDiscreteRTDDisplays", "GetECUDiscreteSSDDisplays", "GetECUDTCStatusDisplays", "GetECUParameterDisplays", "GetECUSnapShotParameterDisplays" };

        /// <summary>
        /// Job names for GetECUJobFunctions. Every loop sends one request per entry, so each ECU
        /// gets eight such requests.
        /// </summary>
        static String[] DTCArry = { "INIT_DIAG", "CLEAR_DTC", "END_DIAG", "IO_CONTROL_GENERIC", "DTC_SNAPSHOT_DATA", "READ_DTC", "READ_PARAM_GENERIC", "SPEC_INITDIAG_MESS" };
        /// <summary>
        /// Static Download instance that receives the InitOffLineFile, LoadDBInfo, LoadA5A6Info and
        /// LoadFeatureInfo calls from both the UI thread and the worker thread.
        /// </summary>
        static Download download = new Download();

        /// <summary>
        /// InitComboText runs here, so both identification XML files must exist for the current
        /// language; XDocument.Load throws on a missing file and the form is never created.
        /// </summary>
        public frmDownLoadNew()
        {
            InitializeComponent();
            InitComboText();
            // DoWork, TakenTime and DownLoadFunction set control properties from non-UI threads,
            // so the cross-thread check is turned off for the whole form.
            CheckForIllegalCrossThreadCalls = false; //app中有跨线程的调用，取消.net中该控制
            backgroundWorker1.WorkerSupportsCancellation = true; //Worker supports cancellation of work
        }

        /// <summary>
        /// Puts the cursor in the VIN box when the form first appears.
        /// </summary>
        private void frmDownLoadNew_Load(object sender, EventArgs e)
        {
            textBoxVIN.Focus();
        }

        /// <summary>
        /// Clears the three selections and the VIN and sets the caption, labels and button texts
        /// from localized string ids. Clearing a country that was selected raises
        /// comboBoxCountries_SelectedIndexChanged, which rebuilds the lists with nothing chosen.
        /// </summary>
        private void Init()
        {
            comboBoxCountries.SelectedIndex = -1;
            comboBoxBrands.SelectedIndex = -1;
            comboBoxModels.SelectedIndex = -1;
            textBoxVIN.Text = "";

            Text = VdsString.GetVdsString(4535);
            label1.Text = VdsString.GetVdsString(4537);
            label2.Text = VdsString.GetVdsString(4538);
            label3.Text = VdsString.GetVdsString(4539);
            label4.Text = VdsString.GetVdsString(4536);
            label5.Text = VdsString.GetVdsString(4540);
            button1.Text = VdsString.GetVdsString(4541);
            button2.Text = VdsString.GetVdsString(4542);
        }

        /// <summary>
        /// Maps a country name to a brand table whose name and dispText columns both hold the brand
        /// name. Unlike BrandToPlat this is an instance field, so each new form starts with it
        /// empty.
        /// </summary>
        private Dictionary<string, DataTable> CountryToBrand = new Dictionary<string, DataTable>();

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        public void InitComboText()
        {
            // The language code becomes part of the file name, so for a code of EN the file read
            // is data\VehicleIdent\ManualIdentify_EN.xml, relative to the working directory.
            string currLang = VDSCore.GetLanguage();

            string shortDefFile = Path.Combine("data", "VehicleIdent", "ManualIdentify_" + currLang + ".xml");
            manualIdentifyXDoc = XDocument.Load(shortDefFile);

            // All five entries stay null, and FillComboText reads only the first three. A null
            // never equals an option, so the countries list is filled with nothing selected and
            // the brand and model lists end up empty.
            string[] currComboTextDefines = new string[5];
            FillComboText(currComboTextDefines);

            //车辆自动识别配置
            fillHalfAutoIdentifyChoices();
        }

        /// <summary>
        /// Rebuilds the country, brand and model combos from manualIdentifyXDoc. At each level it
        /// adds one item per child element and selects the first item whose text equals defines[i],
        /// and the next level is filled from that element's children. Example: defines China,
        /// BrandA, null selects China, lists China's brands with BrandA selected, then lists
        /// BrandA's models with none selected.
        /// </summary>
        private void FillComboText(string[] defines)
        {
            // Starts at the vehicle root; a document without that element leaves root null, and
            // all three combos are only cleared.
            XElement root = manualIdentifyXDoc.Element("vehicle");
            ComboBox[] LanguageCombos = new ComboBox[] { comboBoxCountries, comboBoxBrands, comboBoxModels };
            String[] atrNames = new String[] { "country", "brand", "model" };
            for (int i = 0; i < 3; i++)
            {
                // Setting SelectedIndex below raises SelectedIndexChanged again; the
                // isFillingChoices flag in the handlers stops that from re-entering this method.
                LanguageCombos[i].Items.Clear();
                if (root != null)
                {
                    XElement selectedEle = null;
                    foreach (var ele in root.Elements(atrNames[i]))
                    {
                        // Model items need both the ActualModel and modelName attributes, and a
                        // missing one makes Value throw a NullReferenceException. Example:
                        // ActualModel AP and modelName Model X give the item text AP：Model X.
                        if (atrNames[i] == "model")
                        {
                            // The display text is "ActualModel：modelName" with a full-width colon;
                            // button1_Click relies on that colon to split the text back apart.
                            String displayString = ele.Attribute("ActualModel").Value + "：" + ele.Attribute("modelName").Value;
                            LanguageCombos[i].Items.Add(displayString);
                            // The selectedEle null check keeps the first matching item, so when
                            // two options share a text only the earlier one is selected and
                            // followed.
                            if (selectedEle == null && defines[i] == displayString)
                            {
                                LanguageCombos[i].SelectedIndex = LanguageCombos[i].Items.Count - 1;
                                selectedEle = ele;
                            }
                        }
                        else
                        {
                            // Country and brand elements must have a name attribute, which is both
                            // the item text and the value compared with defines[i].
                            string optionName = ele.Attribute("name").Value;
                            LanguageCombos[i].Items.Add(optionName);
                            if (selectedEle == null && defines[i] == optionName)
                            {
                                LanguageCombos[i].SelectedIndex = LanguageCombos[i].Items.Count - 1;
                                selectedEle = ele;
                            }
                        }
                    }
                    // Each lower combo is filled only from the children of the element matched one
                    // level up. If nothing matched, root becomes null and the remaining combos are
                    // just cleared.
                    root = selectedEle;
                }
            }
        }

        private void comboBoxCountries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag blocks the nested SelectedIndexChanged events raised while FillComboText
            // repopulates the combos.
            if (!isFillingChoices)
            {
                isFillingChoices = true;
                string[] defines = new string[5];
                // Only the country is kept, so brand and model are rebuilt with nothing selected.
                defines[0] = comboBoxCountries.SelectedItem as string;
                FillComboText(defines);
                isFillingChoices = false;
            }
        }

        private void comboBoxBrands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFillingChoices)
            {
                isFillingChoices = true;
                string[] defines = new string[5];
                // Country and brand are kept, so only the model list is rebuilt with nothing
                // selected.
                defines[0] = comboBoxCountries.SelectedItem as string;

                defines[1] = comboBoxBrands.SelectedItem as string;
                FillComboText(defines);
                isFillingChoices = false;
            }
        }

        /// <summary>
        /// Set only by comboBoxModels_SelectedIndexChanged from the last model element whose name
        /// matched the selection; both keep their earlier values when nothing matches.
        /// </summary>
        private string actualModel;
        private string dispModel;
        /// <summary>
        /// Compares the selected model text with the name attribute of every model element in the
        /// tree and copies that element's modelName and ActualModel into dispModel and actualModel.
        /// actualModel keeps its old value when the attribute is absent. The combos are then
        /// rebuilt with all three selections kept.
        /// </summary>
        private void comboBoxModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFillingChoices)
            {
                isFillingChoices = true;
                string[] defines = new string[5];
                String tempModel;
                defines[0] = comboBoxCountries.SelectedItem as string;
                defines[1] = comboBoxBrands.SelectedItem as string;
                defines[2] = comboBoxModels.SelectedItem as string;
                // Scans every country, brand and model; with duplicate names, the last match wins
                // for dispModel and actualModel.
                XElement root = manualIdentifyXDoc.Element("vehicle");
                if (root != null)
                {
                    foreach (var cntry in root.Elements("country"))
                    {
                        foreach (var brand in cntry.Elements("brand"))
                        {
                            foreach (var model in brand.Elements("model"))
                            {
                                tempModel = model.Attribute("name").Value;
                                if (tempModel == defines[2])
                                {
                                    dispModel = model.Attribute("modelName").Value;
                                    if (model.Attribute("ActualModel") != null)
                                    {
                                        actualModel = model.Attribute("ActualModel").Value;
                                    }
                                }

                            }

                        }

                    }
                    // Passing all three selections back re-selects the chosen country, brand and
                    // model after the lists are rebuilt.
                    FillComboText(defines);
                    isFillingChoices = false;
                }

            }
        }

        /// <summary>
        /// Same rebuild as the model handler but without the attribute lookup: the country, brand
        /// and model selections are passed back so they survive the repopulation.
        /// </summary>
        private void comboBoxEngines_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFillingChoices)
            {
                isFillingChoices = true;
                string[] defines = new string[5];
                defines[0] = comboBoxCountries.SelectedItem as string;
                defines[1] = comboBoxBrands.SelectedItem as string;
                defines[2] = comboBoxModels.SelectedItem as string;

                FillComboText(defines);
                isFillingChoices = false;
            }
        }

        /// <summary>
        /// Only sets and clears the guard flag; no list is rebuilt.
        /// </summary>
        private void comboBoxPlatform_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFillingChoices)
            {
                isFillingChoices = true;

                isFillingChoices = false;
            }
        }

        /// <summary>
        /// Reads HalfAutoIdentify_&lt;language&gt;.xml and builds two lookups: a brand table per
        /// country for CountryToBrand, and a plat table per country and brand for BrandToPlat. A
        /// missing dispText falls back to the plat name, and a missing GDSPath or TISWebPath
        /// becomes an empty string, so those cells are never DBNull.
        /// </summary>
        private void fillHalfAutoIdentifyChoices()
        {
            string halfAutoIdentifyFile = Path.Combine("data", "VehicleIdent", "HalfAutoIdentify_" + VDSCore.GetLanguage() + ".xml");

            XDocument doc = XDocument.Load(halfAutoIdentifyFile);

            // The vehicle root is required, as is the name attribute of each country, brand and
            // plat; a missing one throws from the constructor.
            foreach (var country in doc.Element("vehicle").Elements("country"))
            {
                string countryName = country.Attribute("name").Value;
                DataTable brandTable = new DataTable();
                brandTable.Columns.Add("name");
                brandTable.Columns.Add("dispText");
                foreach (var brand in country.Elements("brand"))
                {
                    string brandName = brand.Attribute("name").Value;
                    DataRow brandRow = brandTable.NewRow();
                    brandRow["name"] = brandName;
                    brandRow["dispText"] = brandName;
                    brandTable.Rows.Add(brandRow);

                    DataTable platTable = new DataTable();
                    platTable.Columns.Add("name");
                    platTable.Columns.Add("dispText");
                    platTable.Columns.Add("GDSPath");
                    platTable.Columns.Add("TISWebPath");

                    foreach (var plat in brand.Elements("plat"))
                    {
                        string platName = plat.Attribute("name").Value;
                        DataRow platRow = platTable.NewRow();
                        platRow["name"] = platName;

                        if (plat.Attribute("dispText") != null)
                        {
                            platRow["dispText"] = plat.Attribute("dispText").Value;
                        }
                        else
                        {
                            platRow["dispText"] = platName;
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

                        platTable.Rows.Add(platRow);
                    }

                    // The key is country name and brand name joined with no separator; only the
                    // first table for a key is kept.
                    if (!BrandToPlat.ContainsKey(countryName + brandName))
                    {
                        // Example: country China and brand BrandA are stored under the key
                        // ChinaBrandA.
                        BrandToPlat.Add(countryName + brandName, platTable);
                    }
                }

                // Only the first brand table for a country name is kept. A later country element
                // with the same name is still read and its plat tables are added under any new
                // keys, but its brand table is dropped.
                if (!CountryToBrand.ContainsKey(countryName))
                {
                    CountryToBrand.Add(countryName, brandTable);
                }
            }
        }

        /// <summary>
        /// Handles the start button. Inputs are locked, ValidInput runs, the trimmed VIN and the
        /// combo texts go into the static entity and Dbentity, and download.InitOffLineFile
        /// prepares the file at LocalPath. RunWorkerAsync starts DownLoadFunction on the worker
        /// thread only when that call returns true and the worker is idle; otherwise a message is
        /// shown and the inputs stay locked with button2 enabled.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Inputs are locked before validation and unlocked again if it fails, so a second
                // click can't start while checking.
                textBoxVIN.Enabled = false;
                comboBoxBrands.Enabled = false;
                comboBoxCountries.Enabled = false;
                comboBoxModels.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = true;
                if (ValidInput() == false)
                {
                    textBoxVIN.Enabled = true;
                    comboBoxBrands.Enabled = true;
                    comboBoxCountries.Enabled = true;
                    comboBoxModels.Enabled = true;
                    button1.Enabled = true;
                    button2.Enabled = false;
                    return;
                }

                // entity and Dbentity are static, so these values stay shared by every instance of
                // this form and by the worker thread.
                entity.VIN = textBoxVIN.Text.Trim();
                Dbentity.Vin = entity.VIN; //加载加密数据库需要此参数
                // The combo Text is stored, so Models keeps the full AP：Model X text while
                // Platform below keeps only its first part.
                entity.Countries = comboBoxCountries.Text.ToString();
                entity.Brands = comboBoxBrands.Text.ToString();
                entity.Models = comboBoxModels.Text.ToString();
                // Takes the text before the full-width colon, e.g. "AP：Model X" gives "AP".
                // With no colon, IndexOf returns -1 and the whole text is used.
                entity.Platform = comboBoxModels.Text.IndexOf("：") < 0 ? comboBoxModels.Text : comboBoxModels.Text.Substring(0, comboBoxModels.Text.IndexOf("：")); //获取实际车型
                // Example: with StartupPath C:\VDS\bin, dir is C:\VDS, and VIN ABC123 gives
                // C:\VDS\Data\OfflineInfo\ABC123. DownLoadFunction later renames this file to
                // ABC123.galbera.
                string filename = Path.Combine(dir, "Data", "OfflineInfo", entity.VIN);
                entity.LocalPath = filename;

                // The worker starts only once the local offline file has been set up.
                if (download.InitOffLineFile(entity.LocalPath))
                {
                    // A worker still running from an earlier click only gets a message, because
                    // RunWorkerAsync throws InvalidOperationException when it is called while
                    // IsBusy is true.
                    if (backgroundWorker1.IsBusy)
                    {
                        MessageBox.Show(VdsString.GetVdsString(4543));
                    }
                    else
                    {
                        // The modal message blocks until it is dismissed, so the worker starts
                        // only after the user closes it.
                        MessageBox.Show(VdsString.GetVdsString(4544));
                        backgroundWorker1.RunWorkerAsync();
                    }

                }
                else
                {
                    MessageBox.Show(VdsString.GetVdsString(4545));
                }

            }
            catch (System.Net.WebException ex)
            {
                MessageBox.Show(VdsString.GetVdsString(4546) + ex.Message, VdsString.GetVdsString(4547), MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                // Any failure while starting ends the whole process after the message is shown.
                backgroundWorker1.CancelAsync();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                // Builds a multi-line log entry from localized labels, the namespace of the
                // reflected type, the method name, the exception message and the stack trace. It
                // appends the entry to VDSCore.Log and then shows the user only the message.
                MethodBase currentMethod = MethodBase.GetCurrentMethod();
                string strMsg = "";
                strMsg = strMsg + VdsString.GetVdsString(4506) + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4507) + currentMethod.ReflectedType.Namespace + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4508) + currentMethod.Name + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4509) + ex.Message + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4510) + ex.StackTrace.ToString() + Environment.NewLine;
                VDSCore.Log.Append(strMsg);
                MessageBox.Show(ex.Message, "VDS3系统提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                backgroundWorker1.CancelAsync();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Empty click handler, so nothing happens when it runs.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stop button. After a Yes answer the process is killed at once and any download in
        /// progress is cut off. The rename to .galbera happens only at the end of DownLoadFunction,
        /// so the file at LocalPath keeps its bare VIN name. A No answer leaves everything running.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(VdsString.GetVdsString(4548), VdsString.GetVdsString(4549), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr == DialogResult.Yes)
            {
                backgroundWorker1.CancelAsync();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        //后台下载方法
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. DownLoadFunction handles its own errors, so the catch
            // below sees only what escapes that handler, and it logs without telling the user.
            try
            {
                // While this is false, FormClosing asks for confirmation and TakenTime keeps
                // counting.
                isAllComplete = false; //后台下载开始标志
                DownLoadFunction();
            }
            catch (Exception ex)
            {
                MethodBase currentMethod = MethodBase.GetCurrentMethod();
                string strMsg = "";
                strMsg = strMsg + VdsString.GetVdsString(4506) + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4507) + currentMethod.ReflectedType.Namespace + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4508) + currentMethod.Name + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4509) + ex.Message + Environment.NewLine;
                strMsg = strMsg + VdsString.GetVdsString(4510) + ex.StackTrace.ToString() + Environment.NewLine;
                VDSCore.Log.Append(strMsg);
            }
        }

        /// <summary>
        /// Empty, because nothing in DownLoadFunction calls ReportProgress; the elapsed time is
        /// shown by TakenTime instead.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. DownLoadFunction waits on its modal result
        /// message, so this runs only after that message is dismissed, and it sets the status label
        /// to a fixed localized text.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            toolStripStatusLabel1.Text = VdsString.GetVdsString(4550);
        }

        /// <summary>
        /// Returns true only when the VIN is non-empty and made of ASCII letters and digits, and
        /// all three combos show non-blank text. The checks run in that order. The first failure
        /// shows a localized message, moves focus and returns false, and any exception also yields
        /// false.
        /// </summary>
        private bool ValidInput()
        {
            bool isValid = false;

            #region 输入完整性校验
            try
            {
                // Whitespace passes this check but fails the character loop below; for example, AB
                // 12 is rejected at the space.
                if (string.IsNullOrEmpty(textBoxVIN.Text))
                {
                    MessageBox.Show(VdsString.GetVdsString(4551));
                    textBoxVIN.Focus();
                    return isValid;
                }
                for (int i = 0; i < textBoxVIN.Text.Length; i++)
                {
                    char ch = textBoxVIN.Text[i];
                    // Only ASCII letters, digits and backspace pass; any other character rejects
                    // the whole VIN. Length is not checked.
                    if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') || ch == '\b') continue;
                    MessageBox.Show(VdsString.GetVdsString(4552));
                    this.Focus();
                    return isValid;
                }
                // Tests the displayed Text of the combo rather than its SelectedIndex.
                if (string.IsNullOrWhiteSpace(comboBoxCountries.Text))
                {
                    MessageBox.Show(VdsString.GetVdsString(4553));
                    comboBoxCountries.Focus();
                    return isValid;
                }
                if (string.IsNullOrWhiteSpace(comboBoxBrands.Text))
                {
                    MessageBox.Show(VdsString.GetVdsString(4554));
                    comboBoxBrands.Focus();
                    return isValid;
                }
                if (string.IsNullOrWhiteSpace(comboBoxModels.Text))
                {
                    MessageBox.Show(VdsString.GetVdsString(4555));
                    comboBoxModels.Focus();
                    return isValid;
                }
            }
            catch (Exception)
            {
                return isValid;
            }
            #endregion

            isValid = true;
            return isValid;
        }

        /// <summary>
        /// Signature used with Control.Invoke so that worker threads can hand a log entry to
        /// PrintMessage on the UI thread.
        /// </summary>
        private delegate void PrintMessageHandler(object message);

        /// <summary>
        /// Appends one entry to listBox1. Callers on other threads go through Invoke with
        /// PrintMessageHandler, which blocks the caller until the entry has been added.
        /// </summary>
        public void PrintMessage(object message)
        {

            bool toEnd = false;
            // Keep auto-scrolling only if the list already showed its last row. Example: height
            // 448 and item height 12 give 37 visible rows; with 50 items, TopIndex 13 means the
            // bottom is in view.
            if(listBox1.TopIndex == listBox1.Items.Count - listBox1.Height / listBox1.ItemHeight)
            {
                toEnd = true;
            }

            listBox1.Items.Add(message);

            if (toEnd)
            {
                // Continuing the example: after the add there are 51 items, so TopIndex becomes 51
                // minus 37, which is 14, keeping the newest row at the bottom.
                listBox1.TopIndex = listBox1.Items.Count - listBox1.Height / listBox1.ItemHeight;
            }
        }

        /// <summary>
        /// 获取功能标识与诊断服务码配置信息并反序列化成对象实体
        /// </summary>
        private static List<VichleFkInfoEntity> GetUniVichleFkInfo()
        {
            // Deserializes the configuration text on each call. OpenVehicle calls it once, because
            // a foreach evaluates its source expression only once.
            SerializeHelper serializer = new SerializeHelper();
            // Ecu and function configuration comes from the JSON in
            // SUmulateVichlescanConfig.VichleFkInfo.
            return serializer.FromJson<List<VichleFkInfoEntity>>(global::VDS.Login.Untils.SUmulateVichlescanConfig.VichleFkInfo.ToString());
        }

        /// <summary>
        /// Sends each request in FunctionArry for every distinct ECU and family in the
        /// configuration, then for the Mileage entries of the selected platform. All requests use
        /// the shared Dbentity.
        /// </summary>
        public void OpenVehicle()
        {
            //去除重复控制器名称,相同控制器名称的家族名默认一样,限定一个家族
            foreach (var ecu in GetUniVichleFkInfo().Select(p => new { p.ECUName, p.Familyname }).Distinct().ToList())
            {
                // The outer Distinct compares the anonymous ECUName and Familyname pairs by value,
                // so two config entries with the same ECU and family give one pass, while one ECU
                // listed under two families gives two. Each pass sends 22 requests and writes 17
                // log lines: 1 OpenVehicle, 8 GetECUJobFunctions, 3 IOC, 1 each for ECUJobMap,
                // EcuIsCanBus, GetVehicleRTD and GetVCIParam, and 6 display requests.
                foreach (String functionName in FunctionArry)
                {
                    // Dbentity is one shared object whose fields are overwritten for every
                    // request; LoadDBInfo must be called after all fields for that request are
                    // set.
                    Dbentity.EcuName = ecu.ECUName; //加载加密数据库后会用到
                    // Every configured ECU is requested under the fixed vehicle name
                    // AutoIdent_Veh, not under a vehicle from the platform files.
                    Dbentity.VehicleName = "AutoIdent_Veh";
                    Dbentity.Familyname = ecu.Familyname;

                    // String.Equals here is ordinal and case-sensitive. Trim changes nothing for
                    // the literal names in FunctionArry but would let padded names match.
                    if (functionName.Trim().Equals("OpenVehicle"))
                    {
                        Dbentity.RequestPara = new { vehicleName = "AutoIdent_Veh" };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);
                    }
                    if (functionName.Trim().Equals("GetECUJobFunctions"))
                    {
                        // One GetECUJobFunctions request per job name in DTCArry.
                        foreach (String dtc in DTCArry)
                        {
                            Dbentity.RequestPara = new { vehicleName = "AutoIdent_Veh", ecuName = ecu.ECUName, jobName = dtc.Trim() };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);
                        }
                    }
                    if (functionName.Trim().Equals("GetIOCConfigfromIOCParameter"))
                    {

                        // The same IOC request is sent three times, once for each service role:
                        // ClientContext, ClientCopy and Default.
                        Dbentity.RequestPara = new
                        {
                            vehicleName = "AutoIdent_Veh",
                            ecuName = ecu.ECUName,
                            iocName = "",
                            role = WELDEMEX.DataValue.ServiceRole.ClientContext
                        };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);


                        Dbentity.RequestPara = new
                        {
                            vehicleName = "AutoIdent_Veh",
                            ecuName = ecu.ECUName,
                            iocName = "",
                            role = WELDEMEX.DataValue.ServiceRole.ClientCopy
                        };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);

                        Dbentity.RequestPara = new
                        {
                            vehicleName = "AutoIdent_Veh",
                            ecuName = ecu.ECUName,
                            iocName = "",
                            role = WELDEMEX.DataValue.ServiceRole.Default
                        };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);
                        // Logs the whole Dbentity, not only the request parameters.
                        this.Invoke(new PrintMessageHandler(PrintMessage), VdsString.GetVdsString(4556) + JsonConvert.SerializeObject(Dbentity));
                    }
                    // ECUJobMap and EcuIsCanBus share one branch and send the same vehicle and ECU
                    // parameters; only RequestName differs.
                    if (functionName.Trim().Equals("EcuIsCanBus") || functionName.Trim().Equals("ECUJobMap"))
                    {
                        Dbentity.RequestPara = new { vehicleName = "AutoIdent_Veh", ecuName = ecu.ECUName };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);

                    }
                    if (functionName.Trim().Equals("GetVehicleRTD"))
                    {
                        // GetVehicleRTD takes its parameter as "vehicle", not "vehicleName".
                        Dbentity.RequestPara = new { vehicle = "AutoIdent_Veh" };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);

                    }
                    // GetVCIParam is the only request in this loop that also carries the family
                    // name.
                    if (functionName.Trim().Equals("GetVCIParam"))
                    {
                        Dbentity.RequestPara = new { vehicleName = "AutoIdent_Veh", ecuName = ecu.ECUName, familyName = ecu.Familyname };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);

                    }
                    // The six display requests share one parameter shape, and each matching name
                    // sends one request.
                    if (functionName.Trim().Equals("GetECUDTCDisplays") ||
                        functionName.Trim().Equals("GetECUDiscreteRTDDisplays") ||
                        functionName.Trim().Equals("GetECUDiscreteSSDDisplays") ||
                        functionName.Trim().Equals("GetECUDTCStatusDisplays") ||
                        functionName.Trim().Equals("GetECUParameterDisplays") ||
                        functionName.Trim().Equals("GetECUSnapShotParameterDisplays")
                        )
                    {
                        Dbentity.RequestPara = new { vehicleName = "AutoIdent_Veh", ecuName = ecu.ECUName };
                        Dbentity.RequestName = functionName.Trim();
                        download.LoadDBInfo(Dbentity);
                    }
                    // The log line is written for every function name, even ones that sent no
                    // request, so it can repeat the previous parameters.
                    string json = "车辆自动识别指令：" + JsonConvert.SerializeObject(Dbentity.RequestPara);
                    this.Invoke(new PrintMessageHandler(PrintMessage), json);

                }
            }
            // Example: Platform AP gives Data\VehicleScan\AP\MileageInfo.xml, relative to the
            // working directory. When the file is absent, this part is skipped without a message.
            string vehicleScanFramework = Path.Combine("Data", "VehicleScan", entity.Platform, "MileageInfo.xml");
            if (File.Exists(vehicleScanFramework))
            {
                // If the file has a Mileages root, every Mileage child is processed; otherwise
                // only the single Mileage node found is used.
                if (VDS3.Common.XMLHelper.GetXmlNodeByXpath(vehicleScanFramework, "Mileages") != null)
                {
                    // The file is read twice: once by XMLHelper to check for Mileages, then by
                    // XDocument for the iteration.
                    XDocument xDoc = XDocument.Load(vehicleScanFramework);
                    XElement root = xDoc.Element("Mileages");
                    foreach (XElement mileage in root.Elements("Mileage"))
                    {
                        // Each Mileage element gets the same request set as a configured ECU, with
                        // vehicle, ecu and family read from its attributes. All three attributes
                        // are required; a missing one throws NullReferenceException, which ends
                        // the whole download through the catch in DownLoadFunction.
                        foreach (String functionName in FunctionArry)
                        {
                            Dbentity.EcuName = mileage.Attribute("ecu").Value; //加载加密数据库后会用到
                            Dbentity.VehicleName = mileage.Attribute("vehicle").Value;
                            Dbentity.Familyname = mileage.Attribute("family").Value;
                            if (functionName.Trim().Equals("OpenVehicle"))
                            {
                                // Unlike the configured ECUs, the vehicle name comes from the
                                // file, so different Mileage entries can open different vehicles.
                                Dbentity.RequestPara = new { vehicleName = mileage.Attribute("vehicle").Value };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                            if (functionName.Trim().Equals("GetECUJobFunctions"))
                            {
                                foreach (String dtc in DTCArry)
                                {
                                    Dbentity.RequestPara = new { vehicleName = mileage.Attribute("vehicle").Value, ecuName = mileage.Attribute("ecu").Value, jobName = dtc.Trim() };
                                    Dbentity.RequestName = functionName.Trim();
                                    download.LoadDBInfo(Dbentity);
                                }
                            }
                            if (functionName.Trim().Equals("GetIOCConfigfromIOCParameter"))
                            {
                                Dbentity.RequestPara = new
                                {
                                    vehicleName = mileage.Attribute("vehicle").Value,
                                    ecuName = mileage.Attribute("ecu").Value,
                                    iocName = "",
                                    role = WELDEMEX.DataValue.ServiceRole.ClientContext
                                };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                               

                                Dbentity.RequestPara = new
                                {
                                    vehicleName = mileage.Attribute("vehicle").Value,
                                    ecuName = mileage.Attribute("ecu").Value,
                                    iocName = "",
                                    role = WELDEMEX.DataValue.ServiceRole.ClientCopy
                                };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                               

                                Dbentity.RequestPara = new
                                {
                                    vehicleName = mileage.Attribute("vehicle").Value,
                                    ecuName = mileage.Attribute("ecu").Value,
                                    iocName = "",
                                    role = WELDEMEX.DataValue.ServiceRole.Default
                                };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                                this.Invoke(new PrintMessageHandler(PrintMessage), VdsString.GetVdsString(4556) + JsonConvert.SerializeObject(Dbentity));
                            }
                            if (functionName.Trim().Equals("EcuIsCanBus") || functionName.Trim().Equals("ECUJobMap"))
                            {
                                Dbentity.RequestPara = new { vehicleName = mileage.Attribute("vehicle").Value, ecuName = mileage.Attribute("ecu").Value };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);

                            }
                            if (functionName.Trim().Equals("GetVehicleRTD"))
                            {
                                Dbentity.RequestPara = new { vehicle = mileage.Attribute("vehicle").Value };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);

                            }
                            if (functionName.Trim().Equals("GetVCIParam"))
                            {
                                Dbentity.RequestPara = new { vehicleName = mileage.Attribute("vehicle").Value, ecuName = mileage.Attribute("ecu").Value, familyName = mileage.Attribute("family").Value };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);

                            }
                            if (functionName.Trim().Equals("GetECUDTCDisplays") ||
                                functionName.Trim().Equals("GetECUDiscreteRTDDisplays") ||
                                functionName.Trim().Equals("GetECUDiscreteSSDDisplays") ||
                                functionName.Trim().Equals("GetECUDTCStatusDisplays") ||
                                functionName.Trim().Equals("GetECUParameterDisplays") ||
                                functionName.Trim().Equals("GetECUSnapShotParameterDisplays")
                                )
                            {
                                Dbentity.RequestPara = new { vehicleName = mileage.Attribute("vehicle").Value, ecuName = mileage.Attribute("ecu").Value };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                            // This loop and the configured-ECU loop use a fixed prefix for the log
                            // line, while the single-Mileage branch below uses localized string
                            // 4557.
                            string json = "车辆自动识别指令：" + JsonConvert.SerializeObject(Dbentity.RequestPara);
                            this.Invoke(new PrintMessageHandler(PrintMessage), json);
                        }
                    }
                }
                else
                {
                    // Assumes a Mileage node exists when there is no Mileages root; otherwise mileageNode
                    // is null and the attribute read throws.
                    XmlNode mileageNode = VDS3.Common.XMLHelper.GetXmlNodeByXpath(vehicleScanFramework, "Mileage");
                    // Runs the same 16-name pass as above for the single Mileage node, so it sends
                    // 22 requests in total.
                    foreach (String functionName in FunctionArry)
                    {
                        Dbentity.EcuName = mileageNode.Attributes["ecu"].Value; //加载加密数据库后会用到
                        Dbentity.VehicleName = mileageNode.Attributes["vehicle"].Value;
                        Dbentity.Familyname = mileageNode.Attributes["family"].Value;
                        if (functionName.Trim().Equals("OpenVehicle"))
                        {
                            Dbentity.RequestPara = new { vehicleName = mileageNode.Attributes["vehicle"].Value };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);
                        }
                        if (functionName.Trim().Equals("GetECUJobFunctions"))
                        {
                            foreach (String dtc in DTCArry)
                            {
                                Dbentity.RequestPara = new { vehicleName = mileageNode.Attributes["vehicle"].Value, ecuName = mileageNode.Attributes["ecu"].Value, jobName = dtc.Trim() };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                        }
                        if (functionName.Trim().Equals("GetIOCConfigfromIOCParameter"))
                        {
                            Dbentity.RequestPara = new
                            {
                                vehicleName = mileageNode.Attributes["vehicle"].Value,
                                ecuName = mileageNode.Attributes["ecu"].Value,
                                iocName = "",
                                role = WELDEMEX.DataValue.ServiceRole.ClientContext
                            };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);

                            Dbentity.RequestPara = new
                            {
                                vehicleName = mileageNode.Attributes["vehicle"].Value,
                                ecuName = mileageNode.Attributes["ecu"].Value,
                                iocName = "",
                                role = WELDEMEX.DataValue.ServiceRole.ClientCopy
                            };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);

                            Dbentity.RequestPara = new
                            {
                                vehicleName = mileageNode.Attributes["vehicle"].Value,
                                ecuName = mileageNode.Attributes["ecu"].Value,
                                iocName = "",
                                role = WELDEMEX.DataValue.ServiceRole.Default
                            };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);
                            this.Invoke(new PrintMessageHandler(PrintMessage), VdsString.GetVdsString(4556) + JsonConvert.SerializeObject(Dbentity));
                        }
                        if (functionName.Trim().Equals("EcuIsCanBus") || functionName.Trim().Equals("ECUJobMap"))
                        {
                            Dbentity.RequestPara = new { vehicleName = mileageNode.Attributes["vehicle"].Value, ecuName = mileageNode.Attributes["ecu"].Value };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);

                        }
                        if (functionName.Trim().Equals("GetVehicleRTD"))
                        {
                            Dbentity.RequestPara = new { vehicle = mileageNode.Attributes["vehicle"].Value };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);

                        }
                        if (functionName.Trim().Equals("GetVCIParam"))
                        {
                            Dbentity.RequestPara = new
                            {
                                vehicleName = mileageNode.Attributes["vehicle"].Value,
                                ecuName = mileageNode.Attributes["ecu"].Value,
                                familyName = mileageNode.Attributes["family"].Value
                            };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);
                        }
                        if (functionName.Trim().Equals("GetECUDTCDisplays") ||
                            functionName.Trim().Equals("GetECUDiscreteRTDDisplays") ||
                            functionName.Trim().Equals("GetECUDiscreteSSDDisplays") ||
                            functionName.Trim().Equals("GetECUDTCStatusDisplays") ||
                            functionName.Trim().Equals("GetECUParameterDisplays") ||
                            functionName.Trim().Equals("GetECUSnapShotParameterDisplays")
                            )
                        {
                            Dbentity.RequestPara = new { vehicleName = mileageNode.Attributes["vehicle"].Value, ecuName = mileageNode.Attributes["ecu"].Value };
                            Dbentity.RequestName = functionName.Trim();
                            download.LoadDBInfo(Dbentity);
                        }
                        string json = VdsString.GetVdsString(4557) + JsonConvert.SerializeObject(Dbentity.RequestPara);
                        this.Invoke(new PrintMessageHandler(PrintMessage), json);
                    }
                }
            }
        }

        /// <summary>
        /// 模拟VDS获取车辆架构  
        /// </summary>
        public void SimulateGetECUJobFunctions()
        {
            // Example: Platform AP reads Data\VehicleScan\AP\VehicleScanFramework.xml. Its
            // Root/Vehicle node holds family nodes, each family holds ECU nodes, and an ECU node
            // can in turn hold an IOCs node of IOC entries.
            string strVhXmlPath = Path.Combine("Data", "VehicleScan", entity.Platform, "VehicleScanFramework.xml");
            //判断是否有相应的出厂信息文件
            if (File.Exists(strVhXmlPath))
            {

                // Every child of the vehicle node is treated as a family, and every child of a
                // family as an ECU, so each must carry a name attribute. A node without
                // attributes, such as an XML comment, has null Attributes and makes the name read
                // throw.
                XmlNode vhNode = VDS3.Common.XMLHelper.GetXmlNodeByXpath(strVhXmlPath, "Root/Vehicle");

                foreach (XmlNode famNode in vhNode)
                {
                    foreach (XmlNode ecuNode in famNode)
                    {
                        // Per ECU this sends 22 requests plus 3 for each IOC entry: 1 OpenVehicle,
                        // 8 jobs, 2 for ECUJobMap and EcuIsCanBus, 3 GetVehicleType, 1 each for
                        // GetVehicleRTD and GetVCIParam, and 6 displays.
                        foreach (String functionName in FunctionArry)
                        {
                            // Unlike OpenVehicle, the vehicle, family and ECU names come from the
                            // framework file. Later branches read them back from Dbentity, so
                            // these three assignments must come first.
                            Dbentity.EcuName = ecuNode.Attributes["name"].Value; //加载加密数据库后会用到
                            Dbentity.VehicleName = vhNode.Attributes["name"].Value;
                            Dbentity.Familyname = famNode.Attributes["name"].Value;

                            //车辆型号
                            if (functionName.Trim().Equals("OpenVehicle"))
                            {
                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                            // Sends one group of three role requests for each child of an IOCs
                            // node, each naming that IOC. An ECU without an IOCs node sends no IOC
                            // request and writes no IOC log line.
                            if (functionName.Trim().Equals("GetIOCConfigfromIOCParameter"))
                            {
                                #region 通讯矩阵

                                foreach (XmlNode iocNode in ecuNode)
                                {
                                    // The name check ignores case, so "IOCs" and "iocs" both
                                    // match.
                                    if (iocNode.Name.ToLower() == "iocs")
                                    {
                                        foreach (XmlNode cNode in iocNode)
                                        {
                                            Dbentity.RequestPara = new
                                            {
                                                vehicleName = Dbentity.VehicleName,
                                                ecuName = Dbentity.EcuName,
                                                iocName = cNode.Attributes["name"].Value,
                                                role = WELDEMEX.DataValue.ServiceRole.ClientContext
                                            };
                                            Dbentity.RequestName = functionName.Trim();
                                            download.LoadDBInfo(Dbentity);


                                            Dbentity.RequestPara = new
                                            {
                                                vehicleName = Dbentity.VehicleName,
                                                ecuName = Dbentity.EcuName,
                                                iocName = cNode.Attributes["name"].Value,
                                                role = WELDEMEX.DataValue.ServiceRole.ClientCopy
                                            };
                                            Dbentity.RequestName = functionName.Trim();
                                            download.LoadDBInfo(Dbentity);

                                            Dbentity.RequestPara = new
                                            {
                                                vehicleName = Dbentity.VehicleName,
                                                ecuName = Dbentity.EcuName,
                                                iocName = cNode.Attributes["name"].Value,
                                                role = WELDEMEX.DataValue.ServiceRole.Default
                                            };
                                            Dbentity.RequestName = functionName.Trim();
                                            download.LoadDBInfo(Dbentity);

                                            this.Invoke(new PrintMessageHandler(PrintMessage),  VdsString.GetVdsString(4556) + JsonConvert.SerializeObject(Dbentity));
                                        }
                                    }
                                }
                                #endregion
                            }

                            #region 诊断
                            // Sends the same eight job requests per ECU as OpenVehicle does.
                            if (functionName.Trim().Equals("GetECUJobFunctions"))
                            {
                                foreach (String dtc in DTCArry)
                                {
                                    Dbentity.RequestPara = new
                                    {
                                        vehicleName = Dbentity.VehicleName,
                                        ecuName = Dbentity.EcuName,
                                        jobName = dtc.Trim()
                                    };
                                    Dbentity.RequestName = functionName.Trim();
                                    download.LoadDBInfo(Dbentity);
                                }
                            }
                            #endregion
                            if (functionName.Trim().Equals("EcuIsCanBus") || functionName.Trim().Equals("ECUJobMap"))
                            {
                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName, ecuName = Dbentity.EcuName };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);

                            }
                            #region VIN与车型映射
                            if (functionName.Trim().Equals("GetVehicleType"))
                            {
                                // Three GetVehicleType requests, for "EQ", "TAC" and "Other". Each
                                // can set IsA5A6 through the ref parameter, so the last call that
                                // sets it decides.
                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName, type = "EQ" };
                                Dbentity.RequestName = functionName.Trim();
                                // The ref argument lets each call change IsA5A6, and the check
                                // below reads the value left after all three calls.
                                download.LoadDBInfo(Dbentity, ref IsA5A6);

                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName, type = "TAC" };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity, ref IsA5A6);

                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName, type = "Other" };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity, ref IsA5A6);
                                // IsA5A6 is static and is never reset here, so a "1" stays set for
                                // later ECUs and later runs.
                                if (IsA5A6 == "1")
                                {
                                    // DownloadA5A6File walks every family and ECU of the same
                                    // file. It is called again for this ECU and for each later one
                                    // whose GetVehicleType pass runs while IsA5A6 is "1".
                                    DownloadA5A6File();
                                }
                            }
                            #endregion
                            #region 获取速度数地址
                            // GetVehicleRTD carries only the vehicle name, so every ECU of a
                            // vehicle repeats the same parameters.
                            if (functionName.Trim().Equals("GetVehicleRTD"))
                            {
                                Dbentity.RequestPara = new { vehicle = Dbentity.VehicleName };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);

                            }
                            #endregion
                            #region 获取控制器兼容UUDT同时发送功能请求帧的ECU地址
                            if (functionName.Trim().Equals("GetVCIParam"))
                            {
                                Dbentity.RequestPara = new
                                {
                                    vehicleName = Dbentity.VehicleName,
                                    ecuName = Dbentity.EcuName,
                                    familyName = Dbentity.Familyname
                                };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                            #endregion
                            #region DTC
                            if (functionName.Trim().Equals("GetECUDTCDisplays") ||
                                functionName.Trim().Equals("GetECUDiscreteRTDDisplays") ||
                                functionName.Trim().Equals("GetECUDiscreteSSDDisplays") ||
                                functionName.Trim().Equals("GetECUDTCStatusDisplays") ||
                                functionName.Trim().Equals("GetECUParameterDisplays") ||
                                functionName.Trim().Equals("GetECUSnapShotParameterDisplays")
                                )
                            {
                                Dbentity.RequestPara = new { vehicleName = Dbentity.VehicleName, ecuName = Dbentity.EcuName };
                                Dbentity.RequestName = functionName.Trim();
                                download.LoadDBInfo(Dbentity);
                            }
                            #endregion
                            // Written 16 times per ECU, once per name, with whatever RequestPara
                            // was last set, including for names that have no branch here.
                            string json = VdsString.GetVdsString(4557) + JsonConvert.SerializeObject(Dbentity.RequestPara);
                            this.Invoke(new PrintMessageHandler(PrintMessage), json);
                        }
                    }
                }
            }
            else
            {
                // The message box is shown from the worker thread; nothing is downloaded for this
                // platform.
                MessageBox.Show(VdsString.GetVdsString(4559));
                // A missing framework file is not an error for the caller: DownLoadFunction still
                // goes on to DownloadFeatureInfo and the rename.
                return;
            }
        }
        /// <summary>
        /// 下载诊断内容
        /// </summary>
        public void DownloadA5A6File()
        {
            // One entity is reused for every path. All four fields are assigned before each
            // LoadA5A6Info call, so nothing carries over between files.
            A5A6Entity A5A6En = new A5A6Entity();

            string strVhXmlPath = Path.Combine("Data", "VehicleScan", entity.Platform, "VehicleScanFramework.xml");
            if (File.Exists(strVhXmlPath))
            {
                XmlNode vhNode = VDS3.Common.XMLHelper.GetXmlNodeByXpath(strVhXmlPath, "Root/Vehicle");
                foreach (XmlNode famNode in vhNode)
                {
                    foreach (XmlNode ecuNode in famNode)
                    {
                        // Split always returns at least one element, so hardArray[0] exists even
                        // when the attribute is empty.
                        var hardArray = ecuNode.Attributes["identifier"].Value.Split(',').ToArray();
                        if (hardArray.Length > 0)
                        {
                            // Only the first comma-separated identifier is passed to Jobs.getPath,
                            // together with the family, ECU and VIN; for example, H1,H2 uses H1.
                            // One entry is saved per returned path, and an empty result saves
                            // nothing for that ECU.
                            foreach (var path in Jobs.getPath(hardArray[0], famNode.Attributes["name"].Value, ecuNode.Attributes["name"].Value, Dbentity.Vin))
                            {
                                A5A6En.VIN = Dbentity.Vin;
                                A5A6En.EcuName = ecuNode.Attributes["name"].Value;
                                A5A6En.HardWareNum = hardArray[0];
                                // Reads the whole file into memory; a missing path throws and ends
                                // the download.
                                A5A6En.ResponseContent = File.ReadAllText(path);
                                // URL keeps the local path that the content was read from.
                                A5A6En.URL = path;
                                download.LoadA5A6Info(A5A6En);
                                var logLine = VdsString.GetVdsString(4560) + JsonConvert.SerializeObject(path);
                                this.Invoke(new PrintMessageHandler(PrintMessage), logLine);
                            }
                        }
                    }
                }
            }
            else
            {
                // Shown from the worker thread, like the message in SimulateGetECUJobFunctions.
                MessageBox.Show(VdsString.GetVdsString(4559));
                return;
            }

        }

        /// <summary>
        /// 下载配置
        /// </summary>
        public void DownloadFeatureInfo()
        {
            FeatureInfoEntity FeatureEntity = new FeatureInfoEntity();
            // Feature info is fetched and saved once for each of the three languages, for the same
            // VIN.
            string[] languageArray = new string[] { "ZH", "TH", "EN" };
            foreach (var language in languageArray)
            {
                // The result of the call is stored as its JSON serialization; Trim has no effect
                // on these literal codes.
                var Features = Jobs.getGALBERAFeatureInfo(Dbentity.Vin, language.Trim());
                FeatureEntity.VIN = Dbentity.Vin;
                FeatureEntity.Language = language;
                FeatureEntity.ResponseContent = JsonConvert.SerializeObject(Features);
                download.LoadFeatureInfo(FeatureEntity);
                // FeatureEntity is reused, so each saved entry holds the values from the current
                // language only.
                var logLine = VdsString.GetVdsString(4561) + JsonConvert.SerializeObject(FeatureEntity);
                // The log line shows the whole entity, including the full response text.
                this.Invoke(new PrintMessageHandler(PrintMessage), logLine);
            }
        }

        #region 读取诊断信息
        /// <summary>
        /// This method and readVehicleScanFramework both have empty bodies, so calling them does
        /// nothing.
        /// </summary>
        private void readMileage(string internalModel)
        {
        }

        private void readVehicleScanFramework(string internalModel)
        {
        }
        #endregion

        #region 获取平台信息以及进度条
        /// <summary>
        /// 截取平台信息
        /// </summary>
        /// <param name="VIN"></param>
        /// <returns></returns>
        public static string GetPlatFromVin(string VIN)
        {
            // Needs a VIN of at least 5 characters; shorter input throws. Characters 4 and 5 are
            // the code, e.g. "xxxW1..." gives "BP". Unknown codes give "".
            string tacCode = VIN.Substring(3, 2);
            // Matching is case-sensitive, so lowercase w1 in those positions gives "" rather than
            // BP. ToString on a string returns the same value.
            switch (tacCode.ToString())
            {
                case "W1": return "BP";
                case "W2": return "IP";
                case "A1": return "AP";
                case "Z1": return "ZP";
                case "W3": return "IS";
                case "A7": return "MG7";
                case "A3": return "MG3";
                case "EF": return "MGTF";
                case "EP": return "EP";
                case "A2": return "AS";
                case "W7": return "ZS1";
                case "FD": return "ZS_EV";
                case "W5": return "IP3";
                default: return "";
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        private void TakenTime()
        {
            // Counts completed one-second sleeps, so the time shown leaves out the time spent on
            // each label update.
            int second = 0;
            try
            {
                // Polls once a second until DownLoadFunction sets isAllComplete; it writes to the
                // status label directly from this thread.
                while (!isAllComplete)
                {
                    System.Threading.Thread.Sleep(1000);
                    second++;
                    // Elapsed seconds are split into minutes and seconds, e.g. 125 gives 2 and 5.
                    toolStripStatusLabel1.Text = VdsString.GetVdsString(4562) + (second / 60).ToString() + VdsString.GetVdsString(4563) + (second % 60).ToString() + VdsString.GetVdsString(4564);
                }
                // Written once after the loop, with the same minutes and seconds split and a
                // different leading string.
                toolStripStatusLabel1.Text = VdsString.GetVdsString(4565) + (second / 60).ToString() + VdsString.GetVdsString(4563) + (second % 60).ToString() + VdsString.GetVdsString(4564);
            }
            catch (Exception)
            {
                // Rethrows, and an unhandled exception on this plain thread ends the process.
                throw;
            }

        }
        #endregion

        /// <summary>
        /// 下载离线诊断
        /// </summary>
        private void DownLoadFunction()
        {
            // Runs on the worker thread. The order matters: timer thread, then OpenVehicle, then
            // SimulateGetECUJobFunctions, then feature info. The file is renamed only after all of
            // them finish.
            try
            {

                #region 打开进度
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // while it counts. It stops only when isAllComplete turns true or the process is
                // killed.
                Thread TakenTimeThread = new Thread(new ThreadStart(TakenTime));
                TakenTimeThread.Start();
                #endregion

                #region 读取功能数据库
                // Requests for the configured ECUs and for the Mileage entries of the platform.
                OpenVehicle();
                #endregion

                #region 模拟VDS功能
                // Requests built from VehicleScanFramework.xml, plus the A5A6 files when IsA5A6
                // becomes "1".
                SimulateGetECUJobFunctions();
                #endregion

                // Feature info for the three languages.
                DownloadFeatureInfo();

                // Stops the timer loop and lets the form close without a confirmation prompt.
                isAllComplete = true;

                // File.Move throws if the destination exists, so an older package for the same VIN
                // is deleted first.
                if (File.Exists(entity.LocalPath + ".galbera"))
                {
                    File.Delete(entity.LocalPath + ".galbera");
                }

                // Example: ...\OfflineInfo\ABC123 becomes ...\OfflineInfo\ABC123.galbera.
                // File.Move throws if the source file is gone, and that exception lands in the
                // catch below.
                File.Move(entity.LocalPath, entity.LocalPath + ".galbera");
                // This message is modal and shown from the worker thread, so the worker, and with
                // it RunWorkerCompleted, waits until OK is pressed.
                DialogResult result = MessageBox.Show("VIN:" + entity.VIN + VdsString.GetVdsString(4566),
                    VdsString.GetVdsString(4567), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Restores the input state for the next VIN, like the validation-failure branch in
                // button1_Click.
                textBoxVIN.Enabled = true;
                textBoxVIN.Text = string.Empty;
                comboBoxBrands.Enabled = true;
                comboBoxBrands.SelectedIndex = -1;
                comboBoxCountries.Enabled = true;
                comboBoxCountries.SelectedIndex = -1;
                comboBoxModels.Enabled = true;
                comboBoxModels.SelectedIndex = -1;
                button1.Enabled = true;
                button2.Enabled = false;
            }
            catch (Exception ex)
            {
                //创建加密数据文件失败
                DialogResult result = MessageBox.Show(ex.Message, VdsString.GetVdsString(4568), MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    // Closing triggers FormClosing; since isAllComplete may still be false, the
                    // user is asked again.
                    this.Close();
                }
            }
        }

        //停止后台任务进程
        private void frmDownLoadNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Killing the process also ends the worker and timer threads, which CancelAsync alone
            // would not stop, because DoWork never checks for cancellation.
            if (isAllComplete) //判断下载进程是否结束
            {
                backgroundWorker1.CancelAsync();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                // Closing during a download asks first. OK kills the process at once and leaves
                // the file at LocalPath without the .galbera name, while Cancel keeps the form
                // open.
                DialogResult result = MessageBox.Show(VdsString.GetVdsString(4569),
                    VdsString.GetVdsString(4567), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (DialogResult.OK == result)
                {
                    backgroundWorker1.CancelAsync();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                else
                {
                    // Cancelling the close lets the worker and timer threads carry on.
                    e.Cancel = true;
                }
            }
        }

        private void frmDownLoadNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs just before the process ends only when FormClosing did not kill it first.
            GC.Collect();
        }

        /// <summary>
        /// Empty paint handler.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
