using System;
using System.IO;
using GALBERA.VDS.Bussiness.Active;
using Xunit;

[Collection("vds")]
public class ActiveInterfaceTests
{
    [Fact]
    public void OnlineActivationIsRefusedByTheLoginService()
    {
        ActiveAccount account;
        Assert.Equal(AutoActiveCodeEnum.UserError, ActiveInterface.ValidAutoActiveUser("USER1", "PASS1", "", out account));
        Assert.Null(account);
    }

    [Fact]
    public void RequestCodeCarriesUserPasswordMachineAndDate()
    {
        string code = ActiveInterface.GetManualActiveRequestCode("abc", "123");
        Assert.Equal(30, code.Length);
        ActiveAccount account = ActiveInterface.GetUserInformationByRequestCode(code);
        string machine = ActiveInterface.GetMachingCode();
        Assert.Equal("ABC", account.UserName);
        Assert.Equal("123", account.Password);
        Assert.Equal(machine.Substring(machine.Length - 4), account.MachineCode);
        Assert.Equal(DateTime.Now.Date, account.AuthorizationStartDate.Date);
    }

    [Fact]
    public void NoRequestCodeForNamesWithOOrI()
    {
        Assert.Null(ActiveInterface.GetManualActiveRequestCode("BOB", "123"));
        Assert.Null(ActiveInterface.GetManualActiveRequestCode("ABC", "1234567890"));
    }

    [Fact]
    public void RequestCodeIsNoAuthorization()
    {
        string code = ActiveInterface.GetManualActiveRequestCode("ABC", "123");
        Assert.Null(ActiveInterface.GetUserInformationByAuthorizationCode(code));
        Assert.False(ActiveInterface.IsAuthorizationCodeMatchRequestCode(code, code));
        Assert.Null(ActiveInterface.GetUserInformationByAuthorizationCode("123456789012345678901234567890"));
    }

    [Fact]
    public void AccountFileLoadsOnlyOnTheMachineThatSavedIt()
    {
        string file = Path.Combine(Path.GetTempPath(), "vds-account-test.dat");
        ActiveAccount account = new ActiveAccount { UserName = "ABC", Password = "123", AuthorizationDays = 30 };
        Assert.True(ActiveInterface.SaveActiveUserToFile(account, file));
        Assert.Equal("ABC", ActiveInterface.LoadActiveUserByFile(file).UserName);
        File.WriteAllText(file, File.ReadAllText(file).Replace(ActiveInterface.GetMachingCode(), "0A0B0C0D0E0F"));
        Assert.Null(ActiveInterface.LoadActiveUserByFile(file));
        Assert.Null(ActiveInterface.LoadActiveUserByFile(file + ".missing"));
    }
}
