using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DBInstancenamespace;
using DBInstancenamespace.VDS3;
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
    public void LocalFileUpdateReportsAChangeThatFails()
    {
        string db = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".FDB");
        File.Copy(Path.Combine(VdsEnvironment.Repo, "DBInstancenamespace", "Data", "Comm", "DB", "P1", "EP21_DSD.FDB"), db);
        Conn conn = new Conn();
        conn.Create(db);
        conn.cmdstring = "create table LOCAL_FILE_UPDATE (full_file_name varchar(260) primary key, CRC32 varchar(8), update_date timestamp)";
        Assert.Equal(0, conn.CmdExecute());
        LocalDataPersistenceHelper helper = new LocalDataPersistenceHelper();
        Assert.Equal(0, helper.insertOrUpdateDBData(conn, "T.A2.xml", "1234ABCD", "A"));
        Assert.Equal(1, helper.insertOrUpdateDBData(conn, "T.A2.xml", "1234ABCD", "A"));
        conn.Disposed();
        conn.Create(db + ".missing");
        Assert.Equal(1, helper.insertOrUpdateDBData(conn, "T.A2.xml", "5678ABCD", "U"));
        File.Delete(db);
    }

    [Fact]
    public void WebFormsAskTheService()
    {
        Assert.Equal(1u, DBInstanceWeb.OpenVehicle("EP21"));
        Assert.Equal("14", DBInstanceWeb.GetVCIParam("EP21", "BCM", "BCM").vciParam["LowPin"]);
    }
}
