using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Simulator
{
    /// <summary>
    /// The interactive simulator of the AFS script (*.xml): each request of an ECU is answered from
    /// the reply stored for it, as its response type says (Normal: always; Repeat: RepeatCount
    /// times; Log: from the imported log), else the user is asked through Mediator.handler and the
    /// answer is stored in the script.
    /// Script: &lt;Simulation&gt;&lt;Ecu name="EMS" channel="7E0"/&gt;&lt;Response key="EMS_1003" type="Normal" repeat="0"&gt;5003&lt;/Response&gt;&lt;/Simulation&gt;
    /// </summary>
    public class BackgroundSimulatorSyrinex : ISimulator
    {
        public static Form mainForm = null;
        private static string ScriptPath = Application.StartupPath + "\\..\\Diagnostic\\Simulation Script\\";
        private static BackgroundSimulatorSyrinex instance = null;
        private static Dictionary<string, string> ecuByChannel = new Dictionary<string, string>();

        private class Entry
        {
            public string Type = "";
            public string Response = "";
            public int Repeat;
            public int Remaining;
        }

        private readonly object sync = new object();
        private Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private Dictionary<string, ImportLog> logs = new Dictionary<string, ImportLog>();
        private string scriptFile = null;

        public static BackgroundSimulatorSyrinex Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BackgroundSimulatorSyrinex();
                }
                return instance;
            }
        }

        public CheckScriptResult CheckScriptFile()
        {
            DirectoryInfo dir = new DirectoryInfo(ScriptPath);
            FileInfo[] files = dir.Exists ? dir.GetFiles("*.xml") : new FileInfo[0];
            if (files.Length == 0)
            {
                return CheckScriptResult.SCRIPT_NOT_EXIST;
            }
            if (files.Length > 1)
            {
                return CheckScriptResult.SCRIPT_TOO_MANY;
            }
            try
            {
                Load(files[0].FullName);
            }
            catch (Exception)
            {
                return CheckScriptResult.SCRIPT_ERR;
            }
            return CheckScriptResult.SCRIPT_SUCCESS;
        }

        private void Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            lock (sync)
            {
                scriptFile = file;
                entries.Clear();
                foreach (XmlElement ecu in doc.SelectNodes("/Simulation/Ecu"))
                {
                    ecuByChannel[ecu.GetAttribute("channel").ToUpper()] = ecu.GetAttribute("name");
                }
                foreach (XmlElement node in doc.SelectNodes("/Simulation/Response"))
                {
                    int repeat = StrToInt(node.GetAttribute("repeat"));
                    entries[node.GetAttribute("key")] = new Entry { Type = node.GetAttribute("type"), Response = node.InnerText.Trim(), Repeat = repeat, Remaining = repeat };
                }
            }
        }

        private void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Simulation");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> ecu in ecuByChannel)
            {
                XmlElement ecuElement = doc.CreateElement("Ecu");
                ecuElement.SetAttribute("name", ecu.Value);
                ecuElement.SetAttribute("channel", ecu.Key);
                root.AppendChild(ecuElement);
            }
            foreach (KeyValuePair<string, Entry> entry in entries)
            {
                XmlElement responseElement = doc.CreateElement("Response");
                responseElement.SetAttribute("key", entry.Key);
                responseElement.SetAttribute("type", entry.Value.Type);
                responseElement.SetAttribute("repeat", entry.Value.Repeat.ToString());
                responseElement.InnerText = entry.Value.Response;
                root.AppendChild(responseElement);
            }
            doc.Save(scriptFile);
        }

        public string GetResponse(string family, string ecu, string cmd)
        {
            string request = cmd.Replace(" ", "").ToUpper();
            string key = JoinEcuAndRequest(ecu, request);
            Entry entry;
            ImportLog log;
            string response = string.Empty;
            lock (sync)
            {
                entries.TryGetValue(key, out entry);
                if (logs.TryGetValue(key, out log) && (entry == null || entry.Type == "Log") && log.GetRespone(ref response))
                {
                    return response;
                }
                if (entry != null && (entry.Type == "Normal" || entry.Type == ""))
                {
                    return entry.Response;
                }
                if (entry != null && entry.Type == "Repeat" && entry.Remaining > 0)
                {
                    entry.Remaining--;
                    return entry.Response;
                }
            }
            if (Mediator.handler == null)
            {
                return entry == null ? string.Empty : entry.Response;
            }
            InputMessage message = Mediator.handler(request, ecu, entry == null ? "" : entry.Response, entry == null ? "" : entry.Type, entry == null ? "" : entry.Repeat.ToString());
            if (message == null)
            {
                return string.Empty;
            }
            lock (sync)
            {
                foreach (ImportLog imported in message.ImportLogs)
                {
                    logs[imported.key] = imported;
                }
                // The answer given now counts as the first of a repeated reply.
                entries[key] = new Entry { Type = message.ResponseType.ToString(), Response = message.ReceiveMessage, Repeat = message.RepeatCount, Remaining = Math.Max(0, message.RepeatCount - 1) };
                if (scriptFile != null)
                {
                    Save();
                }
            }
            return message.ReceiveMessage;
        }

        /// <summary>"5003" gives "50 03"; an odd last digit stands alone.</summary>
        public static string StringAddBlank(string hex)
        {
            string digits = hex.Replace(" ", "");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < digits.Length; i += 2)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(digits.Substring(i, Math.Min(2, digits.Length - i)));
            }
            return sb.ToString();
        }

        /// <summary>The ECU that the script names for a CAN identifier, else the identifier itself.</summary>
        public static string GetEcuFamily(string channel)
        {
            string ecu;
            return ecuByChannel.TryGetValue(channel.ToUpper(), out ecu) ? ecu : channel;
        }

        public static string JoinEcuAndRequest(string ecu, string request)
        {
            return ecu + "_" + request;
        }

        /// <summary>0 for empty or non-numeric text.</summary>
        public static int StrToInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
