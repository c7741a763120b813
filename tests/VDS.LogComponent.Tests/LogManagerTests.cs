using System;
using System.IO;
using System.Threading;
using System.Xml;
using MWStub;
using VDS.LogComponent;
using VDS.LogComponent.ComplexLogProcesser;
using Xunit;

public class LogManagerTests
{
    private static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "vdslog-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "ECU.xml"), "<ECUMapping><ECUs><ECU FamilyName=\"BCM\" ECUName=\"BCM_A\" AddressName=\"A1\"/></ECUs>"
            + "<Addresses><Address Name=\"A1\" SourceID=\"7E0\" TargetID=\"7E8\"/></Addresses></ECUMapping>");
        return dir;
    }

    [Fact]
    public void ReadDTCLogIsWrittenWithRawData()
    {
        string dir = NewFolder();
        string logPath = Path.Combine(dir, "log.xml");

        ILogManager log = LogManagerFactory.CreateLogManager(Path.Combine(dir, "ECU.xml"));
        Header header = HeaderFactory.CreateHeader();
        header.VDSVersion = "1.0";
        header.Account = "tester";
        header.Date = new DateTime(2024, 1, 2, 3, 4, 5);
        log.CreateXMLLog(logPath, header);
        Assert.Equal(-1, log.AppendData("k", "v"));
        Assert.Equal(0, log.StartLog(FunctionType.ReadDTC, "读取故障码"));
        log.AppendData(new ECUInfo("BCM_A", "BCM"));
        log.AppendRawData("BCM", "BCM_A", new[] { "Q0000190209", "R5902FF" });
        log.StopLog(true);

        // The log file lists the block file that holds this session.
        XmlDocument total = new XmlDocument();
        total.Load(logPath);
        string block = total.SelectSingleNode("/VDSLog/LogBlock/@ExternalLogFilePath").Value;
        Assert.Equal(Path.Combine(dir, "log_Block_030405.log"), block);
        string xml = File.ReadAllText(block);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        Assert.Contains("读取故障码", xml);
        XmlNode request = doc.SelectSingleNode("//ItemS");
        XmlNode response = doc.SelectSingleNode("//ItemT");
        Assert.Equal("BCM_A", request.Attributes["ID"].Value);
        Assert.Equal("190209", request.Attributes["Command"].Value);
        Assert.Equal("BCM_A", response.Attributes["ID"].Value);
        Assert.Equal("5902FF", response.Attributes["Command"].Value);
    }

    [Fact]
    public void IOControlSliceFramesAreMergedIntoTheLog()
    {
        string dir = NewFolder();
        string slice = Path.Combine(dir, "BCM_IOC_Slice.log");
        string logPath = Path.Combine(dir, "ioc.xml");
        // The middleware's frames of one IO control request and its response.
        GalberaMW.StoreFrame(1, "Q00002F1001030F");
        GalberaMW.StoreFrame(1, "R6F1001030F");

        IComplexLogProcesser processer = ComplexLogManager.CreatComplexLogManager();
        processer.FileName = slice;
        processer.Familyname = "BCM";
        processer.ECUname = "BCM_A";
        processer.ParameterCount = 1;
        processer.ParameterNumber = 1;
        processer.RTD_Enable = true;
        ManualResetEvent read = new ManualResetEvent(false);
        processer.ReadDataFromUI = buffer => { buffer.SetData(new object()); read.Set(); };
        processer.StartOperation();
        Assert.True(read.WaitOne(5000));
        processer.StopOperation();
        Assert.Contains("<ItemS ID=\"BCM_A\" Command=\"2F1001030F\"/>", File.ReadAllText(slice));

        // As IOControlPage.StopLogForNewFile hands the slice file to the log.
        ILogManager log = LogManagerFactory.CreateLogManager(Path.Combine(dir, "ECU.xml"));
        Header header = HeaderFactory.CreateHeader();
        header.Date = new DateTime(2024, 1, 2, 10, 11, 12);
        log.CreateXMLLog(logPath, header);
        log.StartLog(FunctionType.IOControl, "强制输出");
        log.AppendRawData("FFFFFFFF", "FFFFFFFF", new[] { slice });
        log.StopLog(true);

        ManualResetEvent merged = new ManualResetEvent(false);
        LogPostprocessor.MergeXMLLog(dir, merged);
        Assert.True(merged.WaitOne(10000));
        string xml = File.ReadAllText(logPath);
        Assert.Contains("Command=\"6F1001030F\"", xml);
        Assert.DoesNotContain("ItemF", xml);
        Assert.False(File.Exists(slice));
    }

    [Fact]
    public void RawDataOfEveryQueuedUnitIsWritten()
    {
        string path = Path.Combine(NewFolder(), "raw.log");
        RawDataDecorator raw = new RawDataDecorator();
        GalberaMW.StoreFrame(0, "Q0000190209");
        GalberaMW.StoreFrame(0, "R5902FF");
        raw.GetRawData("BCM", "BCM_A");
        GalberaMW.StoreFrame(0, "Q000022F190");
        GalberaMW.StoreFrame(0, "R62F190");
        raw.GetRawData("BCM", "BCM_A");
        raw.WriteRawData(path);

        string text = File.ReadAllText(path);
        Assert.Contains("Command=\"5902FF\"", text);
        Assert.Contains("Command=\"62F190\"", text);
    }
}
