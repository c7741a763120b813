using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SYMELOR.Application.Definition;
using SYMELOR.Application.Interface;
using SYMELOR.Support.Error;
using SYMELOR.Support.Tools;
using Xunit;

public class A5Jobs
{
    internal static string DataPath(string name)
    {
        return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", name);
    }

    internal static A5Item OpenA5(out A6Item a6)
    {
        ErrorContain err = new Utility().OpenHandlewithoutEncode(DataPath("T.A5.xml"), DataPath("T.A6.xml"), out A5Item a5, out a6, out string a5err, out string a6err);
        Assert.False(err.ErrorOccurred, a5err + a6err);
        return a5;
    }

    [Fact]
    public void OpenHandlewithoutEncodeBuildsA5AndA6()
    {
        A5Item a5 = OpenA5(out A6Item a6);
        Assert.Equal("BCM", a5.BaseInfo.ECUName);
        Assert.Equal(5, a5.paras.ParameterDictionary.Count);
        Assert.Equal(2, a5.dtcs.DTCDictionary.Count);
        Assert.Equal("Vehicle speed", Utility.GetUIWord(a6, "RS-Speed", "EN"));
    }

    [Fact]
    public void OpenHandleReadsFileEncryptedBy001Encrypt()
    {
        // SYMELOR.Support's Encrypt writes the cipher file with the configured key; OpenHandle deciphers it.
        foreach (string name in new[] { "T.A5.xml", "T.A6.xml" })
            Assert.Equal(1, Encrypt.EncryptFile(DataPath(name), DataPath(name + ".enc")));
        ErrorContain err = new Utility().OpenHandle(DataPath("T.A5.xml.enc"), DataPath("T.A6.xml.enc"), out A5Item a5, out A6Item a6, out _, out _);
        Assert.False(err.ErrorOccurred);
        Assert.Equal("UDS", a5.BaseInfo.DiagProtocol);
        Assert.Equal("车速", Utility.GetUIWord(a6, "RS-Speed", "CN"));
    }

    [Fact]
    public void OpenHandleFaults()
    {
        var u = new Utility();
        Assert.Equal(ErrorNumberType.MsgNullOrEmpty, u.OpenHandlewithoutEncode("", DataPath("T.A6.xml"), out _, out _, out _, out _).ReturnCode);
        Assert.Equal(ErrorNumberType.ResolveDataError, u.OpenHandlewithoutEncode(DataPath("missing.xml"), DataPath("T.A6.xml"), out A5Item a5, out _, out _, out _).ReturnCode);
        Assert.Null(a5);
    }

    [Fact]
    public void OpenHandleFailsOnFileMissingMandatorySection()
    {
        // A5 without its DTCs section: the builder's check fails and OpenHandle reports it.
        File.WriteAllText(DataPath("NoDtc.A5.xml"), File.ReadAllText(DataPath("T.A5.xml")).Replace("<DTCs>", "<DTCx>").Replace("</DTCs>", "</DTCx>"));
        foreach (string name in new[] { "NoDtc.A5.xml", "T.A6.xml" })
            Assert.Equal(1, Encrypt.EncryptFile(DataPath(name), DataPath(name + ".enc")));
        ErrorContain err = new Utility().OpenHandle(DataPath("NoDtc.A5.xml.enc"), DataPath("T.A6.xml.enc"), out A5Item a5, out _, out string a5err, out _);
        Assert.Equal(ErrorNumberType.ResolveDataError, err.ReturnCode);
        Assert.Null(a5);
        Assert.Equal(":DTCs错误", a5err);
    }

    [Fact]
    public void OpenHandleA2BuildsEachEcuFamilyOnce()
    {
        ErrorContain err = new Utility().OpenHandlewithoutEncode(DataPath("T.A2.xml"), out A2Item a2);
        Assert.False(err.ErrorOccurred);
        Assert.Equal(new[] { "BCM", "EMS" }, a2.ecus._ECUFamilyobj.Select(f => f.Name).ToArray());
        Assert.Equal("2701", a2.vehInfo.FireWallobj.reqSeed);
        Assert.Equal("3101", a2.vehInfo.FireWallobj.FirstMsg.reqData);
        Assert.Equal("7102", a2.vehInfo.FireWallobj.SecondMsg.answerData);
    }

    [Fact]
    public void DiagSessionPair()
    {
        A5Item a5 = OpenA5(out _);
        var s = new Service();
        Assert.False(s.Msg_Tx_DiagSession(a5, "03", out string tx).ErrorOccurred);
        Assert.Equal("1003", tx);
        Assert.False(s.Msg_Rx_DiagSession(a5, "5003").ErrorOccurred);
        Assert.Equal(ErrorNumberType.NoDSResponse, s.Msg_Rx_DiagSession(a5, "7F1022").ReturnCode);
    }

    [Fact]
    public void SecurityAccessPairs()
    {
        A5Item a5 = OpenA5(out _);
        var sa = new SecurityAccess();
        Assert.False(sa.Msg_Tx_SAReqSeed(a5, "03", out string tx).ErrorOccurred);
        Assert.Equal("2703", tx);
        Assert.False(sa.Msg_Rx_SAReqSeed(a5, "670311223344", out string seed, out string alg).ErrorOccurred);
        Assert.Equal("11223344", seed);
        Assert.Equal("9", alg);
        Assert.False(sa.Msg_Tx_SASendKey(a5, "03", "AABBCCDD", out tx).ErrorOccurred);
        Assert.Equal("2704AABBCCDD", tx);
        Assert.False(sa.Msg_Rx_SASendKey(a5, "6704").ErrorOccurred);
    }

    [Fact]
    public void SecurityAccessFaults()
    {
        A5Item a5 = OpenA5(out _);
        var sa = new SecurityAccess();
        Assert.Equal(ErrorNumberType.SA_LEVEL_ERROR, sa.Msg_Tx_SAReqSeed(a5, "05", out _).ReturnCode);
        Assert.Equal(ErrorNumberType.RESPONSE_NAK, sa.Msg_Rx_SAReqSeed(a5, "7F2735", out _, out _).ReturnCode);
        Assert.Equal(ErrorNumberType.RESPONSE_NAK, sa.Msg_Rx_SASendKey(a5, "7F2735").ReturnCode);
    }

    [Fact]
    public void ReadAndClearDtc()
    {
        A5Item a5 = OpenA5(out _);
        var fd = new FaultDetection();
        Assert.False(fd.Msg_Tx_ReadDTC(a5, "Current", out Collection<string> tx).ErrorOccurred);
        Assert.Equal(new[] { "19022F", "19024F", "19026F" }, tx.ToArray());
        Assert.False(fd.Msg_Rx_ReadDTC(a5, "59022F" + "C1238789" + "01234508", out Collection<FaultDetection.DTC> dtcs).ErrorOccurred);
        Assert.Equal(2, dtcs.Count);
        Assert.Equal("U0123 87", dtcs[0].DTCCode);
        Assert.Equal("RS-LostCommECM", dtcs[0].DTCName_Kw);
        Assert.Equal("RS-Current", dtcs[0].DTCST_Kw);
        Assert.True(dtcs[0].MILReq);
        Assert.Equal("P0123 45", dtcs[1].DTCCode);
        Assert.Equal("RS-Intermittent", dtcs[1].DTCST_Kw);
        Assert.True(dtcs[1].Disabled);
        Assert.False(fd.Msg_Tx_ClearDTC(a5, out string clr).ErrorOccurred);
        Assert.Equal("14FFFFFF", clr);
        Assert.False(fd.Msg_Rx_ClearDTC(a5, "54").ErrorOccurred);
    }

    [Fact]
    public void ReadDtcFaults()
    {
        A5Item a5 = OpenA5(out _);
        var fd = new FaultDetection();
        Assert.Equal(ErrorNumberType.ModuleInput_FormatError, fd.Msg_Rx_ReadDTC(a5, "59022FC12387", out _).ReturnCode);
        Assert.Equal(ErrorNumberType.ModuleInput_FormatError, fd.Msg_Rx_ClearDTC(a5, "7F1422").ReturnCode);
        Assert.False(fd.Msg_Rx_ReadDTC(a5, "59022FAAAAAA08", out Collection<FaultDetection.DTC> unknown).ErrorOccurred);
        Assert.Equal("RS-No_DTC_Definition", unknown.Single().DTCName_Kw);
    }

    [Fact]
    public void ReadDataPackagesDidsAndDecodesValues()
    {
        A5Item a5 = OpenA5(out _);
        var d = new Data();
        var ids = new Collection<string> { "P_VIN", "P_SPEED", "P_TEMP" };
        Assert.False(d.Msg_Tx_ReadData(a5, ids, out Collection<string> tx, out string level).ErrorOccurred);
        Assert.Equal(new[] { "22F1900101", "220102" }, tx.ToArray());
        Assert.Equal("01", level);
        var rx = new Collection<string> { "62F190414243" + "01010064", "6201024B" };
        Assert.False(d.Msg_Rx_ReadData(a5, rx, ids, out Collection<ParameterValue> values).ErrorOccurred);
        Assert.Equal("ABC", values.Single(v => v.ParameterID == "P_VIN").Value);
        Assert.Equal("50.0", values.Single(v => v.ParameterID == "P_SPEED").Value);
        Assert.Equal("35", values.Single(v => v.ParameterID == "P_TEMP").Value);
    }

    [Fact]
    public void ReadDataShortReplyGivesNoValue()
    {
        A5Item a5 = OpenA5(out _);
        var ids = new Collection<string> { "P_SPEED" };
        Assert.False(new Data().Msg_Rx_ReadData(a5, new Collection<string> { "62010100" }, ids, out Collection<ParameterValue> values).ErrorOccurred);
        Assert.Null(values.Single().Value);
        Assert.Equal(ErrorNumberType.DiagParameterDefinitionError, new Data().Msg_Tx_ReadData(a5, new Collection<string> { "NOPE" }, out _, out _).ReturnCode);
    }

    [Fact]
    public void LiveDataDecodesEachParameterOfTheReply()
    {
        var d = new Data();
        d.GetParameterDef(OpenA5(out _), new Collection<string> { "P_SPEED", "P_RPM" }, out Collection<ParameterItem> items);
        Assert.False(d.Msg_Rx_LiveData(items, new Collection<string> { "6201010064" }).ErrorOccurred);
        Assert.Equal("50.0", items[0].value);
        Assert.Equal("25600", items[1].value);
    }

    [Fact]
    public void SnapShotPair()
    {
        A5Item a5 = OpenA5(out _);
        var ss = new SnapShotFunc();
        Assert.False(ss.Msg_Tx_SnapShot(a5, "c12387", "01", out string tx).ErrorOccurred);
        Assert.Equal("1904C1238701", tx);
        string rx = "5904" + "C12387" + "09" + "01" + "01" + "0101" + "00C8";
        Assert.False(ss.Msg_Rx_SnapShot(a5, rx, new Collection<string> { "P_SPEED" }, out Collection<ParameterValue> values).ErrorOccurred);
        Assert.Equal("100.0", values.Single().Value);
        Assert.Equal(ErrorNumberType.WrongInput, ss.Msg_Rx_SnapShot(a5, "7F1931", new Collection<string> { "P_SPEED" }, out _).ReturnCode);
    }

    [Fact]
    public void LiveDataAndEcuIdLists()
    {
        A5Item a5 = OpenA5(out _);
        Assert.False(LiveDataFunc.UI_LiveDataList(a5, out Collection<ParameterValue> all, out Collection<ParameterGroup> groups).ErrorOccurred);
        Assert.Equal(new[] { "P_SPEED", "P_TEMP" }, all.Select(p => p.ParameterID).ToArray());
        Assert.Single(groups);
        Assert.False(new ECUID().UI_ECUIDList(a5, out Collection<ParameterValue> basic, out Collection<ParameterValue> detail).ErrorOccurred);
        Assert.Equal("P_VIN", basic.Single().ParameterID);
        Assert.Equal("P_TEMP", detail.Single().ParameterID);
    }

    [Fact]
    public void IOControlPair()
    {
        A5Item a5 = OpenA5(out _);
        var io = new IOControlFunc();
        Assert.False(io.Msg_Tx_IOControl(a5, "P_LAMP", "03", null, "RS-On", out string level, out Collection<string> tx).ErrorOccurred);
        Assert.Equal("03", level);
        Assert.Equal("2F02000301", tx.Single());
        Assert.False(io.Msg_Rx_IOControl(a5, "6F020003").ErrorOccurred);
        Assert.Equal(ErrorNumberType.NuLL2FSL, io.Msg_Tx_IOControl(a5, "P_SPEED", "03", "10", null, out _, out _).ReturnCode);
    }

    [Fact]
    public void IOControlReturnsControlToEcuWithoutValue()
    {
        A5Item a5 = OpenA5(out _);
        var io = new IOControlFunc();
        Assert.False(io.Msg_Tx_IOControl(a5, "P_LAMP", "00", null, null, out _, out Collection<string> tx).ErrorOccurred);
        Assert.Equal("2F020000", tx.Single());
    }
}
