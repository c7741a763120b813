/*
 * Carries the header fields of a log (version, account, profile, expiration, language, date and
 * hardware name) and writes them as one Header element under a given root. Values are plain
 * strings set by callers, and WriteToXml copies them into attributes, except Date, whose attribute
 * comes from DateString. Equality compares six of the fields, so two headers built from the same
 * settings match.
 */
using System.Xml;
using System.Globalization;

namespace VDS.LogComponent.LogStorage {
    class XMLHeader : Header, IXMLWriter
    {
        /// <summary>
        /// Every string starts empty rather than null, so a fresh header can be written and
        /// compared at once; an empty Language selects the en-US date format.
        /// </summary>
        public XMLHeader()
        {
            VDSVersion = "";
            Account = "";
            Profile = "";
            Expiration = "";
            Language = "";
            Date = new System.DateTime(2012, 12, 31, 23, 59, 59, 999);
            VDIHardwareName = "";
        }

        /// <summary>
        /// Compared with the upper-cased Language, so both "zh" and "ZH" select the Chinese date
        /// format.
        /// </summary>
        public const string ZH = "ZH";

        private string vdsVersion;

        public string VDSVersion
        {
            get { return vdsVersion; }
            set { vdsVersion = value; }
        }

        private string account;

        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        private string profile;

        public string Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        private string expiration;

        public string Expiration
        {
            get { return expiration; }
            set { expiration = value; }
        }

        private string language;

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        private System.DateTime date;

        public System.DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public string DateString
        {
            // Formats the current system date, not the Date property, with the short date pattern
            // "d" of zh-CN or en-US; any language other than ZH falls to en-US.
            get
            {
                if (this.Language.ToUpper() == ZH)
                {
                    return System.DateTime.Now.ToString("d", new CultureInfo("zh-CN"));
                }
                return System.DateTime.Now.ToString("d", new CultureInfo("en-US"));
            }
        }

        private string _HardwareName = "";
        /// <summary>
        /// 底层硬件连接器名称，当前只有VIT2用到
        /// </summary>
        public string VDIHardwareName
        {
            get { return _HardwareName; }
            set { _HardwareName = value; }
        }

        /// <summary>
        /// Compares Account, Date, Expiration, Language, Profile and VDSVersion with ordinal string
        /// equality; VDIHardwareName takes no part, so headers differing only in it are equal.
        /// </summary>
        public bool Equals(XMLHeader header)
        {
            if (header == null)
            {
                return false;
            }

            return this.Account == header.Account
                && this.Date == header.Date
                && this.Expiration == header.Expiration
                && this.Language == header.Language
                && this.Profile == header.Profile
                && this.VDSVersion == header.VDSVersion;
        }

        /// <summary>
        /// 判断是否相等，根据恒等运算原理，覆盖了Object.Equals（），所以XMLHeader.Equals与Object.Equals等价。别看成是不相关的一套东西了
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            bool bRet = false;

            // Any object that is not an XMLHeader, including other Header types, compares unequal.
            if (obj is XMLHeader)
            {
                XMLHeader xmlHeader = (XMLHeader)obj;
                bRet = this.Equals(xmlHeader);
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Appends a new Header element as the last child of rootNode, with seven attributes in a
        /// fixed order; rootNode must belong to a document, since its OwnerDocument creates the
        /// nodes.
        /// </summary>
        public void WriteToXml(XmlNode rootNode)
        {
            //<Header/>
            //构造Header节点，并且设置属性
            XmlNode nodeHeader = rootNode.OwnerDocument.CreateElement("Header");
            XmlAttribute attrVersion = nodeHeader.OwnerDocument.CreateAttribute("VDSVersion");
            XmlAttribute attrAccount = nodeHeader.OwnerDocument.CreateAttribute("Account");
            XmlAttribute attrProfile = nodeHeader.OwnerDocument.CreateAttribute("Profile");
            XmlAttribute attrExpiration = nodeHeader.OwnerDocument.CreateAttribute("Expiration");
            XmlAttribute attrLanguege = nodeHeader.OwnerDocument.CreateAttribute("Language");
            XmlAttribute attrDate = nodeHeader.OwnerDocument.CreateAttribute("Date");
            XmlAttribute attrHardware = nodeHeader.OwnerDocument.CreateAttribute("VDIHardwareName");

            attrVersion.Value = this.VDSVersion;
            attrAccount.Value = this.Account;
            attrProfile.Value = this.Profile;
            attrExpiration.Value = this.Expiration;
            attrLanguege.Value = this.Language;
            // Written from DateString, so the attribute holds the day of writing in the language's
            // short date format.
            attrDate.Value = this.DateString;
            attrHardware.Value = this.VDIHardwareName;

            //安装Header节点的属性
            nodeHeader.Attributes.Append(attrVersion);
            nodeHeader.Attributes.Append(attrAccount);
            nodeHeader.Attributes.Append(attrProfile);
            nodeHeader.Attributes.Append(attrExpiration);
            nodeHeader.Attributes.Append(attrLanguege);
            nodeHeader.Attributes.Append(attrDate);
            nodeHeader.Attributes.Append(attrHardware);

            rootNode.AppendChild(nodeHeader);
        }
    }
}
