/*
 * Produces NuGet-based deployment candidates for a native package: first the base package, then
 * the architecture-suffixed package, and on macOS extra fallback names. Each candidate is logged
 * just before it is yielded, so a caller that stops early only creates and logs the ones it
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
	internal class cnthra : cnthqy
	{
		/// <summary>
		/// These four values are passed unchanged to every NuGetDeployment created here.
		/// </summary>
		private readonly string nativePackage;
		private readonly string nativeEnvironment;
		private readonly string nativeLink;
		private readonly string assemblyLink;

		public cnthra(string pkg, string nEnv, string nLink, string aLink)
		{
			nativePackage = pkg;
			nativeEnvironment = nEnv;
			nativeLink = nLink;
			assemblyLink = aLink;
		}

		public IEnumerable<cnthqw> libfjk(string trueName, Assembly assembly)
		{
			// The check applies to trueName, though the log messages name nativePackage.
			if (string.IsNullOrWhiteSpace(trueName))
			{
				throw new ArgumentException("Native Package cannot be empty.", "trueName");
			}
			// Appended after a dash, so package "Foo" with architecture "arm64" gives the second
			// candidate "Foo-arm64".
			string architecture = cnthre.oxrhfm();
			IronSoftware.Logger.Log("Setting up Native Library deployment for '" + nativePackage, ConsoleColor.DarkYellow);
			yield return new NuGetDeployment(trueName, nativePackage, nativeEnvironment, nativeLink, assemblyLink);
			IronSoftware.Logger.Log("Setting up Native Library deployment for '" + nativePackage + "-" + architecture, ConsoleColor.DarkYellow);
			yield return new NuGetDeployment(trueName, nativePackage + "-" + architecture, nativeEnvironment, nativeLink, assemblyLink);
			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
			{
				foreach (string text in this.GetExtraFallbackPackages(nativePackage, architecture))
				{
					IronSoftware.Logger.Log("Setting up Native Library deployment for extra fallback  '" + text, ConsoleColor.DarkYellow);
					yield return new NuGetDeployment(trueName, text, nativeEnvironment, nativeLink, assemblyLink);
				}
			}
		}

		/// <summary>
		/// Collects names in a set, so duplicates are dropped; set enumeration order is not
		/// guaranteed. Example: basePkg "Lib-alpine" with arch "arm64" gives "Lib-alpine-x64" and
		/// "Lib-x64".
		/// </summary>
		private IEnumerable<string> GetExtraFallbackPackages(string basePkg, string arch)
		{
			HashSet<string> hashSet = new HashSet<string>();
			string[] array = new string[]
			{
				"x64"
			};
			foreach (string text in array)
			{
				// The "-x64" variant is skipped when arch is already "x64", because the second
				// candidate covers it.
				if (!string.Equals(text, arch, StringComparison.Ordinal))
				{
					hashSet.Add(basePkg + "-" + text);
				}
			}
			string text2 = cnthre.oxrhfe();
			// Exact ordinal match on the runtime id; any other id adds no musl variant.
			if (text2 == "linux-x64")
			{
				hashSet.Add(basePkg + "-linux-musl-x64");
			}
			if (basePkg.Contains("-alpine"))
			{
				string text3 = basePkg.Replace("-alpine", "");
				foreach (string text4 in array)
				{
					hashSet.Add(text3 + "-" + text4);
				}
			}
			return hashSet;
		}
	}
}
