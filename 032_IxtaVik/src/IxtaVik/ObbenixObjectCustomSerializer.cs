namespace IxtaVik
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class ObbenixObjectCustomSerializer
    {
        /// <summary>
        /// A public field, so callers may replace or change it per instance. Defaults match
        /// ObbenixObjectSerializer, so each reads the other's output.
        /// </summary>
        public JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
        };

        public object Deserialize(string input, Type type)
        {
            return JsonConvert.DeserializeObject(input, type, Settings);
        }

        public string Serialize(object @object)
        {
            return JsonConvert.SerializeObject(@object, Formatting.Indented, Settings);
        }
    }
}
