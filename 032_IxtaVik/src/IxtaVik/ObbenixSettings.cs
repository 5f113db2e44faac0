/*
 * Stores instance, path and setup values as indented JSON, by default at
 * TzTypesSettings.ObbenixSettingsFilePath. Setup fields take their defaults from TzTypesSettings
 * when the object is created. Save and Load share one JsonSerializerSettings, whose resolver
 * leaves IsDebugMode, IsTraceEnabled and WithGAC out of the written file. On Load, Json.NET builds
 * the object with the default constructor and then fills fields present in the file, so missing or
 * null entries keep their initial values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Reflection;

namespace IxtaVik
{
	public class ObbenixSettings
	{
		public string Instance;
		public string AppDataPath;
		public string CommonPath;
		public bool IsDebugMode;
		public bool WithGAC;
		public bool IsTraceEnabled;

		// setup
		public string SetupKind = "Network";
		public string AppPath = TzTypesSettings.AppPath;
		public string ProductCode = TzTypesSettings.ProductCode;
		public string ProductVersion = TzTypesSettings.ProductVersion;
		public int ProductLanguage = TzTypesSettings.ProductLanguage;
		public ushort ServerPort = TzTypesSettings.ServerPort;
		public ushort RestApiPort = TzTypesSettings.RestApiPort;

		public void Save(string path = null)
		{
			if (path == null) path = TzTypesSettings.ObbenixSettingsFilePath;
			var json = JsonConvert.SerializeObject(this, Formatting.Indented, ObbenixSettingsContractResolver.Settings);
			File.WriteAllText(path, json);
		}

		public static ObbenixSettings Load(string path = null)
		{
			if (path == null) path = TzTypesSettings.ObbenixSettingsFilePath;
			// A missing file yields null rather than a default object, so callers must check for
			// null.
			if (!File.Exists(path)) return null;
			var json = File.ReadAllText(path);
			return JsonConvert.DeserializeObject(json, typeof(ObbenixSettings), ObbenixSettingsContractResolver.Settings) as ObbenixSettings;
		}
	}

	public class ObbenixSettingsContractResolver : DefaultContractResolver
	{

		private static readonly System.Collections.Generic.HashSet<string> noSerializeSet =
			new System.Collections.Generic.HashSet<string>(new string[] { nameof(ObbenixSettings.IsDebugMode), nameof(ObbenixSettings.IsTraceEnabled), nameof(ObbenixSettings.WithGAC) });

		/// <summary>
		/// TypeNameHandling.Auto adds type names only where a runtime type differs from the
		/// declared type. NullValueHandling.Ignore drops null fields when writing and skips null
		/// values when reading.
		/// </summary>
		public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Auto,
			NullValueHandling = NullValueHandling.Ignore,
			ContractResolver = new ObbenixSettingsContractResolver()
		};

		public static readonly ObbenixSettingsContractResolver Instance = new ObbenixSettingsContractResolver();

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			var prop = base.CreateProperty(member, memberSerialization);
			// Only the listed flags are suppressed, and only when ObbenixSettings declares them,
			// so same-named members on other types still serialize.
			if (prop.DeclaringType == typeof(ObbenixSettings) && noSerializeSet.Contains(prop.PropertyName))
			{
				// ShouldSerialize affects writing only, so a hand-edited file that contains these
				// flags still sets them on Load.
				prop.ShouldSerialize = instance => false;
			}

			return prop;
		}
	}
}
