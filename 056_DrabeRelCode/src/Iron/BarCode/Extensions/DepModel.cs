/*
 * Models a deployment JSON file. RuntimeJson.FromFile reads it with Json.NET into an array of
 * RuntimeConfiguration entries. Each entry carries a name, version, supported flag, and install,
 * runtime and verify string lists. A missing file raises a plain Exception rather than a
 * file-specific one.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace Iron.BarCode.Extensions
{
    internal class RuntimeJson
    {
        public static RuntimeJson FromFile(string jsonPath)
        {
            if (!File.Exists(jsonPath))
                throw new Exception(StringTable.Get(38925) + jsonPath + StringTable.Get(38987));
            string json = File.ReadAllText(jsonPath);
            return JsonConvert.DeserializeObject<RuntimeJson>(json);
        }

        [JsonProperty("configurations")]
        public RuntimeConfiguration[] Configurations
        {
            get => _configurations;
            set => _configurations = value;
        }

        /// <summary>
        /// Starts as an empty array, so Configurations is non-null when the JSON has no
        /// "configurations" key.
        /// </summary>
        private RuntimeConfiguration[] _configurations = new RuntimeConfiguration[0];
    }

    internal class RuntimeConfiguration
    {
        [JsonProperty("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [JsonProperty("version")]
        public string Version
        {
            get => _version;
            set => _version = value;
        }

        [JsonProperty("install")] public string[] Install
        {
            get => _install;
            set => _install = value;
        }

        [JsonProperty("supported")] public bool Supported
        {
            get => _supported;
            set => _supported = value;
        }

        [JsonProperty("runtime")]
        public string[] Runtime
        {
            get => _runtime;
            set => _runtime = value;
        }

        [JsonProperty("verify")]
        public string[] Verify
        {
            get => _verify;
            set => _verify = value;
        }

        private string _name;
        private string _version;
        /// <summary>
        /// These defaults are one-element arrays holding null, not empty arrays, so an absent key
        /// still yields Length 1.
        /// </summary>
        private string[] _install = new string[1];
        private bool _supported = false;
        private string[] _runtime = new string[1];
        private string[] _verify = new string[1];
    }
}
