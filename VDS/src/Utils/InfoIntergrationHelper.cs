using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VDS.Pages;

namespace VDS.Utils
{
    /// <summary>
    /// The service manuals of the after-sales portal (CDC): the whitelisted user signs in, keeps the
    /// session alive, gets the manual index of the vehicle and opens a manual in the browser service.
    /// The portal's address is the CdcURL setting; the whitelist the ManualWhiteList setting (users, ',' separated).
    /// </summary>
    public class InfoIntergrationHelper
    {
        public static string userName = string.Empty;

        public static string cdcSession = string.Empty;

        /// <summary>The manual index of the vehicle that GetManual read last.</summary>
        public static ManualIndexResponseObject ManualIndex;

        private static string Url(string action)
        {
            return ConfigurationManager.AppSettings["CdcURL"] + action;
        }

        public bool CheckWhiteList(string user)
        {
            string list = ConfigurationManager.AppSettings["ManualWhiteList"];
            return !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(list) && Array.IndexOf(list.Split(','), user) >= 0;
        }

        /// <summary>Signs in and returns the session ("" where the portal refuses).</summary>
        public string GetCdcSession(bool isNew)
        {
            return HttpSend.HttpSend.PostHttp(Url("session"), JsonConvert.SerializeObject(new { userName, isNew }), "application/json");
        }

        /// <summary>Keeps the session alive: one heartbeat a minute, for as long as the program runs.</summary>
        public void HeartLoop()
        {
            while (true)
            {
                Thread.Sleep(60000);
                HttpSend.HttpSend.PostHttp(Url("heart"), JsonConvert.SerializeObject(new { session = cdcSession }), "application/json");
            }
        }

        /// <summary>The manual index of the vehicle under test; null where there is none.</summary>
        public ManualIndexResponseObject GetManual()
        {
            string vin = VDSCenter.Vehicle == null ? string.Empty : VDSCenter.Vehicle.VIN;
            string response = HttpSend.HttpSend.PostHttp(Url("manual"), JsonConvert.SerializeObject(new { session = cdcSession, vin }), "application/json");
            return JsonConvert.DeserializeObject<ManualIndexResponseObject>(response);
        }

        /// <summary>Starts the browser service (WebBrowserService.exe in its folder) unless it runs.</summary>
        public static void StartWebBrowserService()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebBrowserService", "WebBrowserService.exe");
            if (Process.GetProcessesByName("WebBrowserService").Length == 0 && File.Exists(path))
            {
                Process.Start(path);
            }
        }

        /// <summary>Opens the manual page in a window of its own.</summary>
        public void ShowManualBook(string url, string title, string token)
        {
            Form form = new Form { Text = title, WindowState = FormWindowState.Maximized };
            InternalWebBrowserPage page = new InternalWebBrowserPage { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            page.ShowManualBook(url, token);
            form.Show();
        }

        public class ManualIndexResponseObject
        {
            public string responseCode;

            public string token;

            public Manual[] manuals;
        }

        public class Manual
        {
            public string name;

            public string manualIndexHtml;
        }
    }
}
