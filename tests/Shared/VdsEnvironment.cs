using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// Shared by the tests of DBInstancenamespace, GALBERA.VDS.Bussiness.Active, GALBERA.VDS.Web, VDS.Login
// and WELDEMEX: lays the program's Data folder (FristOutFileDir, the
// parent of the test host's folder) and runs the VDS web service stand-in on the port of the
// test's App.config. The session is written where a login would have stored it. The vehicle
// databases (built by DBInstancenamespace's setup-firebird.sh) go to Data\Comm, the folder DBInstance reads from
// the program's folder. The test projects share that folder, so a loopback port held for the
// fixture's life lets one project at a time use it.
public sealed class VdsEnvironment : IDisposable
{
    public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
    public static readonly string Root = BaseConfig.ApplicationConfig.FristOutFileDir;
    public static readonly string OfflineXml = Path.Combine(Root, "Data", "OfflineInfo", "OfflineExtendInfo.xml");
    public readonly VdsWebServer.Server Server;
    private readonly TcpListener dataFolderLock = new TcpListener(IPAddress.Loopback, 18180);

    public VdsEnvironment()
    {
        for (int i = 0; ; i++)
        {
            try
            {
                dataFolderLock.Start();
                break;
            }
            catch (SocketException) when (i < 600)
            {
                Thread.Sleep(500);
            }
        }
        CopyFolder(Path.Combine(Repo, "DBInstancenamespace", "Data", "Comm"), Path.Combine(Root, "Data", "Comm"));
        Directory.SetCurrentDirectory(System.Windows.Forms.Application.StartupPath);
        Directory.CreateDirectory(Path.GetDirectoryName(OfflineXml));
        File.Copy(Path.Combine(Repo, "GALBERA.VDS.Web", "Data", "OfflineInfo", "OfflineExtendInfo.xml"), OfflineXml, true);
        File.WriteAllText(OfflineXml, File.ReadAllText(OfflineXml).Replace("<Session></Session>", "<Session>test-session</Session>"));
        GALBERA.VDS.Bussiness.Active.AutoActiveAccountV1.SeesionID = "test-session";
        string url = ConfigurationManager.AppSettings["DefaultServerURL"];
        Server = new VdsWebServer.Server(url.Substring(0, url.Length - "vds/".Length), Path.Combine(Repo, "stubs", "VdsWebServer", "Data"));
        Server.Start();
    }

    public void Dispose()
    {
        Server.Stop();
        dataFolderLock.Stop();
    }

    private static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}

[CollectionDefinition("vds")]
public class VdsCollection : ICollectionFixture<VdsEnvironment>
{
}
