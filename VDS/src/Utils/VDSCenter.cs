using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GALBERA.VDS.Bussiness.Active;
using VDS.Ctrls;
using VDS.Forms;

namespace VDS.Utils
{
    /// <summary>
    /// The program's centre: the main window, the vehicle under test, the forms and pages that are
    /// open, the active account, the program's message boxes and the hex helpers the pages share.
    /// </summary>
    public static partial class VDSCenter
    {
        /// <summary>Whether the vehicle is open in the middleware.</summary>
        public static bool OpenVehicle;

        /// <summary>Dialogs and pages still working; the main window waits for them to go.</summary>
        public static List<Form> ListForm = new List<Form>();
        public static List<UserControl> ListUserControl = new List<UserControl>();

        /// <summary>How the configuration was read (the ReadConfig result) and what it read.</summary>
        public static string Read_type = string.Empty;
        public static Dictionary<string, string> Temp_Vin_List = new Dictionary<string, string>();
        public static Dictionary<string, string> Temp_Fk_List = new Dictionary<string, string>();
        public static List<TableItem> tableItems_config = new List<TableItem>();
        public static List<string> _keyList = new List<string>();

        /// <summary>The byte values (hex, ',' separated) that fill a VIN or a feature key left blank.</summary>
        public static string VINnull = "00,FF,20";
        public static string FKnull = "00,FF";

        /// <summary>The folder of the recorded live data, ending with a separator.</summary>
        public static string RealtimeDisplayDirectory
        {
            get { return Path.Combine(VDSCore.OverallDirectory, "RealtimeDisplay") + Path.DirectorySeparatorChar; }
        }

        private static ActiveAccount currentActiveAccount;

        /// <summary>The account this machine was activated with, as last read; null when none.</summary>
        public static ActiveAccount CurrentActiveAccount()
        {
            return currentActiveAccount ?? RefreshCurrentActiveAccount();
        }

        /// <summary>Reads the account file again.</summary>
        public static ActiveAccount RefreshCurrentActiveAccount()
        {
            currentActiveAccount = ActiveInterface.LoadActiveUserByFile(ActiveInterface.AccountFile);
            return currentActiveAccount;
        }

        /// <summary>Whether this machine holds an account whose authorization has days left.</summary>
        public static bool CheckCurrentAccountVaild()
        {
            ActiveAccount account = RefreshCurrentActiveAccount();
            return account != null && account.OverplusAuthorizationDays() > 0;
        }

        /// <summary>Closes the vehicle if it is open (on leaving the program).</summary>
        public static void Close()
        {
            if (OpenVehicle)
            {
                VDSCore.MiddleWare.GALBERACloseVehicle();
                OpenVehicle = false;
            }
        }

        /// <summary>
        /// Asks for the VIN when it could not be read; vin is empty when none was given. Shown on the calling
        /// thread: identification's worker asks while the main window's thread waits for that worker.
        /// </summary>
        public static void MyMessageBox7_VinInput(string info, string reason, out string vin)
        {
            using (VDS.Forms.MyMessageBox7_VinInput box = new VDS.Forms.MyMessageBox7_VinInput(info, reason))
            {
                box.StartPosition = FormStartPosition.CenterScreen;
                box.ShowDialog();
                vin = box.vin;
            }
            // Mono's dialog on this thread leaves the main window disabled.
            Form main = VDSCore.MainForm;
            if (main != null)
            {
                main.BeginInvoke(new MethodInvoker(() => main.Enabled = true));
            }
        }

        public static void ShowVDSInfoBox(string message)
        {
            VDSCore.ShowVDSMessageBox(message);
        }

        /// <summary>A message of two heads and a list of lines, closed with okText.</summary>
        public static void ShowVDSInfoBox2(string first, string second, List<string> lines, string okText)
        {
            VDSCore.ShowOnMainThread(() =>
            {
                MyMessageBox2 box = new MyMessageBox2(first + Environment.NewLine + second + Environment.NewLine + string.Join(Environment.NewLine, lines));
                box.buttonConfirm.Text = okText;
                return box;
            });
        }

        /// <summary>Whether the user confirms the message.</summary>
        public static bool ShowVDSConfirmBox(string message)
        {
            ValueBox valueBox = new ValueBox();
            VDSCore.ShowOnMainThread(() => new MyMessageBox1(message, valueBox));
            return valueBox.IsTrue;
        }

        /// <summary>Hex text to its value: "1A" gives 26.</summary>
        public static int HexStr2Dec(string hex)
        {
            return Convert.ToInt32(hex, 16);
        }

        /// <summary>Hex byte pairs to the text they code: "564453" gives "VDS".</summary>
        public static string HexSext2ASCII(string hex)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                sb.Append((char)Convert.ToByte(hex.Substring(i, 2), 16));
            }
            return sb.ToString();
        }

        /// <summary>Text to its byte pairs in upper-case hex: "VDS" gives "564453".</summary>
        public static string HexASCIIStr2Sixteen(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                sb.Append(((int)c).ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>Text to its byte pairs in hex (lower case): "VDS" gives "564453".</summary>
        public static string Str2Hex(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.ASCII.GetBytes(text))
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>Bits to hex without leading zeros: "000110100" gives "34".</summary>
        public static string HexStr2Sixteen(string bits)
        {
            StringBuilder sb = new StringBuilder();
            bits = bits.PadLeft((bits.Length + 3) / 4 * 4, '0');
            for (int i = 0; i < bits.Length; i += 4)
            {
                sb.Append(Convert.ToInt32(bits.Substring(i, 4), 2).ToString("X"));
            }
            string hex = sb.ToString().TrimStart('0');
            return hex.Length == 0 ? "0" : hex;
        }

        /// <summary>The bits turned over: "0110" gives "1001".</summary>
        public static string HexSec2Opposite(string bits)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in bits)
            {
                sb.Append(c == '0' ? '1' : '0');
            }
            return sb.ToString();
        }

        /// <summary>Two hex values ANDed, as hex (numbers aligned on the right).</summary>
        public static string SecAndSec(string hex1, string hex2)
        {
            string bits1 = VDSCore.HexStr2Sec(hex1);
            string bits2 = VDSCore.HexStr2Sec(hex2);
            int length = Math.Max(bits1.Length, bits2.Length);
            bits1 = bits1.PadLeft(length, '0');
            bits2 = bits2.PadLeft(length, '0');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(bits1[i] == '1' && bits2[i] == '1' ? '1' : '0');
            }
            return HexStr2Sixteen(sb.ToString());
        }

        /// <summary>Two bit strings ORed (aligned on the right).</summary>
        public static string HexSecAddSec(string bits1, string bits2)
        {
            int length = Math.Max(bits1.Length, bits2.Length);
            bits1 = bits1.PadLeft(length, '0');
            bits2 = bits2.PadLeft(length, '0');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(bits1[i] == '1' || bits2[i] == '1' ? '1' : '0');
            }
            return sb.ToString();
        }

        private const string Digits32 = "0123456789ABCDEFGHIJKLMNOPQRSTUV";

        /// <summary>The value of a base-32 digit (e.g. of an injector code), or -1 for another character.</summary>
        public static int get32To10(string digit)
        {
            return digit.Length == 1 ? Digits32.IndexOf(char.ToUpper(digit[0])) : -1;
        }

        /// <summary>The base-32 digit of a value from 0 to 31.</summary>
        public static string get10To32(int value)
        {
            return Digits32[value].ToString();
        }
    }
}
