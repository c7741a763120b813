using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using NewWebLog;
using Xunit;

public class NewWebLogTests
{
    [Fact]
    public void LogWriteAppendsQueuedAuthorizationLinesThenTheLine()
    {
        string dir = Path.Combine(Path.GetTempPath(), "weblog-" + Guid.NewGuid().ToString("N"));
        LogProcessing.LogFilePath = dir;
        LogProcessing.LogFileFullName = "web.log";
        LogProcessing.LogForAuthorizationList.Add("{\"auth\":1}");
        new LogProcessing().LogWrite("{\"req\":1}");
        new LogProcessing().LogWrite("{\"req\":2}");
        Assert.Equal(new[] { "{\"auth\":1}", "{\"req\":1}", "{\"req\":2}" }, File.ReadAllLines(Path.Combine(dir, "web.log")));
        Assert.Empty(LogProcessing.LogForAuthorizationList);
    }

    [Fact]
    public void WriteScanLogZipsTheReportIntoTheProgramsUploadFolder()
    {
        string zip = LogScanReport.WriteScanLog("BCM", "<Report><Ecu name=\"BCM\">P0123</Ecu></Report>");
        Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ScanReportLog", "ToBeLog"), Path.GetDirectoryName(zip));
        using (ZipFile file = new ZipFile(zip))
        {
            ZipEntry entry = Assert.Single(file.Cast<ZipEntry>());
            Assert.Matches(@"^BCM_\d{14}\.xml$", entry.Name);
            Assert.Contains("<Ecu name=\"BCM\">P0123</Ecu>", new StreamReader(file.GetInputStream(entry)).ReadToEnd());
        }
        Assert.Empty(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ScanReportLog", "RawLog")));
        Assert.Equal("", LogScanReport.WriteScanLog("BCM", "<Report>"));
    }

    [Fact]
    public void ZipFileZipsTheLogUnderItsFileName()
    {
        string dir = Path.Combine(Path.GetTempPath(), "weblogzip-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string log = Path.Combine(dir, "r.log");
        File.WriteAllText(log, "日志内容");
        Assert.True(LogZipHelper.ZipFile(log, Path.Combine(dir, "r.zip")));
        using (ZipFile zip = new ZipFile(Path.Combine(dir, "r.zip")))
        {
            ZipEntry entry = zip.GetEntry("r.log");
            Assert.Equal("日志内容", new StreamReader(zip.GetInputStream(entry)).ReadToEnd());
        }
        Assert.False(LogZipHelper.ZipFile(Path.Combine(dir, "missing.log"), Path.Combine(dir, "m.zip")));
    }

    [Fact]
    public void CompressedTextRoundTrips()
    {
        foreach (LogZipHelper.CompressionType type in new[] { LogZipHelper.CompressionType.GZip, LogZipHelper.CompressionType.BZip2 })
        {
            LogZipHelper.CompressionProvider = type;
            Assert.Equal("诊断日志 log", LogZipHelper.DeCompressWithoutEncoding(LogZipHelper.Compress("诊断日志 log")));
            // The service's form: the zipped bytes as Latin-1 text, sent as UTF-8 in Base64.
            byte[] zipped = LogZipHelper.CompressToByte("诊断日志 log");
            string served = Convert.ToBase64String(Encoding.UTF8.GetBytes(Encoding.GetEncoding("ISO-8859-1").GetString(zipped)));
            Assert.Equal("诊断日志 log", LogZipHelper.DeCompress(served));
        }
        Assert.Throws<FormatException>(() => LogZipHelper.DeCompress("not base64!"));
    }
}
