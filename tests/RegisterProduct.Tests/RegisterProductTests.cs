using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Xunit;

public class RegisterProductTests
{
    [Fact]
    public void RegistersTheProductIdInRegistryAndBothFiles()
    {
        string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../RegisterProduct/bin/Debug/RegisterProduct.exe"));
        string root = Path.Combine(Path.GetTempPath(), "reg-" + Guid.NewGuid().ToString("N"));
        string workshop = Path.Combine(root, "ws");
        Directory.CreateDirectory(Path.Combine(workshop, "VDSMMI"));
        Directory.CreateDirectory(Path.Combine(workshop, "Middleware"));
        // Mono keeps LocalMachine under MONO_REGISTRY_PATH: this test and the program share a fresh one.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
        try
        {
            using (var key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\VDS"))
            {
                key.SetValue("TEMPDIR", workshop);
            }
            var run = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            run.WaitForExit();
            Assert.Equal(0, run.ExitCode);
            using (var key = Registry.LocalMachine.OpenSubKey(@"Software\TalririxChina\VDS"))
            {
                string id = (string)key.GetValue("InstallProductID");
                Assert.Equal(id, File.ReadAllText(Path.Combine(workshop, "VDSMMI/regxpcom.cgt")).Trim());
                Assert.Equal(id, File.ReadAllText(Path.Combine(workshop, "Middleware/regxpcom.cgt")).Trim());
                DateTime.Parse(Encoding.ASCII.GetString(Convert.FromBase64String(id)).Split('|')[0]);
                Assert.Equal("Talririx.CHINA", key.GetValue("brand"));
            }
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
