/*
 * Builds a description of the running operating system (id, display name, version and code name)
 * whose fields are set once in the constructor. FromLinux, FromMacOS and FromWindows each get a
 * version through their own probe and return null when none is found. Linux parses a text file at
 * a fixed path line by line. macOS runs one command and falls back to a second whose output is
 * parsed into a node tree. Windows reads Environment.OSVersion. Code names come from per-platform
 * lookups keyed on version numbers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal sealed class OperatingSystemInfo
	{
		private readonly string name;
		private readonly string id;
		private readonly Version version;
		private readonly string codeName;

		public OperatingSystemInfo(string id, string name, Version version, string codeName = null)
		{
			this.name = name;
			this.id = id;
			this.version = version;
			// A null code name becomes empty, so CodeName never returns null even when a lookup
			// finds no match.
			this.codeName = (codeName ?? string.Empty);
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}

		public Version OsVersion
		{
			get
			{
				return this.version;
			}
		}

		public string CodeName
		{
			get
			{
				return this.codeName;
			}
		}

		public override string ToString()
		{
			return string.Format(wbbqea.ivdtrb("", 59757), wbbqea.ivdtrb("", 61827), this.Name, wbbqea.ivdtrb("", 61466), this.Id, wbbqea.ivdtrb("", 63478), this.OsVersion, wbbqea.ivdtrb("", 63208), this.CodeName);
		}

		public static OperatingSystemInfo FromLinux()
		{
			string distribution;
			Version version;
			// A missing file or a version that never parses makes the whole result null.
			if (!OperatingSystemInfo.TryReadOsRelease(out distribution, out version))
			{
				return null;
			}
			// Id and Name come from the same parsed value, with the id lower-cased.
			return new OperatingSystemInfo(distribution.ToLowerInvariant(), distribution, version, OperatingSystemInfo.GetLinuxCodeName(distribution, version));
		}

		public static OperatingSystemInfo FromMacOS()
		{
			Version version = OperatingSystemInfo.GetMacVersion();
			if (version != null)
			{
				return new OperatingSystemInfo(wbbqea.ivdtrb("", 63490), wbbqea.ivdtrb("", 61526), version, OperatingSystemInfo.GetMacCodeName(version));
			}
			return null;
		}

		public static OperatingSystemInfo FromWindows()
		{
			Version version = OperatingSystemInfo.GetWindowsVersion();
			if (version != null)
			{
				return new OperatingSystemInfo(wbbqea.ivdtrb("", 59426), wbbqea.ivdtrb("", 57586), version, OperatingSystemInfo.GetWindowsCodeName(version));
			}
			return null;
		}

		private static Version GetWindowsVersion()
		{
			return Environment.OSVersion.Version;
		}

		/// <summary>
		/// Keeps only the first line matching each of two prefixes. Once both values are set, empty
		/// ones get defaults, a suffix may be appended to the version text, and true is returned if
		/// it parses as a Version. Otherwise scanning goes on, and the method ends with false when
		/// no pass parses.
		/// </summary>
		private static bool TryReadOsRelease(out string distribution, out Version version)
		{
			distribution = null;
			string path = wbbqea.ivdtrb("", 59321);
			version = null;
			if (!File.Exists(path))
			{
				return false;
			}
			string[] lines = File.ReadAllLines(path);
			string name = null;
			string versionText = null;
			foreach (string line in lines)
			{
				if (name == null && line.StartsWith(wbbqea.ivdtrb("", 63003), StringComparison.OrdinalIgnoreCase))
				{
					// Drops a 3-character prefix, trims two characters from both ends and removes
					// a substring before capitalizing the rest.
					name = line.Substring(3).Trim((char)wbbqdx.ivdtqr(127), (char)wbbqdx.ivdtqr(132)).Replace(wbbqea.ivdtrb("", 57568), string.Empty);
					name = OperatingSystemInfo.Capitalize(name);
				}
				if (versionText == null && line.StartsWith(wbbqea.ivdtrb("", 60103), StringComparison.OrdinalIgnoreCase))
				{
					versionText = line.Substring(wbbqdx.ivdtqr(60)).Trim((char)wbbqdx.ivdtqr(127), (char)wbbqdx.ivdtqr(132)).Replace(wbbqea.ivdtrb("", 57568), string.Empty);
				}
				if (name != null && versionText != null)
				{
					distribution = (string.IsNullOrEmpty(name) ? wbbqea.ivdtrb("", 59184) : name);
					versionText = (string.IsNullOrEmpty(versionText) ? wbbqea.ivdtrb("", 60321) : versionText);
					if (versionText.IndexOf(wbbqea.ivdtrb("", 59328), StringComparison.OrdinalIgnoreCase) < 0)
					{
						versionText += wbbqea.ivdtrb("", 62571);
					}
					if (Version.TryParse(versionText, out version))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Compares the lower-cased distribution with two names and maps its major version, less a
		/// fixed base, to a code name. For the first name, a major two above the base selects the
		/// first case. Other distributions or offsets give null.
		/// </summary>
		private static string GetLinuxCodeName(string distribution, Version version)
		{
			string name = distribution.ToLowerInvariant();
			if (name == wbbqea.ivdtrb("", 59743))
			{
				switch (version.Major - wbbqdx.ivdtqr(4))
				{
				case 2:
					return wbbqea.ivdtrb("", 59215);
				case 1:
					return wbbqea.ivdtrb("", 59026);
				case 0:
					return wbbqea.ivdtrb("", 58590);
				default:
					return null;
				}
			}
			if (name == wbbqea.ivdtrb("", 57411))
			{
				switch (version.Major - wbbqdx.ivdtqr(78))
				{
				case 0:
					return wbbqea.ivdtrb("", 61893);
				case 2:
					return wbbqea.ivdtrb("", 60923);
				case 4:
					return wbbqea.ivdtrb("", 61745);
				default:
					return null;
				}
			}
			return null;
		}

		private static Version GetMacVersion()
		{
			Version version;
			// The first command is tried before the second, and null results only when both fail.
			if (OperatingSystemInfo.TryGetMacVersionFromSwVers(out version))
			{
				return version;
			}
			if (OperatingSystemInfo.TryGetMacVersionFromProfiler(out version))
			{
				return version;
			}
			return null;
		}

		private static bool TryGetMacVersionFromProfiler(out Version version)
		{
			version = null;
			string text = OperatingSystemInfo.RunCommand(wbbqea.ivdtrb("", 61529), wbbqea.ivdtrb("", 62795));
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// Null-conditional access turns a null node, a missing first element or a missing
			// field into a null string, which leads to false.
			wbbpaw node = wbbpao.yhddtk(text)[wbbqea.ivdtrb("", 59945)];
			string text2 = node?.FirstOrDefault()?[wbbqea.ivdtrb("", 63196)]?.ToString();
			if (string.IsNullOrEmpty(text2))
			{
				return false;
			}
			// Splits on one separator with empty parts dropped and parses the second part. Fewer
			// than two parts makes ElementAtOrDefault return null, so the method returns false.
			string text3 = text2.Split(new char[1] { (char)wbbqdx.ivdtqr(79) }, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1);
			if (!string.IsNullOrEmpty(text3))
			{
				return Version.TryParse(text3, out version);
			}
			return false;
		}

		private static bool TryGetMacVersionFromSwVers(out Version version)
		{
			version = null;
			string text = OperatingSystemInfo.RunCommand(wbbqea.ivdtrb("", 59190), wbbqea.ivdtrb("", 59316));
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// The whole trimmed output must parse as a Version, and any extra text sends
			// GetMacVersion on to the second probe.
			return Version.TryParse(text, out version);
		}

		/// <summary>
		/// One major version maps each minor from 0 to 15 to its own name, and a second major maps
		/// to a single name whatever the minor. Anything else gives null.
		/// </summary>
		private static string GetMacCodeName(Version version)
		{
			if (version.Major == wbbqdx.ivdtqr(15))
			{
				switch (version.Minor)
				{
				case 0:
					return wbbqea.ivdtrb("", 58531);
				case 1:
					return wbbqea.ivdtrb("", 62273);
				case 2:
					return wbbqea.ivdtrb("", 57674);
				case 3:
					return wbbqea.ivdtrb("", 58132);
				case 4:
					return wbbqea.ivdtrb("", 61673);
				case 5:
					return wbbqea.ivdtrb("", 58342);
				case 6:
					return wbbqea.ivdtrb("", 62887);
				case 7:
					return wbbqea.ivdtrb("", 57879);
				case 8:
					return wbbqea.ivdtrb("", 60917);
				case 9:
					return wbbqea.ivdtrb("", 58222);
				case 10:
					return wbbqea.ivdtrb("", 60454);
				case 11:
					return wbbqea.ivdtrb("", 57637);
				case 12:
					return wbbqea.ivdtrb("", 61665);
				case 13:
					return wbbqea.ivdtrb("", 59068);
				case 14:
					return wbbqea.ivdtrb("", 60235);
				case 15:
					return wbbqea.ivdtrb("", 60021);
				default:
					return null;
				}
			}
			if (version.Major == wbbqdx.ivdtqr(60))
			{
				return wbbqea.ivdtrb("", 62494);
			}
			return null;
		}

		/// <summary>
		/// Returning null leaves every Windows entry with an empty CodeName through the
		/// constructor.
		/// </summary>
		private static string GetWindowsCodeName(Version version)
		{
			return null;
		}

		/// <summary>
		/// Upper-cases the first character and lower-cases the rest, so "aBC" becomes "Abc"; an
		/// empty string passes through ToUpperInvariant and stays empty.
		/// </summary>
		private static string Capitalize(string text)
		{
			int length = text.Length;
			if (length <= 0)
			{
				return text.ToUpperInvariant();
			}
			char first = char.ToUpperInvariant(text[0]);
			return first.ToString() + text.Substring(1).ToLowerInvariant();
		}

		/// <summary>
		/// Runs the program without a shell and reads all standard output before waiting for exit,
		/// so a full output pipe cannot block the child. The result is returned with trailing
		/// whitespace removed, or empty when Start reports false. If the executable is missing,
		/// Start throws and the exception reaches the caller.
		/// </summary>
		private static string RunCommand(string fileName, string arguments)
		{
			using (Process process = new Process
			{
				StartInfo = new ProcessStartInfo
				{
					FileName = fileName,
					Arguments = arguments,
					RedirectStandardOutput = true,
					UseShellExecute = false
				}
			})
			{
				if (process.Start())
				{
					string result = process.StandardOutput.ReadToEnd().TrimEnd();
					process.WaitForExit();
					return result;
				}
			}
			return string.Empty;
		}
	}
}
