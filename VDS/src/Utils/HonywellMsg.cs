using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Xml;

namespace HonywellMsgSend
{
    /// <summary>The settings of the HDR messages, from HonywellMsg.config beside the program ("" where missing).</summary>
    public class HonywellMsgConfig
    {
        public static string getConfig(string key)
        {
            string value = "";
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = "HonywellMsg.config";
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                value = configuration.AppSettings.Settings[key].Value;
            }
            catch
            {
            }
            return value;
        }
    }

    /// <summary>Queues the messages for the HDR server and reads the HDR family list.</summary>
    public class HonywellMsgCommon
    {
        /// <summary>The messages waiting to be sent, oldest first.</summary>
        public static ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();

        public void addMsg(string msg)
        {
            Messages.Enqueue(msg);
        }

        /// <summary>The texts of the children of the node named nodeName in the XML file; empty where the file is missing.</summary>
        public List<string> GetFamilyListForHdr(string path, string nodeName)
        {
            List<string> list = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.GetElementsByTagName(nodeName))
                {
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        list.Add(child.InnerText);
                    }
                }
            }
            catch
            {
            }
            return list;
        }
    }

    /// <summary>Sends the queued messages to the HDR server (MsgURL of HonywellMsg.config) on a background thread.</summary>
    public class HonywellMsg
    {
        public HonywellMsg()
        {
            Thread thread = new Thread(Send);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Send()
        {
            string url = HonywellMsgConfig.getConfig("MsgURL");
            while (true)
            {
                string msg;
                while (HonywellMsgCommon.Messages.TryDequeue(out msg))
                {
                    try
                    {
                        HttpSend.HttpSend.PostHttp(url, msg, "application/xml");
                    }
                    catch
                    {
                    }
                }
                Thread.Sleep(1000);
            }
        }
    }
}
