/*
 * Lists the directories where a native library might be found, as lazily yielded directory-backed
 * entries (cnthrb). libfjj expands one root into platform- and architecture-specific subpaths,
 * then the root itself. libfjk applies it to several roots in a fixed order and yields only
 * directories that exist. Both are iterators, so nothing is checked until a caller enumerates, and
 * a caller that stops at the first usable entry never touches later roots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
	internal class cnthqv : cnthqy
	{
		/// <summary>
		/// Builds the environment variable name in libfjk; the whole name is upper-cased, so "foo"
		/// reads FOO_NATIVELIBRARYPATH.
		/// </summary>
		private readonly string frameworkName;

		public cnthqv(string framework)
		{
			frameworkName = framework;
		}

		/// <summary>
		/// Yields, in order: the path for the reported platform name, the path for the detected
		/// platform if its name differs, one path per platform variant, and finally p itself. A
		/// blank p yields nothing, and existence is never checked here.
		/// </summary>
		public static IEnumerable<string> libfjj(string p)
		{
			if (string.IsNullOrWhiteSpace(p))
			{
				yield break;
			}
			string architecture = cnthre.oxrhfe();
			string platformName = cnthre.oxrhfl();
			yield return Path.Combine(p, cntiij.hvdwhf(48131), platformName + cntiij.hvdwhf(48138) + architecture, cntiij.hvdwhf(48140));
			cnthrd platform = cnthre.oxrhfj();
			// Added only when the names differ, so the same path is not yielded twice.
			if (platform.ykdnqs != platformName)
			{
				yield return Path.Combine(p, cntiij.hvdwhf(48131), platform.ykdnqs + cntiij.hvdwhf(48138) + architecture, cntiij.hvdwhf(48140));
			}
			foreach (string variant in cnthre.oxrhfk(platform))
			{
				yield return Path.Combine(p, cntiij.hvdwhf(48131), platform.ykdnqs + cntiij.hvdwhf(48149) + variant + cntiij.hvdwhf(48138) + architecture, cntiij.hvdwhf(48140));
			}
			yield return p;
		}

		public IEnumerable<cnthqw> libfjk(string trueName, Assembly assembly)
		{
			if (string.IsNullOrWhiteSpace(trueName))
			{
				throw new ArgumentException("Path '" + trueName + "' cannot be empty or null", "trueName");
			}
			if (assembly == null)
			{
				throw new ArgumentNullException("assembly", "Assembly cannot be null.");
			}
			IronSoftware.Logger.Log("Find Native Library '" + cnthre.oxrhfl() + "' with target architecture: " + cnthre.oxrhfe(), ConsoleColor.DarkYellow);
			string baseDirectory = trueName;
			string subDirectory = Path.Combine(baseDirectory, cntiij.hvdwhf(48168));
			string text = Path.GetDirectoryName(assembly.Location);
			// Roots are searched in this order: trueName, its subdirectory, the assembly's folder,
			// the environment variable's directory, a null entry on Linux or Mono, then the parent
			// of trueName.
			foreach (string current in libfjj(baseDirectory))
			{
				if (Directory.Exists(current))
				{
					yield return new cnthrb(current);
				}
			}
			foreach (string current2 in libfjj(subDirectory))
			{
				if (Directory.Exists(current2))
				{
					yield return new cnthrb(current2);
				}
			}
			// Skipped when the assembly folder equals trueName (ordinal string compare), since
			// that pass would repeat the first.
			if (baseDirectory != text && !string.IsNullOrWhiteSpace(text))
			{
				foreach (string current3 in libfjj(text))
				{
					if (Directory.Exists(current3))
					{
						yield return new cnthrb(current3);
					}
				}
			}
			string environmentVariable = Environment.GetEnvironmentVariable((frameworkName + "_NativeLibraryPath").ToUpper());
			if (!string.IsNullOrWhiteSpace(environmentVariable) && Directory.Exists(environmentVariable))
			{
				foreach (string current4 in libfjj(environmentVariable))
				{
					if (Directory.Exists(current4))
					{
						yield return new cnthrb(current4);
					}
				}
			}
			// The null-path entry reports IsDeployed as false and prints as "[unmanaged]".
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.OSDescription.ToLower().Contains("mono"))
			{
				yield return new cnthrb(null);
			}
			string fullName;
			// GetParent returns null for a root path, which skips the last pass.
			if (Directory.GetParent(trueName) == null)
			{
				fullName = null;
			}
			else
			{
				fullName = Directory.GetParent(trueName).FullName;
			}
			string text2 = fullName;
			if (!string.IsNullOrWhiteSpace(text2))
			{
				foreach (string current5 in libfjj(text2))
				{
					if (Directory.Exists(current5))
					{
						yield return new cnthrb(current5);
					}
				}
			}
		}
	}
}
