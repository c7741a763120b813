using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// The program's shared state: the middleware to the vehicle, the vehicle under test, the
    /// diagnosis log and the folders.
    /// </summary>
    public static class VDSCore
    {
        public static MiddleWare MiddleWare = new MiddleWare();
        public static VehicleBase VehicleBase;
        public static StrongLogManager StrongLogManager = new StrongLogManager();
        public static VDSLog Log = new VDSLog();
        public static Form MainForm;
        /// <summary>False only while the main window resets after the VCI was removed.</summary>
        public static bool DeviceStatus = true;
        /// <summary>Worker threads started by the pages, stopped when the program closes.</summary>
        public static List<Thread> ListThread = new List<Thread>();
        /// <summary>Feature codes of the identified vehicle.</summary>
        public static List<string> vehicleFeatures = new List<string>();
        public static string userName = "";

        /// <summary>The program's folder, ending with a separator.</summary>
        public static string VdsExeDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
        }

        /// <summary>The folder of the diagnosis logs and records.</summary>
        public static string OverallDirectory
        {
            get { return Path.Combine(VdsExeDirectory, "Log"); }
        }

        public static string GetLanguage()
        {
            return SM32Wrapper.GetLanguage();
        }

        /// <summary>The text of a dictionary label.</summary>
        public static string Label2Text(string label)
        {
            return SM32Wrapper.GetLabelValues(new string[] { label })[0];
        }

        /// <summary>
        /// Whether the vehicle has one of the features that ucString names (separated by ',' or '|').
        /// </summary>
        public static bool ContainFeature(List<string> features, string ucString)
        {
            foreach (string feature in ucString.Split(',', '|'))
            {
                if (features.Contains(feature.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Tells the user the message, over the main window.</summary>
        public static void ShowVDSMessageBox(string message)
        {
            ShowOnMainThread(() => new VDS.Forms.MyMessageBox2(message));
        }

        /// <summary>Shows the dialog modally over the main window, from whichever thread calls.</summary>
        public static void ShowOnMainThread(Func<Form> create)
        {
            Form main = MainForm;
            if (main != null && main.InvokeRequired)
            {
                main.Invoke(new MethodInvoker(() => ShowOnMainThread(create)));
                return;
            }
            using (Form form = create())
            {
                MyFlatForm.showTransparentForm(form);
            }
        }

        /// <summary>Hex text to its bits, four per digit: "A3" gives "10100011".</summary>
        public static string HexStr2Sec(string hex)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in hex)
            {
                sb.Append(Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0'));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// The program's text log: one file a day in VDSCore.OverallDirectory.
    /// </summary>
    public class VDSLog
    {
        private readonly object sync = new object();

        public string FilePath
        {
            get { return Path.Combine(VDSCore.OverallDirectory, "VDS_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        public void Append(string text)
        {
            Write(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }

        /// <summary>Starts a block of the log under a title.</summary>
        public void AppendBlock(string title)
        {
            Write("==== " + title + " ====");
        }

        public void AppendLine()
        {
            Write("");
        }

        /// <summary>Names a file that belongs to the log, such as a record written beside it.</summary>
        public void AppendPath(string path)
        {
            Append("file: " + path);
        }

        private void Write(string line)
        {
            lock (sync)
            {
                Directory.CreateDirectory(VDSCore.OverallDirectory);
                File.AppendAllText(FilePath, line + Environment.NewLine);
            }
        }
    }
}
