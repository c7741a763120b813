using System.Collections.Generic;
using System.IO;
using WebConnection;
using WELDEMEX;
using Xunit;

[Collection("vds")]
public class DiagJobObjectTests
{
    [Fact]
    public void ReadDtcRequestAndReplyFromTheVehicleDatabase()
    {
        DiagJobObject diag = DiagJobObject.getInstance();
        List<RequestWithFunctionType> requests = diag.getGALBERAReadDTCRequest("EP21", "BCM");
        Assert.Equal("1902FF", Assert.Single(requests).Request);
        List<Job_DTC> dtcs;
        Assert.Equal(Jobs.ResponseStatus.Positive, Assert.Single(diag.checkGALBERAReadDTCResponse("EP21", "BCM", "1902FF", "5902FF01230008C1234520", out dtcs)));
        Assert.Equal(new[] { "P0123", "U0123" }, dtcs.ConvertAll(d => d.DTC_Code));
        Assert.Equal("08", dtcs[0].DTC_StatusRawData);
        Assert.Equal("45", dtcs[1].DTC_FTB);
    }

    [Fact]
    public void NegativeUnknownAndUnrequestedRepliesAreTold()
    {
        DiagJobObject diag = DiagJobObject.getInstance();
        diag.getGALBERAReadDTCRequest("EP21", "BCM");
        List<Job_DTC> dtcs;
        Assert.Equal(Jobs.ResponseStatus.Negative, Assert.Single(diag.checkGALBERAReadDTCResponse("EP21", "BCM", "1902FF", "7F1931", out dtcs)));
        Assert.Null(dtcs);
        Assert.Equal(Jobs.ResponseStatus.UNKONOW, Assert.Single(diag.checkGALBERAReadDTCResponse("EP21", "BCM", "1902FF", "6202", out dtcs)));
        Assert.Null(diag.checkGALBERAReadDTCResponse("EP21", "BCM", "190AFF", "5902FF", out dtcs));
    }

    [Fact]
    public void BeginTransactionUsesTheSessionControlService()
    {
        DiagJobObject diag = DiagJobObject.getInstance();
        Assert.Equal("1003", Assert.Single(diag.getSAICECUBeginTransactionRequest("EP21", "BCM")).Request);
        Assert.Equal(Jobs.ResponseStatus.Positive, Assert.Single(diag.checkSAICECUBeginTransactionResponse("EP21", "BCM", "1003", "5003")));
        Assert.Null(diag.getGALBERAClearDTCRequest("EP21", "BCM"));
    }

    [Fact]
    public void DtcGroupComesFromTheStates()
    {
        Assert.Equal("G1", Jobs.getInstance().getDTCGroupFromDTC("EP21", "BCM", "P0123", null).DTCCodeGroup);
        Assert.Null(Jobs.getInstance().getDTCGroupFromDTC("EP21", "BCM", "P9999", null));
    }

    [Fact]
    public void ParameterDisplaysFromTheVehicleDatabase()
    {
        ParameterDisplay display = Assert.Single(Displays.GetECUParameterDisplays("EP21", "BCM"));
        Assert.Equal("BatteryVoltage", display.ParaName);
        Assert.Equal("2", display.ParaFormat);
    }
}

[Collection("vds")]
public class ECUJobWebTests
{
    [Fact]
    public void JobFunctionsFromTheServiceCarryTheirRecordLayout()
    {
        ECUFunction function = Assert.Single(ECUJobWeb.getECUJobFunctions("EP21", "BCM", "READ_DTC"));
        Assert.Equal("RDDTCS_2F", function.ServiceUnitName);
        Assert.Equal("DTC", function.m_ResponseOKRawData.subRawData[0].Name);
        Assert.Equal(new[] { "INIT_DIAG", "READ_DTC" }, ECUJobWeb.ECUJobMap("EP21", "BCM").ConvertAll(j => j.Name));
    }

    [Fact]
    public void LoginAndHeartbeatFailWithoutALoginSession()
    {
        Assert.False(ECUJobWeb.getGALBERALogin());
        Assert.False(ECUJobWeb.getSAICPINGREQ());
    }

    [Fact]
    public void DiagFilesAreListedAndFetchedByPath()
    {
        List<WebConnection.Entity.EcuJobWeb_FileUrl_Entity> files = ECUJobWeb.getGALBERAFileURL("LSJA24U99MS000001", "BCM", "BCM", "HW01", "CAN", "VCI");
        Assert.Equal(new[] { "BCM_HW01.a5", "BCM_HW01.a6" }, files.ConvertAll(f => f.name));
        List<string> paths = Jobs.getPath("HW01", "BCM", "BCM", "LSJA24U99MS000001");
        Assert.Equal("A6 sample file of BCM HW01\n", File.ReadAllText(paths[1]));
        Assert.Empty(Jobs.getPath("HW99", "BCM", "BCM", "LSJA24U99MS000001"));
    }

    [Fact]
    public void DisplaysFromTheServiceAndNullForAnEmptyReply()
    {
        Assert.Equal("P0123", Assert.Single(DisplaysWeb.GetECUDTCDisplays("EP21", "BCM")).DTCName);
        Assert.Equal("2", Assert.Single(DisplaysWeb.GetECUParameterDisplays("EP21", "BCM")).ParaFormat);
        Assert.Null(DisplaysWeb.GetECUParameterDisplays("EP21", "NOECU"));
    }

    [Fact]
    public void FeatureInfoByVinAndLanguage()
    {
        Assert.Contains("AB01", Jobs.getGALBERAFeatureInfo("LSJA24U99MS000001", "EN")[0].ToString());
        Assert.Null(Jobs.getSAICA5A6("EP21", "LSJA24U99MS000001", "s", "en")[0]);
    }
}
