using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYMELOR.Application.Definition;
using SYMELOR.Application.Interface;
using VDS.A5_A5Utils;
using WELDEMEX;
using Xunit;

public class A5UtilsJobs
{
    static A5Item Open(out A6Item a6)
    {
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        new Utility().OpenHandlewithoutEncode(Path.Combine(dir, "T.A5.xml"), Path.Combine(dir, "T.A6.xml"), out A5Item a5, out a6, out _, out _);
        return a5;
    }

    [Fact]
    public void SetSKVConfGivesSeedAndKeyRequests()
    {
        GALBERAResult r = A5_A5Utils.GALBERASetSKVConf(Open(out _), "03", out string seed, out string key, out int algo);
        Assert.Equal(0, r.galberaResult);
        Assert.Equal("2703", seed);
        Assert.Equal("2704", key);
        Assert.Equal(9, algo);
        Assert.Equal(401, A5_A5Utils.GALBERASetSKVConf(Open(out _), "0G", out _, out _, out _).galberaResult);
    }

    [Fact]
    public void DtcRequestAndResponseThroughOpenA5()
    {
        A5Item a5 = Open(out A6Item a6);
        A5_A5Utils.ListPreA5Info = new List<A5_A5Utils.A5FileInfo> { new A5_A5Utils.A5FileInfo { Vehicle = "DB1", EcuName = "BCM", A5Detail = a5, A6Detail = a6 } };
        A6Api.language = "EN";
        Assert.True(A5_A5Utils.GetDTCRequest("DB1", "BCM", out List<string> req));
        Assert.Equal(new[] { "19022F", "19024F", "19026F" }, req.ToArray());
        Assert.True(A5_A5Utils.CheckDTCResponse("DB1", "BCM", "59022FC1238789", out List<Job_DTC> dtcs));
        Assert.Equal("U0123", dtcs[0].DTC_Code);
        Assert.Equal("87", dtcs[0].DTC_FTB);
        Assert.Equal("RS-LostCommECM", dtcs[0].DTC_NameLabel);
        Assert.Equal("Vehicle speed", A6Api.Req_Translation(a6, "RS-Speed"));
    }

    [Fact]
    public void ReadParameterRequestAndResponse()
    {
        A5Item a5 = Open(out A6Item a6);
        A5_A5Utils.ListPreA5Info = new List<A5_A5Utils.A5FileInfo> { new A5_A5Utils.A5FileInfo { Vehicle = "DB1", EcuName = "BCM", A5Detail = a5, A6Detail = a6 } };
        A6Api.language = "EN";
        var ids = new List<string> { "P_SPEED" };
        var req = new List<string>();
        Assert.True(A5_A5Utils.GetA5ParaIDRequest("DB1", "BCM", ids, ref req));
        Assert.Equal("220101", req.Single());
        Assert.True(A5_A5Utils.checkGALBERAReadParameterResponse("DB1", "BCM", ids, "6201010064", out List<RealTimeParameter> values));
        Assert.Equal("50.0", values.Single().RealTimeParameter_Value);
        Assert.Equal("Vehicle speed", values.Single().NameLabel);
    }

    [Fact]
    public void OpenA5OpensTheFilesOfTheEcusHardwareAndA6DictionaryTranslates()
    {
        // The family's files by hardware number, as AXUtils's UrlMsg publishes them.
        string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        var files = new System.Collections.Concurrent.ConcurrentDictionary<string, System.Collections.Concurrent.ConcurrentDictionary<string, string>>();
        files["HW1"] = new System.Collections.Concurrent.ConcurrentDictionary<string, string> { ["A5File"] = Path.Combine(data, "T.A5.xml"), ["A6File"] = Path.Combine(data, "T.A6.xml") };
        files["HW0"] = new System.Collections.Concurrent.ConcurrentDictionary<string, string> { ["A5File"] = Path.Combine(data, "none.xml"), ["A6File"] = "" };
        A5_A5Utils.a5a6FileNames["FAM_ABC"] = files;
        A5_A5Utils.ListPreA5Info = new List<A5_A5Utils.A5FileInfo>();
        A5_A5Utils.GetFamilyNameByEcuName = ecu => "FAM_ABC";
        A5_A5Utils.GetHardwareByEcuName = ecu => ecu == "ABC" ? "HW1" : "HW0";
        try
        {
            Assert.True(A5_A5Utils.OpenA5("DB1", "ABC", out A5Item a5, out A6Item a6));
            Assert.Equal("BCM", a5.BaseInfo.ECUName);
            Assert.Same(a5, A5_A5Utils.ListPreA5Info.Single().A5Detail);
            Assert.Equal("Vehicle speed", A5Utils.A6Utils.A6Dictionary.GetA6String("DB1", "ABC", "RS-Speed"));
            Assert.Equal("RS-Nope:Not Define", A5Utils.A6Utils.A6Dictionary.GetA6String("DB1", "ABC", "RS-Nope"));
            // another ECU of the family: its hardware's file is missing
            Assert.False(A5_A5Utils.OpenA5("DB1", "ABD", out a5, out _));
            Assert.Null(a5);
        }
        finally
        {
            A5_A5Utils.GetFamilyNameByEcuName = null;
            A5_A5Utils.GetHardwareByEcuName = null;
        }
    }

    [Fact]
    public void SnapshotRequestAndResponseNeedTheEcusHardware()
    {
        A5Item a5 = Open(out A6Item a6);
        A5_A5Utils.ListPreA5Info = new List<A5_A5Utils.A5FileInfo> { new A5_A5Utils.A5FileInfo { Vehicle = "DB1", EcuName = "BCM", A5Detail = a5, A6Detail = a6 } };
        A6Api.language = "EN";
        Assert.True(A5_A5Utils.GetSnapShootRequest("DB1", "BCM", "C12387", new List<string> { "00" }, out List<string> req));
        Assert.Equal("1904C1238700", req.Single());
        // record 00 holds the regular group (P_SPEED)
        string rx = "5904" + "C12387" + "09" + "00" + "01" + "0101" + "00C8";
        var snapshot = new Snapshot();
        A5_A5Utils.GetHardwareByEcuName = ecu => "HW1";
        try
        {
            Assert.True(A5_A5Utils.CheckSnapshootResponse("DB1", "BCM", rx, ref snapshot));
        }
        finally
        {
            A5_A5Utils.GetHardwareByEcuName = null;
        }
        Assert.Equal("100.0", snapshot.RealTimeParameters.Single().RealTimeParameter_Value);
        Assert.Equal("Vehicle speed", snapshot.RealTimeParameters.Single().NameLabel);
        Assert.False(A5_A5Utils.CheckSnapshootResponse("DB1", "BCM", rx, ref snapshot));
    }

    [Fact]
    public void OpenA5WithoutFamilyLookupFails()
    {
        A5_A5Utils.ListPreA5Info = new List<A5_A5Utils.A5FileInfo>();
        Assert.False(A5_A5Utils.OpenA5("DB1", "EMS", out A5Item a5, out _));
        Assert.Null(a5);
    }
}
