using System;
using System.IO;
using System.Text;
using QualeTo.Net;
using QualeTo.Net.Utils;
using Xunit;

// The licence server is the stand-in under stubs/QualeTo.Net.API, which refuses every call.
// ActiConf keeps its record in ./data/MWAddr/awroot.xml under the current folder.
public class ActivationTests
{
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "qualeto-tests");

    static ActivationTests()
    {
        Directory.CreateDirectory(Path.Combine(Dir, "data", "MWAddr"));
        Environment.CurrentDirectory = Dir;
    }

    static void WriteRecord(double daysSinceActivation, string lastDate)
    {
        ActiConf.ActiObject.SetActiData("client", "secret", "BASE", "VDS-PID", "1234", "ACODE",
            DateTime.Now.AddDays(-daysSinceActivation).ToString(), lastDate);
    }

    [Fact]
    public void LicenceServerRefusesEveryActivationCall()
    {
        Assert.NotEqual(0, Activation.ACTICheckLocal("client", "secret", "VDS-PID", "1234").actiResult);
        Assert.NotEqual(0, Activation.ACTIAutoActivate("client", "secret", "VDS-PID", 0).actiResult);
        Assert.NotEqual(0, Activation.ACTIDeactiManual("client", "secret", "VDS-PID").actiResult);
        Assert.NotEqual(0, Activation.ACTIGetManualActiInfo("client", "secret", "VDS-PID", "BASE").actiResult);
        ACTIActivationProfilList profiles = Activation.ACTIGetOnlineProfil("client", "secret", "VDS-PID");
        Assert.NotEqual(0, profiles.actiResult);
        Assert.Null(profiles.arrayProfils);
    }

    [Fact]
    public void ActivationRecordIsKeptEncrypted()
    {
        WriteRecord(10, DateTime.Now.ToString());
        ActiInfo ai = ActiConf.ActiObject.AI;
        Assert.Equal("client", ai.strClientName);
        Assert.Equal("BASE", ai.strProfile);
        string xml = File.ReadAllText(Path.Combine(Dir, "data", "MWAddr", "awroot.xml"));
        Assert.DoesNotContain("secret", xml);
        Assert.Matches("<EncryptActi>[0-9A-F]+</EncryptActi>", xml);
    }

    [Fact]
    public void DaysLeftCountFromTheActivationDate()
    {
        Assert.Equal(14u, ActiConf.GetDaysCount("2week"));
        Assert.Equal(45u, ActiConf.GetDaysCount("45DAY"));
        Assert.Equal(90u, ActiConf.GetDaysCount("3MONTH"));
        Assert.Equal(365u, ActiConf.GetDaysCount("1YEAR"));
        Assert.Equal(0xFFFFFFFFu, ActiConf.GetDaysCount("UNLIMITED"));
        Assert.Equal(0u, ActiConf.GetDaysCount("FOREVER"));

        WriteRecord(10.5, DateTime.Now.ToString());
        Assert.Equal(20m, ActiConf.ActiObject.DaysLeft("30DAY"));
        Assert.Equal(-10m, ActiConf.ActiObject.DaysLeft("0DAY"));
        ActiConf.ActiObject.SetActiData("", "", "", "", "", "", DateTime.MinValue.ToString(), DateTime.MinValue.ToString());
        Assert.Equal(0m, ActiConf.ActiObject.DaysLeft("30DAY"));
    }

    [Fact]
    public void LicenceIsNotGrantedWhenTheServerRefuses()
    {
        string lastDate = DateTime.Now.AddDays(-1).ToString();
        WriteRecord(1, lastDate);
        var info = new StringBuilder();
        Assert.False(LicenseHelper.CheckLicense(info));
        Assert.False(LicenseHelper.CheckLicense());
        Assert.False(LicenseHelper.CheckLicenseForActivate(new StringBuilder()));
        Assert.False(LicenseHelper.CheckLicenseForActivate2(new StringBuilder()));
        Assert.False(LicenseHelper.CheckLicenseForDeactivate(new StringBuilder()));
        Assert.Equal(lastDate, ActiConf.ActiObject.AI.strLastDate);
    }

    [Fact]
    public void ClearedRecordIsEmpty()
    {
        WriteRecord(1, DateTime.Now.ToString());
        ActiConf.ActiObject.ASC = "asc";
        ActiConf.ActiObject.ClearActivationInfo();
        Assert.Equal("", ActiConf.ActiObject.AI.strClientName);
        Assert.Equal("", ActiConf.ActiObject.ASC);
    }
}
