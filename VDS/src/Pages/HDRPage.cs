/*
 * Displays a page in an embedded Gecko browser whose URL comes from VDSForm.GetHDRUrl each time
 * the control's visibility changes, reloading only when that URL differs from the one last loaded.
 * A navigation handler counts non-blank loads and forces a single extra refresh on the second one.
 * Static helpers send a UTF-8 JSON POST and serialize objects to camel-case JSON; they share no
 * state with the page instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using VDS.Utils;
using Newtonsoft.Json.Serialization;
using ObdInterface;
using VDSEmulator;

namespace VDS.Pages
{
    public partial class HDRPage : UserControl
    {
        int int_HDRCount = 0;
        /// <summary>
        /// Last URL navigated to; starting empty means the first non-empty URL always loads, while
        /// later visibility changes with the same URL skip the reload.
        /// </summary>
        string HDRLinks = "";
        private bool Bol_CanRefresh = true;
        public HDRPage()
        {
            InitializeComponent();
            this.geckoWebBrowser1.Dock = DockStyle.Fill;
        }
        public static string HttpPostData(string subPath, string body, string contentType)
        {
            //  设置参数
            byte[] byteArray = Encoding.UTF8.GetBytes(body); //转化
            HttpWebRequest _HttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(subPath));
            _HttpWebRequest.Method = "POST";
            // A null or empty contentType falls back to JSON with UTF-8 charset; any other value
            // is sent exactly as given.
            if (string.IsNullOrEmpty(contentType))
            {
                _HttpWebRequest.ContentType = "application/json;charset=UTF-8";
            }
            else
            {
                _HttpWebRequest.ContentType = contentType;
            }
            _HttpWebRequest.Headers.Add("Content-Encoding", "UTF-8");
            // The length is the UTF-8 byte count, not the character count, and has to be set
            // before GetRequestStream; e.g. body "é" is 1 character but 2 bytes.
            _HttpWebRequest.ContentLength = byteArray.Length;
            _HttpWebRequest.MediaType = "application/json";
            _HttpWebRequest.Accept = "application/json";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            Stream newStream = _HttpWebRequest.GetRequestStream();
            newStream.Write(byteArray, 0, byteArray.Length);//写入参数
            // Closing the request stream completes the body before GetResponse waits for the
            // reply.
            newStream.Close();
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
        private static Newtonsoft.Json.JsonSerializerSettings jsonSerializerSettings =
            new Newtonsoft.Json.JsonSerializerSettings() { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() };

        public static string GetJson(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.None, jsonSerializerSettings);
        }

        public void InitHDRPage()
        {

        }

        private void HDRPage_VisibleChanged(object sender, EventArgs e)
        {
            // Any exception here is caught and ignored, leaving the previously loaded page and
            // HDRLinks unchanged.
            try
            {
                DRConnector drConnector = new DRConnector();
                string url = VDSForm.GetHDRUrl();
                if (!url.Equals(HDRLinks))
                {
                    HDRLinks = url;
                    this.geckoWebBrowser1.Navigate(url);
                    this.geckoWebBrowser1.Refresh();
                }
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
                // The second non-blank navigation (count 1 at that point) triggers the single
                // refresh; the cleared flag then blocks any further forced refresh.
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
