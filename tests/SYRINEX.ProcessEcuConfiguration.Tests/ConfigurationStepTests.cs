using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BaseSentences;
using EventBus;
using SYRINEX.Commons;
using Xunit;

public class ConfigurationStepTests
{
    static readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
    static readonly List<string> Sent = new List<string>();
    static string FeatureCodes = "";

    static ConfigurationStepTests()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        var vehicle = new CommonEvent.Vehicle();
        vehicle.EcuList.Add(new CommonEvent.Ecu { Name = "BCM" });
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_GetProjectResource, x => vehicle);
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_GetECUParameter, x => new Dictionary<string, Dictionary<string, string>>());
        Mediator.Subscribe(EventStrings.DataServiceVehicleInformation, args =>
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Codes>" + FeatureCodes + "</Codes>");
            ((object[])args)[1] = doc.DocumentElement;
            return 0;
        });
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_CaculateKey, x =>
        {
            var sa = (SAStruct)x;
            sa.keyValue = sa.Seedvalue.Select(b => (byte)(b ^ 0xFF)).ToList();
            sa.CaculateResult = true;
        });
        Mediator.Subscribe(EventStrings.CommunicateControl_StartEcuSession, args =>
        {
            var list = (List<object>)args;
            string request = string.Concat(((List<byte>)list[1]).Select(b => b.ToString("X2")));
            Sent.Add(request);
            string answer;
            if (!Answers.TryGetValue(request, out answer))
                return new ResponseDataStuct(Response_Status.Timeout, new List<byte>());
            var bytes = Enumerable.Range(0, answer.Length / 2).Select(i => Convert.ToByte(answer.Substring(i * 2, 2), 16)).ToList();
            return new ResponseDataStuct(bytes[0] == 0x7F ? Response_Status.Negative : Response_Status.Positive, bytes);
        });
    }

    static ExcuteControl Load()
    {
        var control = new ExcuteControl();
        string data = Path.Combine(Environment.CurrentDirectory, "Data");
        Assert.True(control.LoadXml(new List<string> { Path.Combine(data, "Configure.A4"), Path.Combine(data, "Configure.95") }, ""));
        return control;
    }

    static void EcuAnswers()
    {
        Answers.Clear();
        Sent.Clear();
        Answers["1003"] = "5003";
        Answers["2701"] = "67011234";
        Answers["2702EDCB"] = "6702";
        Answers["22F1A5"] = "62F1A5050000";
        Answers["220110"] = "6201100002";
    }

    [Fact]
    public void WritesEcsConfigurationWithSelectedFeatureCodesAndVin()
    {
        EcuAnswers();
        FeatureCodes = "<Code FeatureCode=\"FOG\" />";
        Answers["2E01100003"] = "6E0110";
        Answers["2EF190" + string.Concat("LSVAB1234".Select(c => ((byte)c).ToString("X2")))] = "6EF190";
        ExcuteControl control = Load();

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(new[] { "1003", "2701", "2702EDCB", "22F1A5", "220110", "2E01100003", "2EF1904C5356414231323334" }, Sent);
        Assert.Equal(0u, control.RootStep.FindDop("Result").Value);
    }

    [Fact]
    public void RefusedWriteEndsProcessWithWriteError()
    {
        EcuAnswers();
        FeatureCodes = "<Code FeatureCode=\"K19A\" />";
        Answers["2E0110A002"] = "7F2E33";
        ExcuteControl control = Load();

        Assert.False(control.StartExcute("BCM"));

        Assert.Equal("2E0110A002", Sent.Last());
        Assert.Equal(3u, control.RootStep.FindDop("Result").Value);
    }

    [Fact]
    public void EcuOfOtherIndexIsNotConfigured()
    {
        EcuAnswers();
        Answers["22F1A5"] = "62F1A5070000";
        ExcuteControl control = Load();

        Assert.False(control.StartExcute("BCM"));

        Assert.DoesNotContain(Sent, r => r.StartsWith("2E"));
        Assert.Equal(1u, control.RootStep.FindDop("Result").Value);
    }
}
