/*
 * Converts objects to and from JSON with Newtonsoft.Json, and the typed calls share one settings
 * instance. That instance uses camelCase property names, omits null members, and writes type names
 * only where the runtime type differs from the declared one.
 */
namespace IxtaVik
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class ObbenixObjectSerializer
    {
        public static readonly ObbenixObjectSerializer Instance = new ObbenixObjectSerializer();
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
        };

        public object Deserialize(string input, Type type)
        {
            return JsonConvert.DeserializeObject(input, type, _settings);
        }

        /// <summary>
        /// Ignores the shared settings, so objects come back as Json.NET tokens such as JObject
        /// rather than typed instances.
        /// </summary>
        public object DeserializeObject(string input)
        {
            return JsonConvert.DeserializeObject(input);
        }

        public T Deserialize<T>(string input)
        {
            return (T)JsonConvert.DeserializeObject(input, typeof(T), _settings);
        }

        public string Serialize(object @object)
        {
            return JsonConvert.SerializeObject(@object, Formatting.Indented, _settings);
        }
    }
}
