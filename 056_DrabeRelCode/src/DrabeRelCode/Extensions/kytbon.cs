/*
 * Builds descriptions of the running system, each with an id, a name, a version and a codename,
 * from three sources: a release file read line by line, the output of external commands, and
 * Environment.OSVersion. Each static factory gathers a version through its private helpers, looks
 * up a codename from the version numbers and passes both to the constructor, or returns null when
 * no version is found. The constructor turns a null codename into an empty string. The external
 * commands run through RunCommand, which blocks until the process exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Immutable record; every field is set once in the constructor and exposed through a read-only
	/// property.
	/// </summary>
	internal sealed class kytbon
	{
		/// <summary>
		/// A null codename is stored as an empty string, so pmpevr never returns null even when a
		/// codename lookup finds nothing.
		/// </summary>
		public kytbon(string id, string name, Version version, string codename = null)
		{
			this.name = name;
			this.id = id;
			this.version = version;
			if (codename == null)
			{
				codename = string.Empty;
			}
			this.codename = codename;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string pmpevp
		{
			get
			{
				return this.id;
			}
		}

		public Version pmpevq
		{
			get
			{
				return this.version;
			}
		}

		public string pmpevr
		{
			get
			{
				return this.codename;
			}
		}

		public override string ToString()
		{
			// Four label/value pairs fill the format string; the labels come from the same
			// kytdko.bpqyoa lookup as the format.
			return string.Format(kytdko.bpqyoa("", 57360), new object[]
			{
				kytdko.bpqyoa("", 60943),
				this.Name,
				kytdko.bpqyoa("", 63252),
				this.pmpevp,
				kytdko.bpqyoa("", 60794),
				this.pmpevq,
				kytdko.bpqyoa("", 59292),
				this.pmpevr
			});
		}

		/// <summary>
		/// The id is the lowercased distribution name, so a distribution "Abc" gives the id "abc".
		/// Null comes back when the release file is missing or yields no parsable version.
		/// </summary>
		public static kytbon hppigq()
		{
			string distribution;
			Version version;
			if (!kytbon.TryReadReleaseInfo(out distribution, out version))
			{
				return null;
			}
			return new kytbon(distribution.ToLowerInvariant(), distribution, version, kytbon.GetReleaseCodename(distribution, version));
		}

		/// <summary>
		/// Id and name are fixed lookup values; only the version and codename depend on the
		/// machine.
		/// </summary>
		public static kytbon hppigr()
		{
			Version version = kytbon.GetProductVersion();
			if (version != null)
			{
				return new kytbon(kytdko.bpqyoa("", 59784), kytdko.bpqyoa("", 57408), version, kytbon.GetProductCodename(version));
			}
			return null;
		}

		/// <summary>
		/// GetOsCodename returns null, so the constructor stores an empty codename here.
		/// </summary>
		public static kytbon hppigs()
		{
			Version version = kytbon.GetOsVersion();
			if (version != null)
			{
				return new kytbon(kytdko.bpqyoa("", 58861), kytdko.bpqyoa("", 60528), version, kytbon.GetOsCodename(version));
			}
			return null;
		}

		private static Version GetOsVersion()
		{
			return Environment.OSVersion.Version;
		}

		/// <summary>
		/// Scans the file's lines in order. The first line starting with one prefix gives the name,
		/// and the first starting with another gives the version text; later matches are ignored
		/// because each value is only taken while still null.
		/// </summary>
		private static bool TryReadReleaseInfo(out string distribution, out Version version)
		{
			distribution = null;
			version = null;
			string path = kytdko.bpqyoa("", 58067);
			if (!File.Exists(path))
			{
				return false;
			}
			string[] array = File.ReadAllLines(path);
			string text = null;
			string text2 = null;
			string[] array2 = array;
			int i = 0;
			while (i < array2.Length)
			{
				string text3 = array2[i];
				if (text == null && text3.StartsWith(kytdko.bpqyoa("", 60188), StringComparison.OrdinalIgnoreCase))
				{
					string text4 = text3;
					char[] trimChars = new char[]
					{
						(char)kytdkl.bpqynq(151),
						(char)kytdkl.bpqynq(155)
					};
					// Drops the first 3 characters, trims two characters from both ends, removes a
					// substring, then capitalizes.
					text = text4.Substring(3).Trim(trimChars);
					text = text.Replace(kytdko.bpqyoa("", 58691), string.Empty);
					text = kytbon.Capitalize(text);
				}
				if (text2 == null && text3.StartsWith(kytdko.bpqyoa("", 59387), StringComparison.OrdinalIgnoreCase))
				{
					string text5 = text3;
					char[] trimChars2 = new char[]
					{
						(char)kytdkl.bpqynq(151),
						(char)kytdkl.bpqynq(155)
					};
					// The number of characters skipped comes from kytdkl.bpqynq(63), the same
					// lookup GetProductCodename compares the major number with.
					text2 = text5.Substring(kytdkl.bpqynq(63)).Trim(trimChars2).Replace(kytdko.bpqyoa("", 58691), string.Empty);
				}
				// Empty values are replaced by defaults, and a suffix is appended when a marker is
				// absent before parsing. If parsing fails, both values stay non-null, so every
				// later line repeats the same attempt and false is returned after the last line.
				if (text != null && text2 != null)
				{
					distribution = (string.IsNullOrEmpty(text) ? kytdko.bpqyoa("", 60415) : text);
					text2 = (string.IsNullOrEmpty(text2) ? kytdko.bpqyoa("", 62509) : text2);
					if (text2.IndexOf(kytdko.bpqyoa("", 60485), StringComparison.OrdinalIgnoreCase) < 0)
					{
						text2 += kytdko.bpqyoa("", 57717);
					}
					if (Version.TryParse(text2, out version))
					{
						return true;
					}
				}
				i++;
			}
			return false;
		}

		/// <summary>
		/// Only two distribution names get codenames. For the first, major 9 gives the second
		/// string, and majors other than 8, 9 and 10 give null. For the second, the major is offset
		/// by kytdkl.bpqynq(66) and only offsets 0, 2 and 4 match.
		/// </summary>
		private static string GetReleaseCodename(string distribution, Version version)
		{
			string a = distribution.ToLowerInvariant();
			if (a == kytdko.bpqyoa("", 61650))
			{
				switch (version.Major)
				{
				case 10:
					return kytdko.bpqyoa("", 60481);
				case 9:
					return kytdko.bpqyoa("", 62927);
				case 8:
					return kytdko.bpqyoa("", 61082);
				default:
					return null;
				}
			}
			if (a == kytdko.bpqyoa("", 59034))
			{
				switch (version.Major - kytdkl.bpqynq(66))
				{
				case 0:
					return kytdko.bpqyoa("", 61640);
				case 2:
					return kytdko.bpqyoa("", 57548);
				case 4:
					return kytdko.bpqyoa("", 59841);
				default:
					return null;
				}
			}
			return null;
		}

		private static Version GetProductVersion()
		{
			Version result;
			// The profiler path runs only when the command path fails, because || short-circuits.
			if (kytbon.TryGetCommandVersion(out result) || kytbon.TryGetProfilerVersion(out result))
			{
				return result;
			}
			return null;
		}

		private static bool TryGetProfilerVersion(out Version version)
		{
			version = null;
			string text = kytbon.RunCommand(kytdko.bpqyoa("", 60047), kytdko.bpqyoa("", 57679));
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// A null at any step of the parsed result leads to the false return below.
			kytchk items = kytchc.dcokba(text)[kytdko.bpqyoa("", 57856)];
			kytchk first = (items != null) ? Enumerable.FirstOrDefault<kytchk>(items) : null;
			kytchk entry = (first != null) ? first[kytdko.bpqyoa("", 60142)] : null;
			string text3 = (entry != null) ? entry.ToString() : null;
			if (string.IsNullOrEmpty(text3))
			{
				return false;
			}
			char[] separator = new char[]
			{
				(char)kytdkl.bpqynq(57)
			};
			// Takes the second non-empty piece, so "x<separator>1.2.3" yields "1.2.3"; text with
			// one piece gives null and returns false.
			string text5 = Enumerable.ElementAtOrDefault<string>(text3.Split(separator, StringSplitOptions.RemoveEmptyEntries), 1);
			if (string.IsNullOrEmpty(text5))
			{
				return false;
			}
			return Version.TryParse(text5, out version);
		}

		private static bool TryGetCommandVersion(out Version version)
		{
			version = null;
			string text = kytbon.RunCommand(kytdko.bpqyoa("", 57586), kytdko.bpqyoa("", 59119));
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// The whole trimmed output must parse, so "2.1" succeeds but any extra words make it
			// fail.
			return Version.TryParse(text, out version);
		}

		private static string GetProductCodename(Version version)
		{
			int major = version.Major;
			// Minors 0 to 15 each map to their own codename, and any other minor gives null.
			if (major == kytdkl.bpqynq(15))
			{
				switch (version.Minor)
				{
				case 15:
					return kytdko.bpqyoa("", 61583);
				case 14:
					return kytdko.bpqyoa("", 60674);
				case 13:
					return kytdko.bpqyoa("", 62684);
				case 12:
					return kytdko.bpqyoa("", 60314);
				case 11:
					return kytdko.bpqyoa("", 63080);
				case 10:
					return kytdko.bpqyoa("", 62530);
				case 9:
					return kytdko.bpqyoa("", 61133);
				case 8:
					return kytdko.bpqyoa("", 58330);
				case 7:
					return kytdko.bpqyoa("", 62320);
				case 6:
					return kytdko.bpqyoa("", 61920);
				case 5:
					return kytdko.bpqyoa("", 59168);
				case 4:
					return kytdko.bpqyoa("", 62386);
				case 3:
					return kytdko.bpqyoa("", 62659);
				case 2:
					return kytdko.bpqyoa("", 62960);
				case 1:
					return kytdko.bpqyoa("", 57931);
				case 0:
					return kytdko.bpqyoa("", 63006);
				default:
					return null;
				}
			}
			// This major gets one codename whatever its minor.
			if (major == kytdkl.bpqynq(63))
			{
				return kytdko.bpqyoa("", 59867);
			}
			return null;
		}

		private static string GetOsCodename(Version version)
		{
			return null;
		}

		private static string Capitalize(string value)
		{
			// "hELLO" becomes "Hello"; an empty string comes back unchanged.
			if (value.Length > 0)
			{
				char c = char.ToUpperInvariant(value[0]);
				return c.ToString() + value.Substring(1).ToLowerInvariant();
			}
			return value.ToUpperInvariant();
		}

		/// <summary>
		/// Runs without the shell, with standard output redirected, and returns the output with
		/// trailing whitespace removed. An exception from Start is not caught here and reaches the
		/// caller; the process is disposed in every case.
		/// </summary>
		private static string RunCommand(string fileName, string arguments)
		{
			Process process = new Process();
			process.StartInfo = new ProcessStartInfo
			{
				FileName = fileName,
				Arguments = arguments,
				RedirectStandardOutput = true,
				UseShellExecute = false
			};
			try
			{
				if (process.Start())
				{
					process.WaitForExit();
					string end = process.StandardOutput.ReadToEnd().TrimEnd();
					return end;
				}
			}
			finally
			{
				if (process != null)
				{
					((IDisposable)process).Dispose();
				}
			}
			// Reached only when Start returns false, which callers treat the same as no output.
			return string.Empty;
		}

		private readonly string name;

		private readonly string id;

		private readonly Version version;

		private readonly string codename;
	}
}
