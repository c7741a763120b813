using System;
using System.Net;
using System.Text;
using BaseConfig;
using NewWebLog;
using Newtonsoft.Json.Linq;
using VDS3.Common;

namespace SYRINEX.DataAccessOnline
{
    /// <summary>
    /// Calls the login actions of the VDS web service: GET DefaultServerURL + action + "/" +
    /// Base64(parameter), a zipped {retCode, retObj} reply. Gives retObj for retCode 200, else the
    /// retCode itself, which the callers read as the login failure code.
    /// </summary>
    public static class LoginWebConnection
    {
        public static string GetResponse4(string action, string parameter, int count)
        {
            string url = ApplicationConfig.DefaultServerURL + action + "/" + Convert.ToBase64String(Encoding.UTF8.GetBytes(parameter));
            string response;
            try
            {
                response = LogZipHelper.DeCompress(HttpHelper.HttpGet(url));
            }
            catch (WebException)
            {
                // A network failure is tried again, up to 3 calls in all.
                if (count < 2)
                {
                    return GetResponse4(action, parameter, count + 1);
                }
                throw;
            }
            JObject res = JObject.Parse(response);
            return (string)res["retCode"] == "200" ? Convert.ToString(res["retObj"]) : (string)res["retCode"];
        }
    }
}
