namespace PrisaTia.Common
{
    /// <summary>
    /// Turns a document address stored by the service into a link to it on the document server
    /// (GardetraFileUrl in PrisaTia.config), with the view type as its first query parameter.
    /// </summary>
    public class GardetraOssDownload
    {
        public string GetReallURL(string url, string type)
        {
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                url = AppConfig.getConfig("GardetraFileUrl").TrimEnd('/') + "/" + url.TrimStart('/');
            }
            return url + (url.Contains("?") ? "&" : "?") + "viewType=" + type;
        }
    }
}
