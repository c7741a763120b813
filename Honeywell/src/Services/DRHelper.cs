using System;
using System.Net;
using Honeywell.Common;

namespace Honeywell.Services
{
    /// <summary>
    /// Builds the requests to the diagnostic reasoning service, whose address is the DRServiceUrl
    /// of the vehicle type's group in Honeywell.config.
    /// </summary>
    public class DRHelper
    {
        private readonly ContextManager _contextManager;

        public DRHelper(ContextManager contextManager)
        {
            _contextManager = contextManager;
        }

        public static string ServiceUrl
        {
            get
            {
                string url = HoneywellConfig.getConfig("DRServiceUrl");
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        public HttpWebRequest CreateRequest(string path, string method, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(ServiceUrl), path));
            request.Method = method;
            request.ContentType = contentType;
            request.Accept = contentType;
            return request;
        }
    }
}
