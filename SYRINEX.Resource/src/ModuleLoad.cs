/*
 * Keeps one shared ResourceManage and exposes it to the rest of the program by registering one
 * handler per EventStrings key with Mediator: language changes, adding or clearing vehicle
 * resource files, string, code and image lookups, and the module-loaded notice. InitialEvent must
 * run first, either directly or through the constructor, because every handler and GetLanguage
 * dereference the static manager it creates. Creating the manager only empties its dictionaries.
 * Common strings and images are read when the module-loaded event reaches ProcessModuleLoaded, or
 * when the language changes. Until then, string lookups return the "Resource is not define" text.
 */
using System;
using System.Text;
using SYRINEX.Commons;
using System.Windows.Forms;
using System.Drawing;

namespace SYRINEX.Resource
{
    public class ModuleLoad
    {
        /// <summary>
        /// Guard that makes InitialEvent run its body once, so creating a second ModuleLoad does
        /// not build a second manager or subscribe every handler again.
        /// </summary>
        private static bool _IsInitial = false;
        /// <summary>
        /// Stays null until InitialEvent runs, so reading GetLanguage or raising a subscribed event
        /// before that throws.
        /// </summary>
        private static ResourceManage _ResourceManage = null;
        public static string GetLanguage
        {
            get
            {
                return _ResourceManage.Language;
            }
        }

        private static string _SyrinexWorkFolder = Application.StartupPath;
        public ModuleLoad()
        {
            //initial event
            InitialEvent();
        }
        public static string SyrinexWorkFolder
        {
            get
            {
                return _SyrinexWorkFolder;

            }
            set
            {
                _SyrinexWorkFolder = value;
            }
        }
        public static void InitialEvent()
        {

            if (_IsInitial)
                return;
            // The flag is set before the manager is built, so if construction or Initialize
            // throws, later calls return at once instead of retrying.
            _IsInitial = true;
            _ResourceManage = new ResourceManage();
            // Only creates empty dictionaries; no XML is read at this point.
            _ResourceManage.Initialize();
            // The language string goes to the manager's Language setter, which reloads the common
            // resources only when the value differs from the current one.
            Mediator.Subscribe(EventStrings.SYRINEX_System_Language_Set, SetLanguage);
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_AddVehicleResourseFile, AddVehicleResourseFile);
            //ChangeThFontSize
            Mediator.Subscribe(EventStrings.SYRINEX_ChangeThFontSize, ChangeThFontSize);
            //get resourceString.
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetString, GetString);
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetStringEn, GetStringEn);

            //得到 MIBENIX
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetMIBENIXString, GetMIBENIXString);
            //得到 Exception
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetExceptionString, GetExceptionString);

            //获取ErrorCode
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetCode, GetCode);
            //get resourceImage.
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetImage, GetImage);
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetImageBytes, GetImageBytes);
            // ProcessModuleLoaded performs the first read of the common string and image XML.
            Mediator.Subscribe(EventStrings.SYRINEX_System_ModuleLoaded, ProcessModuleLoaded);
            Mediator.Subscribe(EventStrings.SYRINEX_Resourse_ClearA1, ClearA1);

        }

        /// <summary>
        /// Applies only while the language is "th": the control keeps its font family and style and
        /// gets a 12-point size. A key that is null or not a Control makes ctrl null, and the empty
        /// catch swallows the resulting exception.
        /// </summary>
        private static void ChangeThFontSize(object key)
        {
            try
            {
                if (GetLanguage == "th")
                {
                    Control ctrl = key as Control;
                    ctrl.Font = new Font(ctrl.Font.FontFamily, 12, ctrl.Font.Style);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// A null key returns the literal "&lt;null&gt;". Any other key is turned into text with
        /// ToString and looked up in vehicle resources first, then common ones.
        /// </summary>
        private static object GetString(object key)
        {
            if (key == null)
                return "<null>";
            string value = _ResourceManage.GetString(key.ToString());
            return value;
        }
        //MIBENIX
        public static object GetMIBENIXString(object obj)
        {
            // Expects { string ecuName, byte mibenix, byte sid }. The bytes must be boxed as byte,
            // because unboxing a boxed int to byte throws InvalidCastException.
            object[] objList = obj as object[];
            return _ResourceManage.GetMIBENIXString((string)objList[0], (byte)objList[1], (byte)objList[2]);
        }

        //Exception
        public static object GetExceptionString(object obj)
        {
            object[] objList = obj as object[];
            // Expects an object[] whose first element is a boxed int, for the same unboxing reason
            // as the MIBENIX handler.
            return _ResourceManage.GetExceptionString((int)objList[0]);
        }

        /// <summary>
        /// Uses the English dictionaries. Unlike GetString, it has no null check, so a null key
        /// throws.
        /// </summary>
        private static object GetStringEn(object key)
        {
            string value = _ResourceManage.GetStringEn(key.ToString());
            return value;
        }
        //获取ErrorCode
        private static object GetCode(object key)
        {
            // An unknown key yields "0000". A known key whose entry has no code yields an empty
            // string.
            string value = _ResourceManage.GetCode(key.ToString());
            return value;
        }

        private static object GetImage(object key)
        {
            // Returns null when no image is registered under the key. A registered image whose
            // file is missing makes the load throw.
            return _ResourceManage.GetImage(key.ToString());
        }

        private static byte[] GetImageBytes(object key)
        {
            return _ResourceManage.GetImageBytes(key.ToString());
        }

        private static void SetLanguage(object LanguageStr)
        {
            _ResourceManage.Language = LanguageStr.ToString();
        }

        private static void AddVehicleResourseFile(object filePath)
        {
            // Parses the file into the vehicle dictionaries on top of what they already hold; a
            // key that repeats replaces the earlier entry.
            _ResourceManage.AddVehicleResourseFile(filePath.ToString());
        }
        private static void ClearA1(object obj)
        {
            // Empties only the vehicle dictionaries; common strings, error codes and images stay
            // loaded.
            _ResourceManage.ClearA1Resourse();
        }
        private static void ProcessModuleLoaded(object obj)
        {
            // Strings are read before images, and both go into the same common dictionary, so a
            // key in the image XML replaces a same-named key from the string XML.
            _ResourceManage.ReadCommonResource();
            _ResourceManage.ReadCommonImage();
        }
    }
}
