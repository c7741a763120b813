using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Threading;
using EventBus;
using Renci.SshNet;

namespace obsania.Tests
{
    /// <summary>
    /// Runs vds-log-upload.exe from the test's folder (its work space: UploadLog lies beside it),
    /// with the log service stand-in on 127.0.0.1:18185 (the exe's settings are pointed there) and
    /// an SFTP user on this machine's sshd, made here when missing.
    /// </summary>
    public sealed class UploadEnvironment : IDisposable
    {
        public const string SftpUser = "obsania-sftp";
        public const string SftpPassword = "obsania-sftp-pw";
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string UploadLog = Path.Combine(Dir, "UploadLog");
        public static readonly string MapFile = Path.Combine(Path.GetTempPath(), "ObsaNia_MemoryMappedFile");
        public readonly string ServerData = Path.Combine(Path.GetTempPath(), "vds-log-upload-tests-server");
        public readonly VdsWebServer.Server Server;

        public UploadEnvironment()
        {
            string config = Path.Combine(Dir, "vds-log-upload.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:18080", "127.0.0.1:18185"));
            string repo = Path.GetFullPath(Path.Combine(Dir, "..", "..", "..", ".."));
            Directory.CreateDirectory(ServerData);
            foreach (string name in new[] { "data.json", "dr.json" })
            {
                File.Copy(Path.Combine(repo, "stubs", "VdsWebServer", "Data", name), Path.Combine(ServerData, name), true);
            }
            Server = new VdsWebServer.Server("http://127.0.0.1:18185/", ServerData);
            Server.Start();
            Shell("id " + SftpUser + " >/dev/null 2>&1 || useradd -m " + SftpUser + "; echo " + SftpUser + ":" + SftpPassword + " | chpasswd");
        }

        public void Dispose()
        {
            Server.Stop();
        }

        public static void Shell(string command)
        {
            using (Process p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        /// <summary>
        /// An empty work space and object store.
        /// </summary>
        public void Reset()
        {
            if (Directory.Exists(UploadLog))
            {
                Directory.Delete(UploadLog, true);
            }
            if (Directory.Exists(Path.Combine(ServerData, "oss")))
            {
                Directory.Delete(Path.Combine(ServerData, "oss"), true);
            }
        }

        /// <summary>
        /// Empty remote folders log/ and json/ of the SFTP user.
        /// </summary>
        public static void ResetSftp()
        {
            using (SftpClient sftp = Sftp())
            {
                foreach (string dir in new[] { "log", "json" })
                {
                    if (sftp.Exists(dir))
                    {
                        foreach (var file in sftp.ListDirectory(dir))
                        {
                            if (file.IsRegularFile) sftp.DeleteFile(file.FullName);
                        }
                    }
                    else
                    {
                        sftp.CreateDirectory(dir);
                    }
                }
            }
        }

        public static SftpClient Sftp()
        {
            SftpClient sftp = new SftpClient("127.0.0.1", 22, SftpUser, SftpPassword);
            sftp.Connect();
            return sftp;
        }

        /// <summary>
        /// UploadLog\sftpConfig.info in the program's own form: a dictionary, binary-serialized and
        /// DES-encrypted with the key the program reads it with.
        /// </summary>
        public static void WriteConfig(Dictionary<string, object> info)
        {
            MemoryStream plain = new MemoryStream();
            new BinaryFormatter().Serialize(plain, info);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = obsania.Sftp.SftpUpload.desKey, IV = obsania.Sftp.SftpUpload.desKey };
            MemoryStream encrypted = new MemoryStream();
            using (CryptoStream cs = new CryptoStream(encrypted, des.CreateEncryptor(), CryptoStreamMode.Write))
            {
                cs.Write(plain.ToArray(), 0, (int)plain.Length);
            }
            Directory.CreateDirectory(UploadLog);
            File.WriteAllBytes(Path.Combine(UploadLog, "sftpConfig.info"), encrypted.ToArray());
        }

        /// <summary>
        /// A log record as VDS leaves it in tobe\&lt;user&gt;: the logs in log\, the record in xml\ (without a feature
        /// code it keeps the empty one, which can't be read back).
        /// </summary>
        public static string WriteRecord(string user, string name, byte[] log, bool withFeatureCode = true)
        {
            string tobe = Path.Combine(UploadLog, "tobe", user);
            Directory.CreateDirectory(Path.Combine(tobe, "log"));
            Directory.CreateDirectory(Path.Combine(tobe, "xml"));
            File.WriteAllBytes(Path.Combine(tobe, "log", name + ".log"), log);
            File.WriteAllText(Path.Combine(tobe, "log", name + "_ds.log"), "data service\n");
            SyrinexLogJson record = new SyrinexLogJson();
            record.VehicleInfo = new CommonEvent.Vehicle { Vin = "LTEST000000000001", Odo = 1234, Plat = "P1", Name = "EP21" };
            if (withFeatureCode) record.VehicleIdentify.FeatureCode = "<Features><Feature FeatureCode=\"2019\" FamilyCode=\"\"/></Features>";
            record.BaseInfo.UserName = user;
            record.BaseInfo.LogFileOriginal = name + ".log";
            record.BaseInfo.DataServiceLogFileOriginal = name + "_ds.log";
            record.BaseInfo.JsonFileOriginal = Path.Combine(tobe, "xml", name + ".xml");
            using (FileStream f = File.Create(record.BaseInfo.JsonFileOriginal))
            {
                new DataContractJsonSerializer(typeof(SyrinexLogJson)).WriteObject(f, record);
            }
            return record.BaseInfo.JsonFileOriginal;
        }

        public static SyrinexLogJson ReadRecord(string file)
        {
            using (FileStream f = File.OpenRead(file))
            {
                return (SyrinexLogJson)new DataContractJsonSerializer(typeof(SyrinexLogJson)).ReadObject(f);
            }
        }

        public static Process Start()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "vds-log-upload.exe") { WorkingDirectory = Dir, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        /// <summary>
        /// Starts the uploader, waits until done holds (at most 90 s), then stops it as VDS does.
        /// </summary>
        public static bool Run(Func<bool> done)
        {
            using (Process p = Start())
            {
                DateTime end = DateTime.Now.AddSeconds(90);
                while (!done() && DateTime.Now < end)
                {
                    Thread.Sleep(200);
                }
                Stop(p);
                return done();
            }
        }

        /// <summary>
        /// Writes 0xFF to the first byte of the shared map, as VDS's StopVDSLogUoload does, and
        /// tells whether the uploader has exited within 10 s.
        /// </summary>
        public static bool Stop(Process p)
        {
            using (MemoryMappedFile map = MemoryMappedFile.CreateFromFile(MapFile, FileMode.Open, null, 0))
            using (MemoryMappedViewAccessor view = map.CreateViewAccessor(0, 1))
            {
                view.Write(0, (byte)0xFF);
            }
            if (!p.WaitForExit(10000))
            {
                p.Kill();
                return false;
            }
            return true;
        }
    }
}
