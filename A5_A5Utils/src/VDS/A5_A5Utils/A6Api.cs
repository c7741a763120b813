/*
 * Supplies translations for A6 items: the UI language is read once from the dictionary wrapper,
 * turned into an upper-case code and cached in a static field, then passed with each keyword to
 * one shared Utility instance.
 */
using System;
using SYMELOR.Application.Definition;
using SYMELOR.Support;

namespace VDS.A5_A5Utils
{
    public class A6Api
    {
        public static string language = null;
        private static SYMELOR.Application.Interface.Utility utiltys = new SYMELOR.Application.Interface.Utility();

        public static string GetA6ApiLanguage()
        {
            // The lookup runs only while the cache is empty, so a value assigned to language from
            // outside is used as is.
            if (String.IsNullOrEmpty(language))
            {
                language = VDS.Dico.SM32Wrapper.GetLanguage().ToLower();
                // Example: "zh" or "ZH" becomes "CN", while "en" becomes "EN".
                if (language == "zh")
                {
                    language = "CN";
                }
                else
                {
                    language = language.ToUpper();
                }
            }
            return language;
        }




        /// <summary>
        /// 预编译数据后，通过a5对象进行取值
        /// 翻译接口调用
        /// </summary>
        /// <param name="A6"></param>
        /// <param name="KeyWord"></param>
        /// <returns></returns>
        public static string Req_Translation(A6Item a6, string KeyWord)
        {
            string translation = "";

            utiltys.Req_Translation(a6, KeyWord, GetA6ApiLanguage(), out translation);
            if (String.IsNullOrEmpty(translation))
                translation = "";

            return translation;
        }

    }
}
