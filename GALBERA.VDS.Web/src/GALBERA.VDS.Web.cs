/*
 * Wraps the client's calls to its backend. Most calls are GET requests: the URL is the configured
 * server address plus an action name, an optional Base64-encoded parameter segment and a session
 * id query. Each response is decompressed, logged to NLog and to a JSON request log, and, in the
 * parsing overloads, unwrapped from a retCode/retObj envelope. All overloads share one session id,
 * cached in tempSeesionID. Login actions set it, or it is read back from an offline XML file. When
 * the offline status is "1", two overloads answer from a local SQLite table instead of the
 * network. Other methods post JSON over mutual TLS with a pinned server CA, and stream a file from
 * the server's download route to disk.
 */
namespace GALBERA.VDS.Web
{
    using System;
    using System.Text;
    using System.Net;
    using GALBERA.VDS.Bussiness.Active;
    using System.Data;
    using GALBERA.VDS.Web.Entity;
    using VDS3.Common;
    using GALBERA.VDS.Web.Untils;
    using Newtonsoft.Json;
    using NewWebLog;
    using System.IO;
    using System.Net.Http;
    using BaseConfig;
    using Org.BouncyCastle.Pkcs;
    using Org.BouncyCastle.OpenSsl;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Parameters;
    using System.Security.Cryptography.X509Certificates;
    using Org.BouncyCastle.Security;
    using System.Security.Authentication;
    using System.Net.Security;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Every member is static, so the fields below are shared by all callers and all overloads at
    /// once.
    /// </summary>
    public class WebConn : ApplicationConfig
    {
        /// <summary>
        /// 定义Log对象
        /// </summary>
        public static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Copied from ApplicationConfig.DefaultServerURL once, when the type initializes;
        /// HttpDownloadFile reads the config value directly instead of this copy.
        /// </summary>
        private static string url = ApplicationConfig.DefaultServerURL;
        /// <summary>
        /// Session id cache. Empty means not loaded yet, and the first call that finds it empty
        /// reloads it from the offline XML file. The three-string overload does not use it and
        /// reads AutoActiveAccountV1.SeesionID instead.
        /// </summary>
        private static string tempSeesionID = string.Empty;

        /// <summary>
        /// Holds the persisted session id under root/sessioninfo/Session, so a new process can
        /// reload the id after a login.
        /// </summary>
        private static string OfflineXmlPath = ApplicationConfig.FristOutFileDir + "\\Data\\OfflineInfo\\OfflineExtendInfo.xml";

        /// <summary>
        /// 不带参的GET方法
        /// </summary>
        public static string GetResponse(string action, int count = 0)
        {
            // Parameterless GET; the action names it special-cases are login and ping calls. It
            // returns retObj as text on retCode 200, a fixed network-error message on 100, and an
            // empty string when no session id is known or the body is empty. Every exception is
            // logged and swallowed, so callers never see a throw. count carries the retry depth of
            // the recursive calls; callers leave it at 0.
            StringBuilder url = new StringBuilder();
            string result = string.Empty;
            string response = string.Empty;
            try
            {
                _logger.Log(NLog.LogLevel.Info, "进入心跳方法");
                //中文服务登录接口
                if (action.Contains("getGALBERALoginRequest") || action.Contains("getGALBERALoginRequestCDC"))
                {
                    //将seesionid写入到配置文件
                    XMLHelper.CreateOrUpdateXmlNodeByXPath(OfflineXmlPath, "root/sessioninfo", "Session", AutoActiveAccountV1.SeesionID);
                    // Login calls overwrite both the persisted and the cached session id with the
                    // value AutoActiveAccountV1 currently holds, so the login request itself
                    // already carries that id.
                    tempSeesionID = AutoActiveAccountV1.SeesionID;
                }

                // Other calls reuse the cache, falling back to the XML file when it is empty, for
                // example on the first call in a new process.
                if (string.IsNullOrEmpty(tempSeesionID) == true)
                {
                    tempSeesionID = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/sessioninfo/Session")
                        .InnerText;
                }

                url.Append(WebConn.url);
                url.Append(action);
                // With no session id at all, no request is sent and the method returns the empty
                // result.
                if (!string.IsNullOrEmpty(tempSeesionID))
                {
                    // Matching uses Contains, so any action whose name includes one of these
                    // strings gets the camel-case sessionId parameter; every other action gets
                    // lower-case sessionid.
                    if (action.Contains("getGALBERALoginRequestR") || action.Contains("getGALBERAPingR") ||
                        action.Contains("getGALBERAPingCDC") || action.Contains("getGALBERALoginRequestCDC"))
                    {
                        url.Append("?sessionId=" + tempSeesionID);
                    }
                    else
                    {
                        url.Append("?sessionid=" + tempSeesionID);
                    }
                    CommonUntils.Append("request:{action:" + action + "}");
                    _logger.Log(NLog.LogLevel.Info, "心跳请求" + url.ToString());
                    // The body from HttpGet passes through LogZipHelper.DeCompress before it is
                    // logged or parsed.
                    response = LogZipHelper.DeCompress(HttpHelper.HttpGet(url.ToString()));
                    LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
                    LogProcessing logProcessing = new LogProcessing();
                    // The request-log timestamp is shifted one hour earlier and uses a 12-hour
                    // hour field, unlike the NLog lines, which use the current 24-hour time.
                    logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                    logForvehicleIdentify.actionName = action;
                    logForvehicleIdentify.request = url.ToString();
                    logForvehicleIdentify.response = response;
                    var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                    logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                    var nowTime = DateTime.Now;
                    string resLog = nowTime.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "RESPONSE:" + response;
                    _logger.Log(NLog.LogLevel.Info, resLog);
                    _logger.Log(NLog.LogLevel.Info, "心跳返回" + response.ToString());
                    CommonUntils.Append("RESPONSE:" + response);
                    // A null or empty body skips parsing and becomes the result as is.
                    if (string.IsNullOrEmpty(response))
                    {
                        result = response;
                    }
                    else
                    {
                        // Parses the retCode/retObj envelope with SerializeHelper; a null parse
                        // result leaves result empty.
                        ResponseEntity res = new SerializeHelper().FromJson<ResponseEntity>(response);
                        if (res != null)
                        {
                            if (res.retCode == "200")
                            {
                                // Convert.ToString turns a null retObj into an empty string rather
                                // than null.
                                result = Convert.ToString(res.retObj);
                            }
                            else if (res.retCode == "100")
                            {
                                result = "服务器连接出现异常，请检查网络";
                            }
                            else
                            {
                                // Any other retCode retries the same call, up to 3 times in total
                                // counting through count. The first non-empty retry result is
                                // returned; otherwise the throw after the loop is caught below, so
                                // this branch ends with an empty result.
                                while (count < 3)
                                {
                                    // Each retry is a full recursive call with count one higher,
                                    // so it repeats the session lookup, the request and both log
                                    // writes.
                                    if ((result = GetResponse(action, count: ++count)).Length > 0)
                                    {
                                        return result;
                                    }
                                }
                                throw new WebException("服务器出错", WebExceptionStatus.UnknownError);
                            }
                        }
                    }
                }
            }
            catch (System.Net.WebException webex)
            {
                // Both handlers only log, and the method then returns whatever result holds,
                // normally empty.
                LogToFile.WriteLogTxt(webex, url.ToString(), String.Empty);
            }
            catch (Exception ex)
            {
                LogToFile.WriteLogTxt(ex, url.ToString(), String.Empty);
            }
            return result;
        }

        /// <summary>
        /// 带一个参数的Get方法
        /// </summary>
        public static string GetResponse(string action, object parameter, int count = 0)
        {
            // GET with one object parameter. The parameter is serialized to JSON and
            // Base64-encoded into a path segment, so action getX with parameter {"a":1} becomes
            // base + getX/ + Base64 of {"a":1} + ?sessionid=id. Unlike the parameterless overload,
            // it rethrows every exception, answers from SQLite in offline mode, and handles some
            // retCodes by action name.
            StringBuilder url = new StringBuilder();
            string result = string.Empty;

            string response = string.Empty;
            try
            {
                // The reloaded id is also written back to AutoActiveAccountV1.SeesionID, so both
                // places hold the same value.
                if (string.IsNullOrEmpty(tempSeesionID) == true)
                {
                    tempSeesionID = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/sessioninfo/Session")
                    .InnerText;

                    AutoActiveAccountV1.SeesionID = tempSeesionID;
                }

                var strRequesLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "request:{action:" + action + ",parameter:" + parameter + "}";
                _logger.Log(NLog.LogLevel.Info, strRequesLog);
                url.Append(WebConn.url);
                url.Append(action);
                url.Append("/" + CommonUntils.Base64Encoding(JsonConvert.SerializeObject(parameter)));
                // This overload always appends lower-case sessionid, even when the id is still
                // empty.
                url.Append("?sessionid=" + tempSeesionID);

                string offlineStatus = Download.GetOfflineStatus();
                // Offline status "1" answers from the local OffLineFile table and never reaches
                // the network; any other value, including empty, goes online.
                if (offlineStatus == "1")
                {
                    SQLiteHelper sqlite = new SQLiteHelper(CommonUntils.LocalFileUrl());
                    // The lookup key is the action plus the parameter's ToString text, not the
                    // Base64 JSON used in the URL, so cached rows must be stored under that text.
                    // EscapeSqlText doubles embedded quotes in both values.
                    string sqlText = "select ResponseContent from OffLineFile where RequestName='" + EscapeSqlText(action) + "' and RequestPara='" + EscapeSqlText(parameter) + "'";
                    DataSet ds = new DataSet();

                    ds = SQLiteHelper.ExecuteDataSet(sqlText);

                    // Rows are tried in order, and the first whose decompressed content is
                    // non-empty is returned. Otherwise the method returns the last row's empty
                    // value, or an empty string when no row matches.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            response = (string)row[0];
                            if (!string.IsNullOrEmpty(response))
                            {
                                response = LogZipHelper.DeCompressWithoutEncoding(response);
                            }


                            if (response.Length > 0)
                            {
                                return response;
                            }
                        }
                    }
                    return response;
                }

                _logger.Log(NLog.LogLevel.Info, url.ToString());
                // This action alone goes through HttpGet2 and DeCompressWithoutEncoding.
                // Unicode2String then turns backslash-u escapes in the text into characters. Every
                // other action takes the HttpGet path.
                if (action.Equals("getEcuHardWareNoList"))
                {
                    response = LogZipHelper.DeCompressWithoutEncoding(HttpHelper.HttpGet2(url.ToString()));
                    response = Unicode2String(response);
                }
                else
                {
                    response = LogZipHelper.DeCompress(HttpHelper.HttpGet(url.ToString()));
                }
                LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
                LogProcessing logProcessing = new LogProcessing();
                logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                logForvehicleIdentify.actionName = action;
                logForvehicleIdentify.request = url.ToString();
                logForvehicleIdentify.response = response;
                var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                var nowTime = DateTime.Now;
                string resLog = nowTime.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "RESPONSE:" + response;
                _logger.Log(NLog.LogLevel.Info, resLog);
                // Both tests must hold, so only null or empty text takes this branch;
                // whitespace-only text goes on to deserialization.
                if (string.IsNullOrEmpty(response) && string.IsNullOrWhiteSpace(response))
                {
                    result = string.Empty;
                }
                else
                {
                    ResponseEntity res = JsonConvert.DeserializeObject<ResponseEntity>(response);
                    if (res != null)
                    {
                        if (res.retCode == "200")
                        {
                            result = Convert.ToString(res.retObj);
                        }
                        else
                        {
                            if (res.retCode == "100")
                            {
                                // retCode 100 becomes a timeout WebException, which the catch
                                // below logs and rethrows to the caller.
                                throw new WebException("服务器响应超时", WebExceptionStatus.Timeout);
                            }
                            // For these two actions, any non-200 code that reaches this point ends
                            // at once with an empty string, without retrying.
                            if (action.Equals("GetDiagFile") || action.Equals("GetVehicleInfo"))
                            {
                                return "";
                            }
                            // For these four actions, retCode 0 is accepted like 200 and its
                            // retObj returned.
                            if (res.retCode == "0" && (action.Equals("getA5A6InfoList") || action.Equals("getEcuHardWareNoList")
                                || action.Equals("getA1A2FileInfo") || action.Equals("getA1A2FileInfosftp")))
                            {
                                result = Convert.ToString(res.retObj);
                                return result;
                            }
                            // Any other code retries up to 5 calls in total, sharing count. The
                            // first non-empty retry result is returned to the caller.
                            while (count < 5)
                            {
                                // If every retry returns empty, result stays empty and is
                                // returned. An exception thrown inside a retry propagates up
                                // through this frame.
                                if ((result = GetResponse(action, parameter, count: ++count)).Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Net.WebException webex)
            {
                // Exceptions are logged with the URL and rethrown, so callers of this overload
                // must handle them.
                LogToFile.WriteLogTxt(webex, url.ToString(), url.ToString());
                throw webex;
            }
            catch (Exception ex)
            {
                LogToFile.WriteLogTxt(ex, url.ToString(), url.ToString());
                throw ex;
            }
            return result;
        }

        public static string GetResponse2(string action, object parameter, int count = 0)
        {
            // Builds the same URL as the one-parameter GetResponse but sends it through HttpGet2
            // with DeCompress. It returns the decompressed body without reading the retCode
            // envelope, with no offline lookup and no retries. Exceptions are logged and rethrown.
            StringBuilder url = new StringBuilder();
            string result = string.Empty;
            string response = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(tempSeesionID) == true)
                {
                    tempSeesionID = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/sessioninfo/Session")
                    .InnerText;

                    AutoActiveAccountV1.SeesionID = tempSeesionID;
                }

                string bb = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "request:{action:" + action + ",parameter:" + parameter + "}";

                _logger.Log(NLog.LogLevel.Info, bb);
                url.Append(WebConn.url);
                url.Append(action);
                url.Append("/" + CommonUntils.Base64Encoding(JsonConvert.SerializeObject(parameter)));
                url.Append("?sessionid=" + tempSeesionID);
                _logger.Log(NLog.LogLevel.Info, url.ToString());
                response = LogZipHelper.DeCompress(HttpHelper.HttpGet2(url.ToString()));
                LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
                LogProcessing logProcessing = new LogProcessing();
                logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                logForvehicleIdentify.actionName = action;
                logForvehicleIdentify.request = url.ToString();
                logForvehicleIdentify.response = response;
                var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                var nowTime = DateTime.Now;
                string resLog = nowTime.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "RESPONSE:" + response;
                _logger.Log(NLog.LogLevel.Info, resLog);
                return response;
            }
            catch (System.Net.WebException webex)
            {
                _logger.Log(NLog.LogLevel.Info, webex.ToString());
                LogToFile.WriteLogTxt(webex, url.ToString(), url.ToString());
                throw webex;
            }
            catch (Exception ex)
            {
                _logger.Log(NLog.LogLevel.Info, ex.ToString());
                LogToFile.WriteLogTxt(ex, url.ToString(), url.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 带一个参数的Get方法
        /// </summary>
        public static string GetResponse3(string action, object parameter, int count = 0)
        {
            // Differs from GetResponse2 only in decompressing with DeCompressWithoutEncoding and
            // in not logging the URL line. The raw body is left for the caller to parse, and
            // exceptions are logged and rethrown.
            StringBuilder url = new StringBuilder();
            string result = string.Empty;
            string response = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(tempSeesionID) == true)
                {
                    tempSeesionID = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/sessioninfo/Session")
                    .InnerText;

                    AutoActiveAccountV1.SeesionID = tempSeesionID;
                }

                string bb = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "request:{action:" + action + ",parameter:" + parameter + "}";

                _logger.Log(NLog.LogLevel.Info, bb);
                url.Append(WebConn.url);
                url.Append(action);
                url.Append("/" + CommonUntils.Base64Encoding(JsonConvert.SerializeObject(parameter)));
                url.Append("?sessionid=" + tempSeesionID);

                response = LogZipHelper.DeCompressWithoutEncoding(HttpHelper.HttpGet2(url.ToString()));
                LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
                LogProcessing logProcessing = new LogProcessing();
                logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                logForvehicleIdentify.actionName = action;
                logForvehicleIdentify.request = url.ToString();
                logForvehicleIdentify.response = response;
                var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                var nowTime = DateTime.Now;
                string resLog = nowTime.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "RESPONSE:" + response;
                _logger.Log(NLog.LogLevel.Info, resLog);
                return response;
            }
            catch (System.Net.WebException webex)
            {
                LogToFile.WriteLogTxt(webex, url.ToString(), url.ToString());
                throw webex;
            }
            catch (Exception ex)
            {
                LogToFile.WriteLogTxt(ex, url.ToString(), url.ToString());
                throw ex;
            }

        }

        /// <summary>
        /// 带三个参数的Get方法
        /// </summary>
        public static string GetResponse(string action, string parameter, string type, int count = 0)
        {
            // Three-string GET. Here parameter is Base64-encoded as given, without JSON
            // serialization. The session id comes only from AutoActiveAccountV1.SeesionID, never
            // from the cache or the XML file; with no id, nothing is sent and an empty string is
            // returned. Exceptions are logged and swallowed.
            StringBuilder url = new StringBuilder();
            string result = string.Empty;
            string response = string.Empty;
            string sessionID = string.Empty;
            try
            {
                CommonUntils.Append("request:{action:" + action + ",parameter:" + parameter + "}");
                sessionID = AutoActiveAccountV1.SeesionID;

                url.Append(WebConn.url);
                url.Append(action);
                url.Append("/" + CommonUntils.Base64Encoding(parameter));
                if (!string.IsNullOrEmpty(sessionID))
                {
                    url.Append("?sessionid=" + sessionID);

                    string offlineStatus = Download.GetOfflineStatus();
                    // Same offline lookup as the object overload, keyed on the parameter string
                    // itself, with the same first-non-empty-row rule.
                    if (offlineStatus == "1")
                    {
                        SQLiteHelper sqlite = new SQLiteHelper(CommonUntils.LocalFileUrl());
                        string sqlText = "select ResponseContent from OffLineFile where RequestName='" + EscapeSqlText(action) + "' and RequestPara='" + EscapeSqlText(parameter) + "'";
                        DataSet ds = new DataSet();

                        ds = SQLiteHelper.ExecuteDataSet(sqlText);

                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                response = (string)row[0];
                                if (!string.IsNullOrEmpty(response))
                                {
                                    response = LogZipHelper.DeCompressWithoutEncoding(response);
                                }


                                if (response.Length > 0)
                                {
                                    return response;
                                }
                            }
                        }
                        return response;
                    }

                    // The online body is recorded only through CommonUntils.Append, not the JSON
                    // request log or NLog.
                    response = LogZipHelper.DeCompress(HttpHelper.HttpGet(url.ToString()));
                    CommonUntils.Append("RESPONSE:" + response);
                    // As in the object overload, only null or empty text skips parsing.
                    if (string.IsNullOrEmpty(response) && string.IsNullOrWhiteSpace(response))
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        ResponseEntity res = JsonConvert.DeserializeObject<ResponseEntity>(response);
                        if (res != null)
                        {
                            // Only 200 and 300 are acted on; any other retCode leaves result
                            // empty.
                            if (res.retCode == "200")
                            {
                                result = Convert.ToString(res.retObj);
                            }
                            else if (res.retCode == "300")
                            {
                                // retCode 300 retries after a one-second pause each time, passing
                                // null for type. From count 0 this frame calls with count 1, 2 and
                                // 3 and stops early at the first non-empty result.
                                while (count < 3)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    if ((result = GetResponse(action, parameter, null, count: ++count)).Length > 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Net.WebException webex)
            {
                // Any exception here ends as an empty result; failures inside retries are already
                // swallowed by those calls.
                LogToFile.WriteLogTxt(webex, url.ToString(), String.Empty);
            }
            catch (Exception ex)
            {
                LogToFile.WriteLogTxt(ex, url.ToString(), String.Empty);
            }
            return result;
        }

        /// <summary>
        /// restful api方式调用接口
        /// </summary>
        public static string WebGetResponse(string url, string action, object parameter, int count = 0)
        {
            // POSTs the JSON-serialized parameter to url + action and returns the raw response
            // text, without decompression or envelope parsing. url and action are joined as plain
            // strings, so exactly one of them must supply the separator. The method loads the
            // session id into the cache and AutoActiveAccountV1, but the post carries only the
            // body.
            StringBuilder requestLog = new StringBuilder();
            string responseLog = string.Empty;
            string response = string.Empty;
            requestLog.Append(url);
            requestLog.Append(action);
            try
            {
                if (string.IsNullOrEmpty(tempSeesionID) == true)
                {
                    tempSeesionID = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/sessioninfo/Session")
                    .InnerText;
                    AutoActiveAccountV1.SeesionID = tempSeesionID;
                }

                var parameterLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "request:{action:" + action + ",parameter:" + parameter + "}";
                _logger.Log(NLog.LogLevel.Info, parameterLog);

                //平台调用
                _logger.Log(NLog.LogLevel.Info, parameter.ToString());
                // WebHttpPost receives the full URL and the JSON body; its result is returned
                // unchanged.
                response = HttpHelper.WebHttpPost(requestLog.ToString(), JsonConvert.SerializeObject(parameter));

                responseLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", System.Globalization.CultureInfo.CurrentCulture) + "RESPONSE:" + response;
                _logger.Log(NLog.LogLevel.Info, responseLog);
                return response;
            }
            catch (System.Net.WebException webex)
            {
                _logger.Log(NLog.LogLevel.Info, webex.ToString());
                LogToFile.WriteLogTxt(webex, parameter.ToString(), parameter.ToString());
                throw webex;
            }
            catch (Exception ex)
            {
                _logger.Log(NLog.LogLevel.Info, ex.ToString());
                LogToFile.WriteLogTxt(ex, parameter.ToString(), parameter.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds a handler for mutual TLS. The client certificate and its private key are read
        /// from PEM files under Data\CertificateInfo in the current directory, combined into an
        /// in-memory PKCS#12 blob, and loaded as an X509Certificate2 carrying the key. Any failure,
        /// such as an absent file, is logged and yields null, which PostRestfulApi treats as an
        /// abort.
        /// </summary>
        static private HttpClientHandler CreateHttpClientHandler()
        {
            try
            {
                var clientHandler = new HttpClientHandler();
                // 设置协议
                clientHandler.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

                // Manual means only the certificates added to ClientCertificates below are offered
                // to the server.
                clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;

                // keyPath holds the client .crt path and certPath the .key path. The .key text
                // becomes priKey and the .crt text becomes pubKey below.
                string keyPath = Environment.CurrentDirectory + @"\Data\CertificateInfo\galbera_diag_prod_client.crt";
                string certPath = Environment.CurrentDirectory + @"\Data\CertificateInfo\galbera_diag_prod_client.key";
                string idmTrustedCertPath = Environment.CurrentDirectory + @"\Data\CertificateInfo\galbera_diag_prod.crt";

                //第一个证书为私钥文件
                string priKey = File.ReadAllText(certPath);

                //第二个是证书文件
                string pubKey = File.ReadAllText(keyPath);

                // The casts require the PEM reader to return RSA private CRT parameters and an
                // X509 certificate. Any other object type throws InvalidCastException, which the
                // catch turns into null.
                RsaPrivateCrtKeyParameters privateKeyParam = (RsaPrivateCrtKeyParameters)new PemReader(new StringReader(priKey)).ReadObject();
                Org.BouncyCastle.X509.X509Certificate certParam2 = (Org.BouncyCastle.X509.X509Certificate)new PemReader(new StringReader(pubKey)).ReadObject();

                // Packing key and certificate into a PKCS#12 store gives an X509Certificate2 that
                // holds the private key. The entry alias is empty, and the chain holds only the
                // client certificate.
                Pkcs12StoreBuilder store = new Pkcs12StoreBuilder();
                store.SetUseDerEncoding(true);
                Pkcs12Store store2 = store.Build();
                X509CertificateEntry[] chain = new X509CertificateEntry[1];
                X509CertificateEntry certEntry = new X509CertificateEntry(certParam2);
                chain[0] = certEntry;
                store2.SetCertificateEntry("", certEntry);
                store2.SetKeyEntry("", new AsymmetricKeyEntry(privateKeyParam), chain);

                byte[] pfxData;
                using (MemoryStream ms = new MemoryStream())
                {
                    // Saved with an empty password; the X509Certificate2 below is loaded from
                    // these bytes without a password.
                    store2.Save(ms, Array.Empty<char>(), new SecureRandom());
                    pfxData = ms.ToArray();
                }

                var cert = new X509Certificate2(pfxData);
                // The server CA certificate is also added to ClientCertificates, beside the client
                // certificate. The same file is the pin that RemoteCertificateValidate checks
                // against.
                var issuercert = new X509Certificate2(idmTrustedCertPath);

                clientHandler.ClientCertificates.Add(cert);
                clientHandler.ClientCertificates.Add(issuercert);
                // The callback's return value decides whether the server certificate is accepted.
                clientHandler.ServerCertificateCustomValidationCallback += RemoteCertificateValidate;
                return clientHandler;
            }
            catch (Exception e)
            {
                _logger.Log(NLog.LogLevel.Info, e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 调用三方接口Post方法
        /// </summary>
        public static string PostRestfulApi<T>(string apiUrl, T data) where T : new()
        {
            // Posts data to VSOCLogUrl + apiUrl as a one-element JSON array over the mutual-TLS
            // handler and returns the response body. Null data, a handler that could not be built,
            // a non-success status (EnsureSuccessStatusCode throws) or any other exception yields
            // null. Failures are logged, never thrown, and the call blocks on .Result.
            var request = string.Empty;
            if (data == null)
            {
                return default(string);
            }
            LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
            LogProcessing logProcessing = new LogProcessing();
            try
            {
                //调整为数组的方式
                request = "[" + JsonConvert.SerializeObject(data) + "]";

                // The array wrapping above means data serialized as {"id":1} is sent as
                // [{"id":1}].
                string strUrl = $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}" + " url:" + ApplicationConfig.VSOCLogUrl + apiUrl;
                _logger.Log(NLog.LogLevel.Info, strUrl);

                string strRequest = $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}" + " request:" + request.ToString();
                _logger.Log(NLog.LogLevel.Info, strRequest);

                logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                logForvehicleIdentify.actionName = apiUrl;
                logForvehicleIdentify.request = ApplicationConfig.VSOCLogUrl + apiUrl;
                // A new handler, and so a fresh read of the certificate files, is built on every
                // call. The HttpClient below disposes it when its using block ends.
                var httpHandler = CreateHttpClientHandler();
                if (httpHandler == null)
                {
                    return default(string);
                }


                // apiUrl resolves relative to BaseAddress by Uri rules. With BaseAddress ending in
                // /a/, b gives /a/b, while /b replaces the path and gives /b.
                using (HttpClient client = new HttpClient(httpHandler)
                {
                    BaseAddress = new Uri(ApplicationConfig.VSOCLogUrl)
                })
                {
                    using (StringContent jsonContent = new StringContent(
                   request,
                    Encoding.UTF8,
                    "application/json"))
                    {
                        using (HttpResponseMessage res = client.PostAsync(
                            apiUrl, jsonContent).Result)
                        {
                            res.EnsureSuccessStatusCode();
                            string json = res.Content.ReadAsStringAsync().Result;
                            _logger.Log(NLog.LogLevel.Info, "RESPONSE:" + json);

                            logForvehicleIdentify.response = json;
                            var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                            logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                            return json;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The catch writes a request-log entry too, with response as it stood before the
                // failure, normally null.
                logForvehicleIdentify.dateTime = $"{DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff")}";
                logForvehicleIdentify.actionName = apiUrl;
                logForvehicleIdentify.request = ApplicationConfig.VSOCLogUrl + apiUrl;
                var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));

                if (ex.InnerException != null)
                {
                    _logger.Log(NLog.LogLevel.Info, ex.InnerException.Message);
                    LogToFile.WriteLogTxt(ex, request, ApplicationConfig.VSOCLogUrl + apiUrl);
                }
                else
                {
                    _logger.Log(NLog.LogLevel.Info, ex.Message);
                    LogToFile.WriteLogTxt(ex, request, ApplicationConfig.VSOCLogUrl + apiUrl);
                }
                return default(string);
            }
        }

        //重写证书验证方法
        static bool RemoteCertificateValidate(object sender, X509Certificate cert,
                 X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a server certificate when the platform reports no errors. It also accepts
            // one whose only error is a chain error, if a chain rebuilt with the bundled
            // galbera_diag_prod.crt contains that CA. For example, a certificate issued by that
            // CA, which the machine does not trust, fails with RemoteCertificateChainErrors and
            // then passes here because the rebuilt chain includes the bundled CA's thumbprint.
            if (error == SslPolicyErrors.None)
            {
                return true;
            }
            // Masking out the chain-error bit leaves only the other flags. A null certificate, or
            // any other error such as a name mismatch, is rejected outright.
            if (cert == null || (error & ~SslPolicyErrors.RemoteCertificateChainErrors) != SslPolicyErrors.None)
            {
                return false;
            }

            string idmTrustedCertPath = Environment.CurrentDirectory + @"\Data\CertificateInfo\galbera_diag_prod.crt";
            using (X509Certificate2 trustedCert = new X509Certificate2(idmTrustedCertPath))
            using (X509Chain customChain = new X509Chain())
            {
                // NoCheck skips revocation lookups, and AllowUnknownCertificateAuthority lets the
                // build end at an untrusted root. The thumbprint loop below is therefore what
                // decides.
                customChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                customChain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                customChain.ChainPolicy.ExtraStore.Add(trustedCert);
                // A chain that fails to build even under these relaxed rules is rejected.
                if (!customChain.Build(new X509Certificate2(cert)))
                {
                    return false;
                }
                foreach (X509ChainElement element in customChain.ChainElements)
                {
                    // Any chain element equal to the bundled certificate, leaf or issuer, accepts;
                    // a chain that does not pass through it is rejected.
                    if (element.Certificate.Thumbprint == trustedCert.Thumbprint)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private static string EscapeSqlText(object value)
        {
            // Doubles each single quote for a SQL string literal, so a'b becomes a''b. A null
            // value gives an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 解码Unicode字符
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// 从文件服务下载文件
        /// </summary>
        public static string HttpDownloadFile(string downloadsSubPath, string localDirectory, string fileName)
        {
            // Downloads one file and returns its local path. It returns an empty string when the
            // body is empty or anything fails; errors are logged, not thrown.
            string localFilePath = string.Empty;
            string webURL = string.Empty;
            LogForvehicleIdentify logForvehicleIdentify = new LogForvehicleIdentify();
            LogProcessing logProcessing = new LogProcessing();
            try
            {
                // Download route: DefaultServerURL with /vds/ replaced by /web/, then
                // getSubFolderFile/subpath/fileName. A base ending in .../vds/ with subpath a and
                // file f.bin gives .../web/getSubFolderFile/a/f.bin.
                webURL = ApplicationConfig.DefaultServerURL.Replace("/vds/", "/web/") + "getSubFolderFile/" + downloadsSubPath + "/" + fileName;

                string strUrl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " url:" + webURL;
                _logger.Log(NLog.LogLevel.Info, strUrl);

                string strRequest = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " request:" + fileName;
                _logger.Log(NLog.LogLevel.Info, strRequest);

                logForvehicleIdentify.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd h:mm:ss.fff");
                logForvehicleIdentify.actionName = "None";
                logForvehicleIdentify.request = webURL ?? "";

                // HttpWebRequest.GetResponse throws WebException on error status codes, which the
                // catch turns into an empty return.
                using (Stream netStream = (WebRequest.Create(webURL) as HttpWebRequest).GetResponse().GetResponseStream())
                {
                    byte[] readbuffer = new byte[1024];
                    int datalen = netStream.Read(readbuffer, 0, readbuffer.Length);
                    // The first read of up to 1024 bytes decides the outcome. Zero bytes returns
                    // empty before any file is created, so an empty body never produces a local
                    // file.
                    if (datalen == 0)
                    {
                        return string.Empty;
                    }

                    // localDirectory and fileName are joined as plain strings, so localDirectory
                    // must end with a path separator, as in C:\d\ plus f.bin giving C:\d\f.bin.
                    localFilePath = localDirectory + fileName;

                    // FileMode.Create overwrites a file of the same name. The loop writes the
                    // chunk already read, then each further chunk until Read returns 0.
                    using (Stream downloadStrem = new FileStream(localFilePath, FileMode.Create))
                    {
                        while (datalen > 0)
                        {
                            downloadStrem.Write(readbuffer, 0, datalen);
                            datalen = netStream.Read(readbuffer, 0, readbuffer.Length);

                        }
                    }
                }
                _logger.Log(NLog.LogLevel.Info, "RESPONSE:Success");

                logForvehicleIdentify.response = "Success";
                var requestLog = new { logForvehicleIdentify.dateTime, logForvehicleIdentify.actionName, logForvehicleIdentify.request, logForvehicleIdentify.response };
                logProcessing.LogWrite(JsonConvert.SerializeObject(requestLog));
            }
            catch (Exception ex)
            {

                if (ex.InnerException != null)
                {
                    _logger.Log(NLog.LogLevel.Info, ex.InnerException.Message);
                    LogToFile.WriteLogTxt(ex, fileName, webURL);
                }
                else
                {
                    _logger.Log(NLog.LogLevel.Info, ex.Message);
                    LogToFile.WriteLogTxt(ex, fileName, webURL);
                }
                // Any exception, from the request, the stream or the file, ends here with an empty
                // string after logging.
                return string.Empty;
            }
            return localFilePath;
        }
    }
}
