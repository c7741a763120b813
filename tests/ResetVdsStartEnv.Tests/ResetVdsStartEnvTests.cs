using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Talririx.Update;
using Xunit;

public class ResetVdsStartEnvTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "vdsroot-" + Guid.NewGuid().ToString("N"));

    public ResetVdsStartEnvTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "Launcher"));
        Directory.CreateDirectory(Path.Combine(root, "Middleware"));
        Directory.CreateDirectory(Path.Combine(root, "VDSCenter"));
        Directory.CreateDirectory(Path.Combine(root, "VDSMMI"));
        File.WriteAllText(Path.Combine(root, "VDSMMI/VersionInfo.xml"), "<VersionInfo release=\"012\" sp=\"005\" />");
    }

    public void Dispose()
    {
        Directory.Delete(root, true);
    }

    /// <summary>A program whose Main runs the given statements.</summary>
    private static void Compile(string exe, string main)
    {
        var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
        Assert.Empty(CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, "class P { static void Main() { " + main + " } }").Errors);
    }

    [Fact]
    public void StartWritesEtasSettingsAndStartsTheUi()
    {
        string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../ResetVdsStartEnv/bin/Debug"));
        File.Copy(Path.Combine(bin, "PathSetting.xml"), Path.Combine(root, "Launcher/PathSetting.xml"));
        // The UI notes its own folder and the one it runs in; the file appears only once it holds them (written, then renamed).
        Compile(Path.Combine(root, "VDSMMI/VDS.exe"), "System.IO.File.WriteAllText(\"ui-started.tmp\", System.AppDomain.CurrentDomain.BaseDirectory + \"|\" + System.Environment.CurrentDirectory); System.IO.File.Move(\"ui-started.tmp\", \"ui-started.txt\");");
        // Mono keeps LocalMachine under MONO_REGISTRY_PATH: this test and the program share a fresh one.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
        using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Bosch\VTX-VCI\GALBERA"))
        {
            key.SetValue("PCSoftwareVersion", 0x01045700, RegistryValueKind.DWord);
        }

        var run = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "ResetVdsStartEnv.exe") + "\"")
            { WorkingDirectory = Path.Combine(root, "Launcher"), UseShellExecute = false });
        Assert.True(run.WaitForExit(60000));

        string started = Path.Combine(root, "VDSMMI/ui-started.txt");
        for (int i = 0; i < 600 && !File.Exists(started); i++) Thread.Sleep(100);
        Assert.Equal(Path.Combine(root, "VDSMMI/") + "|" + Path.Combine(root, "VDSMMI"), File.ReadAllText(started));
        string ini = File.ReadAllText(Path.Combine(root, "Middleware/vdsstart.ini"));
        Assert.Contains("[ETAS]\r\nPDUDll=ETAS-VCI.dll\r\nPassThruDll=ETAR0432.dll\r\n", ini);
        Assert.Contains("PDUValueName=FunctionLibrary\r\n", ini);
    }

    [Fact]
    public void UpdateOffersTheNewestPackageOfTheSameReleaseAndCancelStopsIt()
    {
        foreach (string cab in new[] { "012_004.cab", "012_006.cab", "012_007.cab", "013_009.cab" })
        {
            File.WriteAllText(Path.Combine(root, "VDSCenter", cab), "");
        }
        string offered = null;
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += delegate
        {
            DetectUpdate form = Application.OpenForms.OfType<DetectUpdate>().FirstOrDefault();
            if (form != null)
            {
                timer.Stop();
                offered = string.Join("|", form.Controls.OfType<Label>().Select(l => l.Text));
                form.CancelButton.PerformClick();
            }
        };
        timer.Start();

        new UpdateSection(root).DoUpdate();

        Assert.Contains("012.005", offered);
        Assert.Contains("012.007", offered);
    }

    [Fact]
    public void UpdateExtractsThePackageCopiesTheNewStepOverTheRootAndRunsItsUpdateExe()
    {
        // The package: steps 012_001 to 012_006, each an Update.exe (which notes the folder it was started from and
        // the one it runs in) and an ACTI_DIAG_WORKSHOP folder holding that step's VersionInfo.xml.
        string src = Path.Combine(root, "src");
        string log = Path.Combine(root, "update-ran.txt");
        for (int i = 1; i <= 6; i++)
        {
            string step = Path.Combine(src, "012_00" + i);
            Directory.CreateDirectory(Path.Combine(step, "ACTI_DIAG_WORKSHOP/VDSMMI"));
            File.WriteAllText(Path.Combine(step, "ACTI_DIAG_WORKSHOP/VDSMMI/VersionInfo.xml"), "<VersionInfo release=\"012\" sp=\"00" + i + "\" />");
            Compile(Path.Combine(step, "Update.exe"), "System.IO.File.AppendAllText(\"" + log + "\", System.AppDomain.CurrentDomain.BaseDirectory + \"|\" + System.Environment.CurrentDirectory + \"\\n\");");
        }
        var files = Directory.GetFiles(src, "*", SearchOption.AllDirectories).Select(f => f.Substring(src.Length + 1));
        var gcab = Process.Start(new ProcessStartInfo("gcab", "-c -z \"" + Path.Combine(root, "VDSCenter/012_006.cab") + "\" " + string.Join(" ", files))
            { WorkingDirectory = src, UseShellExecute = false });
        gcab.WaitForExit();
        // Update is accepted; a message box (an invalid package, a failed step) is noted and closed.
        string message = null;
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is DetectUpdate) form.AcceptButton.PerformClick();
                else if (!(form is Updating)) { message = form.GetType().Name; form.Close(); }
            }
        };
        timer.Start();

        new UpdateSection(root).DoUpdate();
        timer.Stop();

        Assert.Null(message);

        Assert.Equal("<VersionInfo release=\"012\" sp=\"006\" />", File.ReadAllText(Path.Combine(root, "VDSMMI/VersionInfo.xml")));
        string extracted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalririxAnkor/GalberaVDS/012_006/");
        Assert.Equal(new[] { extracted + "|" + root }, File.ReadAllLines(log));
    }
}
