/*
 * Gathers a report about the current user, environment and process into a new node, but only when
 * settings were supplied. The report holds a nested report from upnmgb, the user name, fields of
 * the upnmeo resolved through upnmfk.syjbbm, environment variables, loaded assemblies and running
 * processes. Each section runs only when its own settings flag is set. The last three sections
 * keep only entries whose names pass upnmio.cjyfsw against a name list taken from the settings. An
 * exception in one section is passed to ogpxyp and the next section still runs, and the filled
 * node goes through ogpxyo before being added to dkedyt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmgf : upnmgc
	{
		private upnmgo settings;

		private upnmeo providerInfo;

		public upnmgf(upnmij parentNode, upnmgo reportSettings)
			: base(parentNode)
		{
			settings = reportSettings;
		}

		/// <summary>
		/// Returning early when no settings were given means settings is non-null in every
		/// collector below.
		/// </summary>
		public override void uosohq()
		{
			if (settings == null)
			{
				return;
			}
			// The as-cast leaves providerInfo null if the resolved object is not a upnmeo, and
			// CollectProviderInfo then skips its section.
			providerInfo = upnmfk.syjbbm.oodgbr(typeof(upnmeo)) as upnmeo;
			upnmij report = new upnmij();
			CollectNestedReport(report);
			CollectUserName(report);
			CollectProviderInfo(report);
			CollectEnvironmentVariables(report);
			CollectAssemblies(report);
			CollectProcesses(report);
			ogpxyo(report);
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61269), upnrho.qvqupb(794)), report);
		}

		private void CollectNestedReport(upnmij node)
		{
			if (!settings.ulsmbj)
			{
				return;
			}
			try
			{
				// The nested collector writes into the same report node that this method received.
				new upnmgb(node, settings).uosohq();
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
		}

		private void CollectUserName(upnmij node)
		{
			if (!settings.ulsmbk)
			{
				return;
			}
			try
			{
				node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 60905), upnrho.qvqupb(795)), Environment.UserName);
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
		}

		private void CollectProviderInfo(upnmij node)
		{
			if (!settings.ulsmbn)
			{
				return;
			}
			if (providerInfo == null)
			{
				return;
			}
			try
			{
				node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 59687), upnrho.qvqupb(796)), (object)providerInfo.qttxqy);
				node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 60845), upnrho.qvqupb(797)), (object)providerInfo.qttxra);
				node.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 60436), upnrho.qvqupb(799)), providerInfo.qttxqz);
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
		}

		private void CollectEnvironmentVariables(upnmij node)
		{
			if (!settings.ulsmbl)
			{
				return;
			}
			List<string> allowedNames = settings.ulsmbm;
			try
			{
				upnmij variables = new upnmij();
				// Each variable is filtered by its key, and the child node is added to the report
				// only if enumeration finishes without throwing.
				foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
				{
					string name = (string)entry.Key;
					if (upnmio.cjyfsw(allowedNames, name, (StringComparison)upnrho.qvqupb(29)))
					{
						variables.mlavxt(name, entry.Value);
					}
				}
				node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 59116), upnrho.qvqupb(800)), variables);
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
		}

		private void CollectAssemblies(upnmij node)
		{
			if (!settings.ulsmbo)
			{
				return;
			}
			List<upnmig> assemblies = new List<upnmig>();
			List<string> allowedNames = settings.ulsmbq;
			try
			{
				Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();
				for (int index = 0; index < loaded.Length; index++)
				{
					Assembly assembly = loaded[index];
					if (upnmio.cjyfsw(allowedNames, assembly.FullName, (StringComparison)upnrho.qvqupb(29)))
					{
						assemblies.Add(upnmio.cjyftq(assembly));
					}
				}
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
			// This runs outside the try, so a failure partway through the loop still records the
			// assemblies matched before it, or an empty list.
			node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58392), upnrho.qvqupb(801)), assemblies);
		}

		private void CollectProcesses(upnmij node)
		{
			if (!settings.ulsmbr)
			{
				return;
			}
			List<upnmig> processes = new List<upnmig>();
			List<string> allowedNames = settings.ulsmbs;
			try
			{
				Process[] running = Process.GetProcesses();
				for (int index = 0; index < running.Length; index++)
				{
					Process process = running[index];
					// Reading a process name can throw, for example when the process has exited,
					// so such a process is skipped silently and the rest are still listed.
					try
					{
						if (upnmio.cjyfsw(allowedNames, process.ProcessName, (StringComparison)upnrho.qvqupb(29)))
						{
							processes.Add(upnmio.cjyftr(process, false));
						}
					}
					catch
					{
					}
				}
			}
			catch (Exception ex)
			{
				ogpxyp(ex);
			}
			node.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 59946), upnrho.qvqupb(802)), processes);
		}
	}
}
