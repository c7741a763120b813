/*
 * Logs in to an online service through DataAccessOnlineImpl and turns its numeric and XML replies
 * into AutoActiveCodeEnum values. For every login, SNW login and logout it queues one JSON
 * authorization record in LogProcessing.LogForAuthorizationList. ActiveFunction() logs in and logs
 * straight out again on success. ActiveFunction(int, ref string) with operat 1 first logs out the
 * session saved in an offline XML file, then logs in, then runs the SNW step, and logs the new
 * session out if that step fails. With operat 2 it logs out the session kept in the static
 * SeesionID, which all instances share.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Configuration;
using GALBERA.VDS.Bussiness.Active;
using NLog;
using NewWebLog;
using Newtonsoft.Json;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using VDS3.Common;
using SYRINEX.DataAccessOnline;

namespace GALBERA.VDS.Bussiness.Active
{
    /// <summary>
    /// UserName, Password, MacAddress, VerificationCode, AuthorizationDays and
    /// AuthorizationStartDate are inherited members that these calls read or set.
    /// </summary>
    public class AutoActiveAccountV1 : AutoActiveAccount
    {
        /// <summary>
        /// Each instance has its own online client, and every login, SNW and logout call of that
        /// instance goes through it.
        /// </summary>
        private DataAccessOnlineImpl dataAccessOnlineImpl = new DataAccessOnlineImpl();
        /// <summary>
        /// Decrypt uses this array as both the DES key and the IV, so a reply decodes only if it
        /// was encrypted with that same pair.
        /// </summary>
        private static byte[] key = new byte[]
        {
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            0
        };
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This is the parent of the startup folder, found by cutting StartupPath at its last
        /// separator. For example, C:\App\bin gives C:\App. It is computed once, when the class is
        /// initialized.
        /// </summary>
        public static string FristOutFileDir = Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf(Path.DirectorySeparatorChar));
        /// <summary>
        /// Static and shared by all instances. Both ActiveFunction overloads write it, and operat 2
        /// reads it to know which session to log out.
        /// </summary>
        public static string SeesionID = string.Empty;

        public AutoActiveAccountV1()
        {
        }

        /// <summary>
        /// Checks the credentials with one login and, on success, ends that session at once, so no
        /// session stays open after this call.
        /// </summary>
        internal override AutoActiveCodeEnum ActiveFunction()
        {
            string text = string.Empty;
            AutoActiveCodeEnum autoActiveCodeEnum = this.SYRINEXLoginIn(ref text);
            // SeesionID is set before the logout. After a successful call it therefore names a
            // session that has already been logged out. After a failure it is empty, because the
            // login writes the session only on success.
            SeesionID = text;
            if (autoActiveCodeEnum == AutoActiveCodeEnum.Success)
            {
                this.SYRINEXLoginOut(text);
            }
            return autoActiveCodeEnum;
        }

        /// <summary>
        /// Any operat value other than 1 or 2 does nothing: it returns Success and sets
        /// workshopname to empty.
        /// </summary>
        internal AutoActiveCodeEnum ActiveFunction(int operat, ref string workshopname)
        {

            AutoActiveCodeEnum result = AutoActiveCodeEnum.Success;
            string sessionString = string.Empty;
            string text = string.Empty;
            if (operat == 1)
            {
                //服务器端的登出
                var xmlRoot = XMLHelper.GetXmlNodeByXpath(FristOutFileDir + @"\Data\OfflineInfo\OfflineExtendInfo.xml", "root/sessioninfo/Session");
                // Ends the session stored in the offline info file under FristOutFileDir before a
                // new login begins.
                string str2 = xmlRoot.InnerText;
                SYRINEXLoginOut(str2);
                //服务器端的登出 结束

                result = this.SYRINEXLoginIn(ref sessionString);
                // The SNW step runs only if the login produced a session. If the login succeeded
                // but the reply had no Session node, the result stays Success and the SNW step is
                // skipped.
                if (sessionString.Length > 0)
                {
                    result = this.SYRINEXLoginInSNW(sessionString, ref text);
                    // If the SNW step fails, the session that was just opened is logged out. The
                    // login result is replaced by the SNW result either way.
                    if (result != AutoActiveCodeEnum.Success)
                    {
                        this.SYRINEXLoginOut(sessionString);
                    }
                }
                // This is stored even when the SNW step failed and the session was already logged
                // out.
                SeesionID = sessionString;
            }
            if (operat == 2)
            {
                this.SYRINEXLoginOut(SeesionID);
            }
            // The workshop name is non-empty only when the SNW step succeeded and its reply had a
            // WorkshopName node.
            workshopname = text;
            return result;
        }

        /// <summary>
        /// Builds an XML login request and sends it. A return value of 0 means the reply is in
        /// outString; that reply is parsed and its ResponseCode decides the result. Any other
        /// value, or a non-zero ResponseCode, goes through the same table of codes. The finally
        /// block queues a log record on every exit, including the early returns.
        /// </summary>
        private AutoActiveCodeEnum SYRINEXLoginIn(ref string sessionString)
        {
            LogForvehicleIdentify logger = new LogForvehicleIdentify();
            logger.userName = this.UserName;
            logger.actionName = "authorization";
            logger.subfunction = "login";
            logger.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            logger.result = "Failed";
            logger.failReason = "";
            // If VdsBrand is missing it becomes an empty string, which sends an empty Brand
            // element.
            var brand = (ConfigurationManager.AppSettings["VdsBrand"] ?? string.Empty).Trim().ToUpper();
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The MachineInfo element is always sent empty, and the hardware identity goes in
                // MacAdress.
                stringBuilder.Append("<WebServiceIn><UserName>" + this.UserName + "</UserName><Password>" + this.Password + "</Password><MachineInfo></MachineInfo>");
                stringBuilder.Append("<MacAdress>" + this.MacAddress + "</MacAdress>");
                stringBuilder.Append("<VerificationCode>" + this.VerificationCode + "</VerificationCode>");
                stringBuilder.Append("<Language>zh_CN</Language>");
                stringBuilder.Append("<Brand>" + brand + "</Brand>");
                stringBuilder.Append("</WebServiceIn>");
                string outString = "";
                string parameter = string.Empty;
                int num = this.dataAccessOnlineImpl.Login(stringBuilder.ToString(), ref outString);
                string text = num.ToString();
                if (text == "0")
                {
                    parameter = outString;
                    _logger.Log(LogLevel.Info, "sessionstring received");
                    logger.session = parameter;
                    // An empty reply counts as a network failure, even though the transport
                    // returned 0.
                    if (string.IsNullOrEmpty(parameter))
                    {
                        logger.failReason = "网络错误";
                        return AutoActiveCodeEnum.NetException;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    // Malformed XML makes LoadXml throw. The catch below then turns it into
                    // NetException.
                    xmlDocument.LoadXml(parameter);
                    XmlNode documentElement = xmlDocument.DocumentElement;
                    XmlNode xmlNode = documentElement.SelectSingleNode("ResponseCode");
                    if (xmlNode == null)
                    {
                        logger.failReason = "网络错误";
                        return AutoActiveCodeEnum.NetException;
                    }
                    parameter = xmlNode.InnerText;
                    if (parameter == "0")
                    {
                        // Every successful login grants a fixed 30 days, starting from the current
                        // local time.
                        this.AuthorizationDays = 30;
                        this.AuthorizationStartDate = DateTime.Now;
                        // If there is no Session node, sessionString keeps the value the caller
                        // passed in (empty from both callers), and the result is still Success.
                        XmlNode xmlNode2 = documentElement.SelectSingleNode("Session");
                        if (xmlNode2 != null)
                        {
                            sessionString = xmlNode2.InnerText;
                        }
                        logger.result = "Success";
                        logger.session = parameter;
                        return AutoActiveCodeEnum.Success;
                    }
                    // The server's ResponseCode replaces the transport code, so the table below
                    // applies to it. For example, ResponseCode "12" gives PasswordError.
                    text = parameter;
                }
                else
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        logger.failReason = "网络错误";
                        return AutoActiveCodeEnum.NetException;
                    }
                }
                // Maps server codes 11, 12, 13 and 4, and the verification-code codes 38, 39 and
                // 40, onto the enum. Any other code falls through.
                if (text == "11")
                {
                    logger.failReason = "用户名错误";
                    return AutoActiveCodeEnum.UserError;
                }
                if (text == "12")
                {
                    logger.failReason = "密码错误";
                    return AutoActiveCodeEnum.PasswordError;
                }
                if (text == "13")
                {
                    logger.failReason = "已经登陆";
                    return AutoActiveCodeEnum.HasLogin;
                }
                if (text == "4")
                {
                    logger.failReason = "和硬件信息不匹配";
                    return AutoActiveCodeEnum.NotMatchMachine;
                }
                if (text == "38")
                {
                    logger.failReason = "用户名错误";
                    return AutoActiveCodeEnum.ReInputVerificationCode;
                }
                if (text == "39")
                {
                    logger.failReason = "用户名错误";
                    return AutoActiveCodeEnum.ErrorVerificationCode;
                }
                if (text == "40")
                {
                    logger.failReason = "用户名错误";
                    return AutoActiveCodeEnum.NeedInputVerificationCode;
                }
                // A code that matches nothing is recorded as a network failure and reaches the
                // NetException return at the end.
                logger.failReason = "网络错误";
            }
            catch
            {
                // Any exception, whether from the client call or from parsing, ends in
                // NetException.
                logger.failReason = "网络错误";
            }
            finally
            {
                // The timestamp is one hour earlier than the local clock, with milliseconds. For
                // example, a local 10:15:00.250 is logged as 09:15:00.250.
                logger.dateTime = DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
                // The queued record leaves out the session, even though logger.session was set
                // above.
                var authorizationlog = new
                {
                    logger.dateTime,
                    logger.actionName,
                    logger.subfunction,
                    logger.vdsModel,
                    logger.result,
                    logger.failReason,
                    logger.userName
                };
                LogProcessing.LogForAuthorizationList.Add(JsonConvert.SerializeObject(authorizationlog));
            }
            // Reached only after a code matched nothing or an exception was caught.
            return AutoActiveCodeEnum.NetException;
        }

        /// <summary>
        /// Sends the session as JSON and then always queues a logout record, whatever the call
        /// returned. The record has no result or failure reason. An empty session string is sent as
        /// it is.
        /// </summary>
        private void SYRINEXLoginOut(string sessionStr)
        {
            string inputString = "{\"Session\":\"" + sessionStr + "\"}";
            string outString = "";
            int num = this.dataAccessOnlineImpl.Loginout(inputString, ref outString);
            string text = num.ToString();
            LogForvehicleIdentify logger = new LogForvehicleIdentify();
            logger.userName = this.UserName;
            logger.actionName = "authorization";
            logger.subfunction = "logout";
            logger.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            logger.session = sessionStr;
            logger.dateTime = DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
            var authorizationlog = new
            {
                logger.dateTime,
                logger.actionName,
                logger.subfunction,
                logger.vdsModel,
                logger.userName,
                logger.session
            };
            LogProcessing.LogForAuthorizationList.Add(JsonConvert.SerializeObject(authorizationlog));
        }

        /// <summary>
        /// Runs the second, SNW step for an open session. The reply is passed through Decrypt and
        /// parsed like the login reply. On ResponseCode 0 it sets 30 days from now and returns
        /// WorkshopName. Like the login, it always queues a record, but this one includes the
        /// session.
        /// </summary>
        private AutoActiveCodeEnum SYRINEXLoginInSNW(string sessionStr, ref string workshopname)
        {
            LogForvehicleIdentify logger = new LogForvehicleIdentify();
            logger.userName = this.UserName;
            logger.session = sessionStr;
            logger.actionName = "authorization";
            logger.subfunction = "exhale";
            logger.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            logger.result = "Failed";
            logger.failReason = "";
            try
            {
                // A missing VdsBrand gives an empty Brand value, as in the login.
                var brand = (ConfigurationManager.AppSettings["VdsBrand"] ?? string.Empty).Trim().ToUpper();
                var inputString = "{\"UserName\":\"" + UserName + "\",\"SessionId\":\"" + sessionStr + "\",\"MachineInfo\":\"\",\"Language\":\"zh_CN\",\"Brand\":\"" + brand + "\"}";
                string outString = "";
                int num = this.dataAccessOnlineImpl.LoginSNW(inputString, ref outString);
                string text = num.ToString();
                if (text == "0")
                {
                    // Decrypt returns a reply that starts with <WebServiceOut> unchanged, so both
                    // plain and encrypted replies are accepted.
                    outString = AutoActiveAccountV1.Decrypt(outString);
                    if (string.IsNullOrEmpty(outString))
                    {
                        // This early return, and the one for a missing ResponseCode, leave
                        // failReason empty in the queued record.
                        return AutoActiveCodeEnum.NetException;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(outString);
                    XmlNode documentElement = xmlDocument.DocumentElement;
                    XmlNode xmlNode = documentElement.SelectSingleNode("ResponseCode");
                    if (xmlNode == null)
                    {
                        return AutoActiveCodeEnum.NetException;
                    }
                    string innerText = xmlNode.InnerText;
                    // A non-zero ResponseCode does not replace text here, so text stays "0", no
                    // code below matches, and the result is NetException.
                    if (innerText == "0")
                    {
                        this.AuthorizationDays = 30;
                        this.AuthorizationStartDate = DateTime.Now;
                        XmlNode xmlNode2 = documentElement.SelectSingleNode("WorkshopName");
                        // With no WorkshopName node, workshopname keeps the caller's value.
                        if (xmlNode2 != null)
                        {
                            workshopname = xmlNode2.InnerText;
                        }
                        logger.result = "Success";
                        return AutoActiveCodeEnum.Success;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        logger.failReason = "网络错误";
                        return AutoActiveCodeEnum.NetException;
                    }
                }
                if (text == "11")
                {
                    logger.failReason = "用户名错误";
                    return AutoActiveCodeEnum.UserError;
                }
                if (text == "12")
                {
                    logger.failReason = "密码错误";
                    return AutoActiveCodeEnum.PasswordError;
                }
                if (text == "13")
                {
                    logger.failReason = "已经登陆";
                    return AutoActiveCodeEnum.HasLogin;
                }
                if (text == "4")
                {
                    logger.failReason = "和硬件信息不匹配";
                    return AutoActiveCodeEnum.NotMatchMachine;
                }
                // Codes 38 to 40 return without setting failReason, so their records show an empty
                // reason.
                if (text == "38")
                {
                    return AutoActiveCodeEnum.ReInputVerificationCode;
                }
                if (text == "39")
                {
                    return AutoActiveCodeEnum.ErrorVerificationCode;
                }
                if (text == "40")
                {
                    return AutoActiveCodeEnum.NeedInputVerificationCode;
                }
                logger.failReason = "网络错误";
            }
            catch (Exception)
            {
                // This also catches a FormatException from Decrypt on non-Base64 input, and any
                // decryption exception.
                logger.failReason = "网络错误";
            }
            finally
            {
                // The timestamp is one hour earlier than the local clock, the same rule as in the
                // login record.
                logger.dateTime = DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
                var authorizationlog = new
                {
                    logger.dateTime,
                    logger.actionName,
                    logger.subfunction,
                    logger.vdsModel,
                    logger.result,
                    logger.failReason,
                    logger.userName,
                    logger.session
                };
                LogProcessing.LogForAuthorizationList.Add(JsonConvert.SerializeObject(authorizationlog));
            }
            return AutoActiveCodeEnum.NetException;
        }

        /// <summary>
        /// Returns an empty string for null or empty input, and returns a plain
        /// &lt;WebServiceOut&gt; XML string unchanged. Anything else is Base64-decoded,
        /// DES-decrypted with key as both key and IV, and decoded as UTF-8.
        /// </summary>
        public static string Decrypt(string cyphertext)
        {
            if (cyphertext is null || string.IsNullOrEmpty(cyphertext))
                return string.Empty;

            //先判断传入的是否是未加密的XML,如果是直接返回
            if (cyphertext.StartsWith("<WebServiceOut>"))
                return cyphertext;

            // The provider keeps its default CBC mode and PKCS7 padding, so the data must have
            // been encrypted with the same settings.
            var des = new DESCryptoServiceProvider();
            // Input that is not valid Base64 throws a FormatException here.
            byte[] bytes = Convert.FromBase64String(cyphertext);
            des.Key = key;
            des.IV = key;
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(bytes, 0, bytes.Length);
            // FlushFinalBlock decrypts the last block and strips the padding. Without it the last
            // block would be missing from ms.
            cs.FlushFinalBlock();
            return Encoding.GetEncoding("UTF-8").GetString(ms.ToArray());
        }
    }
}
