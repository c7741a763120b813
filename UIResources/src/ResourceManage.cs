/*
 * Loads UI strings from the XML text in commonResourceXml into a dictionary keyed by each string's
 * "key" attribute, taking for every entry the text of the child element named after the current
 * language code. The constructor parses once, and setting Language to a different code clears and
 * reparses, so lookups always reflect the latest language. GetValueByResourceKey then reads from
 * that dictionary and falls back to the key itself.
 */
using System.Collections.Generic;
using System.Xml;

namespace UIResources
{
    internal class ResourceManage
    {
        // 默认语言 中文简体
        private string language = "zh-cn";

        internal string Language
        {
            get
            {
                return language;
            }
            set
            {
                // Reparses only when the code really changes; assigning the same value keeps the
                // current dictionary.
                if (language != value)
                {
                    language = value;
                    ParseResourceFile();
                }
            }
        }

        private string commonResourceXml = Resource.CommonString;

        private System.Collections.Generic.Dictionary<string, ResourceString> dicResource = new Dictionary<string, ResourceString>();

        public ResourceManage()
        {
            this.ParseResourceFile();
        }

        private void ParseResourceFile()
        {
            try
            {
                // Cleared first, so an empty XML leaves no entries, and an exception from loading
                // or selecting is swallowed below, keeping only the entries added before it.
                dicResource.Clear();
                if (string.IsNullOrEmpty(commonResourceXml))
                {
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(commonResourceXml);
                XmlNodeList xmlNodes = xmlDoc.SelectNodes("/Resource/Level1/string");
                if (xmlNodes == null) return;
                foreach (XmlNode xmlNode in xmlNodes)
                {
                    XmlAttribute xmlAttribute = xmlNode.Attributes["key"];
                    if (xmlAttribute == null || string.IsNullOrEmpty(xmlAttribute.Value))
                    {
                        continue;
                    }

                    ResourceString sString = new ResourceString();
                    sString.Key = xmlAttribute.Value;
                    // Matching is by element name, e.g. with language "zh-cn" the text of a
                    // <zh-cn> child is used; if no child matches, Value stays "".
                    foreach (XmlNode sNode in xmlNode.ChildNodes)
                    {
                        if (sNode.Name == language)
                        {
                            sString.Value = sNode.InnerText;
                            break;
                        }
                    }

                    // A key that appears twice keeps the later entry.
                    if (dicResource.ContainsKey(xmlAttribute.Value))
                    {
                        dicResource[sString.Key] = sString;
                    }
                    else
                    {
                        dicResource.Add(sString.Key, sString);
                    }

                }
            }
            catch
            {
            }
        }

        internal class ResourceString
        {
            public ResourceString()
            {
            }
            public string Key = "";
            public string Value = "";
        }

        public string GetValueByResourceKey(string key)
        {
            if (dicResource.ContainsKey(key))
            {
                return dicResource[key].Value;
            }
            else
            {
                // An unknown key comes back unchanged, so callers show the key text rather than
                // null.
                return key;
            }
        }
    }
}
