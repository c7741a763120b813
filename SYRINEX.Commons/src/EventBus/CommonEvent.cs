using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYRINEX.Commons;

namespace EventBus
{
    /// <summary>
    /// Shortcuts the modules use to ask the bus (Mediator) for resources, the main form and the
    /// current vehicle, and to write log lines; plus the vehicle data types handed over the bus.
    /// </summary>
    public class CommonEvent
    {
        public enum MatchStatu
        {
            MatchStatu_Unkonw,
            MatchStatu_IsMath,
            MatchStatu_NotMath,
            MatchStatu_Photo
        }

        public enum CommunicationStatu
        {
            CommunicationStatu_Normal,
            CommunicationStatu_Error
        }

        /// <summary>
        /// One value read from an ECU, with the value the database expects.
        /// </summary>
        public class Signal
        {
            public string Name = "";
            public string RefName = "";
            public string Value = null;
            public string DBValue = null;
            public MatchStatu SignalStatu = MatchStatu.MatchStatu_Unkonw;
            public string Description = "";
            public string TacOutRemark = "";
            public bool IsEqual = false;
            public bool IsShow = true;
            public string LogisticType = "";
        }

        public class Ecu
        {
            public string Name = "";
            public string RefName = "";
            public CommunicationStatu Communication_Statu = CommunicationStatu.CommunicationStatu_Normal;
            public List<Signal> Logistics = new List<Signal>();
        }

        public class Vehicle
        {
            public string Vin = "";
            public int Odo = 0;
            public string Plat = "";
            public string Style = "";
            public string Name = "";
            public string VCISoftwareNumber = "";
            public List<Ecu> EcuList = new List<Ecu>();
        }

        public static string GetString(string key)
        {
            return Convert.ToString(Mediator.Publish(EventStrings.SYRINEX_Resourse_GetString, key));
        }

        public static string GetStringEn(string key)
        {
            return Convert.ToString(Mediator.Publish(EventStrings.SYRINEX_Resourse_GetStringEn, key));
        }

        /// <summary>
        /// True when the resource module holds a text for the key.
        /// </summary>
        public static bool HaveResourse(string key)
        {
            string value = GetString(key);
            return value.Length > 0 && value != key + ": Resource is not define";
        }

        public static string GetMIBENIXString(string ecuName, byte mibenix, byte sid)
        {
            return Convert.ToString(Mediator.Publish(EventStrings.SYRINEX_Resourse_GetMIBENIXString, new object[] { ecuName, mibenix, sid }));
        }

        public static Image GetImage(string key)
        {
            return Mediator.Publish(EventStrings.SYRINEX_Resourse_GetImage, key) as Image;
        }

        public static Form GetMainForm()
        {
            return Mediator.Publish(EventStrings.SYRINEX_System_MainForm, null) as Form;
        }

        public static string GetWebServiceErrorMsg(int errorCode)
        {
            return Convert.ToString(Mediator.Publish(EventStrings.DataServiceWebServiceErrorMsg, errorCode));
        }

        public static string GetCommunicationString(CommunicationStatu statu)
        {
            return GetString(statu.ToString());
        }

        /// <summary>
        /// The ECU of that name in the current vehicle, or null.
        /// </summary>
        public static Ecu GetEcuInfo(string ecuName)
        {
            Vehicle vehicle = Mediator.Publish(EventStrings.SYRINEX_DataDefine_GetProjectResource, EventStrings.Data_Vehicle) as Vehicle;
            if (vehicle == null)
                return null;
            return vehicle.EcuList.Find(e => e.Name == ecuName);
        }

        public static List<Signal> GetEcuLogistics(string ecuName)
        {
            Ecu ecu = GetEcuInfo(ecuName);
            return ecu == null ? null : ecu.Logistics;
        }

        /// <summary>
        /// Sends a log line to the log module: { logType, text, kind, ecuName }.
        /// </summary>
        public static void WriteLog(int logType, string text, LogKind kind, string ecuName = null)
        {
            Mediator.Publish(EventStrings.SYRINEX_Log, new object[] { logType, text, kind, ecuName });
        }

        public static void WriteLog(int logType, Exception exception, LogKind kind)
        {
            WriteLog(logType, exception.ToString(), kind);
        }

        /// <summary>
        /// Writes a traced frame (Tx/Rx) to the log.
        /// </summary>
        public static void Output(string text)
        {
            WriteLog(0, text, LogKind.Trace);
        }

        /// <summary>
        /// Folds the results left to right with the signs between them ("AND" / "OR").
        /// </summary>
        public static bool GetAndOrrel(List<string> signs, List<bool> results)
        {
            bool result = results[0];
            for (int i = 0; i < signs.Count; i++)
            {
                if (string.Equals(signs[i], "OR", StringComparison.OrdinalIgnoreCase))
                    result = result || results[i + 1];
                else if (string.Equals(signs[i], "AND", StringComparison.OrdinalIgnoreCase))
                    result = result && results[i + 1];
            }
            return result;
        }

        /// <summary>
        /// Bytes as upper-case hex separated by spaces, e.g. "7F 27 37".
        /// </summary>
        public static string ListByteToString(IEnumerable<byte> data)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in data)
            {
                if (text.Length > 0)
                    text.Append(' ');
                text.Append(b.ToString("X2"));
            }
            return text.ToString();
        }

        /// <summary>
        /// Hex text, with or without spaces, as bytes ("F187" gives F1 87).
        /// </summary>
        public static List<byte> StringToListByte(string hex)
        {
            string text = hex.Replace(" ", "");
            List<byte> data = new List<byte>();
            for (int i = 0; i + 1 < text.Length; i += 2)
                data.Add(Convert.ToByte(text.Substring(i, 2), 16));
            return data;
        }

        public static byte[] StringToByteArray(string hex)
        {
            return StringToListByte(hex).ToArray();
        }
    }
}
