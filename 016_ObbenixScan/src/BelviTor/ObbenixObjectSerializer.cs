/*
 * Two serializers share identical Newtonsoft.Json settings: camel-case property names, null
 * members left out, indented output, and $type names written where a runtime type differs from the
 * declared one. On reading, each $type name goes through OwnTypesBinder, which throws unless the
 * resolved type passes its allow-list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BelviTor
{

	public class ObbenixObjectSerializer
	{
		private static readonly JsonSerializerSettings _settings;

		static ObbenixObjectSerializer()
		{
			_settings = new();
			// Auto emits $type only where the runtime type differs from the declared type, so
			// interface or base-class members round-trip.
			_settings.TypeNameHandling = TypeNameHandling.Auto;
			_settings.NullValueHandling = NullValueHandling.Ignore;
			_settings.ContractResolver = new CamelCasePropertyNamesContractResolver();
			_settings.SerializationBinder = new OwnTypesBinder();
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
			_settings.SerializationBinder = new OwnTypesBinder();
		}

		public static object Deserialize(string input, Type type) =>
			JsonConvert.DeserializeObject(input, type, _settings)!;

		public static string Serialize(object @object) =>
			JsonConvert.SerializeObject(@object, Formatting.Indented, settings: _settings);
	}

	/// <summary>
	/// Lets a $type name pick only what the serializers write: types of this assembly and of the assemblies
	/// built on it, and the framework's collections and arrays of these, of objects, strings and System values.
	/// </summary>
	internal class OwnTypesBinder : DefaultSerializationBinder
	{
		public override Type BindToType(string? assemblyName, string typeName)
		{
			// The base binder first resolves the name to a Type, and the allow-list then checks
			// that resolved type.
			var type = base.BindToType(assemblyName, typeName);
			return IsAllowed(type) ? type : throw new JsonSerializationException($"Type '{typeName}, {assemblyName}' is not allowed.");
		}

		private static bool IsAllowed(Type type)
		{
			var own = typeof(OwnTypesBinder).Assembly;
			// Given List<Foo>[], the array rule recurses to List<Foo>, which passes by namespace,
			// and then Foo must come from this assembly or one referencing it by name.
			// Dictionary<string,int> passes because int is a System value type.
			return type.IsArray ? IsAllowed(type.GetElementType()!)
				: (type.Assembly == own || type.Assembly.GetReferencedAssemblies().Any(a => a.Name == own.GetName().Name)
					|| type == typeof(object) || type == typeof(string) || type.IsValueType && type.Namespace == "System"
					|| type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel")
				  && type.GetGenericArguments().All(IsAllowed);
		}
	}
}
