// Stand-in for the diagnostic reasoning service of the fault case wizard (Honeywell), served by
// the same server under dr/. It holds the symptoms, corrective actions, tests and closing reasons of
// Data/dr.json and keeps the fault cases opened against it in memory: a case gets the corrective
// actions and tests linked to its codes, and its state follows what the technician reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VdsWebServer
{
    public class DrService
    {
        // Corrective action values: Fixed 1, NotFixed 2, NotPerformed 3, Performed 4.
        private const int StateInProgress = 4;
        private readonly string dataFile;
        private JObject dataRead;
        private readonly List<JObject> faults = new List<JObject>();

        public DrService(string dataDir)
        {
            dataFile = Path.Combine(dataDir, "dr.json");
        }

        // Read at the first request, so a server run from a folder without this file still serves
        // the other actions.
        private JObject data
        {
            get { return dataRead ?? (dataRead = JObject.Parse(File.ReadAllText(dataFile))); }
        }

        /// <summary>
        /// Answers one request under dr/; path is the part after dr/.
        /// </summary>
        public void Handle(HttpListenerContext context, string path)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            int status = 200;
            JToken reply;
            lock (faults)
            {
                reply = Answer(context.Request.HttpMethod, path.Trim('/'), context.Request.QueryString, body, ref status);
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            byte[] json = Encoding.UTF8.GetBytes(reply?.ToString(Formatting.None) ?? "");
            context.Response.OutputStream.Write(json, 0, json.Length);
        }

        public JToken Answer(string method, string path, System.Collections.Specialized.NameValueCollection query, string body, ref int status)
        {
            string[] p = path.Split('/');
            JObject request = body.StartsWith("{") ? JObject.Parse(body) : new JObject();
            if (method == "POST" && path == "assetTemplates/filtered")
            {
                return new JObject { ["content"] = new JArray(data["assetTemplates"].Where(t => (string)t["name"] == (string)request["name"])) };
            }
            if (method == "POST" && path == "galbera/vsr")
            {
                return CreateFault(request, ref status);
            }
            if (method == "GET" && path == "admin/faults")
            {
                return FaultList(query);
            }
            if (method == "GET" && path == "dtcs")
            {
                return data["symptoms"];
            }
            if (method == "GET" && path == "caLike")
            {
                return new JArray(data["correctiveActions"].Select(c => new JObject { ["caId"] = c["caId"], ["name"] = c["name"] }));
            }
            if (method == "GET" && path == "closed-options")
            {
                return data["closedOptions"];
            }
            if (method == "GET" && p.Length == 2 && p[0] == "docs")
            {
                // No technical images are held.
                status = 404;
                return "no image: " + p[1];
            }
            JObject fault = p.Length >= 2 && p[0] == "faults" && int.TryParse(p[1], out int id) ? faults.FirstOrDefault(f => (int)f["id"] == id) : null;
            if (fault == null)
            {
                status = 404;
                return "no such fault case: " + path;
            }
            if (method == "GET" && p.Length == 2)
            {
                return fault;
            }
            if (method == "PUT" && p.Length == 4 && p[2] == "doTransition")
            {
                SetState(fault, p[3] == "1" ? "IN_PROGRESS" : p[3] == "2" ? "RESOLVED" : "UNRESOLVED");
                return "";
            }
            if (method == "PUT" && p.Length == 4 && p[2] == "state" && p[3] == "closed")
            {
                if ((string)fault["stateName"] != "RESOLVED")
                {
                    SetState(fault, "UNRESOLVED");
                }
                fault["closed"] = 1;
                fault["closeTs"] = Now();
                fault["closedOptionId"] = request["closedOptionId"];
                return "";
            }
            if (method == "PUT" && p.Length == 4 && p[2] == "tests")
            {
                JObject test = fault["tests"].Cast<JObject>().FirstOrDefault(t => (string)t["testId"] == p[3]);
                if (test == null || (int)fault["stateCode"] != StateInProgress)
                {
                    status = 400;
                    return "test not open: " + p[3];
                }
                test["value"] = request["value"];
                test["updatedTime"] = Now();
                return "";
            }
            if (method == "PUT" && p.Length >= 4 && p[2] == "cas")
            {
                if ((int)fault["stateCode"] != StateInProgress)
                {
                    status = 400;
                    return "fault case not in progress";
                }
                // An empty id in cas//fixed means the corrective action last performed.
                JObject ca = p[3] == ""
                    ? fault["cas"].Cast<JObject>().Where(c => (int)c["value"] == 4).OrderByDescending(c => (long?)c["updatedTime"] ?? 0).FirstOrDefault()
                    : fault["cas"].Cast<JObject>().FirstOrDefault(c => (string)c["caId"] == p[3]);
                if (ca == null)
                {
                    status = 404;
                    return "no such corrective action: " + p[3];
                }
                if (p.Length == 5 && p[4] == "fixed")
                {
                    ca["value"] = 1;
                    fault["rating"] = request["rating"];
                    fault["comment"] = request["comment"];
                    SetState(fault, "RESOLVED");
                    fault["closed"] = 1;
                    fault["closeTs"] = Now();
                    return "";
                }
                string value = (string)request["value"];
                ca["value"] = value == "PERFORMED" ? 4 : value == "NOT_FIXED" ? 2 : 3;
                ca["updatedTime"] = Now();
                return "";
            }
            status = 404;
            return "unknown request: " + method + " " + path;
        }

        private JToken CreateFault(JObject request, ref int status)
        {
            var codes = new[] { request["primarySymptom"] }.Concat(request["vdsSymptoms"] ?? new JArray())
                .Select(s => (string)s["identifierValue"]).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();
            var known = data["symptoms"].Where(s => codes.Any(c => ((string)s["name"]).StartsWith(c))).ToList();
            var invalid = codes.Where(c => !known.Any(s => ((string)s["name"]).StartsWith(c))).ToList();
            string primary = (string)request["primarySymptom"]?["identifierValue"];
            if (primary == null || invalid.Contains(primary))
            {
                status = 400;
                return "Invalid DTC code: " + primary;
            }
            bool Linked(JToken item) => item["symptoms"].Any(s => codes.Contains((string)s));
            string vin = (string)request["assetMetadata"]?["vin"];
            var fault = new JObject
            {
                ["id"] = faults.Count + 1,
                ["vin"] = vin,
                ["stateCode"] = 1,
                ["stateName"] = "NEW",
                ["openTs"] = Now(),
                ["closeTs"] = 0,
                ["closed"] = 0,
                // A repeat is a case for the same VIN and primary code opened before.
                ["repeat"] = faults.Any(f => (string)f["vin"] == vin && (string)f["primarySymptomId"] == primary) ? 1 : 0,
                ["primarySymptomId"] = primary,
                ["symptoms"] = new JArray(known.Select(s => new JObject { ["symptomId"] = s["symptomId"], ["name"] = s["name"] })),
                ["cas"] = new JArray(data["correctiveActions"].Where(Linked).Select(c => new JObject
                {
                    ["caId"] = c["caId"], ["name"] = c["name"], ["likelihood"] = c["likelihood"], ["benefit"] = c["benefit"], ["value"] = 3, ["docs"] = c["docs"]
                })),
                ["tests"] = new JArray(data["tests"].Where(Linked).Select(t => new JObject
                {
                    ["testId"] = t["testId"], ["name"] = t["name"], ["details"] = t["details"], ["benefit"] = t["benefit"], ["value"] = 0,
                    ["updatedTime"] = 0, ["results"] = t["results"], ["docs"] = t["docs"]
                }))
            };
            faults.Add(fault);
            return new JObject
            {
                ["vin"] = vin,
                ["vsrFcStatuses"] = new JArray(new JObject { ["fcAction"] = "CREATED", ["fcId"] = fault["id"] }),
                ["invalidSymptoms"] = new JArray(invalid)
            };
        }

        private JObject FaultList(System.Collections.Specialized.NameValueCollection q)
        {
            IEnumerable<JObject> list = faults;
            if (q["all"] != "1")
            {
                list = list.Where(f => (int)f["closed"] == (q["closed"] == "1" ? 1 : 0));
            }
            if (q["repeat"] == "1") list = list.Where(f => (int)f["repeat"] == 1);
            if (q["vin"] != null) list = list.Where(f => (string)f["vin"] == q["vin"]);
            if (q["stateNames"] != null) list = list.Where(f => (string)f["stateName"] == q["stateNames"]);
            if (q["startDate"] != null) list = list.Where(f => (long)f["openTs"] >= long.Parse(q["startDate"]));
            if (q["endDate"] != null) list = list.Where(f => (long)f["openTs"] < long.Parse(q["endDate"]) + 86400);
            if (q["correctiveActionId"] != null) list = list.Where(f => f["cas"].Any(c => (string)c["caId"] == q["correctiveActionId"]));
            if (q["primarySymptomIds"] != null)
            {
                string name = (string)data["symptoms"].FirstOrDefault(s => (string)s["symptomId"] == q["primarySymptomIds"])?["name"] ?? "";
                list = list.Where(f => name.StartsWith((string)f["primarySymptomId"]));
            }
            var all = list.OrderByDescending(f => (int)f["id"]).ToList();
            int page = int.Parse(q["page"] ?? "0"), size = int.Parse(q["pageSize"] ?? "10");
            return new JObject
            {
                ["totalPages"] = (all.Count + size - 1) / size,
                ["content"] = new JArray(all.Skip(page * size).Take(size).Select(f => new JObject
                {
                    ["id"] = f["id"], ["vin"] = f["vin"], ["openTs"] = f["openTs"], ["closeTs"] = f["closeTs"], ["closed"] = f["closed"],
                    ["repeat"] = f["repeat"], ["stateName"] = f["stateName"], ["primarySymptomId"] = f["primarySymptomId"],
                    ["dtcs"] = new JArray(f["symptoms"].Select(s => new JObject { ["name"] = s["name"] })),
                    ["correctiveActions"] = new JArray(f["cas"].Where(c => (int)c["value"] == 1 || (int)c["value"] == 4).Select(c => new JObject { ["caName"] = c["name"] }))
                }))
            };
        }

        private static void SetState(JObject fault, string name)
        {
            fault["stateName"] = name;
            fault["stateCode"] = name == "IN_PROGRESS" ? StateInProgress : name == "RESOLVED" ? 5 : name == "UNRESOLVED" ? 6 : 1;
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
