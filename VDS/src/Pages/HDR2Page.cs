/*
 * Shows a vehicle-specific page in an embedded Gecko browser: when the control's visibility
 * changes and a vehicle is present, it builds a URL from the "HDRTechPubs" app setting plus the
 * VIN and navigates to it. A navigation handler counts non-blank page loads and forces one extra
 * refresh on the second one. Static helpers perform a JSON-accepting HTTP GET and camel-case JSON
 * serialization; they share no state with the page instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using VDS.Utils;
using System.Configuration;
using Newtonsoft.Json.Serialization;
using ObdInterface;
using VDSEmulator;

namespace VDS.Pages
{
    public partial class HDR2Page : UserControl
    {
        /// <summary>
        /// Count of non-blank navigations so far; together with Bol_CanRefresh it limits the forced
        /// refresh to once per control instance.
        /// </summary>
        int int_HDRCount = 0;
        private bool Bol_CanRefresh = true;
        public HDR2Page()
        {
            InitializeComponent();
            this.geckoWebBrowser1.Dock = DockStyle.Fill;
        }

        public static string HttpGetData(string subPath, string body, string contentType)
        {
            body = body == "" ? "" : "/" + body;
            string Url = (subPath + body);
            HttpWebRequest _HttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Url));
            _HttpWebRequest.Method = "GET";
            _HttpWebRequest.ContentType = "application/json;charset=UTF-8";
            _HttpWebRequest.Headers.Add("Content-Encoding", "UTF-8");
            _HttpWebRequest.MediaType = "application/json";
            _HttpWebRequest.Accept = "application/json";

            // This setting is process-wide, so it also applies to every later request in the
            // application.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            HttpWebResponse HttpWebResponse = (HttpWebResponse)_HttpWebRequest.GetResponse();
            using (Stream myResponseStream = HttpWebResponse.GetResponseStream())
            {
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                _HttpWebRequest.Abort();
                HttpWebResponse.Close();
                return retString;
            }
        }

        private static CamelCasePropertyNamesContractResolver CamelCaseProperty = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();
        // 使用 CamelCasePropertyNamesContractResolver
        private static Newtonsoft.Json.JsonSerializerSettings jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings() { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() };
        public static string GetJson(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.None, jsonSerializerSettings);
        }
        private void HDR2Page_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide, so the page is reloaded in both cases;
            // any exception is caught and ignored.
            try
            {
                if (VDSCenter.Vehicle == null) return;
                
                string vin = VDSCenter.Vehicle.VIN;
                string url = ConfigurationManager.AppSettings["HDRTechPubs"].ToString() + (vin == "" ? "" : "/") + vin;
                this.geckoWebBrowser1.Navigate(url);
                this.geckoWebBrowser1.Refresh();
            }
            catch (Exception ex)
            {
            }
        }
        private void HDRPage_SizeChanged(object sender, EventArgs e)
        {

        }

        private void geckoWebBrowser1_Navigated(object sender, Gecko.GeckoNavigatedEventArgs e)
        {
            if (this.geckoWebBrowser1.Url.AbsolutePath != "blank")
            {
                // The first non-blank load sees count 0 and only increments; the second sees 1,
                // refreshes and clears the flag; later loads never refresh.
                if (Bol_CanRefresh && int_HDRCount == 1)
                {
                    this.geckoWebBrowser1.Refresh();
                    Bol_CanRefresh = false;
                }
                int_HDRCount++;
            }
        }


    }
}
