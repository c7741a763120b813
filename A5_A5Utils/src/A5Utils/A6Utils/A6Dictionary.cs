/*
 * Looks up translated strings for a diagnostic database and ECU. The public GetA6String resolves
 * the ECU's resource file path, parses that XML file once into a Description-to-language-to-text
 * map kept in a static cache, and returns the entry for the current language. The language is read
 * once from SM32Wrapper and kept in a static field; both caches are shared by all callers. The
 * public entry point serializes lookups with objLock and falls back to a "key:Not Define" text
 * when anything fails or nothing matches.
 */
using System;
using System.Collections.Generic;
using VDS.A5_A5Utils;
using VDS.Dico;

namespace A5Utils.A6Utils
{
    public class A6Dictionary
    {
        /// <summary>
        /// Held by the public GetA6String for the whole lookup, so on that path the shared
        /// dictionary cache is never read and filled at the same time.
        /// </summary>
        public static object objLock = new object();

        #region 缓存机制,避免读取的时候占用Cpu太多
        //需要读的文件
        static Dictionary<string, Dictionary<string, Dictionary<string, string>>> dicCache = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        #endregion

        #region 支持的语言信息:允许为空
        /// <summary>
        /// Empty means not yet read, so GetA6Language queries SM32Wrapper again on every call for
        /// as long as that source returns an empty value.
        /// </summary>
        static string language = string.Empty;

        /// <summary>
        /// 获得A6的语言
        /// </summary>
        /// <returns></returns>
        public static string GetA6Language()
        {
            if (string.IsNullOrEmpty(language))
            {
                language = SM32Wrapper.GetLanguage().ToLower();
                // The code is used as the child element name in the resource XML, so "zh" is
                // mapped to "ch" to match those elements.
                if (language == "zh")
                {
                    language = "ch";
                }
                else
                {
                    language = language.ToLower();
                }
            }
            return language;
        }
        #endregion

        #region 对外公开的结构
        /// <summary>
        /// 外部获取A6的翻译接口
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="ecuName"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetA6String(string dbName, string ecuName, string key)
        {
            #region 参数检查
            // Default answer when the lookup fails. For example, key "Temp" yields "Temp:Not
            // Define". The inner call overwrites it only on a hit.
            string res = key + ":Not Define";
            lock (objLock)
            {
                #region 获得A6
                try
                {
                    // Any exception is swallowed here, so the caller still gets the default text.
                    GetA6String(dbName, ecuName, key, ref res);
                } 
                catch { }
                #endregion
            }
            #endregion

            return res;
        }

        /// <summary>
        /// A6结果获取
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="ecuName"></param>
        /// <param name="key"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        private static bool GetA6String(string dbName, string ecuName, string key, ref string res)
        {
            //获得文件路径
            string path = string.Empty;
            string fileName = string.Empty;
            // When no file name can be resolved, res keeps its default.
            if (!Common.GetFileName(dbName, ecuName, ref fileName, ref path))
            {
                return false;
            }

            return GetA6String(path, key, ref res);
        }
        #endregion

        #region 每个ECU的文件路径构建和生成
        //读取A6资料
        private static bool GetA6String(string fieName, string key, ref string res)
        {
            try
            {
                var lan = GetA6Language();
                Dictionary<string, Dictionary<string, string>> dicA6 = new Dictionary<string, Dictionary<string, string>>();

                //优化,增加Cache机制
                if (!dicCache.ContainsKey(fieName))
                {
                    // The map is cached even when ParseA6 returns false for a missing file or an
                    // absent Strings node, so that file is not read again. If Load throws, nothing
                    // is cached and the next call retries.
                    ParseA6(fieName, dicA6);
                    dicCache.Add(fieName, dicA6);
                }
                else
                {
                    dicA6 = dicCache[fieName];
                }

                if (dicA6.ContainsKey(key))
                {
                    // Both levels must match: first the Description key, then the current language
                    // code. Otherwise the method returns false and res is unchanged.
                    if (dicA6[key].ContainsKey(GetA6Language()))
                    {
                        res = dicA6[key][GetA6Language()];
                        return true;
                    }
                }
                return false;
            }
            catch
            {  
                return false;
            }
        }

        private static bool ParseA6(string fieName, Dictionary<string, Dictionary<string, string>> dicA6)
        {
            if (!System.IO.File.Exists(fieName))
            {
                return false;
            }
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fieName);

            // Translations are expected as Key elements under this node; any other layout yields
            // an empty map.
            var root = xmlDoc.SelectSingleNode("/GALBERAEcuDiagnosticResouces/Strings");
            if (root == null)
            {
                return false;
            }

            foreach (System.Xml.XmlNode node in root)
            {
                //Key
                if (node.Name != "Key")
                {
                    continue;
                }

                #region description
                if (node.Attributes["Description"] == null)
                {
                    continue;
                }
                // When several Key nodes share a Description, only the first one is kept.
                if (dicA6.ContainsKey(node.Attributes["Description"].Value))
                {
                    continue;
                }

                Dictionary<string, string> lanDic = new Dictionary<string, string>();
                dicA6.Add(node.Attributes["Description"].Value, lanDic);
                // Each child element name serves as a language code and its text as the
                // translation. A repeated language keeps its first value.
                foreach (System.Xml.XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "#comment")
                    {
                        continue;
                    }
                    if (lanDic.ContainsKey(child.Name))
                    {
                        continue;
                    }

                    #region 主翻译
                    string translation = Common.GetXmlNodeTextValue(child);
                    lanDic.Add(child.Name, translation);
                    #endregion
                }
                #endregion
            }
            return true;
        }
        #endregion
    }
}
