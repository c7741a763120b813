using EventBus;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Renci.SshNet;
using Xunit;

namespace obsania.Tests
{
    /// <summary>
    /// The uploader run as a program: records and scan reports dropped into UploadLog\tobe go out by
    /// SFTP, through the log service and its object store, or by file copy, and end in finish.
    /// </summary>
    public class UploadTests : IClassFixture<UploadEnvironment>
    {
        private readonly UploadEnvironment env;

        public UploadTests(UploadEnvironment env)
        {
            this.env = env;
            env.Reset();
        }

        private static string Finished(string user, string name)
        {
            return Path.Combine(UploadEnvironment.UploadLog, "finish", user, "xml", name + ".xml");
        }

        private static Dictionary<string, object> SftpConfig(string password)
        {
            return new Dictionary<string, object>
            {
                ["Url"] = "sftp://127.0.0.1", ["SftpHostName"] = "127.0.0.1", ["SftpPort"] = 22, ["SftpUserName"] = UploadEnvironment.SftpUser,
                ["SftpPassword"] = password, ["LogUrl"] = "log/", ["JsonUrl"] = "json/"
            };
        }

        private static byte[] Unzip(byte[] zip)
        {
            using (ZipInputStream z = new ZipInputStream(new MemoryStream(zip)))
            {
                z.GetNextEntry();
                MemoryStream ms = new MemoryStream();
                z.CopyTo(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void Sftp_SplitsZipsAndUploadsTheLog()
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; text.Length < 25 * 1024 * 1024; i++)
            {
                text.Append("line ").Append(i).Append(' ', 100).Append('\n');
            }
            byte[] log = Encoding.ASCII.GetBytes(text.ToString());
            UploadEnvironment.ResetSftp();
            UploadEnvironment.WriteConfig(SftpConfig(UploadEnvironment.SftpPassword));
            UploadEnvironment.WriteRecord("tech1", "diag", log);

            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("tech1", "diag"))));

            using (SftpClient sftp = UploadEnvironment.Sftp())
            {
                string[] pieces = { "log/diag_1_log.zip", "log/diag_2_log.zip", "log/diag_3_log.zip" };
                Assert.Equal(pieces.Concat(new[] { "log/diag_ds_log.zip" }), sftp.ListDirectory("log").Where(f => f.IsRegularFile).Select(f => "log/" + f.Name).OrderBy(n => n));
                Assert.Equal(log, pieces.SelectMany(p => Unzip(sftp.ReadAllBytes(p))).ToArray());
                Assert.Contains("\"VIN\":\"LTEST000000000001\"", Encoding.UTF8.GetString(Unzip(sftp.ReadAllBytes("json/diag_json.zip"))));
            }
            Assert.Equal(40, UploadEnvironment.ReadRecord(Finished("tech1", "diag")).BaseInfo.status);
            Assert.False(Directory.Exists(Path.Combine(UploadEnvironment.UploadLog, "tobe", "tech1", "xml")) && Directory.GetFiles(Path.Combine(UploadEnvironment.UploadLog, "tobe", "tech1", "xml")).Any());
        }

        [Fact]
        public void Sftp_ThroughWinScp_WhenTheSettingsChooseIt()
        {
            string config = Path.Combine(UploadEnvironment.Dir, "vds-log-upload.exe.config");
            string settings = File.ReadAllText(config);
            File.WriteAllText(config, settings.Replace("key=\"renciSftp\" value=\"true\"", "key=\"renciSftp\" value=\"false\""));
            UploadEnvironment.ResetSftp();
            UploadEnvironment.WriteConfig(SftpConfig(UploadEnvironment.SftpPassword));
            UploadEnvironment.WriteRecord("tech5", "diag", Encoding.ASCII.GetBytes("one\n"));
            try
            {
                Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("tech5", "diag"))));
            }
            finally
            {
                File.WriteAllText(config, settings);
            }

            using (SftpClient sftp = UploadEnvironment.Sftp())
            {
                Assert.Equal("one\n", Encoding.ASCII.GetString(Unzip(sftp.ReadAllBytes("log/diag_log.zip"))));
                Assert.True(sftp.Exists("json/diag_json.zip"));
            }
        }

        [Fact]
        public void Https_TakesATokenFromTheLogServiceAndPutsTheZips()
        {
            UploadEnvironment.WriteConfig(new Dictionary<string, object>
            {
                ["Url"] = "https://logs", ["SftpHostName"] = "logs", ["SyrinexUserName"] = "tech2", ["SyrinexPassWord"] = "pw", ["LogUrl"] = "log", ["JsonUrl"] = "json"
            });
            UploadEnvironment.WriteRecord("tech2", "diag", Encoding.ASCII.GetBytes("one\ntwo\n"));

            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("tech2", "diag"))));

            string store = Path.Combine(env.ServerData, "oss", VdsWebServer.Server.Bucket, "cdc", "vds_xml_log", "PENDING");
            Assert.Equal(new[] { "diag_ds_log.zip", "diag_json.zip", "diag_log.zip" }, Directory.GetFiles(store).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("one\ntwo\n", Encoding.ASCII.GetString(Unzip(File.ReadAllBytes(Path.Combine(store, "diag_log.zip")))));
        }

        [Fact]
        public void FileCopy_CopiesTheZipsToTheLogFolders()
        {
            string remote = Path.Combine(UploadEnvironment.UploadLog, "remote");
            UploadEnvironment.WriteConfig(new Dictionary<string, object>
            {
                ["Url"] = remote, ["SftpHostName"] = "localhost", ["LogUrl"] = remote + "/log/", ["JsonUrl"] = remote + "/json/"
            });
            UploadEnvironment.WriteRecord("tech3", "diag", Encoding.ASCII.GetBytes("one\n"));

            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("tech3", "diag"))));

            Assert.Equal(new[] { "diag_ds_log.zip", "diag_log.zip" }, Directory.GetFiles(Path.Combine(remote, "log")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(remote, "json", "diag_json.zip")));
        }

        [Fact]
        public void ScanReport_IsSentToTheLogServiceAndMovedToFinish()
        {
            string xml = Path.Combine(UploadEnvironment.UploadLog, "tobe", "all", "xml");
            Directory.CreateDirectory(xml);
            File.WriteAllText(Path.Combine(xml, "ScanReport_1.xml"), "<Report><Vin>LTEST000000000001</Vin></Report>");

            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("all", "ScanReport_1"))));

            string stored = Path.Combine(env.ServerData, "oss", VdsWebServer.Server.Bucket, "cdc", "vds_xml_log", "PENDING", "ScanReport_1.xml");
            Assert.Equal("<Report><Vin>LTEST000000000001</Vin></Report>", File.ReadAllText(stored));
        }

        [Fact]
        public void ScanReport_WhoseUploadFails_StaysAndIsSentAgain()
        {
            string xml = Path.Combine(UploadEnvironment.UploadLog, "tobe", "all", "xml");
            Directory.CreateDirectory(xml);
            string report = Path.Combine(xml, "ScanReport_3.xml");
            File.WriteAllText(report, "<Report/>");
            // A folder where the object store would keep the report makes the store fail it.
            string stored = Path.Combine(env.ServerData, "oss", VdsWebServer.Server.Bucket, "cdc", "vds_xml_log", "PENDING", "ScanReport_3.xml");
            Directory.CreateDirectory(stored);
            string log = Path.Combine(UploadEnvironment.Dir, "jsonlogs", "jsonlog.txt");
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;

            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("all", "ScanReport_3")) || Logged(log, logged).Contains("ScanReport_3.xml 失败")));
            Assert.False(File.Exists(Finished("all", "ScanReport_3")));
            Assert.True(File.Exists(report));

            Directory.Delete(stored);
            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("all", "ScanReport_3"))));
            Assert.Equal("<Report/>", File.ReadAllText(stored));
        }

        [Fact]
        public void UnreadableRecord_IsSentToTheLogServiceAndMovedToFinish()
        {
            string record = UploadEnvironment.WriteRecord("tech6", "bad", Encoding.ASCII.GetBytes("one\n"), false);

            // As any file that is not a record, it ends in the finish folder of "all".
            Assert.True(UploadEnvironment.Run(() => File.Exists(Finished("all", "bad"))));

            string stored = Path.Combine(env.ServerData, "oss", VdsWebServer.Server.Bucket, "cdc", "vds_xml_log", "PENDING", "bad.xml");
            Assert.Equal(File.ReadAllText(Finished("all", "bad")), File.ReadAllText(stored));
            Assert.False(File.Exists(record));
        }

        /// <summary>What the uploaders have written to their debug log since it was <paramref name="from"/> bytes long.</summary>
        private static string Logged(string log, long from)
        {
            if (!File.Exists(log))
            {
                return "";
            }
            using (FileStream f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                f.Seek(from, SeekOrigin.Begin);
                return new StreamReader(f, Encoding.UTF8).ReadToEnd();
            }
        }

        [Fact]
        public void SecondInstance_Exits_AndTheStopByteEndsTheFirstWhileBusy()
        {
            // A log service that refuses the connection keeps the uploader busy: it waits 30 s after a failed call.
            string config = Path.Combine(UploadEnvironment.Dir, "vds-log-upload.exe.config");
            string settings = File.ReadAllText(config);
            File.WriteAllText(config, settings.Replace("127.0.0.1:18185", "127.0.0.1:9"));
            string xml = Path.Combine(UploadEnvironment.UploadLog, "tobe", "all", "xml");
            Directory.CreateDirectory(xml);
            File.WriteAllText(Path.Combine(xml, "ScanReport_2.xml"), "<Report/>");
            File.Delete(UploadEnvironment.MapFile);
            string log = Path.Combine(UploadEnvironment.Dir, "jsonlogs", "jsonlog.txt");
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            try
            {
                using (Process first = UploadEnvironment.Start())
                {
                    // Busy: the first has logged its failed call to the log service.
                    DateTime end = DateTime.Now.AddSeconds(90);
                    while (!Logged(log, logged).Contains("127.0.0.1:9/") && DateTime.Now < end)
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                    Assert.Contains("127.0.0.1:9/", Logged(log, logged));
                    using (Process second = UploadEnvironment.Start())
                    {
                        Assert.True(second.WaitForExit(60000));
                    }
                    Assert.False(first.HasExited);
                    Assert.True(UploadEnvironment.Stop(first));
                }
            }
            finally
            {
                File.WriteAllText(config, settings);
            }
        }

        [Fact]
        public void Sftp_RefusedLogin_KeepsTheRecordAndCopiesItToFailure()
        {
            UploadEnvironment.ResetSftp();
            UploadEnvironment.WriteConfig(SftpConfig("wrong-password"));
            string record = UploadEnvironment.WriteRecord("tech4", "diag", Encoding.ASCII.GetBytes("one\n"));
            string failure = Path.Combine(UploadEnvironment.UploadLog, "tobe", "tech4", ".failure.", "diag.xml");

            Assert.True(UploadEnvironment.Run(() => File.Exists(failure)));

            SyrinexLogJson kept = UploadEnvironment.ReadRecord(record);
            Assert.Equal(1, kept.BaseInfo.ErrorFlag);
            Assert.True(kept.BaseInfo.TryCount >= 1);
            Assert.Empty(kept.BaseInfo.UploadFiles);
            Assert.False(File.Exists(Finished("tech4", "diag")));
        }
    }
}
