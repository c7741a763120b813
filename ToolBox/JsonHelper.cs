using Newtonsoft.Json;

namespace ToolBox.DataStruct.Json
{
    public class JsonHelper
    {
        /// <summary>Object of type T from its JSON text.</summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
