using System;
using System.IO;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
	internal class RuntimeConfiguration
	{
        /// <summary>
        /// Throws when the file is missing. Otherwise the file contents go to Json.NET unchanged.
        /// </summary>
        public static RuntimeConfiguration Load(string path)
        {
            if (!File.Exists(path))
            {
                throw new Exception("We couldn't locate runtime.json in the " + path + " folder.");
            }
            var json = File.ReadAllText(path);
            return JsonConvert.DeserializeObject<RuntimeConfiguration>(json);
        }

        [JsonProperty("configurations")]
		public RuntimeConfigurationEntry[] Configurations
        {
            get
            {
                return configurations;
            }
            set
            {
                configurations = value;
            }
        }

        /// <summary>
        /// Starts empty, so Configurations is not null when the JSON has no "configurations" key.
        /// </summary>
        private RuntimeConfigurationEntry[] configurations = new RuntimeConfigurationEntry[0];
	}

	internal class RuntimeConfigurationEntry
	{
		/// <summary>
		/// Gets or sets the OS.
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

        /// <summary>
        /// Get or sets Version for that specific OS 
        /// </summary>
		[JsonProperty("version")]
		public string Version { get; set; }

        /// <summary>
        /// Get or sets the install commands
        /// </summary>
		[JsonProperty("install")]
		public string[] Install { get; set; } = new string[0];
        
        /// <summary>
        /// An entry counts as supported unless the JSON says otherwise.
        /// </summary>
        [JsonProperty("supported")]
        public bool Supported { get; set; } = true;

		/// <summary>
		/// Runtime and Verify default to empty arrays, so entries that omit them need no null
		/// checks.
		/// </summary>
		[JsonProperty("runtime")]
		public string[] Runtime { get; set; } = new string[0];

		[JsonProperty("verify")]
		public string[] Verify { get; set; } = new string[0];
	}
}
