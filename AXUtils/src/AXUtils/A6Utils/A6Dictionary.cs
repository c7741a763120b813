/*
 * Looks up localized strings by key in an XML resource file that Common.GetFileName resolves for a
 * database and ECU. On the first request for a file, the file's Strings section is parsed into key
 * → language tag → text and cached under the file path. Later requests for that file read from the
 * cache. The language tag comes from SM32Wrapper and is computed once. The public GetA6String
 * holds objLock, swallows every failure and returns "key:Not Define" when nothing is found.
 * Req_Translation instead hands the key to the Utility service with an upper-case API language
 * code.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AXUtils.A6Utils
{
    public class A6Dictionary
    {
        /// <summary>
        /// Serialises access to dicCache, which is a plain Dictionary; GetA6String takes this lock
        /// around each lookup.
        /// </summary>
        public static object objLock = new object();

        /// <summary>
        /// Maps a file path to its parsed keys. Entries are never removed, so a file is parsed at
        /// most once per process.
        /// </summary>
        private static Dictionary<String, Dictionary<String, Dictionary<String, String>>> dicCache = new Dictionary<string, Dictionary<String, Dictionary<String, String>>>();
        static String language = string.Empty;
        public static String a6language = null;

        static SYMELOR.Application.Interface.Utility utiltys = new SYMELOR.Application.Interface.Utility();
        /// <summary>
        /// Lower-cases the wrapper's language once and maps "zh" to "ch". For example, "ZH" becomes
        /// "ch" and "EN" becomes "en". These values must match the child element names in the XML
        /// file.
        /// </summary>
        public static String GetA6Language()
        {
            if (string.IsNullOrEmpty(language))
            {
                language = VDS.Dico.SM32Wrapper.GetLanguage().ToLower();
                if (language == "zh")
                    language = "ch";
                else
                    language = language.ToLower();
            }

            return language;
        }

        /// <summary>
        /// Computed once into the public a6language field and maps "zh" to "CN"; for example, "en"
        /// becomes "EN". Setting the field to null or empty forces it to be computed again.
        /// </summary>
        public static String GetA6ApiLanguage()
        {
            if (string.IsNullOrEmpty(a6language))
            {
                a6language = VDS.Dico.SM32Wrapper.GetLanguage().ToLower();
                if (a6language == "zh")
                    a6language = "CN";
                else
                    a6language = a6language.ToUpper();
            }

            return a6language;
        }

        /// <summary>
        /// A null result from the service is normalized to an empty string, so callers never
        /// receive null.
        /// </summary>
        public static String Req_Translation(SYMELOR.Application.Definition.A6Item a6, String KeyWord)
        {
            String strRet = "";
            string LangCode = GetA6ApiLanguage();
            utiltys.Req_Translation(a6, KeyWord, LangCode, out strRet);
            if (string.IsNullOrEmpty(strRet))
                strRet = "";

            return strRet;
        }

        /// <summary>
        /// The default result stays in place unless a lookup succeeds. For example, key "Speed"
        /// gives "Speed:Not Define" when the file, the key or the language entry is missing, or
        /// when parsing throws.
        /// </summary>
        public static String GetA6String(String dbName, String ecuName, String key)
        {
            String result = key + ":Not Define";
            lock (objLock)
            {
                try
                {
                    GetA6String(dbName, ecuName, key, ref result);
                }
                catch
                {

                }
            }

            return result;
        }

        /// <summary>
        /// Returns false and leaves res untouched when no A6 file path resolves for the ECU.
        /// </summary>
        private static bool GetA6String(String dbName, String ecuName, String key, ref String res)
        {
            String fileName = string.Empty;

            if (!Common.GetFileName(dbName, ecuName, "A6File", ref fileName))
            {
                return false;
            }
            return GetA6String(fileName, key, ref res);

        }

        private static bool GetA6String(String fieName, String key, ref String res)
        {
            try
            {
                #region Parse

                // Primes the cached language before the parse and the lookup use it.
                GetA6Language();
                Dictionary<String, Dictionary<String, String>> dicA6 = new Dictionary<String, Dictionary<String, String>>();

                // The parsed result is cached even when ParseA6 returns false, so a missing or
                // malformed file is stored as empty and not read again.
                if (!dicCache.ContainsKey(fieName))
                {
                    ParseA6(fieName, dicA6);
                    dicCache.Add(fieName, dicA6);
                }
                else
                {
                    dicA6 = dicCache[fieName];
                }

                #endregion

                // A match needs both the key and the current language tag; otherwise res keeps the
                // caller's default.
                if (dicA6.ContainsKey(key) && dicA6[key].ContainsKey(GetA6Language()))
                {
                    res = dicA6[key][GetA6Language()];
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Expects Key elements under the Strings node, each with a Description attribute and one
        /// child element per language tag. Keys without Description are skipped. When a Description
        /// or a language tag repeats, only the first entry is kept. Load exceptions reach the
        /// caller's catch.
        /// </summary>
        private static bool ParseA6(String fieName, Dictionary<String, Dictionary<String, String>> dicA6)
        {
            if (!File.Exists(fieName))
            {
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(fieName);

            XmlNode xmlNode = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticResouces/Strings");
            if (xmlNode == null)
            {
                return false;
            }

            foreach (XmlNode xnItem in xmlNode)
            {
                if (xnItem.Name != "Key")
                {
                    continue;
                }

                if (xnItem.Attributes["Description"] != null)
                {
                    if (!dicA6.ContainsKey(xnItem.Attributes["Description"].Value))
                    {
                        Dictionary<String, String> dicLan = new Dictionary<string, string>();
                        dicA6.Add(xnItem.Attributes["Description"].Value, dicLan);

                        foreach (XmlNode xnInItem in xnItem.ChildNodes)
                        {
                            if (xnInItem.Name == "#comment")
                                continue;

                            if (!dicLan.ContainsKey(xnInItem.Name))
                            {
                                String v = Common.GetXmlNodeTextValue(xnInItem);
                                dicLan.Add(xnInItem.Name, v);
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
