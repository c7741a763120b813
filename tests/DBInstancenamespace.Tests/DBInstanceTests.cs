using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using DBInstancenamespace;
using WebConnection;
using Xunit;

[Collection("vds")]
public class DBInstanceTests
{
    [Fact]
    public void OpenVehicleFindsTheVehicleInItsDatabase()
    {
        Assert.Equal(0u, DBInstance.OpenVehicle("EP21"));
        Assert.Equal(4u, DBInstance.OpenVehicle("NOSUCH"));
    }

    [Fact]
    public void GetDatableReadsTheDsdFileAndReportsBadSql()
    {
        DataTable table;
        Assert.Equal(0u, DBInstance.GetDatable("EP21", DSDORGPC.SESSIONOBJECTS, "select ECUVEECUNAME from ECUVER", out table));
        Assert.Equal("BCM", table.Rows[0][0]);
        Assert.Equal(3u, DBInstance.GetDatable("EP21", DSDORGPC.DSD, "select NOCOLUMN from ECUVER", out table));
        DBInstance.ReleaseDBCollectionInstance();
        Assert.Equal(0u, DBInstance.GetDatable("EP21", DSDORGPC.GPC, "select VEHCOMTYPE from VEHICULE", out table));
    }

    [Fact]
    public void VciParametersFromPinsAndProtocolFile()
    {
        Dictionary<string, string> vci;
        Assert.Equal(0u, DBInstance.GetVCIParam(new ConcurrentDictionary<string, string>(), "EP21", "BCM", "BCM", out vci));
        Assert.Equal("6", vci["HighPin"]);
        Assert.Equal("14", vci["LowPin"]);
        Assert.Equal("ISO_11898_2_DWCAN", vci["BusType"]);
        Assert.Equal("500000", vci["CP_Baudrate"]);
        Assert.Equal(1u, DBInstance.GetVCIParam(new ConcurrentDictionary<string, string>(), "EP21", "NOECU", "BCM", out vci));
        Assert.Null(vci);
    }

    [Fact]
    public void WebFormsAskTheService()
    {
        Assert.Equal(1u, DBInstanceWeb.OpenVehicle("EP21"));
        Assert.Equal("14", DBInstanceWeb.GetVCIParam("EP21", "BCM", "BCM").vciParam["LowPin"]);
    }
}
