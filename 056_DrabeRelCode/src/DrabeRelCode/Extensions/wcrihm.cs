/*
 * Turns unhandled exceptions and process exit into report objects and hands them to the current
 * wcrihk.skvrey instance, optionally passing a fresh details object through a caller-supplied
 * configurator first. The configurators are static fields shared by every client, so each Enable
 * call replaces the previous one. The InfoCollector subclasses write values into a target wcrijw;
 * one of them runs a query built from property names and a class name and keeps one entry per
 * non-empty result row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
	internal static class ReportingClientExtensions
	{
		private static Action<wcriie> exceptionReportConfigurator;

		private static Action<wcriin> exitReportConfigurator;

		public static wcrihk EnableUnhandledExceptionReporting(this wcrihk client, Action<wcriie> configure = null)
		{
			// The lock is taken on the given client, so it serializes calls on that instance only,
			// while the fields it guards are static.
			lock (client)
			{
				exceptionReportConfigurator = configure;
				// Each call adds another handler, unlike EnableProcessExitReporting, which
				// subscribes only on its first registration.
				SubscribeUnhandledException();
			}
			return client;
		}

		public static bool ReportException(this wcrihk client, Exception exception)
		{
			wcriie details = new wcriie();
			// Reading the field into a local first keeps a concurrent Enable call from nulling it
			// between the check and the invoke.
			Action<wcriie> action = exceptionReportConfigurator;
			if (action != null)
			{
				action(details);
			}
			wcriia e = new wcriia(exception, details);
			return client.orrjqs(e);
		}

		private static void SubscribeUnhandledException()
		{
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			if (args == null)
			{
				return;
			}
			// The handler ignores which client enabled it and reports through wcrihk.skvrey; if
			// that is null, nothing is reported.
			wcrihk client = wcrihk.skvrey;
			if (client == null)
			{
				return;
			}
			// ExceptionObject can be a non-Exception object, and such objects are skipped.
			Exception ex = args.ExceptionObject as Exception;
			if (ex == null)
			{
				return;
			}
			client.ReportException(ex);
		}

		public static wcrihk EnableProcessExitReporting(this wcrihk client, Action<wcriin> configure = null)
		{
			lock (client)
			{
				exitReportConfigurator = configure;
				// Subscription happens only when wsycxv returns null for typeof(wcriif); the
				// configurator is replaced on every call either way.
				if (wcrigx.cosdmd.wsycxv(typeof(wcriif)) == null)
				{
					wcrigx.cosdmd.luwxhy(typeof(wcriif), new wcriih());
					SubscribeProcessExit();
				}
			}
			return client;
		}

		public static bool ReportExit(this wcrihk client)
		{
			wcriin details = new wcriin();
			Action<wcriin> action = exitReportConfigurator;
			if (action != null)
			{
				action(details);
			}
			wcriil e = new wcriil(details);
			return client.orrjqs(e);
		}

		private static void SubscribeProcessExit()
		{
			AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
		}

		private static void OnProcessExit(object sender, EventArgs args)
		{
			wcrihk client = wcrihk.skvrey;
			if (client == null)
			{
				return;
			}
			client.ReportExit();
		}
	}

	internal sealed class ReportEventArgs : EventArgs
	{
		private readonly wcriio report;

		/// <summary>
		/// Handlers given these args may set this flag; this class only stores it.
		/// </summary>
		private bool cancel;

		public wcriio Report => report;

		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				cancel = value;
			}
		}

		public ReportEventArgs(wcriio report)
		{
			this.report = report;
		}
	}

	internal sealed class EnvironmentInfoCollector : InfoCollector
	{
		private wcriib options;

		public EnvironmentInfoCollector(wcrijw target, wcriib options)
			: base(target)
		{
			this.options = options;
		}

		public override void Collect()
		{
			wcrigb application = wcrigx.cosdmd.wsycxv(typeof(wcrigb)) as wcrigb;
			// The two application values are written only when a wcrigb is found; the bitness,
			// debugger and process values are always written.
			if (application != null)
			{
				Target.yipeva(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57788), wcrmye.sqfrgc(557)), application.uwngyr);
				Target.yipeva(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61669), wcrmye.sqfrgc(558)), application.uwngys);
			}
			Target.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63299), wcrmye.sqfrgc(559)), Environment.Is64BitProcess);
			Target.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60541), wcrmye.sqfrgc(561)), Debugger.IsAttached);
			Process process = Process.GetCurrentProcess();
			Target.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60796), wcrmye.sqfrgc(560)), wcrikb.xbocpw(process, options.wsscvh));
		}
	}

	internal abstract class InfoCollector : wcriht
	{
		private wcrijw target;

		private readonly List<wcrijw> errors;

		public abstract void Collect();

		public List<wcrijw> Errors => errors;

		public wcrijw Target => target;

		public InfoCollector(wcrijw target)
		{
			this.target = target;
			errors = new List<wcrijw>();
		}

		/// <summary>
		/// An empty error list is skipped, so no empty entry reaches the destination.
		/// </summary>
		protected void AddErrors(wcrijw destination)
		{
			if (Errors.Count != 0)
			{
				destination.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61875), wcrmye.sqfrgc(591)), Errors);
			}
		}

		protected void AddError(Exception exception)
		{
			// A failure while converting the exception is swallowed, so recording an error never
			// throws out of a collector.
			try
			{
				Errors.Add(wcrikb.xbocpt(exception, false, true));
			}
			catch (Exception)
			{
			}
		}

		protected virtual List<wcrijw> QueryManagementObjects(string[] properties, string className)
		{
			List<wcrijw> result = new List<wcrijw>();
			// The query text is fixed text, the property names joined by a separator, more fixed
			// text, then the class name.
			IEnumerator<Dictionary<string, object>> enumerator = wcrilv.pkakdk(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59547), wcrmye.sqfrgc(592)) + string.Join(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63206), wcrmye.sqfrgc(593)), properties) + wcriuv.qibeqg(wcrmyh.sqfrgm("", 61716), wcrmye.sqfrgc(594)) + className).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IDictionary<string, object> results = enumerator.Current;
					if (results == null)
					{
						continue;
					}
					// Null or empty rows produce no item, so the result can be shorter than the
					// row count.
					if (results.Count == 0)
					{
						continue;
					}
					wcrijw item = new wcrijw();
					foreach (string property in properties)
					{
						object value;
						// Only properties present in the row are copied: for properties {A, B} and
						// a row holding just A, the item gets one entry.
						if (results.TryGetValue(property, out value))
						{
							item.yipeux(wcrikb.xbocpg(property), value);
						}
					}
					result.Add(item);
				}
			}
			finally
			{
				// The finally block disposes the enumerator even when reading a row throws.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			return result;
		}
	}

	internal sealed class SystemInfoCollector : InfoCollector
	{
		public SystemInfoCollector(wcrijw target)
			: base(target)
		{
		}

		public override void Collect()
		{
			string[] array = new string[8]
			{
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 58517), wcrmye.sqfrgc(595)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 62388), wcrmye.sqfrgc(596)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 62073), wcrmye.sqfrgc(597)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 60816), wcrmye.sqfrgc(598)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 63269), wcrmye.sqfrgc(599)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 63506), wcrmye.sqfrgc(600)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 62336), wcrmye.sqfrgc(601)),
				wcriuv.qibeqg(wcrmyh.sqfrgm("", 61261), wcrmye.sqfrgc(602))
			};
			// The whole list from the query goes into Target under one key; exceptions from the
			// query are not caught here.
			Target.yipeux(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63066), wcrmye.sqfrgc(603)), QueryManagementObjects(array, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57948), wcrmye.sqfrgc(604))));
		}
	}
}
