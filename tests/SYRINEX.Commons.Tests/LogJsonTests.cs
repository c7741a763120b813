using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using EventBus;
using SYRINEX.Commons;
using Xunit;

public class LogJsonTests
{
    static readonly CommonEvent.Vehicle Vehicle = new CommonEvent.Vehicle { Vin = "LSVAB1234", Odo = 120, Plat = "P1", Name = "M1", VCISoftwareNumber = "2.1" };
    static readonly CommonEvent.Signal Lamp = new CommonEvent.Signal { Name = "Lamp", RefName = "Soft_Lamp", Value = "off", DBValue = "on", SignalStatu = CommonEvent.MatchStatu.MatchStatu_NotMath };

    static LogJsonTests()
    {
        var bcm = new CommonEvent.Ecu { Name = "BCM" };
        bcm.Logistics.Add(Lamp);
        Vehicle.EcuList.Add(bcm);
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_GetProjectResource, x => Vehicle);
        Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetString, key => "text of " + key);
        Mediator.Subscribe(EventStrings.SYRINEX_System_GetUser, x => "tester");
        Mediator.Subscribe(EventStrings.SYRINEX_System_GetWorkshop, x => "W1");
        Mediator.Subscribe(EventStrings.SYRINEX_System_VersionNum_Get, x => "3.0");
    }

    [Fact]
    public void LogRecordsFunctionWithEcuSignalsBeforeAndAfterAsJson()
    {
        SyrinexLogJson.SetVDIConnect((int)MyEnumConnectStatu.USB_Connect);
        var log = new SyrinexLogJson { VehicleInfo = Vehicle };
        log.AddFunction("BCM", "Body", "Config", "Configuration", "H1", "CAN", "CAN 1", "VCI9");
        log.AddFlow("Write", "Write DIDs");
        Lamp.Value = "on";
        Lamp.SignalStatu = CommonEvent.MatchStatu.MatchStatu_IsMath;
        log.EndFlow(0, "OK");
        log.EndFunction(0, "Passed");

        var json = new MemoryStream();
        new DataContractJsonSerializer(typeof(SyrinexLogJson)).WriteObject(json, log);
        string text = Encoding.UTF8.GetString(json.ToArray());

        LogFunction function = Assert.Single(log.Functions);
        Assert.Equal("off", function.LogisticsBefore[0].Value);
        Assert.Equal("MatchStatu_NotMath", function.LogisticsBefore[0].SignalStatu);
        Assert.Equal("on", function.LogisticsAfter[0].Value);
        Assert.Equal("text of Soft_Lamp", function.LogisticsAfter[0].ShowName);
        Assert.Equal("Write", Assert.Single(function.Flows).Flow);
        Assert.Contains("\"UserName\":\"tester\"", text);
        Assert.Contains("\"VDIConnect\":\"USB_Connect\"", text);
        Assert.Contains("\"VIN\":\"LSVAB1234\"", text);
        Assert.Contains("\"FunctionResult\":\"Passed\"", text);
    }

    [Fact]
    public void SignalsOfEcuNotInVehicleLeaveEmptyLists()
    {
        var log = new SyrinexLogJson { VehicleInfo = Vehicle };
        log.AddFunction("EMS", "Engine", "Read", "Read", "", "", "", "");
        log.EndFunction(1, "Failed");

        Assert.Empty(log.Functions[0].LogisticsBefore);
        Assert.Empty(log.Functions[0].LogisticsAfter);
    }
}
