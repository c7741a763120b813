using System;
using System.Configuration;
using System.IO;
using Xunit;

// Shared by the tests of issue 7's parts: lays the program's Data folder (FristOutFileDir, the
// parent of the test host's folder) and runs the VDS web service stand-in on the port of the
// test's App.config. The session is written where a login would have stored it.
public sealed class VdsEnvironment : IDisposable
{
    public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
    public static readonly string Root = BaseConfig.ApplicationConfig.FristOutFileDir;
    public static readonly string OfflineXml = Path.Combine(Root, "Data", "OfflineInfo", "OfflineExtendInfo.xml");
    public readonly VdsWebServer.Server Server;

    public VdsEnvironment()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(OfflineXml));
        File.Copy(Path.Combine(Repo, "023_GALBERAVDSWeb", "Data", "OfflineInfo", "OfflineExtendInfo.xml"), OfflineXml, true);
        File.WriteAllText(OfflineXml, File.ReadAllText(OfflineXml).Replace("<Session></Session>", "<Session>test-session</Session>"));
        string url = ConfigurationManager.AppSettings["DefaultServerURL"];
        Server = new VdsWebServer.Server(url.Substring(0, url.Length - "vds/".Length), Path.Combine(Repo, "stubs", "VdsWebServer", "Data"));
        Server.Start();
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

[CollectionDefinition("vds")]
public class VdsCollection : ICollectionFixture<VdsEnvironment>
{
}
