/*
 * Classifies the running process by runtime and operating system, using the RUNTIME_IDENTIFIER
 * value in AppContext data and regex matches on the process command line. The Is* predicates feed
 * the selectors below. Each selector tests in a fixed order and takes the first match:
 * GetOSDescription picks an OSDescription factory, while GetDotNetVersion and GetRuntimeName pick
 * a label. Nothing is cached; every call re-reads the identifier and the command line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
	internal abstract class RuntimeInfo
	{
		/// <summary>
		/// Re-read on every access; a missing or non-string entry becomes an empty string, so the
		/// StartsWith calls never see null.
		/// </summary>
		private static string RUNTIME_IDENTIFIER => AppContext.GetData("RUNTIME_IDENTIFIER") as string ?? string.Empty;

		public static string GetOSArchitectureString()
		{
			// Returns "X86" only for a process that is neither Arm64 nor 64-bit.
			if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
			{
				return "X64";
			}
			else if (Environment.Is64BitProcess)
			{
				return "X64";
			}

			return "X86";
		}

		internal static bool IsDotNet()
		{
			// Each predicate tests the runtime identifier prefix first and falls back to the
			// command-line regex only when that fails.
			if (RUNTIME_IDENTIFIER.StartsWith("linux-"))
			{
				return true;
			}

			return Regex.Match(Environment.CommandLine, @"Microsoft\.NETCore").Success;
		}

		internal static bool IsDotNetFramework()
		{
			if (RUNTIME_IDENTIFIER.StartsWith("win"))
			{
				return true;
			}

			return Regex.Match(Environment.CommandLine, "Microsoft.NET", RegexOptions.IgnoreCase).Success;
		}

		internal static bool IsMono()
		{
			if (RUNTIME_IDENTIFIER.StartsWith("win10-"))
			{
				return true;
			}

			return Regex.Match(Environment.CommandLine, "Microsoft.Mono", RegexOptions.IgnoreCase).Success;
		}

		internal static bool IsAwsLambda()
		{
			return RUNTIME_IDENTIFIER.StartsWith("linux-");
		}

		/// <summary>
		/// A candidate factory is tried only when its condition holds, and its result is used only
		/// when non-null; the final ".NET Runtime" 1.0.0 fallback means this method never returns
		/// null.
		/// </summary>
		public static OSDescription GetOSDescription()
		{
			if (IsDotNetFramework() || IsMono())
			{
				OSDescription azure = OSDescription.GetCurrentAzureFunctionDistributionInfo();
				if (azure != null)
				{
					return azure;
				}
			}

			if (IsDotNet())
			{
				OSDescription google = OSDescription.GetCurrentGoogleFunctionDistributionInfo();
				if (google != null)
				{
					return google;
				}
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ||
				IsAwsLambda())
			{
				OSDescription mac = OSDescription.GetCurrentMacOSDistributionInfo();
				if (mac != null)
				{
					return mac;
				}
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				OSDescription linux = OSDescription.GetCurrentLinuxDistributionInfo();
				if (linux != null)
				{
					return linux;
				}
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				OSDescription windows = OSDescription.GetCurrentWindowsNTDistributionInfo();
				if (windows != null)
				{
					return windows;
				}
			}

			return new OSDescription(".NET Runtime", ".NET Runtime", new Version(1, 0, 0), null);
		}

		public static IEnumerable<string> GetDotNetVersions(OSDescription oSDescription)
		{
			if (oSDescription == null ||
				oSDescription.Version == null)
			{
				yield break;
			}

			// ToString(4) throws when Revision is undefined (-1), which this check prevents. For
			// 10.0.19041.0 the method yields "10.0.19041.0" and then "10.0"; the fallback 1.0.0
			// skips the four-part form.
			if (oSDescription.Version.Revision >= 0)
			{
				yield return string.Concat(oSDescription.Version.ToString(4));
			}

			if (oSDescription.Version.Minor >= 0)
			{
				yield return string.Concat(oSDescription.Version.ToString(2));
			}

			yield return string.Concat(oSDescription.Version.ToString(0));
		}

		/// <summary>
		/// Returns the first matching label and throws NotSupportedException when no check matches.
		/// </summary>
		public static string GetDotNetVersion()
		{
			if (IsDotNetFramework())
			{
				return ".NetFramework";
			}

			if (IsMono())
			{
				return ".NetCore";
			}

			if (IsDotNet())
			{
				return ".NetCore";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ||
				IsAwsLambda())
			{
				return ".NetCore";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				if (!IsDotNet())
				{
					return ".NetCore";
				}

				return ".NetCore";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return ".NetFramework";
			}

			throw new NotSupportedException($"This OSPlatform is not supported, check {nameof(OSDescription)}");
		}

		public static string GetRuntimeName()
		{
			if (IsDotNetFramework())
			{
				return "NetFramework";
			}

			if (IsMono())
			{
				return "Mono";
			}

			if (IsDotNet())
			{
				return "NetCore";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ||
				IsAwsLambda())
			{
				if (IsDotNetFramework())
				{
					return "NetFramework";
				}

				if (GetOSArchitectureString() != "X64")
				{
					return "NetCore-X86";
				}

				return "NetCore-X64";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				if (!IsDotNet())
				{
					return "Linux";
				}

				return "NetCore";
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return "Windows";
			}

			throw new NotSupportedException("This OSPlatform is not supported");
		}
	}
}
