using System;
using System.IO;
using System.Text;
using NewWebLog;
using Xunit;

public class NewWebLogTests
{
    [Fact]
    public void LogWriteAppendsQueuedAuthorizationLinesFirst()
    {
        LogProcessing.LogFilePath = Path.Combine(Path.GetTempPath(), "vds-weblog-test");
        LogProcessing.LogFileFullName = "log.txt";
        string file = Path.Combine(LogProcessing.LogFilePath, "log.txt");
        File.Delete(file);
        LogProcessing.LogForAuthorizationList.Add("auth");
        new LogProcessing().LogWrite("line");
        Assert.Equal(new[] { "auth", "line" }, File.ReadAllLines(file));
        Assert.Empty(LogProcessing.LogForAuthorizationList);
    }

    [Fact]
    public void ZipTextRoundTripsInBothForms()
    {
        string text = "{\"retCode\":\"200\",\"retObj\":\"车辆\"}";
        Assert.Equal(text, LogZipHelper.DeCompressWithoutEncoding(LogZipHelper.Compress(text)));
        // The service's form: the zipped bytes as Latin-1 text, sent as UTF-8 in Base64.
        byte[] zipped = LogZipHelper.CompressToByte(text);
        string served = Convert.ToBase64String(Encoding.UTF8.GetBytes(Encoding.GetEncoding("ISO-8859-1").GetString(zipped)));
        Assert.Equal(text, LogZipHelper.DeCompress(served));
        Assert.Throws<FormatException>(() => LogZipHelper.DeCompress("not base64!"));
    }

    [Fact]
    public void ZipFileZipsOneFileAndRefusesAMissingOne()
    {
        string source = Path.Combine(Path.GetTempPath(), "vds-zip-source.xml");
        string zip = Path.Combine(Path.GetTempPath(), "vds-zip-test.zip");
        File.WriteAllText(source, "<r/>");
        File.Delete(zip);
        Assert.True(LogZipHelper.ZipFile(source, zip));
        Assert.True(new FileInfo(zip).Length > 0);
        Assert.False(LogZipHelper.ZipFile(source + ".missing", zip));
    }
}
