/*
 * Lets the user identify a vehicle by hand from a VIN and a chain of country, brand, model, engine
 * and gearbox choices read from a per-language XML file. loadManualIdentifyChoices loads the
 * document and lists the countries. Each selection handler rebuilds the boxes below it through
 * fillManualIdentifyChoices, and the model handler also records the model's display and actual
 * names. Choosing a gearbox turns on the main form's manual action, and any higher change turns it
 * off again. identifyVehicle then checks the input, matches the recorded model against the
 * environment and, on success, replaces VDSCenter.Vehicle.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Utils;
using VDS.Units;
using VDS.Forms;

namespace VDS.Pages
{
    public partial class ManualIdentifyPage : BaseUserControl
    {
        /// <summary>
        /// Set only by the model handler, from the chosen model element's modelName and optional
        /// ActualModel attributes; InitCombox leaves both as they are.
        /// </summary>
        private string dispModel;
        private string actualModel ;

        /// <summary>
        /// Must be loaded by loadManualIdentifyChoices before any selection handler runs, because
        /// each handler reads it.
        /// </summary>
        private XDocument manualIdentifyXDoc;
        public ManualIdentifyPage()
        {
            InitializeComponent();

            label19.Text = VdsString.GetVdsString(248) + ":";
            label20.Text = VdsString.GetVdsString(309) + ":";

            if (VDSCore.GetLanguage() == "EN")
            {

                label11.Text =  VdsString.GetVdsString(310);
            }
            else
            {
                label11.Text =  VdsString.GetVdsString(310);
            }
          

            label22.Text = VdsString.GetVdsString(102) + ":";
            label23.Text = VdsString.GetVdsString(311) + ":";
            label24.Text = VdsString.GetVdsString(312) + ":";
        }


        public void loadManualIdentifyChoices()
        {
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.VIN != null)
            {
                this.textBoxVIN.Text = VDSCenter.Vehicle.VIN;
            }

            string language = VDSCore.GetLanguage();

            // The language code is part of the file name, so "EN" gives
            // data\VehicleIdent\ManualIdentify_EN.xml; the relative path is resolved against the
            // current working directory.
            string path = "data\\VehicleIdent\\ManualIdentify_"+ language+ ".xml";  
            manualIdentifyXDoc = XDocument.Load(path);

            // All five entries are null, so no item matches; only the countries are listed and the
            // four lower boxes end up empty.
            string[] defines = new string[5];
            this.fillManualIdentifyChoices(defines);
        }

        /// <summary>
        /// The selection handlers set this while they refill, so index changes made during the
        /// refill do not re-enter them; the gearbox handler does not check it.
        /// </summary>
        private bool isFillingChoices = false;
        /// <summary>
        /// Walks vehicle &gt; country &gt; brand &gt; model &gt; engine &gt; gearbox, one level per
        /// box. At each level it lists every child's name, then selects and descends into the first
        /// child whose name equals defines[i]; with no match the walk stops and every lower box is
        /// only cleared. For example, {"A","B",null,null,null} selects country A and brand B, lists
        /// B's models with none selected, and leaves engines and gearboxes empty. A child with no
        /// name attribute throws.
        /// </summary>
        private void fillManualIdentifyChoices(string[] defines)
        {
            XElement root = manualIdentifyXDoc.Element("vehicle");

            ComboBox[] boxes = { this.comboBoxCountries, this.comboBoxBrands, this.comboBoxModels, this.comboBoxEngines, this.comboBoxGearBox };
            string[] items = { "country", "brand", "model", "engine", "gearbox" };
            for (int i = 0; i < 5; i++)
            {
                boxes[i].Items.Clear();
                if (root != null)
                {
                    XElement def = null;
                    foreach (XElement child in root.Elements(items[i]))
                    {
                        string name = child.Attribute("name").Value;
                        boxes[i].Items.Add(name);
                        if (def == null && defines[i] == name)
                        {
                            // The item was just added, so Count - 1 is its index.
                            boxes[i].SelectedIndex = boxes[i].Items.Count - 1;
                            def = child;
                            continue;
                        }
                    }
                    // Becomes null when nothing matched, which makes every later level skip
                    // straight past the listing.
                    root = def;
                }
            }
        }

     
        private void comboBoxCountries_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices)
                return;

            // Only the country is passed on, so the brand and every box below it must be chosen
            // again.
            isFillingChoices = true;
            string[] defines = new string[5];
            defines[0] = this.comboBoxCountries.SelectedItem as string;
            this.fillManualIdentifyChoices(defines);
            isFillingChoices = false;
            // Cleared after the refill, so the manual action stays off until a gearbox is picked
            // again.
            VDSCenter.VDSForm.ManualEnable = false;
        }

        private void comboBoxBrands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices)
                return;

            isFillingChoices = true;
            string[] defines = new string[5];
            defines[0] = this.comboBoxCountries.SelectedItem as string;
            defines[1] = this.comboBoxBrands.SelectedItem as string;
            this.fillManualIdentifyChoices(defines);
            isFillingChoices = false;
            VDSCenter.VDSForm.ManualEnable = false;
        }

        private void comboBoxModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices)
                return;

            isFillingChoices = true;
            string[] defines = new string[5];
            defines[0] = this.comboBoxCountries.SelectedItem as string;
            defines[1] = this.comboBoxBrands.SelectedItem as string;
            defines[2] = this.comboBoxModels.SelectedItem as string;

            XElement root = manualIdentifyXDoc.Element("vehicle");

            if (root == null)
            {
                return;
            }

            // The model is looked up by name within the selected country and brand only. A later
            // match in document order overwrites dispModel.
            foreach (XElement country in root.Elements("country"))
            {
                if (country.Attribute("name").Value != defines[0])
                    continue;
                foreach (XElement brand in country.Elements("brand"))
                {
                    if (brand.Attribute("name").Value != defines[1])
                        continue;
                    foreach (XElement model in brand.Elements("model"))
                    {
                        if (model.Attribute("name").Value == defines[2])
                        {
                            dispModel = model.Attribute("modelName").Value;
                            actualModel = null;
                            // When this attribute is absent, actualModel stays null and
                            // identifyVehicle relies on the display-name match alone.
                            if (model.Attribute("ActualModel") != null)
                                actualModel = model.Attribute("ActualModel").Value;
                        }
                    }
                }
            }

            // Passing the same three names keeps the model selected and lists its engines, while
            // the gearbox box is cleared.
            this.fillManualIdentifyChoices(defines);
            isFillingChoices = false;
            VDSCenter.VDSForm.ManualEnable = false;
        }
         
        private void comboBoxEngines_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFillingChoices)
                return;

            isFillingChoices = true;

            string[] defines = new string[5];
            defines[0] = this.comboBoxCountries.SelectedItem as string;
            defines[1] = this.comboBoxBrands.SelectedItem as string;
            defines[2] = this.comboBoxModels.SelectedItem as string;
            defines[3] = this.comboBoxEngines.SelectedItem as string;

            this.fillManualIdentifyChoices(defines);
            isFillingChoices = false;
            VDSCenter.VDSForm.ManualEnable = false;
        }

        private void comboBoxGearBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any gearbox selection turns the action on, since the boxes above must already be
            // chosen for gearboxes to be listed.
            VDSCenter.VDSForm.ManualEnable = true;
        }

        public void identifyVehicle()
        {
            // A VIN that fails the check shows message 154 and leaves the current vehicle
            // untouched.
            if (!VDS.Units.Vehicle.checkVIN(this.textBoxVIN.Text))
            {
                using (MyMessageBox2 info = new MyMessageBox2(VdsString.GetVdsString(154)))
                {
                    MyFlatForm.showTransparentForm(info);
                }
                return;
            }

            // Every box needs a selection; otherwise message 307 is shown.
            if (this.comboBoxCountries.SelectedIndex == -1 ||
                this.comboBoxBrands.SelectedIndex == -1 ||
                this.comboBoxModels.SelectedIndex == -1 ||
                this.comboBoxEngines.SelectedIndex == -1 ||
                this.comboBoxGearBox.SelectedIndex == -1)
            {
                using (MyMessageBox2 info = new MyMessageBox2(VdsString.GetVdsString(307)))
                {
                    MyFlatForm.showTransparentForm(info);
                }
                return;
            }
            // The model box's text is not stored here; the model comes only from dispModel and
            // actualModel.
            Vehicle vehicle = new Vehicle();
            vehicle.VIN = this.textBoxVIN.Text;
            vehicle.Country = this.comboBoxCountries.SelectedItem as string;
            vehicle.Brand = this.comboBoxBrands.SelectedItem as string;
            vehicle.Engine = this.comboBoxEngines.SelectedItem as string;
            vehicle.Gearbox = this.comboBoxGearBox.SelectedItem as string;

            vehicle.ActualModel = actualModel;

            // The match tries the display and actual model pair first, then the display model
            // alone; if both fail, InternalModel stays unset and the check below rejects the
            // vehicle.
            var mactchModel =   VDSCenter.Enviroment.MatchDisplayModelAndActualModel(dispModel, actualModel);
            if(mactchModel == null)
            {
                mactchModel =   VDSCenter.Enviroment.Match(dispModel);
            }

            if (mactchModel != null)
            {
                vehicle.InternalModel = mactchModel.InternalModel;
                vehicle.DisplayModel = mactchModel.DisplayModel;
                vehicle.DissableProg = mactchModel.DisableProg;

                Dataset dataset = new Dataset(mactchModel.DisplayModel, mactchModel.InternalModel);
            }

          
            vehicle.IdentifyType = IdentifyType.Manual;

            // A missing or blank internal model shows message 308 and returns before the global
            // vehicle is replaced.
            if (vehicle.InternalModel == null || vehicle.InternalModel.Trim() == "")
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(308));
                return;
            }
            vehicle.Mileage = 0;

            VDSCenter.Vehicle = vehicle;
        }

        private void ManualIdentifyPage_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both showing and hiding; the VIN is copied only when the current vehicle has
            // one, otherwise the box keeps its text.
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.VIN != null)
            {
                this.textBoxVIN.Text = VDSCenter.Vehicle.VIN;
            }
        }

        public void InitCombox()
        {
            // Only the selections and the VIN are cleared; the listed items stay in place.
            this.comboBoxCountries.SelectedIndex = -1;
            this.comboBoxBrands.SelectedIndex = -1;
            this.comboBoxModels.SelectedIndex = -1;
            this.comboBoxEngines.SelectedIndex = -1;
            this.comboBoxGearBox.SelectedIndex = -1;
            this.textBoxVIN.Text = "";

            VDSCenter.VDSForm.ManualEnable = false;
        }

        public void EnableCombox(bool isTrue)
        {
            // Switches all five choice boxes and the VIN box together, for example to stop edits
            // while the page is busy.
            this.comboBoxCountries.Enabled = isTrue;
            this.comboBoxBrands.Enabled = isTrue;
            this.comboBoxModels.Enabled = isTrue;
            this.comboBoxEngines.Enabled = isTrue;
            this.comboBoxGearBox.Enabled = isTrue;
            this.textBoxVIN.Enabled = isTrue;
        }
    }
}
