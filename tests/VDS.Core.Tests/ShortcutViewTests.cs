using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Simulator;
using VDS.Ctrls;
using VDS.Forms;
using VDS.Pages.PDI;
using VDS.Units;
using VDS.Utils;
using Xunit;

// The tests share the simulated vehicle (opened, closed) and the main window's thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VDS.Core.Tests
{
    /// <summary>
    /// Run under xvfb-run: the error paths of VDS.Core's ShortcutView (the routine stepped through from
    /// the main window is in VDS.Tests), on the routines RoutineFactory loads from the shipped
    /// Shortcut/BP12/Config.xml, over VDSCore.MiddleWare answered by the Simulator project from BP12.ecu.
    /// </summary>
    public class ShortcutViewTests : IDisposable
    {
        private readonly Form main = new Form { Width = 1200, Height = 760 };
        private readonly ShortcutView view = new ShortcutView { Dock = DockStyle.Fill };

        static ShortcutViewTests()
        {
            typeof(BackgroundSimulator).GetField("ScriptPath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\");
        }

        public ShortcutViewTests()
        {
            VDSCore.VehicleBase = new VehicleBase { VIN = "LSGW153E7DS123456", InternalModel = "BP12" };
            VDSCore.MiddleWare.GALBERAOpenVehicle("BP12", 1);
            RoutineFactory.LoadConfig(VDSCore.VehicleBase.InternalModel);
            main.Controls.Add(view);
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Close();
            VDSCore.MiddleWare.GALBERACloseVehicle();
        }

        private T Field<T>(string name)
        {
            return (T)typeof(ShortcutView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        /// <summary>Clicks the button and waits until the step running on the worker thread is done.</summary>
        private void Click(string button)
        {
            Field<Button>(button).PerformClick();
            DateTime end = DateTime.Now.AddSeconds(10);
            do
            {
                Application.DoEvents();
            } while (!view.Enabled && DateTime.Now < end);
            Application.DoEvents();
        }

        /// <summary>Once a dialog of type T is open, does what a user would do with it.</summary>
        private static void WhenOpen<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T open = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (open != null)
                {
                    timer.Stop();
                    act(open);
                }
            };
            timer.Start();
        }

        private string Info
        {
            get { return Field<Label>("label_Info").Text; }
        }

        private LongButton[] Routines(EShortcut catalog)
        {
            view.ShortCut = RoutineFactory.Shortcut;
            view.InitFunctions(catalog);
            return Field<TableLayoutPanel>("tablePanel_Functions").Controls.OfType<LongButton>().ToArray();
        }

        [Fact]
        public void DecliningAConfirmationTellsWhyAndStaysAtThatStep()
        {
            Routines(EShortcut.Maintain)[0].PerformClick();
            Click("btn_Start");
            Click("btn_Next");
            Assert.Equal("5003003201F4", Info);

            string told = null;
            WhenOpen<MyMessageBox1>(f => f.buttonCancel.PerformClick());
            WhenOpen<MyMessageBox2>(f => { told = f.Controls.OfType<Label>().First().Text; f.buttonConfirm.PerformClick(); });
            Click("btn_Next");
            Assert.Equal("2831", told);
            Assert.Equal("5003003201F4", Info);
        }

        [Fact]
        public void ARoutineEndsAtItsFirstStepWhenTheEcuDoesNotConnect()
        {
            VDSCore.MiddleWare.GALBERACloseVehicle();
            Routines(EShortcut.Maintain)[0].PerformClick();
            Click("btn_Start");
            Click("btn_Next");
            Assert.Equal("Extended session", Info);
            Assert.Equal("24", Field<Button>("btn_Next").Text);
            Click("btn_Next");
            Assert.Same(Field<TabPage>("tabPage_Functions"), Field<TabControl>("tab_Shortcut").SelectedTab);
        }
    }
}
