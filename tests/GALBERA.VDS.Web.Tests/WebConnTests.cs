using System.IO;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Entity;
using Xunit;

[Collection("vds")]
public class WebConnTests
{
    [Fact]
    public void GetResponseUnzipsTheServiceReply()
    {
        Assert.Equal("1", WebConn.GetResponse("OpenVehicle", new { Vehicle = "EP21" }));
    }

    [Fact]
    public void GetResponseGivesEmptyWhenTheServiceHasNoAnswer()
    {
        Assert.Equal("", WebConn.GetResponse("OpenVehicle", new { Vehicle = "NOSUCH" }));
    }

    [Fact]
    public void SessionCheckFailsAsTheLoginServiceIssuesNoSession()
    {
        Assert.Equal("服务器连接出现异常，请检查网络", WebConn.GetResponse("getGALBERAPing"));
    }

    [Fact]
    public void GetResponse3ReadsTheReplyZippedWithoutEncoding()
    {
        Assert.StartsWith("{\"retCode\":\"0\"", WebConn.GetResponse3("getFullFeature", new { VIN = "X" }));
    }

    [Fact]
    public void HttpDownloadFileFetchesTheFileAndEmptyWhenMissing()
    {
        string dir = Path.Combine(VdsEnvironment.Root, "dl") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        string path = WebConn.HttpDownloadFile("diag/BCM/HW01", dir, "BCM_HW01.a5");
        Assert.Equal("A5 sample file of BCM HW01\n", File.ReadAllText(path));
        Assert.Equal("", WebConn.HttpDownloadFile("diag/BCM/HW01", dir, "missing.a5"));
    }

    [Fact]
    public void PostRestfulApiGivesNullWithoutClientCertificate()
    {
        Assert.Null(WebConn.PostRestfulApi("log", new DbInfoEntity()));
    }

    [Fact]
    public void OfflineModeAnswersFromTheDownloadedFile()
    {
        string file = Path.Combine(VdsEnvironment.Root, "Data", "OfflineInfo", "TEST.galbera");
        File.Delete(file);
        Download download = new Download();
        Assert.True(download.InitOffLineFile(file));
        Assert.False(download.InitOffLineFile(file));
        var para = new { Vehicle = "EP21" };
        Assert.True(download.LoadDBInfo(new DbInfoEntity { Vin = "V1", RequestName = "OpenVehicle", RequestPara = para }));
        Assert.False(download.LoadDBInfo(new DbInfoEntity { Vin = "V1", RequestName = "OpenVehicle", RequestPara = new { Vehicle = "NOSUCH" } }));
        download.LoadOffLineFile(file);
        try
        {
            Assert.Equal("1", Download.GetOfflineStatus());
            Assert.Equal("1", WebConn.GetResponse("OpenVehicle", para));
            Assert.Equal("", WebConn.GetResponse("GetVehicleType", para));
        }
        finally
        {
            VDS3.Common.XMLHelper.CreateOrUpdateXmlNodeByXPath(VdsEnvironment.OfflineXml, "root/configinfo", "isoffline", "0");
        }
    }
}
