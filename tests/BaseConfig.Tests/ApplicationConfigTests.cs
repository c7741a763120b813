using System.IO;
using System.Windows.Forms;
using BaseConfig;
using Xunit;

public class ApplicationConfigTests
{
    [Fact]
    public void ReadsSettingsTrimmedAndUpperCasedAndParentFolder()
    {
        Assert.Equal("VDS3", ApplicationConfig.VDSMode);
        Assert.Equal("MG", ApplicationConfig.VdsBrand);
        Assert.Equal("http://127.0.0.1:18080/", ApplicationConfig.DefaultServerURL);
        Assert.Equal(Path.GetDirectoryName(Application.StartupPath), ApplicationConfig.FristOutFileDir);
    }
}
