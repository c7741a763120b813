using System;
using System.IO;
using System.Text;
using VDS.Dico;
using Xunit;

public class VdsStringTests
{
    [Fact]
    public void ReadsTextOfTheLanguageSetInLanguageIni()
    {
        // The files go where SM32Wrapper and VdsString build their paths from the base directory.
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string ini = Path.GetFullPath(baseDir + "../Common/Language.ini");
        string tuu = Path.GetFullPath(Path.Combine(baseDir, "../Common/translation/VDSUIZH.tuu"));
        Directory.CreateDirectory(Path.GetDirectoryName(ini));
        Directory.CreateDirectory(Path.GetDirectoryName(tuu));
        File.WriteAllText(ini, "[LANGUAGE]\r\nCurrent=ZH\r\n");
        File.WriteAllText(tuu, "7;开始\r\n24;下一步;继续\r\n", Encoding.UTF8);
        try
        {
            Assert.Equal("ZH", VdsString.GetLanguage());
            Assert.Equal("开始", VdsString.GetVdsString(7u));
            Assert.Equal("下一步;继续", VdsString.GetVdsString(24u));
            // An id given as text gets its text from the file too.
            Assert.Equal("开始", VdsString.GetVdsString("7"));
        }
        finally
        {
            Directory.Delete(Path.GetDirectoryName(ini), true);
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(tuu)), true);
        }
    }

    [Fact]
    public void LabelsAreTranslatedWhenStartedFromAnotherFolder()
    {
        string folder = Environment.CurrentDirectory;
        Environment.CurrentDirectory = Path.GetTempPath();
        try
        {
            // The stand-in dictionary gives an empty text for every key; a plain label stays.
            Assert.Equal(new[] { "", "Speed" }, SM32Wrapper.GetLabelValues(new[] { "@P1-THESAU", "Speed" }));
        }
        finally
        {
            Environment.CurrentDirectory = folder;
        }
    }
}
