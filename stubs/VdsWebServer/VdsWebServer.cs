// Stand-in for the VDS web service (and its login service), which can't be had here. A small
// HTTP server on 127.0.0.1 that answers the actions the program calls from the vehicles, ECUs,
// VINs and files held in Data/: GET <prefix>vds/<action>/<Base64 of the JSON parameter>?sessionid=..
// gives the zipped {retCode, retObj} reply; GET <prefix>web/getSubFolderFile/<folder>/<file> a
// file; dr/... the fault case service (DrService.cs); gardetra/... the guided repair service
// (GardetraService.cs). POST .../AD21Port or AD16Port and PUT oss/<bucket>/<key>: the log upload service
// (LogService.cs). POST update (version=<installed>): the update check, answered with the latest
// version held (latestVersion in data.json). The login service is a licence server: its actions always refuse (retCode 11), so no
// session it issues exists and the session checks answer 100.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VdsWebServer
{
    public partial class Server
    {
        private static readonly string[] LoginActions = { "GetLogin", "GetLoginCDC", "getExhale", "getExhaleCDC", "getLogOut", "getLogOutCDC" };
        private static readonly string[] SessionActions = { "getGALBERALoginRequest", "getGALBERALoginRequestCDC", "getGALBERAPing", "getGALBERAPingCDC", "getGALBERAPingReq" };
        // These actions are read without the Latin-1 step (WebConn.GetResponse3, getEcuHardWareNoList).
        private static readonly string[] PlainZipActions = { "getEcuHardWareNoList", "getVdsUploadOssInfo", "getLogUploadOssInfo", "getLogUploadInfo", "getFullFeatureCode", "getFullFeature" };

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir;
        private readonly JObject data;
        private readonly DrService dr;
        private readonly GardetraService gardetra;

        public Server(string prefix, string dataDir)
        {
            this.dataDir = dataDir;
            data = JObject.Parse(File.ReadAllText(Path.Combine(dataDir, "data.json")));
            dr = new DrService(dataDir);
            gardetra = new GardetraService(dataDir);
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18080/";
            string dir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            new Server(prefix, dir).Start();
            Console.WriteLine("VDS web service stand-in on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, 3);
                byte[] body;
                if (parts[0] == "dr" || parts[0] == "gardetra")
                {
                    string rest = context.Request.Url.AbsolutePath.Substring(parts[0].Length + 2);
                    if (parts[0] == "dr") dr.Handle(context, rest); else gardetra.Handle(context, rest);
                    context.Response.Close();
                    return;
                }
                if (parts.Length == 3 && parts[0] == "web" && parts[1] == "getSubFolderFile")
                {
                    string file = Path.GetFullPath(Path.Combine(dataDir, "files", Uri.UnescapeDataString(parts[2])));
                    body = file.StartsWith(Path.GetFullPath(dataDir)) && File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                    context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                }
                else if (parts[0] == "update" && context.Request.HttpMethod == "POST")
                {
                    new StreamReader(context.Request.InputStream).ReadToEnd();
                    body = Encoding.UTF8.GetBytes((string)data["latestVersion"]);
                }
                else if (LogService(context, parts, out body))
                {
                }
                else
                {
                    string action = parts.Length > 1 ? parts[1] : "";
                    // Base64 may itself hold '/', so the parameter is everything after the action.
                    string path = context.Request.Url.AbsolutePath;
                    int start = path.IndexOf("/" + action + "/", StringComparison.Ordinal);
                    string para = start < 0 ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(path.Substring(start + action.Length + 2))));
                    string session = context.Request.QueryString["sessionid"] ?? context.Request.QueryString["sessionId"];
                    body = Encoding.ASCII.GetBytes(Zip(Answer(action, para, session), PlainZipActions.Contains(action)));
                }
                // With its length told, the reply goes out in one piece, not in chunks that wait on the client's acknowledgement.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Console.WriteLine(ex);
            }
            context.Response.Close();
        }

        /// <summary>
        /// The reply JSON for one action.
        /// </summary>
        public string Answer(string action, string para, string session)
        {
            if (LoginActions.Contains(action))
            {
                return Reply("11", null);
            }
            if (SessionActions.Contains(action) || string.IsNullOrEmpty(session))
            {
                return Reply("100", null);
            }
            JObject p = para.StartsWith("{") ? JObject.Parse(para) : new JObject();
            JObject vehicle = Vehicle(Value(p, "VehicleName", "Vehicle"));
            JObject ecu = Ecu(vehicle, Value(p, "ECUName", "Ecuname"));
            JObject vin = (JObject)((JArray)data["vins"]).FirstOrDefault(v => (string)v["vin"] == Value(p, "VIN", "Vin"));
            JToken retObj = null;
            switch (action)
            {
                case "OpenVehicle":
                    retObj = vehicle == null ? null : (JToken)(((JArray)data["vehicles"]).IndexOf(vehicle) + 1);
                    break;
                case "GetVCIParam":
                    retObj = ecu == null ? null : new JObject { ["unit"] = 0, ["vciParam"] = ecu["vciParam"], ["protfname"] = ecu["protfname"] };
                    break;
                case "ECUJobMap":
                    retObj = ecu?["jobs"];
                    break;
                case "GetECUJobFunctions":
                    retObj = ecu?["functions"]?[Value(p, "JobName")];
                    break;
                case "EcuIsCanBus":
                    retObj = ecu == null ? null : new JObject { [(string)ecu["name"]] = ecu["canBus"] };
                    break;
                case "GetIOCConfigfromIOCParameter":
                    retObj = ecu?["ioc"]?[Value(p, "IOCParameter", "iocName") ?? ""];
                    break;
                case "GetVehicleRTD":
                    retObj = vehicle?["rtd"];
                    break;
                case "GetVehicleType":
                    retObj = vehicle == null ? null : new JObject { ["Type"] = vehicle["a5a6"] };
                    break;
                case "GetECUDTCDisplays":
                case "GetECUDiscreteRTDDisplays":
                case "GetECUDiscreteSSDDisplays":
                case "GetECUDTCStatusDisplays":
                case "GetECUParameterDisplays":
                case "GetECUSnapShotParameterDisplays":
                    retObj = ecu?["displays"]?[action.Substring(6)];
                    break;
                case "GetVehicleInfo":
                    retObj = vin?["features"]?[Value(p, "Language") ?? ""];
                    break;
                case "GetDiagFile":
                    retObj = DiagFiles(Value(p, "Ecuname"), Value(p, "Hardware"));
                    break;
            }
            return retObj == null ? Reply("0", null) : Reply("200", retObj.Type == JTokenType.String ? retObj : retObj.ToString(Formatting.None));
        }

        /// <summary>
        /// The files held under files/diag/ECU/hardware, with their size and CRC32.
        /// </summary>
        private JToken DiagFiles(string ecuName, string hardware)
        {
            string dir = Path.Combine(dataDir, "files", "diag", ecuName ?? "", hardware ?? "");
            if (!Directory.Exists(dir))
            {
                return null;
            }
            JArray files = new JArray();
            foreach (string file in Directory.GetFiles(dir).OrderBy(f => f))
            {
                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                byte[] bytes = File.ReadAllBytes(file);
                crc.Update(bytes);
                files.Add(new JObject
                {
                    ["name"] = Path.GetFileName(file),
                    ["url"] = listener.Prefixes.First() + "web/getSubFolderFile/diag/" + ecuName + "/" + hardware + "/" + Path.GetFileName(file),
                    ["fileSize"] = bytes.Length.ToString(),
                    ["crc32"] = crc.Value.ToString("X8")
                });
            }
            return files;
        }

        private JObject Vehicle(string name)
        {
            return (JObject)((JArray)data["vehicles"]).FirstOrDefault(v => (string)v["name"] == name);
        }

        /// <summary>
        /// The ECU of the vehicle, or of any vehicle when the vehicle is not one held here.
        /// </summary>
        private JObject Ecu(JObject vehicle, string name)
        {
            var vehicles = vehicle != null ? new[] { vehicle } : ((JArray)data["vehicles"]).Cast<JObject>();
            return vehicles.SelectMany(v => ((JArray)v["ecus"]).Cast<JObject>()).FirstOrDefault(e => (string)e["name"] == name);
        }

        private static string Value(JObject p, params string[] names)
        {
            foreach (string name in names)
            {
                JToken token = p.GetValue(name, StringComparison.OrdinalIgnoreCase) ?? p.GetValue("get" + name, StringComparison.OrdinalIgnoreCase);
                if (token != null)
                {
                    return token.ToString();
                }
            }
            return null;
        }

        private static string Reply(string retCode, JToken retObj)
        {
            return new JObject { ["retCode"] = retCode, ["retObj"] = retObj }.ToString(Formatting.None);
        }

        /// <summary>
        /// GZip, then Base64; the usual form passes the zipped bytes as Latin-1 text through UTF-8.
        /// </summary>
        public static string Zip(string json, bool plain)
        {
            MemoryStream ms = new MemoryStream();
            using (GZipOutputStream gz = new GZipOutputStream(ms))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                gz.Write(bytes, 0, bytes.Length);
            }
            byte[] zipped = ms.ToArray();
            return Convert.ToBase64String(plain ? zipped : Encoding.UTF8.GetBytes(Encoding.GetEncoding("ISO-8859-1").GetString(zipped)));
        }
    }
}
