using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using VDS.Utils;

namespace HonywellMsgSend
{
    /// <summary>The HDR message settings, from the program's appSettings (e.g. isHDR).</summary>
    public static class HonywellMsgConfig
    {
        public static string getConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>Messages to the HDR service (appSettings HDRvsr), and its family list.</summary>
    public class HonywellMsgCommon
    {
        /// <summary>Posts the XML message to the HDR service's msg address; a failure is logged.</summary>
        public void addMsg(string message)
        {
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.UploadString(ConfigurationManager.AppSettings["HDRvsr"] + "msg", message);
                }
            }
            catch (Exception ex)
            {
                VDSCore.Log.Append(ex.ToString());
            }
        }

        /// <summary>The family names listed under the node of that name in the file; none where the file is missing.</summary>
        public List<string> GetFamilyListForHdr(string path, string nodeName)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
            {
                return new List<string>();
            }
            return XDocument.Load(path).Descendants(nodeName).Elements().Select(e => e.Value.Trim()).ToList();
        }
    }
}
