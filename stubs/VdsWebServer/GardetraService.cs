// Stand-in for the guided repair service of PrisaTia, served by the same server: POST
// gardetra/<action> with a JSON body. It holds the symptoms and the diagnoses (their symptoms, test,
// and corrective action with its repair details) of Data/gardetra.json and keeps each task's answers
// in memory: a test result that does not confirm a diagnosis rules it out, one that confirms it
// ranks it first, and a corrective action reported not fixed rules it out. GET gardetra/docs/...
// serves the documents the repairs link to, from Data/gardetra-docs.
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
    public class GardetraService
    {
        private readonly string dataFile;
        private JObject dataRead;
        private readonly string docsDir;
        private readonly Dictionary<string, Task> tasks = new Dictionary<string, Task>();

        private class Task
        {
            public List<string> Codes = new List<string>();
            public HashSet<string> RuledOut = new HashSet<string>();
            public HashSet<string> Confirmed = new HashSet<string>();
            public Dictionary<string, string> Answers = new Dictionary<string, string>();
            public bool Closed;
        }

        public GardetraService(string dataDir)
        {
            dataFile = Path.Combine(dataDir, "gardetra.json");
            docsDir = Path.GetFullPath(Path.Combine(dataDir, "gardetra-docs"));
        }

        // Read at the first request, so a server run from a folder without this file still serves
        // the other actions.
        private JObject data
        {
            get { return dataRead ?? (dataRead = JObject.Parse(File.ReadAllText(dataFile))); }
        }

        public void Handle(HttpListenerContext context, string action)
        {
            // docs/<path>: the documents the repairs link to, from Data/gardetra-docs.
            if (action.StartsWith("docs/"))
            {
                string file = Path.GetFullPath(Path.Combine(docsDir, Uri.UnescapeDataString(action.Substring(5))));
                bool found = file.StartsWith(docsDir) && File.Exists(file);
                context.Response.StatusCode = found ? 200 : 404;
                byte[] doc = found ? File.ReadAllBytes(file) : new byte[0];
                context.Response.OutputStream.Write(doc, 0, doc.Length);
                return;
            }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            JToken reply;
            lock (tasks)
            {
                reply = Answer(action.Trim('/'), body.StartsWith("{") ? JObject.Parse(body) : new JObject());
            }
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(reply?.ToString(Formatting.None) ?? "unknown action: " + action);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public JToken Answer(string action, JObject p)
        {
            tasks.TryGetValue((string)p["taskNo"] ?? "", out Task task);
            switch (action)
            {
                case "TaskCode":
                    string code = "T" + (tasks.Count + 1).ToString("D6");
                    tasks[code] = new Task();
                    return new JObject { ["responseCode"] = 0, ["taskCode"] = code };
                case "SymptomListInquire":
                    return new JObject { ["responseCode"] = "0", ["zzlb"] = data["symptoms"] };
                case "InitialDiagnose":
                    if (task == null) return Error("unknown task");
                    task.Codes = ((string)p["diagnosisList"] ?? "").Split(',').Select(c => c.Trim()).Where(c => c != "").ToList();
                    return Diagnosis(task);
                case "PolyphonyDiagnose":
                    if (task == null) return Error("unknown task");
                    foreach (JToken op in p["operation"] ?? new JArray())
                    {
                        Apply(task, (string)op["GUID"], (string)op["key"], (string)op["value"]);
                    }
                    return Diagnosis(task);
                case "GuidDetails":
                    // A repair's details; a test has none.
                    return Diagnoses().FirstOrDefault(d => (string)d["ca"]["GUID"] == (string)p["GUID"])?["ca"]["details"] ?? new JObject();
                case "CloseDiagnose":
                    if (task == null) return Error("unknown task");
                    task.Closed = true;
                    return new JObject { ["ResponseCode"] = 0 };
            }
            return null;
        }

        private IEnumerable<JToken> Diagnoses()
        {
            return data["diagnoses"];
        }

        /// <summary>
        /// A test answer (the key of its result) confirms its diagnosis or rules it out; a corrective
        /// action answer is its status ("1" fixed, "2" not fixed, which rules the diagnosis out).
        /// </summary>
        private void Apply(Task task, string guid, string key, string value)
        {
            foreach (JToken d in Diagnoses())
            {
                if ((string)d["test"]["GUID"] == guid)
                {
                    JToken result = d["test"]["results"].FirstOrDefault(r => (string)r["trKey"] == key);
                    if (result != null)
                    {
                        task.Answers[guid] = key;
                        ((bool)result["confirms"] ? task.Confirmed : task.RuledOut).Add((string)d["ca"]["GUID"]);
                    }
                }
                else if ((string)d["ca"]["GUID"] == guid)
                {
                    task.Answers[guid] = value;
                    if (value == "2")
                    {
                        task.RuledOut.Add(guid);
                    }
                }
            }
        }

        /// <summary>
        /// The open diagnoses of the task's codes, confirmed first, then by probability: the next
        /// steps (unanswered tests, then repairs) and the repairs.
        /// </summary>
        private JObject Diagnosis(Task task)
        {
            var open = Diagnoses()
                .Where(d => d["symptoms"].Any(s => task.Codes.Contains((string)s)) && !task.RuledOut.Contains((string)d["ca"]["GUID"]))
                .OrderByDescending(d => task.Confirmed.Contains((string)d["ca"]["GUID"]))
                .ThenByDescending(d => (double)d["probability"]).ToList();
            var steps = open.Where(d => !task.Answers.ContainsKey((string)d["test"]["GUID"])).Select(d => d["test"])
                .Concat(open.Select(d => d["ca"])).ToList();
            string Status(JToken ca) => task.Answers.TryGetValue((string)ca["GUID"], out string status) ? status : "0";
            return new JObject
            {
                ["responseCode"] = "0",
                ["taskCode"] = tasks.First(t => t.Value == task).Key,
                ["recommended"] = new JArray(steps.Select((x, i) => new JObject
                {
                    ["step"] = steps.Count - i,
                    ["description"] = x["description"],
                    ["GUID"] = x["GUID"],
                    // New is a repair that an answer has confirmed.
                    ["isNew"] = task.Confirmed.Contains((string)x["GUID"]) ? "true" : "false"
                })),
                ["repairOperation"] = new JArray(open.Select((d, i) => new JObject
                {
                    ["step"] = (i + 1).ToString(),
                    ["recommendedIndex"] = open.Count - i,
                    ["caDescription"] = d["ca"]["description"],
                    ["probability"] = task.Confirmed.Contains((string)d["ca"]["GUID"]) ? 100 : d["probability"],
                    ["economyIndex"] = d["economyIndex"],
                    ["GUID"] = d["ca"]["GUID"]
                })),
                ["caOperation"] = new JArray(open.Select(d => new JObject
                {
                    ["GUID"] = d["ca"]["GUID"],
                    ["description"] = d["ca"]["description"],
                    ["caKey"] = d["ca"]["caKey"],
                    ["caStatus"] = Status(d["ca"])
                })),
                ["tcOperation"] = new JArray(open.Select(d => new JObject
                {
                    ["GUID"] = d["test"]["GUID"],
                    ["description"] = d["test"]["description"],
                    ["tcKey"] = d["test"]["tcKey"],
                    ["perfectSymptoms"] = new JArray(d["test"]["results"].Select(r => new JObject
                    {
                        ["tcDescription"] = d["test"]["description"],
                        ["trDescription"] = r["trDescription"],
                        ["trKey"] = r["trKey"],
                        ["trStatus"] = Status(d["test"]) == (string)r["trKey"] ? "1" : "0"
                    }))
                }))
            };
        }

        private static JObject Error(string message)
        {
            return new JObject { ["responseCode"] = "1", ["errMsg"] = message };
        }
    }
}
