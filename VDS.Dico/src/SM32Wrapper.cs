namespace VDS.Dico
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// This wraps SM32.dll and provides dictionary translation functionality.
    /// </summary>
    public class SM32Wrapper
    {
        /// <summary>
        /// Default language code.
        /// </summary>
        public const string EN = "EN";

        /// <summary>
        /// Every native lookup writes its result into a buffer of this many bytes. Longer texts are
        /// cut at that size.
        /// </summary>
        public const int Len1024 = 1024;
        private static object m_openDicoLock = new object();
        private static object m_getStringLock = new object();
        private static object m_labelLock = new object();
        private static object m_objLock = new object();
        /// <summary>
        /// The module handle is loaded once per process and never freed.
        /// </summary>
        private static IntPtr hModule = IntPtr.Zero;

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern UInt32 GetPrivateProfileStringW(
                string lpAppName,  // section name
                string lpKeyName,  // key name
                string lpDefault,  // default string
                StringBuilder lpReturnedString,  // destination buffer
                UInt32 nSize,  // size of destination buffer
                string lpFileName  // initialization file name
                );

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool WritePrivateProfileStringW(
                string lpAppName,  // pointer to section name
                string lpKeyName,  // pointer to key name
                string lpString,  // pointer to string to add
                string lpFileName  // pointer to initialization filename
                );

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("sm32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SM_API_addDicoMap(string p_NomDico,
                                                    string p_NomComplet,
                                                    string p_TypeDico,
                                                    string langue);

        [DllImport("sm32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SM_API_translateBuffer(string p_tcRawData, byte[] p_tcText, int p_iTextBufferSize, bool p_bUpperFirst);

        public static string GetLanguage()
        {
            StringBuilder RetVal = new StringBuilder(256);

            string strFolderPath = AppDomain.CurrentDomain.BaseDirectory;

            // When the section or key is missing, "EN" is returned. That value becomes part of
            // dictionary file names, so it must match the "EN" in those names.
            GetPrivateProfileStringW("LANGUAGE", "Current", EN, RetVal, 260u, Path.GetFullPath(strFolderPath + "../Common/Language.ini"));

            return RetVal.ToString();
        }

        public static bool SetLanguage(string lang)
        {
            string strFolderPath = AppDomain.CurrentDomain.BaseDirectory;

            // Returns false if the settings file cannot be written. The new value takes effect for
            // later lookups because every call reads the language again.
            return WritePrivateProfileStringW("LANGUAGE", "Current", lang, Path.GetFullPath(strFolderPath + "../Common/Language.ini"));
        }

        /// <summary>
        /// Loads the dictionary dll file once.
        /// </summary>
        private static void LoadDll(string lpFileName)
        {
            // Called only while m_openDicoLock is held, so two threads cannot both load the module.
            if (IntPtr.Zero == hModule)
            {
                hModule = LoadLibrary(lpFileName);
                if (hModule == IntPtr.Zero)
                {
                    // This exception reaches callers of OpenDico. The lookup methods that catch
                    // exceptions turn it into an empty string, while the label methods let it
                    // propagate.
                    throw (new Exception("Not found DLL for Dictionary :" + lpFileName + "."));
                }
            }
        }

        private static int OpenDico(string dicoName, string dicoPath, string lang)
        {
            lock (m_openDicoLock)
            {
                LoadDll(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Dico\SM32.dll"));
                // The dictionary is registered again on every lookup, with the path and language
                // current at that moment.
                return SM_API_addDicoMap(dicoName, dicoPath, "APV", lang);
            }
        }

        /// <summary>
        /// translates the keys.
        /// </summary>
        /// <param name="strFileNameDictionary">Dictionary file name.</param>
        /// <param name="strKeys">String array of keys.</param>
        /// <returns>String array of translate values.</returns>
        private static string[] GetString(string strFileNameDictionary, string[] strKeys)
        {
            lock (m_getStringLock)
            {
                string currang = GetLanguage();

                string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/" + strFileNameDictionary);
                filepath = Path.GetFullPath(filepath);
                // The language is put in by replacing every "EN" in the file name; folder names
                // are left as they are. For example, with language "FR", ".../THESAUEN.DU8"
                // becomes ".../THESAUFR.DU8".
                filepath = Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace(EN, currang));
                if (!File.Exists(filepath))
                {
                    // When the dictionary file for the language is missing, the keys are returned
                    // untranslated.
                    return strKeys;
                }

                OpenDico("NegetiveFeedback", filepath, currang);

                List<string> resultList = new List<string>();
                byte[] retValues = new byte[Len1024];
                for (int i = 0; i < strKeys.Length; i++)
                {
                    // A key shorter than two characters makes Substring throw here, and nothing in
                    // this method catches it.
                    if (strKeys[i].Substring(0, 2).ToUpper().Equals("@P"))
                    {
                        // The buffer is reused for each key, so it is cleared first. Otherwise
                        // bytes left from a longer earlier text would follow the new one.
                        Array.Clear(retValues, 0, retValues.Length);
                        // Each native lookup runs under this one lock, which is shared by all
                        // lookup methods. A dictionary opened for one caller can still be replaced
                        // by another caller's OpenDico between calls.
                        lock (m_objLock)
                        {
                            SM_API_translateBuffer(strKeys[i], retValues, Len1024, false);
                        }

                        // The buffer is decoded as UTF-8 and trailing zeros are removed. An
                        // untranslated or empty result comes back as an empty string.
                        resultList.Add(Encoding.UTF8.GetString(retValues).TrimEnd('\0'));
                    }
                    else
                    {
                        resultList.Add(strKeys[i]);
                    }
                }

                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Gets the tranlated values for the keys.
        /// </summary>
        /// <param name="labels">The string array of keys.</param>
        /// <returns>String array of translate values.</returns>
        public static string[] GetLabelValues(string[] labels)
        {
            lock (m_labelLock)
            {
                string currang = GetLanguage();
                string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/THESAUEN.DU8");
                filepath = Path.GetFullPath(filepath);
                filepath = Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace(EN, currang));

                OpenDico("THESAU", filepath, currang);

                List<string> resultList = new List<string>();
                foreach (string strKey in labels)
                {
                    // The length check lets keys of under two characters pass through unchanged
                    // instead of throwing.
                    if (strKey.Length >= 2 && strKey.Substring(0, 2).ToUpper().Equals("@P"))
                    {
                        // A new zeroed buffer is made for each key, so no clearing is needed.
                        byte[] retValues = new byte[Len1024];
                        lock (m_objLock)
                        {
                            SM_API_translateBuffer(strKey, retValues, Len1024, false);
                        }

                        resultList.Add(Encoding.UTF8.GetString(retValues).TrimEnd('\0'));
                    }
                    else
                    {
                        resultList.Add(strKey);
                    }
                }

                labels = resultList.ToArray();
            }

            return labels;
        }

        /// <summary>
        /// Gets the Enlish tranlated values for the keys.
        /// </summary>
        /// <param name="labels">The string array of keys.</param>
        /// <returns>String array of translate values.</returns>
        public static string[] GetLabelEnValues(string[] labels)
        {
            lock (m_labelLock)
            {
                // The replacement below changes nothing here, so the English label file is always
                // used, whatever the current language is.
                string currang = EN;

                string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/THESAUEN.DU8");
                filepath = Path.GetFullPath(filepath);
                filepath = filepath.Replace(EN, currang);

                // This re-registers THESAU in English. A concurrent GetLabelValues call gets the
                // same dictionary again under the same m_labelLock lock.
                OpenDico("THESAU", filepath, currang);

                List<string> resultList = new List<string>();
                foreach (string strKey in labels)
                {
                    if (strKey.Length >= 2 && strKey.Substring(0, 2).ToUpper().Equals("@P"))
                    {
                        byte[] retValues = new byte[Len1024];
                        lock (m_objLock)
                        {
                            SM_API_translateBuffer(strKey, retValues, Len1024, false);
                        }

                        resultList.Add(Encoding.UTF8.GetString(retValues).TrimEnd('\0'));
                    }
                    else
                    {
                        resultList.Add(strKey);
                    }
                }

                labels = resultList.ToArray();
            }

            return labels;
        }

        /// <summary>
        /// Gets the translated value for the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The translated value.</returns>
        public static string GetLocalizationValue(string key)
        {
            try
            {
                // A key shorter than two characters, or a null key, throws. The catch below turns
                // that into an empty string.
                if (key.Substring(0, 2).ToUpper().Equals("@P"))
                {
                    string currang = GetLanguage();
                    string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/VDSUIEN.DU8");
                    filepath = Path.GetFullPath(filepath);
                    filepath = Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace(EN, currang));

                    OpenDico("VDSUI", filepath, currang);

                    byte[] retValues = new byte[Len1024];
                    lock (m_objLock)
                    {
                        SM_API_translateBuffer(key, retValues, Len1024, false);
                    }

                    // If the text fills all 1024 bytes, the last multi-byte character may be cut
                    // and decode as a replacement character.
                    return Encoding.UTF8.GetString(retValues).TrimEnd('\0');
                }
                else
                {
                    return key;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Gets the string array of the translated values for the keys.
        /// </summary>
        /// <param name="keys">The string array of keys.</param>
        /// <returns>String array of translate values.</returns>
        public static string[] GetLocalizationValues(string[] keys)
        {
            List<string> listValue = new List<string>();

            foreach (string key in keys)
            {
                // Each key opens the dictionary again. A bad key gives an empty string in its slot
                // instead of failing the whole array.
                listValue.Add(GetLocalizationValue(key));
            }

            return listValue.ToArray();
        }


        /// <summary>
        /// Gets the negative feedback text for the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Negative feedback text.</returns>
        public static string GetLocalValue(string key)
        {
            try
            {
                // Keys without the "@P" prefix are returned as they are, so callers can mix
                // literal text with keys.
                if (key.Substring(0, 2).ToUpper().Equals("@P"))
                {
                    string currang = GetLanguage();
                    string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Common/translation/NEGETIVEFEEDBACKEN.DU8");
                    filepath = Path.GetFullPath(filepath);
                    filepath = Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace(EN, currang));

                    OpenDico("NEGETIVEFEEDBACK", filepath, currang);

                    byte[] retValues = new byte[Len1024];
                    lock (m_objLock)
                    {
                        SM_API_translateBuffer(key, retValues, Len1024, false);
                    }

                    return Encoding.UTF8.GetString(retValues).TrimEnd('\0');
                }
                else
                {
                    return key;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "";
            }
        }
    }
}
