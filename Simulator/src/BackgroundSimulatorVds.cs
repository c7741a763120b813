/*
 * Answers diagnostic request strings from a VDS script, an XML *.ecu file that holds TrameDef
 * groups of Trame entries. On the first GetResponse or GetQuestion call, SetScriptPath finds the
 * single .ecu file and LoadScriptFile reads it into simulateNodes, keyed by family plus ecu. A
 * FileSystemWatcher then reloads the file whenever it is written. The watcher's event thread and
 * the lookup callers share simulateNodes, so every access to it goes through m_scriptLock.
 * CheckScriptFile only counts the files and does not load anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// One Trame entry. Question is the request pattern and Answer is the reply. When Mask is not
    /// empty, Mask.Length characters of the request are copied into the reply: they are read at
    /// SrcOffset bytes into the request and written at DstOffset bytes into the reply, with two hex
    /// characters per byte.
    /// </summary>
    internal class SimulateNode
    {
        public SimulateNode(String Nom, String ID, bool Enable, String Answer, String Question, int SrcOffset, int DstOffset, String Mask)
        {
            this.Nom = Nom;
            this.ID = ID;
            this.Enable = Enable;
            this.Answer = Answer;
            this.Question = Question;
            this.SrcOffset = SrcOffset;
            this.DstOffset = DstOffset;
            this.Mask = Mask;
        }
        public String Nom
        {
            get;
            set;
        }
        public String ID
        {
            get;
            set;
        }
        public bool Enable
        {
            get;
            set;
        }
        public String Question
        {
            get;
            set;
        }
        public String Answer
        {
            get;
            set;
        }
        public int SrcOffset
        {
            get;
            set;
        }
        public int DstOffset
        {
            get;
            set;
        }
        public String Mask
        {
            get;
            set;
        }
    }

    public class BackgroundSimulatorVds : ISimulator
    {
        // 脚本信息的读写锁
        private ReaderWriterLock m_scriptLock = new ReaderWriterLock();
        // 存放脚本信息的结构simulateNodes
        private Dictionary<String, List<SimulateNode>> simulateNodes = new Dictionary<string, List<SimulateNode>>();
        /// <summary>
        /// Created by SetScriptPath after a successful load. It watches the whole folder for .ecu
        /// writes.
        /// </summary>
        private FileSystemWatcher scriptMonitor = null;


        /// <summary>
        /// An empty value means no script is loaded yet. After a successful load it holds the full
        /// path of the .ecu file.
        /// </summary>
        private String m_scriptPath = "";
        private static BackgroundSimulatorVds backGroundSimulator = null;
        /// <summary>
        /// Built from the current directory, whereas BackgroundSimulator uses the startup path.
        /// Both point to the same folder only while the two directories are the same.
        /// </summary>
        private static string ScriptPath = System.Environment.CurrentDirectory + "\\..\\Diagnostic\\Simulation Script\\";
        private CheckScriptResult m_ScriptStatus;

        private BackgroundSimulatorVds()
        {
        }

        public static BackgroundSimulatorVds Instance
        {
            get
            {
                if (backGroundSimulator == null)
                {
                    backGroundSimulator = new BackgroundSimulatorVds();
                }
                return backGroundSimulator;
            }
        }

        /// <summary>
        /// A result of SCRIPT_SUCCESS is kept, so later calls skip the check. Otherwise the call
        /// succeeds only when the folder holds exactly one .ecu file.
        /// </summary>
        public CheckScriptResult CheckScriptFile()
        {
            if (m_ScriptStatus != CheckScriptResult.SCRIPT_SUCCESS)
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(BackgroundSimulatorVds.ScriptPath);
                if (!dir.Exists)
                {
                    System.IO.Directory.CreateDirectory(BackgroundSimulatorVds.ScriptPath);
                }
                dir = new System.IO.DirectoryInfo(BackgroundSimulatorVds.ScriptPath);
                if (dir.Exists)
                {
                    System.IO.FileInfo[] fileInfos = dir.GetFiles("*.ecu");
                    if (fileInfos.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("仿真文件不存在！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_ScriptStatus = CheckScriptResult.SCRIPT_NOT_EXIST;
                        return m_ScriptStatus;
                    }
                    if (fileInfos.Length > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("请删除已有仿真文件！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_ScriptStatus = CheckScriptResult.SCRIPT_TOO_MANY;
                        return m_ScriptStatus;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("仿真文件不存在！", "仿真脚本提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_ScriptStatus = CheckScriptResult.SCRIPT_NOT_EXIST;
                    return m_ScriptStatus;
                }

                m_ScriptStatus = CheckScriptResult.SCRIPT_SUCCESS;
                return m_ScriptStatus;
            }

            m_ScriptStatus = CheckScriptResult.SCRIPT_SUCCESS;
            return m_ScriptStatus;
        }

        public string GetResponse(String family, String ecu,String cmd)
        {
            // The script is loaded on the first call, and again on each later call until a load
            // succeeds. If loading fails, the status is set to SCRIPT_ERR but the lookup still
            // goes ahead and returns an empty string.
            if (String.IsNullOrEmpty(m_scriptPath))
            {
                if (!SetScriptPath())
                {
                    m_ScriptStatus = CheckScriptResult.SCRIPT_ERR;
                }
            }

            String response = String.Empty;
            // Entries of this family and ecu are searched; without any, those that lack either
            // attribute.
            String family_ecu = family + ecu;
            // A timeout of -1 waits as long as needed for the lock.
            m_scriptLock.AcquireReaderLock(-1);
            try
            {
                // Example: family "F1" and ecu "E2" give the key "F1E2". If that group is absent,
                // the search falls back to the group with the empty key.
                if (!simulateNodes.ContainsKey(family_ecu))
                {
                    family_ecu = String.Empty;
                }
                if (simulateNodes.ContainsKey(family_ecu))
                {
                    foreach (SimulateNode node in simulateNodes[family_ecu])
                    {
                        // Entries are tried in script order, and the first match ends the search.
                        if (IsMatch(cmd, node.Question))
                        {
                            // Example: cmd "22F190AB" with SrcOffset 3 and Mask "FF" copies "AB"
                            // from index 6. With Answer "62F19000" and DstOffset 3, the reply is
                            // "62F190" + "AB" + "" = "62F190AB". Offsets that run past either
                            // string throw, and the finally block still releases the lock.
                            if (node.SrcOffset >= 0 && node.DstOffset >= 0 && node.Mask.Length > 0)
                            {
                                String mask = cmd.Substring(node.SrcOffset * 2, node.Mask.Length);
                                response = node.Answer.Substring(0, node.DstOffset * 2) + mask
                                            + node.Answer.Substring(node.DstOffset * 2 + node.Mask.Length);
                            }
                            else
                            {
                                response = node.Answer;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                m_scriptLock.ReleaseReaderLock();
            }
            return response;
        }

        /// <summary>
        /// With an empty family and ecu, the key is "" and only the default group is searched.
        /// </summary>
        public string GetResponse(string cmd)
        {
            return GetResponse("", "", cmd);
        }

        /// <summary>
        /// The request (Question) of the entry named nom, among the entries of this family and ecu
        /// (without any, those that lack either attribute); null when none has that name.
        /// </summary>
        public string GetQuestion(String family, String ecu, String nom)
        {
            // Loads the script lazily, the same way GetResponse does.
            if (String.IsNullOrEmpty(m_scriptPath) && !SetScriptPath())
            {
                m_ScriptStatus = CheckScriptResult.SCRIPT_ERR;
            }
            m_scriptLock.AcquireReaderLock(-1);
            try
            {
                List<SimulateNode> nodes;
                if (!simulateNodes.TryGetValue(family + ecu, out nodes) && !simulateNodes.TryGetValue(String.Empty, out nodes))
                {
                    return null;
                }
                // The first entry with that name wins. Entries without a nom attribute hold "", so
                // a nom of "" matches them.
                SimulateNode node = nodes.Find(n => n.Nom == nom);
                return node == null ? null : node.Question;
            }
            finally
            {
                m_scriptLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Creates the folder if needed. The script is loaded only when exactly one .ecu file is
        /// present; with zero or several files the method returns false and loads nothing.
        /// </summary>
        private bool SetScriptPath()
        {
            DirectoryInfo dir = new DirectoryInfo(ScriptPath);
            if (!dir.Exists)
            {
                Directory.CreateDirectory(ScriptPath);
            }
            dir = new DirectoryInfo(ScriptPath);
            if (dir.Exists && dir.GetFiles("*.ecu").Length == 1)
            {
                return SetScriptPath(dir.GetFiles("*.ecu")[0].FullName);
            }
            return false;
        }

        private bool SetScriptPath(String scriptPath)
        {
            // The path is set before loading because LoadScriptFile reads it. It is cleared on
            // failure so that the next lookup tries again.
            m_scriptPath = scriptPath;
            if (!LoadScriptFile())
            {
                m_scriptPath = "";
                return false;
            }

            try
            {
                scriptMonitor = new System.IO.FileSystemWatcher();
                scriptMonitor.Path = ScriptPath;
                scriptMonitor.Filter = "*.ecu";
                scriptMonitor.NotifyFilter = NotifyFilters.LastWrite;
                scriptMonitor.Changed += new FileSystemEventHandler(OnChanged);
                scriptMonitor.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing attribute becomes "", which the callers treat as a default.
        /// </summary>
        private String GetPropertyValue(XmlAttribute xmlAtt)
        {
            if (xmlAtt != null)
            {
                return xmlAtt.Value;
            }
            return String.Empty;
        }

        private String GetNodeInnerText(XmlNode node)
        {
            if (node != null)
            {
                return node.InnerText;
            }
            return String.Empty;
        }

        //15.1.3 响应脚本文件都支持UTF-8编码格式
        private bool LoadScriptFile()
        {
            // Returns false when any exception escapes the parse. The entries already added stay
            // in simulateNodes.
            bool loaded = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Up to five attempts, one second apart. Only an IOException is retried; an XML
                // format error goes straight to the outer catch.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        xmlDoc.Load(m_scriptPath);
                        break;
                    }
                    catch (System.IO.IOException)
                    {
                        // 进行多次读取，防止程序正在修改脚本文件的时候读取，读取操作异常的情况
                        Thread.Sleep(1000);
                    }
                }

                XmlNodeList nodeList = xmlDoc.SelectNodes("/SpyAndSimCal/Calc/TrameDef");

                // The clear and each group's fill take the writer lock separately. A lookup that
                // runs between them sees only the groups loaded so far.
                m_scriptLock.AcquireWriterLock(-1);
                simulateNodes.Clear();
                m_scriptLock.ReleaseWriterLock();

                //15.1.4 增加family、ecu的属性识别,并把对应的响应或应答根据套来管理
                foreach (XmlNode trameDef in nodeList)
                {
                    string family_ecu = "";
                    // Both attributes are needed for a named group. With only one of them present,
                    // the entries join the "" group.
                    if (trameDef.Attributes["family"] != null && trameDef.Attributes["ecu"] != null)
                    {
                        family_ecu = trameDef.Attributes["family"].Value + trameDef.Attributes["ecu"].Value;
                    }

                    m_scriptLock.AcquireWriterLock(-1);
                    List<SimulateNode> nodes;
                    if (simulateNodes.ContainsKey(family_ecu))
                    {
                        nodes = simulateNodes[family_ecu];
                    }
                    else
                    {
                        nodes = new List<SimulateNode>();
                        simulateNodes.Add(family_ecu,nodes);
                    }

                    foreach (XmlNode trame in trameDef.SelectNodes("Trame"))
                    {
                        // 目前的代码保留之前的脚本的功能使用
                        SimulateNode node;
                        // A ReponseDyn entry without a Copie child throws a
                        // NullReferenceException, which aborts the rest of the load and returns
                        // false.
                        if (trame.SelectNodes("ReponseDyn").Count > 0)
                        {
                            // Any enabled value other than exactly "false", including a missing
                            // attribute, becomes true. A missing SrcOffset or DstOffset becomes 0.
                            // A value that is not a number makes Convert.ToInt32 throw, which ends
                            // the load. If Mask is missing it is "", and GetResponse then returns
                            // the Reponse unchanged.
                            node = new SimulateNode(GetPropertyValue(trame.Attributes["nom"]), GetPropertyValue(trame.Attributes["id"]), Convert.ToBoolean(GetPropertyValue(trame.Attributes["enabled"]) != "false" ? "true" : "false"), GetNodeInnerText(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Reponse")),
                            GetNodeInnerText(trame.SelectSingleNode("Question")), GetPropertyValue(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Copie").Attributes["SrcOffset"]) == String.Empty ? 0 : Convert.ToInt32(GetPropertyValue(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Copie").Attributes["SrcOffset"])),
                            GetPropertyValue(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Copie").Attributes["DstOffset"]) == String.Empty ? 0 : Convert.ToInt32(GetPropertyValue(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Copie").Attributes["DstOffset"])),
                            GetPropertyValue(trame.SelectSingleNode("ReponseDyn").SelectSingleNode("Copie").Attributes["Mask"]));
                        }
                        else
                        {
                            // Plain entries get zero offsets and an empty mask, so GetResponse
                            // returns their Answer as written.
                            node = new SimulateNode(GetPropertyValue(trame.Attributes["nom"]), GetPropertyValue(trame.Attributes["id"]), Convert.ToBoolean(GetPropertyValue(trame.Attributes["enabled"]) != "false" ? "true" : "false"), GetNodeInnerText(trame.SelectSingleNode("Reponse")),
                            GetNodeInnerText(trame.SelectSingleNode("Question")), 0, 0, "");
                        }
                        nodes.Add(node);
                    }
                    m_scriptLock.ReleaseWriterLock();
                }
            }
            catch (Exception)
            {
                // Needed when the exception came while a group was being filled, because the
                // writer lock is still held then.
                if (m_scriptLock.IsWriterLockHeld)
                {
                    m_scriptLock.ReleaseWriterLock();
                }
                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// Runs on the watcher's thread. Events are switched off during the reload so that the
        /// several Changed events of a single save do not start nested reloads. The load result is
        /// not checked, and m_scriptPath stays set either way.
        /// </summary>
        private void OnChanged(System.Object source, FileSystemEventArgs e)
        {
            scriptMonitor.EnableRaisingEvents = false;
            LoadScriptFile();
            scriptMonitor.EnableRaisingEvents = true;
        }

        /// <summary>
        /// A match is either exact equality, or, when the pattern contains ".*", a request that
        /// starts with the text before the first ".*". Example: "22F1.*" matches "22F1" and
        /// "22F190", and "22.*F1" matches "2200" because everything after the first ".*" is
        /// ignored.
        /// </summary>
        private bool IsMatch(String cmd, String pattern)
        {
            bool matched = false;
            if (cmd == pattern)
            {
                matched = true;
            }
            else
            {
                int index = pattern.IndexOf(".*");
                if (index != -1)
                {
                    String prefixPattern = pattern.Substring(0, index);
                    if (cmd.Length >= prefixPattern.Length && cmd.Substring(0, prefixPattern.Length) == prefixPattern)
                    {
                        matched = true;
                    }
                }
            }
            return matched;
        }
    }
}
