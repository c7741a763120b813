using System;
using System.Collections.Generic;

namespace Honeywell.Common
{
    /// <summary>
    /// The wizard's texts by key for the current locale. A key with no text leaves the caller's
    /// own text in place.
    /// </summary>
    public static class LanguageManager
    {
        public static string Locale { get; set; } = "zh-CN";

        /// <summary>
        /// Texts of the current locale by key.
        /// </summary>
        public static Dictionary<string, string> Texts { get; } = new Dictionary<string, string>();

        public static bool TrySet(string key, Action<string> set)
        {
            if (Texts.TryGetValue(key, out string text))
            {
                set(text);
                return true;
            }
            return false;
        }

        public static string GetByKey(string key, string defaultText)
        {
            return Texts.TryGetValue(key, out string text) ? text : defaultText;
        }
    }
}
