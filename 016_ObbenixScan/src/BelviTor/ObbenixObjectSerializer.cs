using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BelviTor
{

	/// <summary>
	/// Shared JSON settings. TypeNameHandling.Auto writes a type name only where the runtime type
	/// differs from the declared one, so reading back must use these same settings to restore
	/// derived types.
	/// </summary>
	public class ObbenixObjectSerializer
	{
		private static readonly JsonSerializerSettings _settings;

		static ObbenixObjectSerializer()
		{
			_settings = new();
			_settings.TypeNameHandling = TypeNameHandling.Auto;
			// Null members are left out of the output, and property names are camelCase both ways.
			_settings.NullValueHandling = NullValueHandling.Ignore;
			_settings.ContractResolver = new CamelCasePropertyNamesContractResolver();
		}

		public static object Deserialize(string input, Type type) =>
			JsonConvert.DeserializeObject(input, type, _settings)!;

		public static T Deserialize<T>(string input) =>
			(T)JsonConvert.DeserializeObject(input, typeof(T), _settings)!;

		public static string Serialize(object @object) =>
			JsonConvert.SerializeObject(@object, Formatting.Indented, settings: _settings);
	}

	public class ObbenixObjectCustomSerializer
	{
		private static readonly JsonSerializerSettings _settings;

		static ObbenixObjectCustomSerializer()
		{
			_settings = new();
			_settings.TypeNameHandling = TypeNameHandling.Auto;
			_settings.NullValueHandling = NullValueHandling.Ignore;
			_settings.ContractResolver = new CamelCasePropertyNamesContractResolver();
		}

		public static object Deserialize(string input, Type type) =>
			JsonConvert.DeserializeObject(input, type, _settings)!;

		public static string Serialize(object @object) =>
			JsonConvert.SerializeObject(@object, Formatting.Indented, settings: _settings);
	}
}
