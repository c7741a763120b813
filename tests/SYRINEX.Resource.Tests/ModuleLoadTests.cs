using System.Drawing;
using System.Windows.Forms;
using EventBus;
using SYRINEX.Commons;
using SYRINEX.Resource;
using Xunit;

public class ModuleLoadTests
{
    public ModuleLoadTests()
    {
        ModuleLoad.InitialEvent();
        Mediator.Publish(EventStrings.SYRINEX_System_ModuleLoaded, null);
    }

    [Fact]
    public void AnswersStringCodeAndImageOnTheBus()
    {
        Assert.Equal("下一步", CommonEvent.GetString("Soft_Next"));
        Assert.Equal("Next", CommonEvent.GetStringEn("Soft_Next"));
        Assert.Equal("Nope: Resource is not define", CommonEvent.GetString("Nope"));
        Assert.True(CommonEvent.HaveResourse("Soft_Next"));
        Assert.False(CommonEvent.HaveResourse("Nope"));
        Assert.Equal("0000", Mediator.Publish(EventStrings.SYRINEX_Resourse_GetCode, "Nope"));
        // images are read from the startup folder, which under the test host holds none
        var missing = Assert.Throws<System.IO.FileNotFoundException>(() => CommonEvent.GetImage("DataGridHead"));
        Assert.Equal(Application.StartupPath + "/Images/blank.png", missing.FileName ?? missing.Message);
        Assert.Null(CommonEvent.GetImage("NoSuchImage"));
    }

    [Fact]
    public void NegativeResponseTextNamesEcuServiceAndCode()
    {
        Assert.Equal("Negative response():BCM_22_31,Request out of range", CommonEvent.GetMIBENIXString("BCM", 0x31, 0x22));
        Assert.Equal("Negative response():BCM_27_99,Unknown negative response code", CommonEvent.GetMIBENIXString("BCM", 0x99, 0x27));
    }

    [Fact]
    public void VehicleFileOverridesCommonStringsUntilCleared()
    {
        Mediator.Publish(EventStrings.SYRINEX_Resourse_AddVehicleResourseFile,
            "<Resource><Strings><string key=\"Soft_Next\"><en>Go on</en></string><string key=\"Stop\"><en>Quit</en></string></Strings>" +
            "<ErrorCodes><ErrorCode Resource=\"Stop\" CodeValue=\"1234\" IsShowInformation=\"true\"/></ErrorCodes></Resource>");
        Assert.Equal("Go on", CommonEvent.GetString("Soft_Next"));
        Assert.Equal("Error code(1234) :Quit", CommonEvent.GetString("Stop"));
        Mediator.Publish(EventStrings.SYRINEX_Resourse_ClearA1, null);
        Assert.Equal("下一步", CommonEvent.GetString("Soft_Next"));
        Assert.Equal("Stop: Resource is not define", CommonEvent.GetString("Stop"));
    }

    [Fact]
    public void LanguageSetReloadsTheStringsInThatLanguage()
    {
        Mediator.Publish(EventStrings.SYRINEX_System_Language_Set, "en");
        try
        {
            Assert.Equal("en", ModuleLoad.GetLanguage);
            Assert.Equal("Next", CommonEvent.GetString("Soft_Next"));
            Assert.Equal("Quit", CommonEvent.GetString("Soft_Quit"));
        }
        finally
        {
            Mediator.Publish(EventStrings.SYRINEX_System_Language_Set, "zh-cn");
        }
    }
}
