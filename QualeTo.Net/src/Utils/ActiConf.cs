/*
 * Keeps activation state in a lazily loaded XML file with the elements ASC, Account and
 * EncryptActi under Root, through one shared instance. Each getter reads the in-memory document,
 * and each setter saves the whole file at once. AI packs eight fields into one pipe-separated
 * string and stores it DES-encrypted as hex through SecurityHelper. GetDaysCount and DaysLeft turn
 * a time-span text such as "3MONTH" into days, for LicenseHelper's expiry checks.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Text;

namespace QualeTo.Net.Utils
{
    public class ActiConf
    {
        public static ActiConf ActiObject
        {
            get
            {
                return _ActiObject;
            }
        }        

        XDocument xDoc;
        /// <summary>
        /// The path is relative, so it resolves against the process's current working directory.
        /// Saving throws DirectoryNotFoundException if data/MWAddr does not exist there.
        /// </summary>
        string strActiPath = "./data/MWAddr/awroot.xml";

        /// <summary>
        /// This static initializer runs before the first use of ActiObject, so the file is created
        /// or loaded at that point.
        /// </summary>
        static ActiConf _ActiObject = new ActiConf();

        private ActiConf()
        {
            if (!File.Exists(strActiPath))
            {
                xDoc = new XDocument();
                xDoc.Document.Add(new XElement("Root"));
                xDoc.Document.Root.Add(new XElement("ASC"));
                xDoc.Document.Root.Add(new XElement("Account"));
                xDoc.Document.Root.Add(new XElement("EncryptActi"));
                xDoc.Save(strActiPath);
            }
            else
            {
                // An existing file must already contain all three child elements, or the First()
                // calls in the properties throw InvalidOperationException.
                xDoc = XDocument.Load(strActiPath);
            }
        }

        public string ASC
        {
            get
            {
                XElement xE = xDoc.Root.Elements("ASC").First();
                return xE.Value;
            }
            set
            {
                XElement xE = xDoc.Root.Elements("ASC").First();
                xE.SetValue(value);
                xDoc.Save(strActiPath);
            }
        }

        public string Account
        {
            get
            {
                XElement xE = xDoc.Root.Elements("Account").First();
                return xE.Value;
            }
            set
            {
                XElement xE = xDoc.Root.Elements("Account").First();
                xE.SetValue(value);
                xDoc.Save(strActiPath);
            }
        }

        public ActiInfo AI
        {
            get
            {
                XElement xE = xDoc.Root.Elements("EncryptActi").First();
                string strEncrypedActi = xE.Value;
                ActiInfo ai = new ActiInfo();
                // An empty element yields the ActiInfo defaults, with empty strings and MinValue
                // dates. The decrypted text must split into at least eight parts, or the indexing
                // throws IndexOutOfRangeException, so no field may itself contain '|'.
                if (strEncrypedActi.Length > 0)
                {
                    string strActi = Decrypt(strEncrypedActi, "DES-KEY-PLACEHOLDER");
                    string[] actiInfo = strActi.Split('|');
                    ai.strClientName    = actiInfo[0];
                    ai.strPassword      = actiInfo[1];
                    ai.strProductVID    = actiInfo[2];
                    ai.strComputerID    = actiInfo[3];
                    ai.strActivateCode  = actiInfo[4];
                    ai.strActiDate      = actiInfo[5];
                    ai.strLastDate      = actiInfo[6];
                    ai.strProfile       = actiInfo[7];
                }
                return ai;
            }
            set
            {
                StringBuilder sbActi = new StringBuilder();
                sbActi.AppendFormat("{0}|", value.strClientName);
                sbActi.AppendFormat("{0}|", value.strPassword);
                sbActi.AppendFormat("{0}|", value.strProductVID);
                sbActi.AppendFormat("{0}|", value.strComputerID);
                sbActi.AppendFormat("{0}|", value.strActivateCode);
                sbActi.AppendFormat("{0}|", value.strActiDate);
                sbActi.AppendFormat("{0}|", value.strLastDate);
                // The last field has no trailing '|', so Split in the getter yields exactly eight
                // parts.
                sbActi.AppendFormat("{0}", value.strProfile);

                XElement xE = xDoc.Root.Elements("EncryptActi").First();
                xE.SetValue(Encrypt(sbActi.ToString(), "DES-KEY-PLACEHOLDER"));
                xDoc.Save(strActiPath);
            }
        }

        /// <summary>
        /// The parameter order differs from the stored field order: strProfile is the third
        /// argument but the last packed field, and spid goes to strProductVID.
        /// </summary>
        public void SetActiData(string strClientName, string strPassword, string strProfile, string spid, string strComputerID, string acode, string sad, string sld)
        {
            ActiInfo ai = new ActiInfo();

            ai.strClientName = strClientName;
            ai.strPassword = strPassword;
            ai.strProductVID = spid;
            ai.strComputerID = strComputerID;
            ai.strActivateCode = acode;
            ai.strActiDate = sad;
            ai.strLastDate = sld;
            ai.strProfile = strProfile;

            AI = ai;
        }

        public void ClearActivationInfo()
        {
            // After clearing, EncryptActi holds the encryption of seven '|' characters rather than
            // an empty string. The getter therefore decrypts it and returns empty dates instead of
            // the MinValue defaults.
            SetActiData(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

            ASC = string.Empty;
            Account = string.Empty;
        }

        public decimal DaysLeft(string strTimeSpan)
        {
            // Reading AI decrypts the file each time. This is compared against the text that the
            // ActiInfo constructor writes for an activation that was never set.
            string strActiDate = AI.strActiDate;
            if (strActiDate.Equals(DateTime.MinValue.ToString()))
            {
                return 0;
            }

            // For example, with "30DAY" and activation 10.2 days ago, Ceiling(30 - 10.2) gives 20.
            decimal DaysLeft = (decimal)Math.Ceiling(GetDaysCount(strTimeSpan) - (DateTime.Now - DateTime.Parse(AI.strActiDate)).TotalDays);

            return DaysLeft;
        }

        public static uint GetDaysCount(string strTimeSpan)
        {
            // The keywords are tested in this order, and the number is the text before the
            // keyword: "2WEEK" gives 14, "3MONTH" gives 90 and "1YEAR" gives 365. A missing number
            // makes Convert.ToUInt32 throw FormatException, and text that matches no keyword gives
            // 0.
            string sTimeSpan = strTimeSpan.ToUpper();
            if (sTimeSpan.Contains("WEEK"))
            {
                return 7 * Convert.ToUInt32(sTimeSpan.Substring(0, sTimeSpan.IndexOf("WEEK")));
            }
            else if (sTimeSpan.Contains("DAY"))
            {
                return Convert.ToUInt32(sTimeSpan.Substring(0, sTimeSpan.IndexOf("DAY")));
            }
            else if (sTimeSpan.Contains("MONTH"))
            {
                return 30 * Convert.ToUInt32(sTimeSpan.Substring(0, sTimeSpan.IndexOf("MONTH")));
            }
            else if (sTimeSpan.Contains("YEAR"))
            {
                return 365 * Convert.ToUInt32(sTimeSpan.Substring(0, sTimeSpan.IndexOf("YEAR")));
            }
            else if (sTimeSpan.Contains("UNLIMITED"))
            {
                // This is uint.MaxValue, which callers compare against to detect an unlimited
                // license.
                return 0xFFFFFFFF;
            }
            return 0;
        }

        public void UpdateLastDate()
        {
            // AI returns a fresh copy, so the change only takes effect when it is assigned back,
            // which saves the file.
            ActiInfo ai = AI;
            ai.strLastDate = DateTime.Now.ToString();
            AI = ai;
        }


        private string Encrypt(string pToEncrypt, string sKey)
        {
            return SecurityHelper.Encrypt(pToEncrypt, sKey);
        }

        private string Decrypt(string pToDecrypt, string sKey)
        {
            return SecurityHelper.Decrypt(pToDecrypt, sKey);
        }
    }

    public class ActiInfo
    {
        public string strClientName;
        public string strPassword;
        public string strProductVID;
        public string strComputerID;
        public string strActivateCode;
        public string strActiDate;
        public string strLastDate;
        public string strProfile;

        public ActiInfo()
        {
            this.strClientName      = string.Empty;
            this.strPassword        = string.Empty;
            this.strProductVID      = string.Empty;
            this.strComputerID      = string.Empty;
            this.strActivateCode    = string.Empty;
            // DaysLeft compares against this exact string to tell that no activation date has been
            // set.
            this.strActiDate        = DateTime.MinValue.ToString();
            this.strLastDate        = DateTime.MinValue.ToString();
            this.strProfile         = string.Empty;
        }
    }
}
