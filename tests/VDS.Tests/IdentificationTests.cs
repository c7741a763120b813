using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Simulator;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// Identification from the main window: by hand (F1, manual identification, the model picked from
    /// data\VehicleIdent\ManualIdentify_EN.xml) and from the history of identified vehicles. Run under xvfb-run.
    /// </summary>
    [Collection("vehicle")]
    public class IdentificationTests
    {
        private const string Vin = "LSGW153E7DS123456";

        static IdentificationTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(Environment.CurrentDirectory, "..", "Diagnostic", "Simulation Script") + Path.DirectorySeparatorChar);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>Runs click with the message boxes it shows answered as a user would; returns their texts.</summary>
        private static List<string> Answering(Action click)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MyMessageBox2" || b is VDS.Forms.MyMessageBox7).ToList())
                {
                    texts.Add(string.Join("|", box.Controls.OfType<Label>().Select(l => l.Text)));
                    (box.Controls.Find("btnOK", true).OfType<Button>().SingleOrDefault() ?? box.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).First()).PerformClick();
                }
            };
            answer.Start();
            click();
            answer.Stop();
            return texts;
        }

        /// <summary>Semi-automatic identification from F1 with the platform picked (no vehicle open before); the message texts.</summary>
        private static List<string> IdentifySemiAutomatically(string platform)
        {
            VDSForm f = MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            f.VDSReset(); // a vehicle another test opened is closed as the window's close-vehicle menu does
            Click(f, "myButtonVehIdentify");
            Click(f, "myButtonAutoIndentify");
            foreach (var pick in new[] { new { Box = "cbContury", Item = "China" }, new { Box = "cbBrand", Item = "MG" }, new { Box = "cbPlat", Item = platform } })
            {
                ComboBox box = Find<ComboBox>(f.halfAutoIdentifyPage1, pick.Box);
                box.SelectedIndex = box.FindStringExact(pick.Item);
            }
            return Answering(() => Click(f, "vdsButtonStartAutoIdentify"));
        }

        /// <summary>The main window, on the manual identification page with no vehicle open.</summary>
        private static VDSForm ManualPage()
        {
            VDSForm f = MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            f.VDSReset(); // a vehicle another test opened is closed as the window's close-vehicle menu does
            Click(f, "myButtonVehIdentify");
            // The window offers it after an offline semi-automatic identification that failed (VDSForm.GoAutoIdentify),
            // which the simulated BP12 never does.
            Find<Button>(f, "myButtonManualIdentify").Enabled = true;
            Click(f, "myButtonManualIdentify");
            Assert.Equal("menualIdentify", Find<TabControl>(f, "myTabControlVehIdentify").SelectedTab.Name);
            return f;
        }

        /// <summary>Picks, top down, the items named (country, brand, model, engine, gearbox) as a user would.</summary>
        private static void Pick(VDSForm f, params string[] items)
        {
            string[] boxes = { "comboBoxCountries", "comboBoxBrands", "comboBoxModels", "comboBoxEngines", "comboBoxGearBox" };
            for (int i = 0; i < items.Length; i++)
            {
                ComboBox box = Find<ComboBox>(Find<Control>(f, "manualIdentifyPage"), boxes[i]);
                box.SelectedIndex = box.FindStringExact(items[i]);
            }
        }

        [Fact]
        public void IdentifiesTheVehicleByHandFromTheMainWindow()
        {
            VDSForm f = ManualPage();
            Find<TextBox>(Find<Control>(f, "manualIdentifyPage"), "textBoxVIN").Text = Vin;
            Pick(f, "China", "MG", "BP12", "1.5T", "AT");
            Assert.True(f.ManualEnable);
            List<string> texts = Answering(() => Click(f, "vdsButtonStartManualIdentifyConfirm"));
            Assert.Single(texts); // the result: VIN and model

            Assert.Equal(Vin, VDSCenter.Vehicle.VIN);
            Assert.Equal(new[] { "BP12", "BP12", "MG BP12", "1.5T", "AT" }, new[] { VDSCenter.Vehicle.InternalModel, VDSCenter.Vehicle.ActualModel, VDSCenter.Vehicle.DisplayModel, VDSCenter.Vehicle.Engine, VDSCenter.Vehicle.Gearbox });
            Assert.Equal(IdentifyType.Manual, VDSCenter.Vehicle.IdentifyType);
            Assert.True(VDSCenter.OpenVehicle);
            Assert.True(f.myButtonDiag.Enabled);
        }
    

        /// <summary>The history page opened from F1 (no vehicle open); its list.</summary>
        private static VDS.Ctrls.MyTable HistoryPage(VDSForm f)
        {
            Click(f, "myButtonVehIdentify");
            // The window hides and disables the history button on every reset (VDSForm.VDSReset); shown as it was designed.
            Button history = Find<Button>(f, "myButtonHisVehicle");
            history.Visible = history.Enabled = true;
            Click(f, "myButtonHisVehicle");
            Assert.Equal("historyVehicle", Find<TabControl>(f, "myTabControlVehIdentify").SelectedTab.Name);
            return Find<VDS.Pages.HistoryVehiclePage>(f, "historyVehiclePage1").myTable1;
        }

        private static string[] Rows(VDS.Ctrls.MyTable table)
        {
            return table.getItems().Select(i => i.getText()[0]).ToArray();
        }

        [Fact]
        public void ListsTheIdentifiedVehicleInTheHistoryAndReadsItsVinAgainOnOpening()
        {
            IdentifySemiAutomatically("NEW");
            Assert.True(VDSCenter.OpenVehicle);
            VDSForm f = VDSCenter.VDSForm;
            f.VDSReset(); // the vehicle closed as the window's close-vehicle menu does
            VDS.Ctrls.MyTable table = HistoryPage(f);
            Assert.Equal("VIN1: " + Vin, Rows(table)[0]);
            Assert.Single(Rows(table), r => r.EndsWith(Vin)); // one entry a VIN
            table.SelectedIndex = 0;
            List<string> texts = Answering(() => Click(f, "btnSure_HistoryVehicle"));
            // The VIN is read again from the car by the reader of the platform its letters 4-5 name (IdentifyPlat.JudgePlat:
            // "W1", BP); it is the picked one, so the vehicle of the entry is loaded, shown on the result page and opened.
            Assert.Empty(texts);
            Assert.Equal("identifyResult", Find<TabControl>(f, "myTabControlVehIdentify").SelectedTab.Name);
            Assert.Equal(new[] { Vin, "BP12" }, new[] { VDSCenter.Vehicle.VIN, VDSCenter.Vehicle.InternalModel });
            Assert.Equal(IdentifyType.History, VDSCenter.Vehicle.IdentifyType);
            Assert.True(VDSCenter.OpenVehicle && f.myButtonDiag.Enabled && VDSCenter.Vehicle.Familys.Count > 0);
            Assert.Contains(Find<Control>(Find<Control>(f, "identifyResultPage"), "tableLayoutPanel18").Controls.OfType<Label>(), l => l.Text.EndsWith(Vin));
        }

        [Fact]
        public void HistoryDropsVehiclesOlderThanItsSpan()
        {
            VDSForm f = MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            f.VDSReset();
            string file = Path.Combine(VDSCore.VdsExeDirectory, "data", "VehicleIdent", "HistoryVehicle.xml");
            Func<string, int, string> entry = (vin, hours) => "<Vechile><VehicleModel>BP12</VehicleModel><VIN>" + vin + "</VIN><FK/><AddDate>"
                + DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss") + "</AddDate></Vechile>";
            File.WriteAllText(file, "<History SpanHours=\"24\">" + entry("LSGW153E7DS000001", 25) + entry(Vin, 23) + "</History>");
            Assert.Equal(new[] { "VIN1: " + Vin }, Rows(HistoryPage(f)));
            Assert.DoesNotContain("000001", File.ReadAllText(file));
        }

        /// <summary>
        /// The VIN comparison shown when two units answered, neither of them the engine's nor the body's (the
        /// airbag's VIN and the cluster's last 8 characters of it): the cluster's is shown.
        /// </summary>
        [Fact]
        public void ComparesTheVinsOfTwoUnitsWithoutTheBodysOne()
        {
            MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            VDSCenter.Vehicle = new Vehicle { InternalModel = "BP12", Platform = "BP" };
            Dictionary<string, string> vins = new Dictionary<string, string> { ["SDM"] = Vin, ["IPK"] = Vin.Substring(9) };
            using (VDS.Forms.MyMessageBox7 box = new VDS.Forms.MyMessageBox7("", "", vins, new Dictionary<string, string>(), "", 2))
            {
                Assert.EndsWith(Vin.Substring(9), Find<Label>(box, "lblIPKvin").Text);
            }
            VDSCenter.Vehicle = null;
        }

        /// <summary>An EP11 (its engine row named VCU) keeps the engine FK keyed EMS beside an ECM one.</summary>
        [Fact]
        public void ShowsTheFeatureKeysOfAVehicleWhoseEngineIsNotNamedEcm()
        {
            MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            VDSCenter.Vehicle = new Vehicle { InternalModel = "EP11", Platform = "EP" };
            Dictionary<string, string> fks = new Dictionary<string, string> { ["EMS"] = "1".PadRight(40, '0'), ["ECM"] = "2".PadRight(40, '0') };
            using (new VDS.Forms.MyMessageBox7("", "", new Dictionary<string, string>(), fks, "", 1))
            {
                Assert.Equal(new[] { "EMS", "ECM" }, fks.Keys);
            }
            VDSCenter.Vehicle = null;
        }

        [Fact]
        public void ManualChoicesBelowAChangedOneAreClearedAndConfirmTurnsOff()
        {
            VDSForm f = ManualPage();
            Pick(f, "China", "MG", "BP12", "1.5T", "AT");
            Assert.True(f.ManualEnable);
            Pick(f, "China", "MG", "EP21"); // the model changed: its engines (none) and gearboxes are listed
            Control page = Find<Control>(f, "manualIdentifyPage");
            Assert.Equal(new[] { 2, 0, 0 }, new[] { "comboBoxModels", "comboBoxEngines", "comboBoxGearBox" }.Select(n => Find<ComboBox>(page, n).Items.Count).ToArray());
            Assert.Equal("EP21", Find<ComboBox>(page, "comboBoxModels").SelectedItem);
            Assert.False(f.ManualEnable);
        }

        [Fact]
        public void ManualIdentificationWithAWrongVinOpensNoVehicle()
        {
            VDSForm f = ManualPage();
            Find<TextBox>(Find<Control>(f, "manualIdentifyPage"), "textBoxVIN").Text = "LSGW153E7DS12345"; // 16 characters
            Pick(f, "China", "MG", "BP12", "1.5T", "AT");
            List<string> texts = Answering(() => Click(f, "vdsButtonStartManualIdentifyConfirm"));
            Assert.NotEmpty(texts);
            Assert.Null(VDSCenter.Vehicle);
            Assert.False(VDSCenter.OpenVehicle);
            Assert.False(f.myButtonDiag.Enabled);
        }

        [Fact]
        public void AVinNoUnitAnswersIsAskedForAndCancellingItEnablesManualIdentification()
        {
            // EP11.ecu's units answer no VIN: the identification's worker asks for it (a box on the worker's thread, which
            // is cancelled from another thread as a user's click would be) and fails; VDSForm.GoAutoIdentify then offers
            // manual identification, which ManualPage enables by hand.
            Action useBp12 = DiagnosisTests.UseTheScript("EP11.ecu");
            bool asked = false;
            VDSCore.MainForm = MainWindowStartTests.Form(typeof(IdentificationTests), show: true); // as Program.Main sets it
            Thread cancel = new Thread(() =>
            {
                while (!asked)
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b is VDS.Forms.MyMessageBox7_VinInput && b.Visible);
                    if (box != null)
                    {
                        asked = true;
                        box.BeginInvoke(new MethodInvoker(() => Find<Button>(box, "btnPrint").PerformClick()));
                    }
                    Thread.Sleep(200);
                }
            }) { IsBackground = true };
            cancel.Start();
            try
            {
                IdentifySemiAutomatically("NEW");
            }
            finally
            {
                asked = true;
                VDSCore.MainForm = null;
                useBp12();
            }
            Application.DoEvents();
            VDSForm f = MainWindowStartTests.Form(typeof(IdentificationTests), show: true);
            Assert.False(VDSCenter.OpenVehicle);
            Assert.True(f.Enabled, "window");
            Assert.True(f.myButtonManualIdentify.Enabled, "manual");
        }
    }
}
