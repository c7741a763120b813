/*
 * Returns interface text by numeric id in the language set in Language.ini, read through
 * SM32Wrapper. The string overload of GetVdsString loads a VDSUI<lang>.tuu text file into a shared
 * cache. If that file is missing, it asks the SM32 dictionary instead. The numeric overload checks
 * the cache first and calls the string overload only on a miss. Get7FString goes straight to the
 * negative-feedback dictionary, and any exception is printed to the console and returned as an
 * empty string.
 */
namespace VDS.Dico
{
    using System;
    using System.IO;

    /// <summary>
    /// Provides translated VDS strings.
    /// </summary>
    public static class VdsString
    {
        /// <summary>
        /// Both overloads and every caller share this cache; it keeps the first value added for an
        /// id, so reloading the file never replaces text already stored.
        /// </summary>
        private static CDictionaryCache m_VdsDicCache = new CDictionaryCache();

        /// <summary>
        /// Gets VDS string by key name.
        /// </summary>
        /// <param name="line">Key name.</param>
        /// <returns>VDS string.</returns>
        public static string GetVdsString(string line)
        {
            try
            {
                string curLanguage = SM32Wrapper.GetLanguage();
                string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/VDSUI" + curLanguage + ".tuu");
                if (File.Exists(filepath))
                {
                    StreamReader sr = new StreamReader(filepath);
                    string fileContent = sr.ReadToEnd();
                    sr.Close();

                    // Entries are split on carriage return only, so with CRLF endings each later
                    // entry starts with a line feed; the key's Trim removes it, and the value
                    // after the first semicolon keeps any further semicolons.
                    string[] strFiles = fileContent.Split((char)13);
                    foreach (string entry in strFiles)
                    {
                        if (entry.Contains(";"))
                        {
                            UInt32 key = 0;
                            string value = "";
                            // Convert.ToUInt16 throws on a non-numeric key or one above 65535, and
                            // the catch below then turns the whole call into "".
                            key = Convert.ToUInt16(entry.Substring(0, entry.IndexOf(";")).ToString().Trim());
                            value = entry.Substring(entry.IndexOf(";") + 1).ToString();
                            if (m_VdsDicCache.Get(key) == "")
                            {
                                m_VdsDicCache.Add(key, value);
                            }
                        }
                    }
                }
                else
                {
                    // For example, "42" becomes "@P42-VDSUI"; this result is not put in the cache
                    // here.
                    return SM32Wrapper.GetLocalizationValue(string.Format("@P{0}-VDSUI", line));
                }

                // After loading a file, this overload returns the text for the requested id from
                // the cache that was filled above.
                UInt32 id;
                return UInt32.TryParse(line, out id) ? m_VdsDicCache.Get(id) : "";
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Gets 7F string by key name.
        /// </summary>
        /// <param name="line">Key name.</param>
        /// <returns>VDS string.</returns>
        public static string Get7FString(string line)
        {
            try
            {
                // For example, "12" becomes "@P12-NEGETIVEFEEDBACK".
                return SM32Wrapper.GetLocalValue(string.Format("@P{0}-NEGETIVEFEEDBACK", line));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Gets VDS string by key name.
        /// </summary>
        /// <param name="line">Key name.</param>
        /// <returns>VDS string.</returns>
        public static string GetVdsString(UInt32 line)
        {
            string strTranslation = "";

            strTranslation = m_VdsDicCache.Get(line);
            if (null == strTranslation || "" == strTranslation)
            {
                // On each cache miss this reads and parses the whole .tuu file again.
                strTranslation = GetVdsString(line.ToString());
                if ("" == strTranslation)
                {
                    strTranslation = m_VdsDicCache.Get(line);
                }

                if (null != strTranslation && strTranslation.Length > 0)
                {
                    // This stores text from the SM32 fallback, which the string overload does not
                    // cache; Add ignores an id that is already present.
                    m_VdsDicCache.Add(line, strTranslation);
                }
            }

            return strTranslation;
        }

        /// <summary>
        /// Gets the current language.
        /// </summary>
        public static string GetLanguage()
        {
            // This is used only when reading the setting throws; a missing ini key already gives
            // "EN" from SM32Wrapper.
            string language = "en";

            try
            {
                language = SM32Wrapper.GetLanguage();
            }
            catch
            {
            }

            return language;
        }
    }
}
