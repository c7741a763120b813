using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LanguangeSettingTests
{
    [Fact]
    public void ZhWritesLanguageIniAndSystemIni()
    {
        string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../LanguangeSetting/bin/Debug/LanguangeSetting.exe"));
        string root = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "bin"));
        Directory.CreateDirectory(Path.Combine(root, "Common"));
        Directory.CreateDirectory(Path.Combine(root, "VDSMMI"));
        File.WriteAllText(Path.Combine(root, "VDSMMI/system.ini"), "[Common]\r\nLanguage=english\r\nFont=Arial\r\n");
        try
        {
            var run = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" ZH") { WorkingDirectory = Path.Combine(root, "bin"), UseShellExecute = false });
            run.WaitForExit();
            Assert.Equal(0, run.ExitCode);
            Assert.Equal("[LANGUAGE]\r\nCurrent=ZH\r\n", File.ReadAllText(Path.Combine(root, "Common/Language.ini")));
            Assert.Equal("[Common]\r\nLanguage=chinese\r\nFont=Arial\r\n", File.ReadAllText(Path.Combine(root, "VDSMMI/system.ini")));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
