/*
 * Sends log records as JSON through HTTP PUT to the server named by the LogServerURL app setting,
 * or, when VdsMode is "VDS3", writes only the FuntypeAndInfo text to NLog instead. LogWeb fills a
 * NewNLogWebEntity from static lookup dictionaries, serializes it into a WebConnEntity and hands
 * that to a background thread running GetResponseII, which calls PUTHttp. GetServiceInfo times a
 * GET to the GetUrl setting and sends the timing text as a record of its own. The Send and Get
 * methods take an object so they fit ParameterizedThreadStart, and PUTHttp and PUTHttpII change
 * ServicePointManager settings for the whole process on every call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Threading;
using System.Net;
using System.IO;
using System.Windows.Forms;
using NLog;

namespace HttpSend
{
    /// <summary>
    /// All members except GetOrderString are static, so every caller shares the same dictionaries,
    /// logger and order counter.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// NLog logger named after this class; PUTHttp writes to it in VDS3 mode and after each PUT
        /// attempt.
        /// </summary>
        public static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Fallback values that LogWeb copies into a record when the record's own field is null or
        /// empty; each lookup only applies if its key is present.
        /// </summary>
        private static Dictionary<string, string> logVINCommonInfo = new Dictionary<string, string>();
        private static Dictionary<string, string> logUserCommonInfo = new Dictionary<string, string>();
        private static Dictionary<string, string> logSessionCommonInfo = new Dictionary<string, string>();
        private static NewNLogWebEntity newNlogWebEntity = new NewNLogWebEntity();


        public static string VIN = string.Empty;
        /// <summary>
        /// Counter behind GetOrderString; the leading zeros do not change the value, so it starts
        /// at 0.
        /// </summary>
        public static long OrederID = 00000000000000;


        /// <summary>
        /// Takes an object so it can also be started as a thread. A null FuntypeAndInfo throws, and
        /// the exception reaches the caller; an empty one means nothing is sent.
        /// </summary>
        public static void LogWeb(object para)
        {
            NewNLogWebEntity entity = (NewNLogWebEntity)para;
            string action = "LogSend";

            try
            {
                // SalerName is always cleared first, so it ends up as the dictionary value when
                // one exists and as an empty string otherwise.
                entity.SalerName = "";
                //Get VIN code
                if (entity.VinCode == null || entity.VinCode.Length == 0)
                {
                    if (logVINCommonInfo.ContainsKey("VinCode"))
                    {
                        entity.VinCode = Convert.ToString(logVINCommonInfo["VinCode"]);
                    }
                }

                //Get User
                if (entity.SalerName == null || entity.SalerName.Length == 0)
                {
                    if (logUserCommonInfo.ContainsKey("SalerName"))
                    {
                        entity.SalerName = Convert.ToString(logUserCommonInfo["SalerName"]);
                    }
                }

                //Get Session
                if (entity.SessionId == null || entity.SessionId.Length == 0)
                {
                    if (logSessionCommonInfo.ContainsKey("SessionId"))
                    {
                        entity.SessionId = Convert.ToString(logSessionCommonInfo["SessionId"]);
                    }
                }
                // A VinCode still missing after the lookup is sent as the text "null".
                entity.VinCode = entity.VinCode == null ? "null" : entity.VinCode;
             
                // OrderID and SessionId are sent as empty strings whatever they held before.
                entity.OrderID = "";
                entity.SessionId = "";
                if (entity.FuntypeAndInfo.Length > 0)
                {
                    WebConnEntity webentity = new WebConnEntity();
                    webentity.action = action;
                    webentity.parameter = JsonConvert.SerializeObject(entity);
                    // The PUT runs on its own background thread so the caller never waits up to
                    // the 180 second timeout, and background status keeps it from holding the
                    // process open on exit.
                    Thread logthread = new Thread(new ParameterizedThreadStart(GetResponseII));
                    logthread.IsBackground = true;
                    logthread.Start(webentity);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #region Service Info
        /// <summary>
        /// Expects a WebConnEntity whose parameter is the JSON of a NewNLogWebEntity; a failed cast
        /// or parse is caught and printed like any other error.
        /// </summary>
        public static void GetServiceInfo(object para)
        {
            StringBuilder Url = new StringBuilder();

            try
            {
                WebConnEntity entity = (WebConnEntity)para;

                // GetHttp returns the timing text on success and exception text on a WebException,
                // so a failed GET is still reported; only an empty result stops the send.
                string GetText = GetHttp(ConfigurationManager.AppSettings["GetUrl"]);
                if (string.IsNullOrEmpty(GetText))
                {
                    return;
                }

                string webUrl = string.Empty;
                webUrl = ConfigurationManager.AppSettings["LogServerURL"];
                Url.Append(webUrl);
                NewNLogWebEntity newEntity = JsonConvert.DeserializeObject<NewNLogWebEntity>(entity.parameter.ToString());
                // The record's FuntypeAndInfo is replaced by the timing text, so in VDS3 mode that
                // text is what PUTHttp logs.
                newEntity.FuntypeAndInfo = @"VDS3 Service " + GetText;
                WebConnEntity webentity = new WebConnEntity();
                webentity.action = "VDS-NView";
                webentity.parameter = JsonConvert.SerializeObject(newEntity);
                // Only the parameter JSON goes in the body; the action set just above is not sent.
                PUTHttp(Url.ToString(), webentity.parameter.ToString(), "application/json");

            }
            catch (WebException wex)
            {
                Console.WriteLine(wex.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Sends an already serialized record unchanged; failures are printed to the console and
        /// never thrown.
        /// </summary>
        public static void SendLog(object para)
        {
            StringBuilder Url = new StringBuilder();

            try
            {
                WebConnEntity entity = (WebConnEntity)para;

                string webUrl = string.Empty;
                webUrl = ConfigurationManager.AppSettings["LogServerURL"];
                Url.Append(webUrl);


                PUTHttp(Url.ToString(), entity.parameter.ToString(), "application/json");
            }
            catch (WebException wex)
            {
                Console.WriteLine(wex.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Same as SendLog but goes through PUTHttpII, which skips the VDS3 check and the NLog
        /// entries.
        /// </summary>
        public static void SendLogII(object para)
        {
            StringBuilder Url = new StringBuilder();

            try
            {
                WebConnEntity entity = (WebConnEntity)para;

                string webUrl = string.Empty;
                webUrl = ConfigurationManager.AppSettings["LogServerURL"];
                Url.Append(webUrl);

                PUTHttpII(Url.ToString(), entity.parameter.ToString(), "application/json");
            }
            catch (WebException wex)
            {
                Console.WriteLine(wex.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Sends exactly as SendLog does, through a PUT to LogServerURL.
        /// </summary>
        public static void SendGet(object para)
        {
            StringBuilder Url = new StringBuilder();

            try
            {
                WebConnEntity entity = (WebConnEntity)para;

                string webUrl = string.Empty;
                webUrl = ConfigurationManager.AppSettings["LogServerURL"];
                Url.Append(webUrl);

                PUTHttp(Url.ToString(), entity.parameter.ToString(), "application/json");
            }
            catch (WebException wex)
            {
                Console.WriteLine(wex.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Thread entry started by LogWeb; flag is fixed at "1", so the PUT always happens.
        /// </summary>
        public static void GetResponseII(object para)
        {
            StringBuilder Url = new StringBuilder();

            try
            {
                WebConnEntity webentity = (WebConnEntity)para;
                string flag = "1";
                string webUrl = string.Empty;
                webUrl = ConfigurationManager.AppSettings["LogServerURL"];
                Url.Append(webUrl);

                if (!string.IsNullOrEmpty(flag))
                {
                    PUTHttp(Url.ToString(), webentity.parameter.ToString(), "application/json");
                }
            }
            catch (WebException wex)
            {
                Console.WriteLine(wex.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #region Convert ISO-8859-1 to Encoding
        /// <summary>
        /// Turns each character back into one byte with ISO-8859-1, reads those bytes as GB2312 and
        /// converts them to dstEncode, which recovers GB2312 text that was decoded as Latin-1.
        /// Characters above 0xFF cannot round-trip through ISO-8859-1.
        /// </summary>
        private static string ConvertISO88591ToEncoding(string srcString, Encoding dstEncode)
        {
            Encoding srcEncode = Encoding.GetEncoding("ISO-8859-1");

            Encoding dataEncoding = Encoding.GetEncoding("GB2312");

            byte[] srcBytes = srcEncode.GetBytes(srcString);
            byte[] dstBytes = Encoding.Convert(dataEncoding, dstEncode, srcBytes);

            char[] dstChars = new char[dstEncode.GetCharCount(dstBytes, 0, dstBytes.Length)];
            dstEncode.GetChars(dstBytes, 0, dstBytes.Length, dstChars, 0);
            return new string(dstChars);
        }
        #endregion
        #region Get Response
        /// <summary>
        /// Returns the timing string on success, the WebException text on an HTTP or network
        /// failure, and an empty string on any other failure.
        /// </summary>
        public static string GetHttp(string Url)
        {
            String responseStr = string.Empty;
            try
            {
                DateTime sentAt = DateTime.Now;
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(Url);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                request.Accept = "application/json;charset=ISO-8859-1";
                request.Headers.Add("Accept-Encoding", "gzip");
                request.Headers.Add("Content-Encoding", "UTF-8");
                request.KeepAlive = true;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream reader = response.GetResponseStream();
                StreamReader streamRead = new StreamReader(reader, Encoding.UTF8);
                // The body is read in full so that the measured time covers the whole transfer;
                // the text itself is replaced further down.
                responseStr = streamRead.ReadToEnd();

                if (response.CharacterSet == "ISO-8859-1")
                {
                    responseStr = ConvertISO88591ToEncoding(responseStr, Encoding.Default);
                }


                streamRead.Close();
                reader.Close();

                
                DateTime receivedAt = DateTime.Now;
                string ms = (receivedAt - sentAt).ToString();
                // This gives e.g. "Tx:<sentAt> 123 Rx:<receivedAt> 456 VDS3 Service ExT:00:00:00.3330000". The
                // default DateTime text has no milliseconds, so they are added separately. ExT is
                // the TimeSpan of the whole request and read.
                responseStr = "Tx:" + sentAt + " " + sentAt.Millisecond.ToString() + " Rx:" + receivedAt + " " + receivedAt.Millisecond.ToString() + " VDS3 Service ExT:" + ms;
                
            }
            catch (WebException Wex)
            {
                responseStr = Wex.ToString();
                Console.WriteLine(Wex.ToString());
            }
            catch (Exception)
            {
            }
            return responseStr;
        }
        #endregion
        #region Put Request
        /// <summary>
        /// Returns the response body, or an empty string in VDS3 mode or after any failure during
        /// the request.
        /// </summary>
        public static string PUTHttp(string url, string body, string contentType = "application/json")
        {

            int startPos, length;
            string funtypeAndInfo;
            // In VDS3 mode nothing goes over the network; only the FuntypeAndInfo value is cut out
            // of the JSON body and logged.
            if (ConfigurationManager.AppSettings["VdsMode"] == "VDS3")
            {
                // Adding 16 skips the 14 letters of the key plus the closing quote and colon, so
                // startPos lands on the value's opening quote. For a body with
                // "FuntypeAndInfo":"abc","UserName", the value spans up to the comma before
                // "UserName", and the 5 characters taken are "abc" with its quotes; a null value
                // gives the text null. A body without both keys in this order makes Substring
                // throw, and the caller catches it.
                startPos = body.ToString().IndexOf("FuntypeAndInfo") + 16;
                length = body.ToString().IndexOf("UserName") - startPos - 2;
                funtypeAndInfo = body.ToString().Substring(startPos, length);
                _logger.Log(LogLevel.Info, funtypeAndInfo);
                return "";
            }

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            string responseStr = "";
            request.ContentType = contentType;
            request.Method = "PUT";
            request.Headers.Add("Content-Encoding", "UTF-8");
            // Timeout is in milliseconds, so 180000 is three minutes.
            request.Timeout = 180000;
            request.Headers.Add("ApiAccessKey", "YOUR_API_ACCESS_KEY");
            request.Headers.Add("ApiAccessToken", "YOUR_API_ACCESS_TOKEN");

            try
            {
                // These ServicePointManager settings are global and stay in force for every later
                // request in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                ServicePointManager.DefaultConnectionLimit = 500;
                if (url.StartsWith("https:"))
                {
                    // Accepts a server certificate only when there are no SSL policy errors; the
                    // callback stays installed after the call, including for later non-https
                    // requests.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.GetRequestStream().Write(data, 0, data.Length);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream());
                responseStr = sr.ReadToEnd();
                response.Close();
                sr.Close();
                request.Abort();
                response.Close();

                // Success is logged with the body and the local time; the failure path below logs
                // the exception in front of the same text.
                _logger.Log(LogLevel.Info, body+DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                _logger.Log(LogLevel.Info, ex.ToString()+body+DateTime.Now.ToString());
                request.Abort();
            }
            return responseStr;
        }
        #endregion
        #region Put Request
        /// <summary>
        /// Same PUT as PUTHttp with no VdsMode check and no NLog output; errors only reach the
        /// console.
        /// </summary>
        public static string PUTHttpII(string url, string body, string contentType = "application/json")
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            string responseStr = "";
            request.ContentType = contentType;
            request.Method = "PUT";
            request.Headers.Add("Content-Encoding", "UTF-8");
            request.Timeout = 180000;
            request.Headers.Add("ApiAccessKey", "YOUR_API_ACCESS_KEY");
            request.Headers.Add("ApiAccessToken", "YOUR_API_ACCESS_TOKEN");
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                ServicePointManager.DefaultConnectionLimit = 500;
                if (url.StartsWith("https:"))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.GetRequestStream().Write(data, 0, data.Length);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream());
                responseStr = sr.ReadToEnd();
                response.Close();
                sr.Close();
                request.Abort();
                response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                request.Abort();
            }
            return responseStr;
        }
        #endregion
        /// <summary>
        /// Certificate check installed by both PUT methods.
        /// </summary>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
             System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        #region currently in memory
        /// <summary>
        /// Increments the shared counter and returns its decimal text, so the first call gives "1"
        /// and the next "2". The lock is taken on this instance while the counter is static.
        /// </summary>
        public string GetOrderString()
        {
            string Order = string.Empty;
            try
            {
                lock (this)
                {
                    OrederID = OrederID + 1;
                    Order = OrederID.ToString() ?? "";
                }

            }
            catch (Exception)
            {
                throw;
            }
            return Order;
        }
        #endregion
    }
    /// <summary>
    /// Json.NET writes these properties in declaration order, and PUTHttp's VDS3 parsing relies on
    /// FuntypeAndInfo coming before UserName.
    /// </summary>
    public class NewNLogWebEntity
    {
        /// <summary>
        /// Records report "VDS-NView" as their channel unless a caller sets another.
        /// </summary>
        private string _channel = "VDS-NView";
        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        public string OrderID { get; set; }
        public string SalerName { get; set; }
        public string VinCode { get; set; }
        public string FuntypeAndInfo { get; set; }
        public string UserName { get; set; }
        public string LogLevel { get; set; }
        public string SessionId { get; set; }
    }

    public class LogCommonInfo
    {
        public string SalerName { set; get; }
        public string VinCode { set; get; }
        public string UserName { set; get; }
        public string SessionId { set; get; }
    }
    /// <summary>
    /// Callers call ToString on parameter and send the result as the request body, so it is
    /// expected to hold serialized JSON text.
    /// </summary>
    public class WebConnEntity
    {
        public string action { get; set; }
        public object parameter { get; set; }
    }
}
