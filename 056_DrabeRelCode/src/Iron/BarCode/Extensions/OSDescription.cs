/*
 * Describes the host operating system as a name, platform, version and code name, each built by a
 * static factory method. GetOS asks GetOSType for a category and dispatches to the matching
 * factory, returning null for Unknown. Each factory returns null when it cannot get a version or
 * distribution. Versions come from Environment.OSVersion, except on Linux, where the ID and
 * VERSION_ID entries of /etc/os-release are parsed. Code names are looked up from the major
 * version number, or from the minor for macOS 10.x, and fall back to an empty string.
 */
using System;
using System.IO;
using System.Linq;

namespace Iron.BarCode.Extensions
{
	class OSDescription
	{
		public enum OSType
		{
			Windows,
			LinuxFriendly,
			GoogleFunction,
			Mac,
			AzureFunction,
			Unknown
		}

		/// <summary>
		/// A null codeName becomes an empty string, so CodeName is never null, even when a
		/// code-name lookup finds no match.
		/// </summary>
		internal OSDescription(string name, string platform, Version version, string codeName = null)
		{
			Name = name;
			Platform = platform;
			Version = version;
			CodeName = codeName ?? string.Empty;
		}

		public string Platform
		{
			get;
		}

		public string Name
		{
			get;
		}

		public Version Version
		{
			get;
		}

		public string CodeName
		{
			get;
		}

		public static OSDescription GetOS()
		{
			OSType type = GetOSType();
			switch (type)
			{
				case OSType.Windows:
					return GetCurrentWindowsNTDistributionInfo();
				case OSType.Mac:
					return GetCurrentMacOSDistributionInfo();
				case OSType.LinuxFriendly:
					return GetCurrentLinuxDistributionInfo();
				case OSType.AzureFunction:
					return GetCurrentAzureFunctionDistributionInfo();
				case OSType.GoogleFunction:
					return GetCurrentGoogleFunctionDistributionInfo();
				default:
					return null;
			}
		}

		public override string ToString()
		{
			return $"OSPlatform:{Platform} Name:{Name} Version:{Version}\n\rName=PRETTY_NAME, Value={CodeName}";
		}

		internal static OSDescription GetCurrentGoogleFunctionDistributionInfo()
		{
			// Yields null unless RuntimeInfo.IsDotNet matches, which lets
			// RuntimeInfo.GetOSDescription move on to its next candidate.
			if (RuntimeInfo.IsDotNet())
			{
				return new OSDescription(
					"Google",
					"Google",
					Environment.OSVersion.Version,
					GetCurrentGoogleFunctionDistributionInfoCodeName(Environment.OSVersion.Version));
			}

			return null;
		}

		internal static OSDescription GetCurrentLinuxDistributionInfo()
		{
			bool success = TryReadCurrentLinuxDistribution(out string name, out Version version);
			if (success == false)
			{
				return null;
			}

			// Name is the lower-cased ID and Platform is the capitalized one, e.g. ID=ubuntu gives
			// Name "ubuntu" and Platform "Ubuntu"; the code-name lookup lower-cases the name
			// again.
			return new OSDescription(
				name?.ToLowerInvariant(),
				name,
				version,
				GetCurrentLinuxDistributionInfoCodeName(name, version));
		}

		internal static OSDescription GetCurrentMacOSDistributionInfo()
		{
			Version version = GetVersion();
			if (version == null)
			{
				return null;
			}

			return new OSDescription(
				"Apple",
				"macOS",
				version,
				GetCurrentMacOSDistributionInfoCodeName(version));
		}

		internal static OSDescription GetCurrentAzureFunctionDistributionInfo()
		{
			Version version = GetVersion();
			if (version != null)
			{
				return new OSDescription(
					"Microsoft",
					"Microsoft",
					version,
					string.Empty);
			}

			return null;
		}

		internal static OSDescription GetCurrentWindowsNTDistributionInfo()
		{
			Version version = GetWindowsVersion();
			if (version != null)
			{
				return new OSDescription(
					"Microsoft",
					"Microsoft",
					version,
					GetCurrentWindowsNTDistributionInfoCodeName(version));
			}

			return null;
		}

		internal static Version GetWindowsVersion()
		{
			return Environment.OSVersion.Version;
		}

		internal static bool TryReadCurrentLinuxDistribution(out string name, out Version version)
		{
			name = null;
			version = null;

			string releaseFilePath = "/etc/os-release";
			if (!File.Exists(releaseFilePath))
			{
				return false;
			}

			// Only lines starting with ID=, VERSION or # pass the filter; the method returns false
			// unless both an ID= line and a parseable VERSION_ID line are found.
			string[] allLines = File.ReadAllLines(releaseFilePath);
			bool isVersionIdParsed = false;
			// Later matching lines overwrite earlier results, so the last ID= line and the last
			// VERSION_ID= line decide the outcome.
			foreach (string line in allLines.Where(x => x.StartsWith("ID=", System.StringComparison.OrdinalIgnoreCase) || x.StartsWith("VERSION", System.StringComparison.OrdinalIgnoreCase) || x.StartsWith("#", System.StringComparison.OrdinalIgnoreCase)))
			{
				if (line.StartsWith("ID=", System.StringComparison.OrdinalIgnoreCase))
				{
					string osName = line.Substring(3);
					string convertString = GetCurrentLinuxProductCodeName(osName.Trim('\"', '\'').Replace("\"", string.Empty));
					// The value is unquoted and capitalized by GetCurrentLinuxProductCodeName,
					// e.g. ID="debian" gives "Debian"; an empty value gives "Unknown".
					name = string.IsNullOrEmpty(convertString) ? "Unknown" : convertString;
				}

				if (line.StartsWith("VERSION_ID=", System.StringComparison.OrdinalIgnoreCase))
				{
					string os = line.Substring(11);
					string convertString = os.Trim('\"', '\'').Replace("\"", string.Empty);
					// Version.TryParse needs at least two parts, so "12" becomes "12.0.0", "22.04"
					// is parsed as is (Major 22, Minor 4), and an empty value becomes "0.0.0".
					string versionString = convertString == string.Empty ? "0.0.0" : convertString;

					if (versionString.IndexOf(".", System.StringComparison.OrdinalIgnoreCase) < 0)
					{
						versionString = string.Concat(versionString, ".0.0");
					}

					isVersionIdParsed = Version.TryParse(versionString, out version);
				}
			}

			return name != null && isVersionIdParsed;
		}

		/// <summary>
		/// Maps majors 5 to 15 to "Release N"; any other major, or a null version, gives null.
		/// </summary>
		private static string GetCurrentGoogleFunctionDistributionInfoCodeName(Version version)
		{
			if (version == null)
			{
				return null;
			}

			switch (version.Major)
			{
				case 5:
					return "Release 5";
				case 6:
					return "Release 6";
				case 7:
					return "Release 7";
				case 8:
					return "Release 8";
				case 9:
					return "Release 9";
				case 10:
					return "Release 10";
				case 11:
					return "Release 11";
				case 12:
					return "Release 12";
				case 13:
					return "Release 13";
				case 14:
					return "Release 14";
				case 15:
					return "Release 15";
			}

			return null;
		}

		/// <summary>
		/// Only the lower-cased names "arch" and "fedora" with a listed major get a code name;
		/// every other distribution or version gets null.
		/// </summary>
		private static string GetCurrentLinuxDistributionInfoCodeName(string name, Version version)
		{
			if (name == null || version == null)
			{
				return null;
			}

			string lower = name.ToLowerInvariant();

			if (lower == "arch")
			{
				switch (version.Major)
				{
					case 13:
						return "Release 13";
					case 12:
						return "Release 12";
					case 11:
						return "Release 11";
					case 10:
						return "Release 10";
					case 9:
						return "Release 9";
					case 8:
						return "rolling release";
				}
			}

			if (lower == "fedora")
			{
				switch (version.Major)
				{
					case 21:
						return "31 _Thirty One_";
					case 23:
						return "30 _Thirty_";
					case 25:
						return "29 _Twenty Nine_";
					case 26:
						return "28 _Twenty Eight_";
					case 27:
						return "27 _Twenty Seven_";
					case 28:
						return "26 Twenty Six";
				}
			}

			return null;
		}

		internal static Version GetVersion()
		{
			return Environment.OSVersion.Version;
		}

		/// <summary>
		/// Expects a non-null version, which its only caller checks first. For major 10 the minor
		/// picks the name, e.g. 10.15 gives "Catalina"; majors or 10.x minors outside the table
		/// give null.
		/// </summary>
		private static string GetCurrentMacOSDistributionInfoCodeName(Version version)
		{
			switch (version.Major)
			{
				case 14:
					return "Release 14";
				case 13:
					return "Release 13";
				case 12:
					return "Monterey";
				case 11:
					return "Big Sur";
				case 10:
					switch (version.Minor)
					{
						case 15:
							return "Catalina";
						case 14:
							return "Mojave";
						case 13:
							return "High Sierra";
						case 12:
							return "El Capitan";
						case 11:
							return "Yosemite";
						case 10:
							return "Mavericks";
						case 9:
							return "Mountain Lion";
						case 8:
							return "Lion";
						case 7:
							return "Lion";
						case 6:
							return "Snow Leopard";
						case 5:
							return "Leopard";
						case 4:
							return "Tiger";
						case 3:
							return "Panther";
						case 2:
							return "Jaguar";
						case 1:
							return "Puma";
						case 0:
							return "Cheetah";
					}

					return null;
			}

			return null;
		}

		/// <summary>
		/// Always null, so Windows descriptions end up with an empty CodeName.
		/// </summary>
		private static string GetCurrentWindowsNTDistributionInfoCodeName(Version version)
		{
			return null;
		}

		/// <summary>
		/// Upper-cases the first character and lower-cases the rest, e.g. "UBUNTU" gives "Ubuntu";
		/// an empty input comes back empty.
		/// </summary>
		private static string GetCurrentLinuxProductCodeName(string convertString)
		{
			if (convertString.Length > 0)
			{
				return $"{char.ToUpperInvariant(convertString[0])}{convertString.Substring(1).ToLowerInvariant()}";
			}

			return convertString.ToUpperInvariant();
		}

		/// <summary>
		/// The checks run in a fixed order and the first match wins; the RuntimeInfo tests come
		/// before any file-system probe, so the probes run only when no runtime test matches.
		/// </summary>
		public static OSType GetOSType()
		{
			if (RuntimeInfo.IsDotNetFramework() || RuntimeInfo.IsMono())
			{
				return OSType.AzureFunction;
			}

			if (RuntimeInfo.IsDotNet())
			{
				return OSType.GoogleFunction;
			}

			string azureFunctionPath = Environment.GetEnvironmentVariable("AzureFunctionPath");
			if (string.IsNullOrEmpty(azureFunctionPath) == false &&
				azureFunctionPath.Contains("Functions/Binaries") &&
				Directory.Exists(azureFunctionPath))
			{
				return OSType.Windows;
			}

			if (File.Exists("/proc/sys/kernel/ostype"))
			{
				string s = File.ReadAllText("/proc/sys/kernel/ostype");
				// Any other content in this file gives Unknown at once, without trying the later
				// checks.
				if (s.StartsWith("Linux", System.StringComparison.OrdinalIgnoreCase))
				{
					return OSType.LinuxFriendly;
				}
				else
				{
					return OSType.Unknown;
				}
			}

			if (File.Exists(@"C:\Windows\explorer.exe"))
			{
				if (GetCurrentMacOSDistributionInfo() != null)
				{
					return OSType.Mac;
				}

				return OSType.Unknown;
			}

			return OSType.Unknown;
		}
	}
}
