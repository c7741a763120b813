using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewWebLog;
using VDS.Forms;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The main window as the program starts it (xvfb-run): built behind the licence agreement, which
    /// the test accepts as a user would; the main buttons F1 to F6; a running function locks the others;
    /// the menus and the close label, each dialog answered as a user would.
    /// </summary>
    public class MainWindowStartTests
    {
        private static VDSForm form;

        private static Type builtFor;

        /// <summary>
        /// The main window of a test class (testClass, by default this one): built when the class first asks, after
        /// a test closed it, or when fresh, as Program.Main builds it (and shows it: show), with no vehicle open, so that no
        /// class sees what another left on it; the licence agreement it shows is accepted. The window it replaces is hidden.
        /// </summary>
        internal static VDSForm Form(Type testClass = null, bool fresh = false, bool show = false)
        {
            testClass = testClass ?? typeof(MainWindowStartTests);
            if (form == null || form.IsDisposed || fresh || testClass != builtFor)
            {
                form?.Hide();
                builtFor = testClass;
                Timer accept = new Timer { Interval = 200 };
                accept.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is LicenseForm)
                        {
                            open.Controls.OfType<Button>().First(b => b.Name == "buttonAccept").PerformClick();
                        }
                    }
                };
                accept.Start();
                // As at the program's start: no vehicle is open (other test classes leave theirs).
                VDSCenter.Vehicle = null;
                form = new VDSForm();
                accept.Stop();
            }
            if (show && !form.Visible)
            {
                // Program.Main's start-up form thread, which the window ends once shown.
                System.Threading.Thread start = new System.Threading.Thread(() => System.Threading.Thread.Sleep(-1)) { IsBackground = true };
                start.Start();
                typeof(VDSForm).Assembly.GetType("VDS.Program").GetField("threadStartForm").SetValue(null, start);
                form.Show();
                for (int i = 0; i < 50; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            return form;
        }

        /// <summary>
        /// On the shown window f, as a user does: F1's semi-automatic identification of the simulated BP12 (China, MG, NEW),
        /// the result it shows confirmed; then, when scan, F2's vehicle scan, waited for to its end.
        /// </summary>
        internal static void IdentifyTheVehicle(VDSForm f, bool scan)
        {
            Action<string> click = name => ((Button)f.Controls.Find(name, true).Single()).PerformClick();
            f.VDSReset();
            click("myButtonVehIdentify");
            click("myButtonAutoIndentify");
            foreach (var pick in new[] { new { Box = "cbContury", Item = "China" }, new { Box = "cbBrand", Item = "MG" }, new { Box = "cbPlat", Item = "NEW" } })
            {
                ComboBox box = (ComboBox)f.halfAutoIdentifyPage1.Controls.Find(pick.Box, true).Single();
                box.SelectedIndex = box.FindStringExact(pick.Item);
            }
            // The result may be shown by the identification's worker over the window, after the click returns.
            bool confirmed = false;
            Timer confirm = new Timer { Interval = 300 };
            confirm.Tick += (s, e) => Application.OpenForms.OfType<MyMessageBox7>().Where(b => b.Visible).ToList()
                .ForEach(b => { confirmed = true; b.Controls.Find("btnOK", true).OfType<Button>().Single().PerformClick(); });
            confirm.Start();
            click("vdsButtonStartAutoIdentify");
            Pump(() => confirmed && f.myButtonDiag.Enabled);
            confirm.Stop();
            if (scan)
            {
                click("myButtonDiag");
                click("myButtonVehicleScan");
                click("vdsButtonStartScan");
                // The scan's end gives the units and the main buttons back.
                Pump(() => VDSCenter.Vehicle.Scaned && f.vdsButtonClearAllDTCs.Enabled && f.myButtonProgramAndCode.Enabled);
                // BP12 has a reprogramming file: Shortcuts (F4) opens too.
                Assert.True(f.myButtonShortCut.Enabled);
            }
        }

        private static void Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void StartsWithTheVehicleIdentificationSelected()
        {
            VDSForm f = Form(fresh: true);
            Assert.Same(f, VDSCenter.VDSForm);
            Assert.True(f.myButtonVehIdentify.Selected);
            // The texts come from the dictionary beside the program.
            Assert.Equal("Vehicle Identification", f.myButtonVehIdentify.Text);
            Assert.Equal(new[] { Keys.F1, Keys.F6 }, new[] { f.myButtonVehIdentify.ShortcutKey, f.myButtonHonywell.ShortcutKey });
        }

        /// <summary>Without the logs' maximum age in NULLconfig.ini, the start keeps a log written today.</summary>
        [Fact]
        public void StartKeepsTodaysLogWithoutTheLogAgeSetting()
        {
            string ini = Path.Combine(VDSCore.VdsExeDirectory, "NULLconfig.ini"), settings = File.ReadAllText(ini);
            string log = Path.Combine(VDSCore.OverallDirectory, "today.xml");
            Directory.CreateDirectory(VDSCore.OverallDirectory);
            File.WriteAllText(log, "<Log/>");
            File.WriteAllText(ini, settings.Replace("MAXTIME=30", ""));
            try
            {
                Form(fresh: true);
            }
            finally
            {
                File.WriteAllText(ini, settings);
            }
            Assert.True(File.Exists(log));
            File.Delete(log);
        }

        [Fact]
        public void ARunningShortcutLocksTheOtherMainButtons()
        {
            VDSForm f = Form();
            bool diagnosis = f.myButtonDiag.Enabled;
            TabLogicJumpHelper.Instance.Shortcut(false);
            Assert.False(f.myButtonVehIdentify.Enabled);
            Assert.False(f.myButtonDiag.Enabled);
            TabLogicJumpHelper.Instance.Shortcut(true);
            // Each button gets back the state it had (the diagnosis stays off until a vehicle is identified).
            Assert.True(f.myButtonVehIdentify.Enabled);
            Assert.Equal(diagnosis, f.myButtonDiag.Enabled);
        }
        /// <summary>
        /// Clicks the menu item as a user would; each dialog that opens is handed to the operator of
        /// its type (a dialog it has already seen, or has none for, is closed). Returns the dialogs seen.
        /// </summary>
        private static List<Form> Click(string item, Dictionary<Type, Action<Form>> operators)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible && o != form && o.Modal);
                if (top == null)
                {
                    return;
                }
                if (seen.Contains(top) || !operators.ContainsKey(top.GetType()))
                {
                    seen.Add(top);
                    top.Close();
                    return;
                }
                seen.Add(top);
                operators[top.GetType()](top);
            };
            timer.Start();
            Menu(item).PerformClick();
            timer.Stop();
            return seen;
        }

        private static ToolStripItem Menu(string name)
        {
            return Field<ToolStripItem>(Form(), name);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static string Texts(Control control)
        {
            return string.Join("|", control.Controls.Cast<Control>().Select(c => c.Text + "|" + Texts(c)));
        }

        [Fact]
        public void SystemInformationShowsThisMachine()
        {
            string text = null;
            Click("SysInformationToolStripMenuItem", new Dictionary<Type, Action<Form>> { [typeof(SystemInfoForm)] = d => { text = Texts(d); d.Close(); } });
            Assert.Matches("Memory: [1-9]", text);
            // The versions come from the version files beside the program.
            Assert.Contains("VDS: 1.0.0 (2026-12-15)|Vehicle data: 1.0.0|ELC: 1.0.0|", text.Replace("\r\n", "|"));
        }

        [Fact]
        public void ActivationThroughTheNetworkIsRefused()
        {
            string refusal = null, dialog = null;
            List<Form> seen = Click("ActivationToolStripMenuItem", new Dictionary<Type, Action<Form>>
            {
                [typeof(VDS2ActivateForm)] = d =>
                {
                    dialog = Texts(d);
                    // The method buttons select on the mouse press, as the user's click does.
                    Button auto = Field<Button>(d, "btnAuto");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(auto, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    auto.PerformClick();
                    Field<Button>(d, "btnSure").PerformClick();
                    Field<TextBox>(d, "txtAutoActivateUserName").Text = "user";
                    Field<TextBox>(d, "txtAutoActivatePassword").Text = "password";
                    d.BeginInvoke((Action)Field<Button>(d, "btnAutoActiveSure").PerformClick);
                },
                [typeof(AutoactiForm)] = d => { },
                [typeof(ActivateFailureDialogForm)] = d => { refusal = Texts(d); d.Close(); },
            });
            Assert.NotNull(refusal);
            // The dialog's texts come from the dictionary.
            Assert.Contains("Select the activation method", dialog);
            Assert.DoesNotContain(seen, d => d is ActivateSuccessDialogForm);
            Assert.False(VDSCenter.CheckCurrentAccountVaild());
        }

        [Fact]
        public void SettingsListTheProgramsSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            Click("SettingToolStripMenuItem", new Dictionary<Type, Action<Form>>
            {
                [typeof(ConfigurateForm)] = d =>
                {
                    foreach (DataGridViewRow row in d.Controls.OfType<DataGridView>().Single().Rows)
                    {
                        settings[(string)row.Cells[0].Value] = (string)row.Cells[1].Value;
                    }
                    ((IButtonControl)d.CancelButton).PerformClick();
                },
            });
            Assert.Equal("true", settings["simulation"]);
            Assert.Equal("Sim", settings["DefaultDeviceClass"]);
        }

        [Fact]
        public void SpeedTestWithoutABrowserShowsWhyItFailed()
        {
            string text = null;
            Click("SpeedTestToolStripMenuItem", new Dictionary<Type, Action<Form>> { [typeof(MyMessageBox2)] = d => { text = Texts(d); d.Close(); } });
            Assert.Contains("Win32Exception", text);
        }

        [Fact]
        public void PrintShowsThePreviewAndPrintSettingThePageSetup()
        {
            Assert.IsType<PrintPreviewDialog>(Click("printToolStripMenuItem", new Dictionary<Type, Action<Form>>()).Single());
            Assert.Equal("Page Setup", Click("PrintSettingToolStripMenuItem1", new Dictionary<Type, Action<Form>>()).Single().Text);
        }

        [Fact]
        public void RecordStartsAndStopsTheScreenRecorder()
        {
            Form();
            string[] before = Directory.GetFiles(Directory.GetCurrentDirectory(), "Recording_*.txt");
            ToolStripItem record = Menu("recordMenuItem");
            record.PerformClick();
            Assert.Equal("Stop Recording", record.Text);
            record.PerformClick();
            Assert.Equal("Record", record.Text);
            string recording = Directory.GetFiles(Directory.GetCurrentDirectory(), "Recording_*.txt").Except(before).Single();
            Assert.Contains("Reseller=GALBERA", File.ReadAllText(recording));
            File.Delete(recording);
        }

        [Fact]
        public void CloseKeepsTheLogAndTheWindowWhileLiveDataRuns()
        {
            VDSForm f = Form();
            // Behind the activation check the upload thread has made the upload folder.
            Directory.CreateDirectory(LogProcessing.TemplogFilePath);
            Directory.CreateDirectory(LogProcessing.LogFilePath);
            string zip = Path.Combine(LogProcessing.TemplogFilePath, "LSGW153E7DS123456_20261215040000_txt.zip");
            File.Delete(zip);
            LogProcessing.LogFileFullName = "LSGW153E7DS123456_20261215040000.txt";
            File.WriteAllText(Path.Combine(LogProcessing.LogFilePath, LogProcessing.LogFileFullName), "{\"ActionName\":\"test\"}");
            f.myButtonRealtimeDisplay.Backworking = true;
            try
            {
                List<Form> seen = new List<Form>();
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) => seen.AddRange(Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.Modal).ToList().Select(o => { o.Close(); return o; }));
                timer.Start();
                Label close = Field<Label>(f, "labelCloseWindow");
                typeof(Label).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(close, new object[] { EventArgs.Empty });
                timer.Stop();
                Assert.Single(seen);
            }
            finally
            {
                f.myButtonRealtimeDisplay.Backworking = false;
            }
            // The window stays, so its log goes on being written where it was.
            Assert.Equal("LSGW153E7DS123456_20261215040000.txt", LogProcessing.LogFileFullName);
            Assert.True(File.Exists(Path.Combine(LogProcessing.LogFilePath, "LSGW153E7DS123456_20261215040000.txt")));
            Assert.False(File.Exists(zip));
            LogProcessing.LogFileFullName = string.Empty;
        }
        [Fact]
        public void TheFaultGuideOpensOnTheHoneywellPage()
        {
            VDSForm f = Form();
            // PrisaTia reads <base folder>PrisaTia.config; the test host's base folder, unlike the program's, has no trailing separator.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrisaTia.config"), AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PrisaTia.config", true);
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            VdsWebServer.Server server = new VdsWebServer.Server("http://127.0.0.1:18080/", Path.Combine(repo, "stubs", "VdsWebServer", "Data"));
            server.Start();
            try
            {
                // The HDR button is shown only to an account that CheckVSDUser accepts: the click is what runs behind it.
                typeof(VDSForm).GetMethod("vdsButtonHDR_Click_Gardetra", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                server.Stop();
            }
            Assert.True(f.myButtonHonywell.Enabled);
            Assert.Equal("HDR", f.myButtonHonywell.Text);
            Assert.Equal("Honeywell", Field<TabControl>(f, "myTabControlGeneral").SelectedTab.Name);
        }

        [Fact]
        public void ActivationWithoutAnAccountAsksForIt()
        {
            string refusal = null;
            Click("ActivationToolStripMenuItem", new Dictionary<Type, Action<Form>>
            {
                [typeof(VDS2ActivateForm)] = d =>
                {
                    Button auto = Field<Button>(d, "btnAuto");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(auto, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    auto.PerformClick();
                    Field<Button>(d, "btnSure").PerformClick();
                    d.BeginInvoke((Action)Field<Button>(d, "btnAutoActiveSure").PerformClick);
                },
                [typeof(ActivateFailureDialogForm)] = d => { refusal = Texts(d); d.Close(); },
            });
            Assert.Contains("The account or password is empty or wrong", refusal);
        }

        [Fact]
        public void UpdateAsksTheServiceForTheLatestVersion()
        {
            Func<string> check = () =>
            {
                string result = null;
                Click("UpdateToolStripMenuItem", new Dictionary<Type, Action<Form>>
                {
                    [typeof(UpdateForm)] = d =>
                    {
                        d.Controls.OfType<Button>().Single().PerformClick();
                        result = d.Controls.OfType<Label>().Single(l => l.Dock == DockStyle.Fill).Text;
                        d.Close();
                    },
                });
                return result;
            };
            Assert.Equal("The update service gave no version", check());
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            VdsWebServer.Server server = new VdsWebServer.Server("http://127.0.0.1:18080/", Path.Combine(repo, "stubs", "VdsWebServer", "Data"));
            server.Start();
            try
            {
                // The service holds the version shipped beside the program.
                Assert.Equal("No update available", check());
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
