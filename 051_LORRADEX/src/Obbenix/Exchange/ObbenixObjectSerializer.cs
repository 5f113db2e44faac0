using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Obbenix.Exchange
{
	/// <summary>
	/// JSON of what crosses the exchange: data-contract members only, in camel case, through the
	/// non-public constructors that AlibabaObject keeps for deserialization.
	/// </summary>
	public class ObbenixObjectSerializer
	{
		public static ObbenixObjectSerializer Instance { get; } = new ObbenixObjectSerializer();

		private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
		{
			NullValueHandling = NullValueHandling.Ignore,
			ContractResolver = new CamelCasePropertyNamesContractResolver(),
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
		};

		public string Serialize(object value) => JsonConvert.SerializeObject(value, _settings);

		public T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, _settings);

		public object Deserialize(string json, Type type) => JsonConvert.DeserializeObject(json, type, _settings);
	}
}
