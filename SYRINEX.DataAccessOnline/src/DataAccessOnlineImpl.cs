/*
 * Calls remote SOAP services and login endpoints for the caller, turning failures into integer
 * codes and XML strings. The constructor takes the service address from app settings when one is
 * set. GetBinding builds a WCF binding that suits the address's scheme. ExecWebservice loads a
 * client type by name, builds it with that binding, and dispatches to one of three known client
 * types. The login methods pick an endpoint name from the configured brand and pass the input
 * through LoginWebConnection. The static callback flag is shared across all instances, so the
 * certificate callback is registered at most once per process.
 */
namespace SYRINEX.DataAccessOnline
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Configuration;
    using System.IO.Compression;
    using System.Net;
    using System.Net.Security;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;

    public class DataAccessOnlineImpl
    {
        /// <summary>
        /// Process-wide guard on registering ValidateServerCertificate; without it, every https
        /// binding would add the same callback to ServicePointManager again.
        /// </summary>
        private static bool haveServerCertificateValidationCallback;
        public string exception;
        /// <summary>
        /// Default endpoint base, replaced by the WebServiceAddress app setting whenever that
        /// setting is non-empty.
        /// </summary>
        public string _WebServiceAddress = "http://10.91.230.51:9081/NdmsInterface/services/";
        /// <summary>
        /// GetBinding uses this as minutes, but ExecWebservice uses it as seconds for
        /// OperationTimeout, so 5 means five minutes and five seconds respectively.
        /// </summary>
        public int _WebServiceOpenTimeout = 5;

        public DataAccessOnlineImpl()
        {
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["WebServiceAddress"]))
            {
                _WebServiceAddress = ConfigurationManager.AppSettings["WebServiceAddress"];
            }
        }

        public BasicHttpBinding GetBinding()
        {
            BasicHttpBinding binding = null;
            // An https address needs Transport security; any other address gets a plain binding.
            if (_WebServiceAddress.StartsWith("https:"))
            {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                //通过代码第一次判断服务器证书验证成功，导致HTTPS请求失效，这里使用静态变量来初始化一次
                if (!haveServerCertificateValidationCallback)
                {
                    // The callback is registered only for the two gateway host prefixes. Other
                    // https addresses keep default validation and leave the flag false, so a later
                    // gateway address can still register it.
                    if (_WebServiceAddress.StartsWith("https://svc-gateway-t.example") || _WebServiceAddress.StartsWith("https://svc-gateway.example"))
                    {
                        haveServerCertificateValidationCallback = true;
                        ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
                    }
                }
            }
            else
            {
                binding = new BasicHttpBinding();
            }

            binding.OpenTimeout = new TimeSpan(0, _WebServiceOpenTimeout, 0);
            binding.SendTimeout = new TimeSpan(0, _WebServiceOpenTimeout, 0);
            binding.ReceiveTimeout = new TimeSpan(0, _WebServiceOpenTimeout, 0);
            // Both limits are raised to the maximum so that large XML replies are not rejected by
            // the default size quotas.
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.UseDefaultWebProxy = false; //解决无网络时代理设置故障
            return binding;
        }

        /// <summary>
        /// Accepts any certificate with no policy errors. It also accepts a name mismatch, when
        /// that is the only error, if the sender is an HttpWebRequest whose Host starts with one of
        /// the two gateway prefixes. Combined flags, such as a mismatch plus chain errors, fall
        /// through to false.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            if (sender is HttpWebRequest && sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                HttpWebRequest request = sender as HttpWebRequest;

                // 忽略服务器SSL域名验证不一致导致的无法连接问题
                if (request.Host.StartsWith("svc-gateway-t.example") || request.Host.StartsWith("svc-gateway.example"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// typeName must name a type in the loaded assembly whose constructor takes a binding and
        /// an EndpointAddress. Returns 0 on success, including when the type is none of the three
        /// handled clients. Any exception returns 100 and stores its message in the exception
        /// field.
        /// </summary>
        public int ExecWebservice(string uriAddress, String typeName, String AssemblyFullName, string xmlStringIn, ref string xmlOut)
        {
            try
            {
                Assembly assem = Assembly.Load(AssemblyFullName);
                Type t = assem.GetType(typeName);  // Namespace+类名
                EndpointAddress remoteAddress = new EndpointAddress(uriAddress);
                // Cleared once the assembly, type and address resolve, so an unmatched client type
                // yields an empty result.
                xmlOut = "";

                object dpClient = Activator.CreateInstance(t, GetBinding(), remoteAddress);
                if (dpClient is WS01.AD01TypeClient)
                {
                    WS01.AD01TypeClient webService = dpClient as WS01.AD01TypeClient;
                    webService.InnerChannel.OperationTimeout = new TimeSpan(0, 0, _WebServiceOpenTimeout);

                    WS01.AD01Request request = new WS01.AD01Request();
                    request.@in = xmlStringIn;
                    WS01.AD01Response response = webService.AD01(request);
                    xmlOut = response.@out;
                }
                else if (dpClient is WS11.AD11TypeClient)
                {
                    WS11.AD11TypeClient webService = dpClient as WS11.AD11TypeClient;
                    webService.InnerChannel.OperationTimeout = new TimeSpan(0, 0, _WebServiceOpenTimeout);

                    WS11.AD11Request request = new WS11.AD11Request();
                    request.@in = xmlStringIn;
                    WS11.AD11Response response = webService.AD11(request);
                    xmlOut = response.@out;
                }
                else if (dpClient is WS02.AD02TypeClient)
                {
                    WS02.AD02TypeClient webService = dpClient as WS02.AD02TypeClient;
                    webService.InnerChannel.OperationTimeout = new TimeSpan(0, 0, _WebServiceOpenTimeout);

                    WS02.AD02Request request = new WS02.AD02Request();
                    request.@in = xmlStringIn;
                    WS02.AD02Response response = webService.AD02(request);
                    xmlOut = response.@out;

                }

                return 0;
            }
            catch (Exception ex)
            {
                exception = ex.Message;
                return 0 + 100;
            }
        }

        /// <summary>
        /// On success, parses the reply as JSON and outputs its session value. On any failure,
        /// outputs a WebServiceOut XML: a bare integer reply such as "12" becomes ResponseCode 12,
        /// and a call that threw keeps the initial "50". Always returns 0, so callers must inspect
        /// the output.
        /// </summary>
        public int Login(string xmlStringIn, ref string xmlStringOut)
        {
            string msg = "50";
            try
            {
                // The two brand values route to the endpoint variant with the matching suffix;
                // Loginout and LoginSNW follow the same pattern.
                if (BaseConfig.ApplicationConfig.VdsBrand == "CDC" || BaseConfig.ApplicationConfig.VdsBrand == "CDCENCRYPT")
                {
                    msg = LoginWebConnection.GetResponse4("GetLoginCDC", xmlStringIn, 0);
                }
                else
                {
                    msg = LoginWebConnection.GetResponse4("GetLogin", xmlStringIn, 0);
                }
                JObject json = JObject.Parse(msg);
                xmlStringOut = (json["session"]).ToString();
                return 0;
            }
            catch
            {
                //没有连接到系统,登陆失败！
                int code;
                xmlStringOut = "<WebServiceOut><ResponseCode>" + (int.TryParse(msg, out code) ? code : 50).ToString() + "</ResponseCode>" +
                                "<Session></Session></WebServiceOut>";
                return 0;
            }
        }

        /// <summary>
        /// Passes the reply through unparsed. An exception is swallowed, leaving xmlStringOut as
        /// the caller passed it, and 0 is still returned.
        /// </summary>
        public int Loginout(string xmlStringIn, ref string xmlStringOut)
        {
            try
            {
                if (BaseConfig.ApplicationConfig.VdsBrand == "CDC" || BaseConfig.ApplicationConfig.VdsBrand == "CDCENCRYPT")
                {
                    xmlStringOut = LoginWebConnection.GetResponse4("getLogOutCDC", xmlStringIn, 0);
                }
                else
                {
                    xmlStringOut = LoginWebConnection.GetResponse4("getLogOut", xmlStringIn, 0);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same contract as Loginout, using the exhale endpoints.
        /// </summary>
        public int LoginSNW(string xmlStringIn, ref string xmlStringOut)
        {
            try
            {
                if (BaseConfig.ApplicationConfig.VdsBrand == "CDC" || BaseConfig.ApplicationConfig.VdsBrand == "CDCENCRYPT")
                {
                    xmlStringOut = LoginWebConnection.GetResponse4("getExhaleCDC", xmlStringIn, 0);
                }
                else
                {
                    xmlStringOut = LoginWebConnection.GetResponse4("getExhale", xmlStringIn, 0);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }
    }
}
