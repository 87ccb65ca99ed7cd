/*
 * Converts JSON text to and from objects with Newtonsoft.Json for RestSharp, advertising the JSON
 * content type from the ContentType enum's descriptive entries and swallowing every conversion
 * error.
 */
using static NORDABEX.UMS.FCL.Utils.Enumerations;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace NORDABEX.UMS.SDK.Common.Utils.RestSharp
{
    public class RestSharpJsonHandler : ISerializer, IDeserializer
    {
        public string RootElement { get; set; }
        public string Namespace { get; set; }
        public string DateFormat { get; set; }

        public string ContentType { get; set; } = DescriptiveEnum<global::NORDABEX.UMS.FCL.Utils.Enumerations.ContentType>.Entries[global::NORDABEX.UMS.FCL.Utils.Enumerations.ContentType.ApplicationJson];

        public T Deserialize<T>(IRestResponse response)
        {
            // Null content or any parse failure yields default(T), so callers cannot tell a failed
            // parse from a genuine null result.
            try { return JsonConvert.DeserializeObject<T>(response?.Content); }
            catch { return default(T); }
        }

        public string Serialize(object obj)
        {
            // Any serialization failure returns null instead of throwing.
            try { return JsonConvert.SerializeObject(obj); }
            catch { return null; }
        }
    }
}
