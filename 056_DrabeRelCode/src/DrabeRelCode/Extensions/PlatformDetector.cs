/*
 * Detects the current platform on first use and caches it in a static field that later queries
 * compare against. Windows platform IDs map directly. Unix and one other numeric platform value
 * both go on to probe four directories, which decide between the two Unix-like results.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal static class PlatformDetector
	{
		public static bool IsPlatform(wbboil platform)
		{
			// The initial sentinel value triggers detection, and a detection result equal to that
			// sentinel is detected again on the next call.
			if (currentPlatform == wbboil.ymntaz)
				currentPlatform = DetectPlatform();
			return platform == currentPlatform;
		}

		public static string PlatformName
		{
			get
			{
				return wbbqea.ivdtrb("", 60701);
			}
		}

		public static string OSDescription
		{
			get
			{
				return Environment.OSVersion.ToString();
			}
		}

		private static wbboil DetectPlatform()
		{
			switch (Environment.OSVersion.Platform)
			{
			case PlatformID.Win32S:
			case PlatformID.Win32Windows:
			case PlatformID.Win32NT:
			case PlatformID.WinCE:
				return wbboil.ymnval;
			case PlatformID.Unix:
				break;
			case PlatformID.Xbox:
				return wbboil.ymntaz;
			case PlatformID.MacOSX:
				return wbboil.ymnsbo;
			default:
				// Only this numeric platform value joins Unix at the directory probe; every other
				// unlisted value returns the sentinel.
				if ((int)Environment.OSVersion.Platform != wbbqdx.ivdtqr(55))
				{
					return wbboil.ymntaz;
				}
				break;
			}
			if (Directory.Exists(wbbqea.ivdtrb("", 62564)) && Directory.Exists(wbbqea.ivdtrb("", 63258)) && Directory.Exists(wbbqea.ivdtrb("", 62376)) && Directory.Exists(wbbqea.ivdtrb("", 62099)))
			{
				return wbboil.ymnsbo;
			}
			return wbboil.ymnzxz;
		}

		private static wbboil currentPlatform = wbboil.ymntaz;
	}
}
