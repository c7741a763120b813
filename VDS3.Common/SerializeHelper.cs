using Newtonsoft.Json;

namespace VDS3.Common
{
    /// <summary>
    /// JSON text to object.
    /// </summary>
    public class SerializeHelper
    {
        public T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
