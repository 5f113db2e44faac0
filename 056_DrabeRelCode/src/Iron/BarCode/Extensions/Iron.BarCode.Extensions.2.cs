/*
 * Holds process-wide usage-tracking and debug-logging switches, tied to a license that Initialize
 * loads once. Each switch getter works out a default on first read and caches it in a nullable
 * field. Tracking can only be changed once a license is loaded and its rthtyg flag is set.
 * Threshold, limit, interval and channel are passed straight through to the shared reporter.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
	internal static partial class UsageReporting
	{
		private static readonly rnfepw reporter = new rnfepw();
		/// <summary>
		/// Null means no default has been computed yet. The getter fills it in on first read.
		/// </summary>
		private static bool? trackingEnabled;
		private static bool? debugLoggingEnabled;
		private static rnfeql license;
		private static rnfefz product;
		public static bool TrackingEnabled
		{
			get
			{
				bool? flag = trackingEnabled;
				if (!flag.HasValue)
				{
					trackingEnabled = argcec();
				}
				bool? flag2 = trackingEnabled;
				if (flag2.HasValue)
				{
					return flag2.GetValueOrDefault();
				}
				return rnfewk.wpckdb(1) != 0;
			}
			set
			{
				// With no license, or one whose rthtyg is false, the request is only logged and
				// the cached value stays as it was.
				if (License == null)
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(62065), (ConsoleColor)rnfewk.wpckdb(65));
					return;
				}
				if (License != null && !License.rthtyg)
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(62137), (ConsoleColor)rnfewk.wpckdb(65));
					return;
				}
				trackingEnabled = value;
				if (value)
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(62155), (ConsoleColor)rnfewk.wpckdb(65));
					// Turning tracking on passes the license's rthtxm and the product to the
					// reporter. Turning it off calls rjvpat instead.
					rnfepw obj = reporter;
					rnfeql obj2 = License;
					obj.rjvpas(object.ReferenceEquals(obj2, null) ? null : obj2.rthtxm, Product);
				}
				else
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(61745), (ConsoleColor)rnfewk.wpckdb(65));
					reporter.rjvpat();
				}
			}
		}
		public static bool DebugLoggingEnabled
		{
			get
			{
				bool? flag = debugLoggingEnabled;
				if (!flag.HasValue)
				{
					// Returns null while a debugger is attached and no license is loaded. The
					// field then stays unset, so a later read after Initialize tries again.
					debugLoggingEnabled = GetDefaultDebugLogging();
				}
				bool? flag2 = debugLoggingEnabled;
				if (flag2.HasValue)
				{
					return flag2.GetValueOrDefault();
				}
				return rnfewk.wpckdb(1) != 0;
			}
			set
			{
				debugLoggingEnabled = value;
				if (debugLoggingEnabled.Value)
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(61725), (ConsoleColor)rnfewk.wpckdb(65));
				}
				else
				{
					IronSoftware.Logger.Log(rnfewj.wpckcy(61823), (ConsoleColor)rnfewk.wpckdb(65));
				}
			}
		}
		public static rnfeql License
		{
			get
			{
				return license;
			}
			private set
			{
				license = value;
			}
		}
		public static rnfefz Product
		{
			get
			{
				return product;
			}
			private set
			{
				product = value;
			}
		}
		public static decimal ReportingThreshold
		{
			get
			{
				return reporter.mbqgby;
			}
			set
			{
				reporter.mbqgby = value;
			}
		}
		public static decimal ReportingLimit
		{
			get
			{
				return reporter.mbqgbz;
			}
			set
			{
				reporter.mbqgbz = value;
			}
		}
		public static TimeSpan ReportingInterval
		{
			get
			{
				return reporter.mbqgbx;
			}
			set
			{
				reporter.mbqgbx = value;
			}
		}
		public static string ReportingChannel
		{
			set
			{
				reporter.mbqgca = value;
			}
		}
		public static void TrackMethod(MethodBase method, params object[] arguments)
		{
			// Calls are dropped while tracking is off or when no method is given.
			if (!TrackingEnabled || object.ReferenceEquals(method, null))
			{
				return;
			}
			reporter.rjvpau(method, arguments);
		}
		public static void Initialize(string licenseKey, rnfefz licensedProduct)
		{
			// Once a license is held, later calls return here. After a LicensingException, License
			// and Product stay null, so a later call can retry.
			if (License != null)
			{
				return;
			}
			IronSoftware.Logger.Log(rnfewj.wpckcy(61867), (ConsoleColor)rnfewk.wpckdb(65));
			try
			{
				License = rnfeql.xppipv(licenseKey, licensedProduct);
			}
			catch (LicensingException ex)
			{
				IronSoftware.Logger.Log(rnfewj.wpckcy(61940) + ex.Message, (ConsoleColor)rnfewk.wpckdb(65));
				return;
			}
			Product = licensedProduct;
			// Reading TrackingEnabled here works out its default if it is not cached yet.
			if (TrackingEnabled)
			{
				reporter.rjvpas(licenseKey, licensedProduct);
			}
			if (DebugLoggingEnabled)
			{
				rnfepx.hihncs(licenseKey, licensedProduct);
			}
		}
		private static bool? GetDefaultDebugLogging()
		{
			if (Debugger.IsAttached)
			{
				rnfeql currentLicense = License;
				if (object.ReferenceEquals(currentLicense, null))
				{
					return null;
				}
				return currentLicense.rthtye;
			}
			return rnfewk.wpckdb(1) != 0;
		}
	}
}
