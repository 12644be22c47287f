// Stand-in for NY.Common.Utils.JsonUtils (in-house framework): written from its callers.
using Newtonsoft.Json;

namespace NY.Common.Utils
{
    public static class JsonUtils
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
