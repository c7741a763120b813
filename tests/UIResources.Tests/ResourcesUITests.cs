using UIResources;
using Xunit;

public class ResourcesUITests
{
    [Fact]
    public void StringsFollowTheLanguageTheMainWindowSets()
    {
        // As VDSForm does: the machine language, lower-cased, picks the column of the table.
        ResourcesUI.SetLanguage(ResourcesUI.GetLocalMachineLanguage().ToLower());
        Assert.Equal("开始", ResourcesUI.GetString(ResourcesUI.EngineerStart));

        ResourcesUI.SetLanguage("en");
        Assert.Equal("Start", ResourcesUI.GetString("Soft_Engineer_Start"));
        Assert.Equal("Parameter file", ResourcesUI.GetString(ResourcesUI.EngineerFile));

        // Unknown keys come back as they are; an empty key gives the fixed placeholder.
        Assert.Equal("Soft_Unknown", ResourcesUI.GetString("Soft_Unknown"));
        Assert.Equal("No Content", ResourcesUI.GetString(""));

        // A language the table does not hold gives empty texts; null goes back to zh-cn.
        ResourcesUI.SetLanguage("fr");
        Assert.Equal("", ResourcesUI.GetString("Soft_Engineer_Stop"));
        ResourcesUI.SetLanguage(null);
        Assert.Equal("停止", ResourcesUI.GetString("Soft_Engineer_Stop"));
    }
}
