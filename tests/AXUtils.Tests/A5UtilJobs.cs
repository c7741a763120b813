using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MessageQueueCommon;
using Newtonsoft.Json.Linq;
using VDS.A5Utils;
using VDS.Units;
using VDS.Utils;
using Xunit;
using A5A6Utils = VDS.A5_A5Utils.A5_A5Utils;

public class A5UtilJobs
{
    class TestFamily : FamilyBase
    {
        public TestFamily(string familyName, string ecuName, string hardware)
        {
            name = familyName;
            ActionEcuBase = new ECU { Name = ecuName, HardwareNumber = hardware, Family = this };
        }
    }

    class TestVehicle : VehicleBase
    {
        public List<FamilyBase> Families = new List<FamilyBase>();
        public override IEnumerable<FamilyBase> FamilyBases { get { return Families; } }
    }

    static InitMessageQueue Queue(string path)
    {
        var q = new InitMessageQueue();
        Assert.True(q.CreateMessageQueue(path));
        q.ClearMsgQueue();
        return q;
    }

    [Fact]
    public void UrlMsgFetchesTheFilesThatGetA5RealTimeDisplayGroupReads()
    {
        // The A5/A6 files the download message points at, under names of this test's own.
        string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        string src = Path.Combine(Path.GetTempPath(), "AXUtilsTests");
        Directory.CreateDirectory(src);
        File.Copy(Path.Combine(data, "T.A5.xml"), Path.Combine(src, "AXU_RDG.a5"), true);
        File.Copy(Path.Combine(data, "T.A6.xml"), Path.Combine(src, "AXU_RDG.a6"), true);
        var download = Queue(@".\Private$\downloadMq");
        var scan = Queue(@".\Private$\scanmq");
        download.MessageSend(new JObject
        {
            ["ecuName"] = "RDG",
            ["hdNumbers"] = new JArray(new JObject
            {
                ["Number"] = "HW7",
                ["a5"] = new JObject { ["url"] = new Uri(Path.Combine(src, "AXU_RDG.a5")).AbsoluteUri, ["crc32"] = "" },
                ["a6"] = new JObject { ["url"] = new Uri(Path.Combine(src, "AXU_RDG.a6")).AbsoluteUri, ["crc32"] = "" },
            }),
        }.ToString());

        new A5Util().UrlMsg();

        Assert.Equal(0, download.GetMessageCount());
        Assert.EndsWith("AXU_RDG.a5", A5A6Utils.a5a6FileNames["RDG"]["HW7"]["A5File"]);
        JObject reply = JObject.Parse(scan.MessageReceve());
        Assert.Equal("RDG", (string)reply["ecuName"]);
        Assert.Equal(A5A6Utils.a5a6FileNames["RDG"]["HW7"]["A6File"], (string)reply["hdNumbers"][0]["a6Path"]);

        // The vehicle's family RDG has the ECU RDG_1 of hardware HW7 selected.
        var vehicle = new TestVehicle { InternalModel = "DB1" };
        vehicle.Families.Add(new TestFamily("RDG", "RDG_1", "HW7"));
        VDSCore.VehicleBase = vehicle;
        var shown = new List<A5A6Utils.ShowListParameters>();
        var groups = new List<RealTimeDisplayGroup>();
        Assert.True(A5Util.GetA5RealTimeDisplayGroup("RDG", "RDG_1", ref shown, ref groups));
        Assert.Equal("RS-Engine", groups.Single().GroupID);
        Assert.Equal("Vehicle speed", groups.Single().A6Parameters.Single().ParaLabel);
        Assert.Equal(new[] { "P_SPEED", "P_TEMP" }, shown.Select(p => p.ParameterID).ToArray());
        Assert.Equal("km/h", shown[0].unit);
        Assert.Equal("Vehicle speed", AXUtils.A6Utils.A6Dictionary.GetA6String("DB1", "RDG_1", "RS-Speed"));

        // An ECU that no family of the vehicle has selected finds no files.
        Assert.False(A5Util.GetA5RealTimeDisplayGroup("RDG", "OTHER", ref shown, ref groups));
        Assert.Empty(groups);
        Assert.Empty(shown);
    }

    [Fact]
    public void UrlMsgDropsAMessageItCannotRead()
    {
        var download = Queue(@".\Private$\downloadMq");
        var scan = Queue(@".\Private$\scanmq");
        download.MessageSend("{\"ecuName\":\"BAD\"}");
        new A5Util().UrlMsg();
        Assert.Equal(0, download.GetMessageCount());
        Assert.Equal(0, scan.GetMessageCount());
        Assert.False(A5A6Utils.a5a6FileNames.ContainsKey("BAD"));
    }
}
