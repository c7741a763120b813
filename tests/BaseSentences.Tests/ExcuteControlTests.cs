using System.Collections.Generic;
using System.Linq;
using BaseSentences;
using Xunit;

[Collection("bus")]
public class ExcuteControlTests
{
    public ExcuteControlTests()
    {
        Bus.Reset();
    }

    [Fact]
    public void RunsScriptReadingVinOverTheBus()
    {
        Bus.Answers["BCM:22F190"] = "62F190" + Bus.Ascii("LSVAB1234");
        ExcuteControl control = Bus.Load("ReadVin.A4");
        string error = "";
        Assert.True(control.StartCheck(ref error), "check: " + error);

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(new[] { "BCM:22F190" }, Bus.Sent);
        Assert.Equal("LSVAB1234", control.RootStep.FindDop("Vin").Value);
        Assert.Equal(1, control.RootStep.FindDop("Tries").Value);
        Assert.Empty(Bus.Dialogs);
        // the ECU's special parameters are set before the run and the saved ones put back after it
        var before = (Dictionary<string, Dictionary<string, string>>)Bus.ModifiedParameters[0];
        var after = (Dictionary<string, Dictionary<string, string>>)Bus.ModifiedParameters[1];
        Assert.Equal("150", before["BCM"]["P2Client"]);
        Assert.Equal("50", after["BCM"]["P2Client"]);
    }

    [Fact]
    public void EmptyVinIsReadThreeTimesThenEndsWithErrorMessage()
    {
        Bus.Answers["BCM:22F190"] = "62F190";
        ExcuteControl control = Bus.Load("ReadVin.A4");

        Assert.False(control.StartExcute("BCM"));

        Assert.Equal(3, Bus.Sent.Count);
        Assert.Equal(3, control.RootStep.FindDop("Tries").Value);
        object[] dialog = Assert.Single(Bus.Dialogs);
        Assert.Equal(typeof(FrmShowMessage).FullName, dialog[1]);
        ShowMessageStep message = (ShowMessageStep)dialog[2];
        Assert.Equal("No VIN in BCM", message.GetResourceString(message.ListMessage[0].Resource));
        // the failed run puts the saved parameters back too
        Assert.Equal(2, Bus.ModifiedParameters.Count);
        Assert.Equal("50", ((Dictionary<string, Dictionary<string, string>>)Bus.ModifiedParameters[1])["BCM"]["P2Client"]);
    }

    [Fact]
    public void WritesVinParameterWithoutBitLengthAndReadsItIntoList()
    {
        Bus.Answers["BCM:2EF190" + Bus.Ascii("LSVAB1234")] = "6EF190";
        Bus.Answers["BCM:22F190"] = "62F190" + Bus.Ascii("LSVAB1234");
        ExcuteControl control = Bus.Load("WriteVin.A4");

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(new[] { "BCM:2EF190" + Bus.Ascii("LSVAB1234"), "BCM:22F190" }, Bus.Sent);
        Assert.Equal(new[] { "LSVAB1234" }, (List<string>)control.RootStep.FindDop("Read").Value);
    }

    [Fact]
    public void NegativeResponseEndsProcessWithStatusAndCode()
    {
        Bus.Answers["BCM:22F190"] = "7F2231";
        ExcuteControl control = Bus.Load("ReadVin.A4");

        Assert.False(control.StartExcute("BCM"));

        Assert.Single(Bus.Sent);
        Assert.Equal(2u, control.RootStep.FindDop("ResponseStatus").Value);
        Assert.Equal("31", control.RootStep.FindDop("MIBENIX").Value);
        Assert.Equal(0, control.RootStep.FindDop("Tries").Value);
    }

    [Fact]
    public void LoopRunsMathAndBitStepsWhileBothConditionsHold()
    {
        ExcuteControl control = Bus.Load("Counter.A4");
        string error = "";
        Assert.True(control.StartCheck(ref error), error);

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(8u, control.RootStep.FindDop("Bits").Value);
        Assert.Equal(3, control.RootStep.FindDop("Count").Value);
    }

    static void FlashAnswers()
    {
        Bus.Answers["BCM:1002"] = "5002";
        Bus.Answers["BCM:2711"] = "6711A1B2";
        Bus.Answers["BCM:27125E4D"] = "6712";
        Bus.Answers["BCM:340044000000010000000A"] = "74200100";
        Bus.Answers["BCM:3601" + Bus.Ascii("0123")] = "7601";
        Bus.Answers["BCM:3602" + Bus.Ascii("4567")] = "7602";
        Bus.Answers["BCM:3603" + Bus.Ascii("89")] = "7603";
        Bus.Answers["BCM:37"] = "77";
        Bus.Answers["BCM:2EF190" + Bus.Ascii("LSVAB1234")] = "6EF190";
    }

    [Fact]
    public void ProgramsEcuWithDataFileThroughProgrammingEngine()
    {
        Bus.SeedToKey = seed => seed.Select(b => (byte)(b ^ 0xFF)).ToList();
        FlashAnswers();
        ExcuteControl control = Bus.Load("Flash.A4", "Flash.00", "Flash.01");

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(9, Bus.Sent.Count);
        Assert.Equal("BCM:2EF190" + Bus.Ascii("LSVAB1234"), Bus.Sent.Last());
        Assert.Equal(0u, control.RootStep.FindDop("Result").Value);
    }

    [Fact]
    public void RefusedTransferStopsProgrammingWithTransferError()
    {
        Bus.SeedToKey = seed => seed.Select(b => (byte)(b ^ 0xFF)).ToList();
        FlashAnswers();
        Bus.Answers["BCM:3602" + Bus.Ascii("4567")] = "7F3672";
        ExcuteControl control = Bus.Load("Flash.A4", "Flash.00", "Flash.01");

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal("BCM:3602" + Bus.Ascii("4567"), Bus.Sent.Last());
        Assert.Equal(11u, control.RootStep.FindDop("Result").Value);
    }

    [Fact]
    public void IgnitionCycleAsksMainFormForOffThenOnPhases()
    {
        var phases = new List<string>();
        SYRINEX.Commons.Mediator.Subscribe(SYRINEX.Commons.EventStrings.MainForm_ShowFireDg,
            p => phases.Add(string.Join(",", ((List<object>)p).Select(o => o.ToString()))));
        ExcuteControl control = Bus.Load("Ignition.A4");

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(new[] { "3,,True,True,False", "3,,False,False,False", "5,,True,True,False", "5,,False,False,False" }, phases);
    }

    [Fact]
    public void LogStepShowsEachOfItsTexts()
    {
        var shown = new List<object>();
        SYRINEX.Commons.Mediator.Subscribe(SYRINEX.Commons.EventStrings.SYRINEX_DataDefine_LogTrace, t => shown.Add(t));
        System.Func<object, object> text = key => "[" + key + "]";
        SYRINEX.Commons.Mediator.Subscribe(SYRINEX.Commons.EventStrings.SYRINEX_Resourse_GetString, text);
        try
        {
            ExcuteControl control = Bus.Load("Log.A4");

            Assert.True(control.StartExcute("BCM"));
            Assert.Contains("[Start][Done]", shown);
        }
        finally
        {
            SYRINEX.Commons.Mediator.Unsubscribe(SYRINEX.Commons.EventStrings.SYRINEX_Resourse_GetString, text);
        }
    }
}
