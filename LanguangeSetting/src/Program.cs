/*
 * Writes a two-letter language code to one INI file and, for exactly ZH or EN, the matching
 * language name to a second, defaulting both to English unless there is exactly one argument.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
namespace LanguangeSetting
{
    class Program
    {
        static void Main(string[] args)
        {
            // A single argument whose trimmed length is not two writes nothing.
            if (args.Length == 1)
            {
                if (args[0].Trim().Length == 2)
                {
                    // The length test trims but the untrimmed argument is written, and the
                    // comparisons below are case-sensitive, so "zh" updates only Language.ini.
                    SetLanguage(args[0]);
                    if (args[0] == "ZH")
                    {
                        SetLanguage2("chinese");
                    }
                    else if (args[0] == "EN")
                    {
                        SetLanguage2("english");
                    }
                }
            }
            else
            {
                SetLanguage("EN");
                SetLanguage2("english");
            }
        }

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        static extern uint GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault,
        StringBuilder lpReturnedString, uint nSize, string lpFileName
        );

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        static extern Boolean WritePrivateProfileStringW(string lpAppName, string lpKeyName, string lpString,
        string lpFileName
        );
        public static void SetLanguage(string lang)
        {
            // The returned success flag is ignored, so a failed write goes unreported.
            WritePrivateProfileStringW("LANGUAGE", "Current",
                lang, "../Common/Language.ini");
        }
        public static void SetLanguage2(string lang)
        {
            WritePrivateProfileStringW("Common", "Language", 
                lang, "../VDSMMI/system.ini");
        }
    }
}
