/*
 * Carries out the install and uninstall work. It extracts an embedded publish helper to a
 * temporary file and runs it with switches, starts and stops Windows services, and shuts down or
 * kills the product's running processes. It also writes setup values to the 32-bit HKLM registry
 * view. Install order: clear temp, SetData, remove the Scan service, start the Utility and Server
 * services, install the server agent, then register assemblies. Uninstall first asks processes to
 * exit over their own pipes, stops the services, escalates to thread messages and Kill, then
 * unregisters assemblies. Exceptions become a message and a false return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Obbenix.Fa.Legacy.Types.Windows;
using Microsoft.Win32;
using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace Obbenix.Utility
{
	public static class TzUtility
    {
        /// <summary>
        /// Each call writes a fresh helper copy under a GUID name in %TEMP%\Obbenix, so repeated
        /// calls never reuse a file. Each subArg is wrapped in double quotes and appended, so
        /// "-uninstallWindowsService" with "OBBENIX Scan" becomes -uninstallWindowsService "OBBENIX
        /// Scan".
        /// </summary>
        private static void RunObbenixPublish (string command, params string[] subArgs)
        {
			string tempdir = Path.Combine(Path.GetTempPath(), "Obbenix", $"ObbenixPublish_{Guid.NewGuid():N}.exe");

			Directory.CreateDirectory(Path.GetDirectoryName(tempdir));
			File.WriteAllBytes(tempdir, Utility.Properties.Resources.OBBENIX_Publish);
			
			foreach (var item in subArgs)
			{
				command += " \"" + item + "\"";
			}
			var startInfo = new ProcessStartInfo(tempdir, command)
			{
				UseShellExecute = true,
				WorkingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
			};

			try
			{
				using var process = Process.Start(startInfo) ?? throw new Exception("Obbenix publish exe not found");
				// After 30 s WaitForExit simply returns and the helper is not killed. The delete
				// below still runs and any error from it is ignored.
				process.WaitForExit(30000); // максимум 30 секунд
			}
			finally
			{
				try
				{
					if (File.Exists(tempdir))
						File.Delete(tempdir);
				}
				catch { /* игнорируем ошибки удаления */ }
			}
		}

        public static void RegisterAssemblies()
        {
            // With the GAC setting on, files are installed before assemblies are registered;
            // registration always runs.
            if(TzTypesSettings.WithGAC)
            {
				RunObbenixPublish("-installFiles");
			}
			RunObbenixPublish("-registerAssemblies");
		}

		public static void UnregisterAssemblies()
        {
			// Files are removed before the assemblies are unregistered.
			RunObbenixPublish("-uninstallFiles");
			RunObbenixPublish("-unregisterAssemblies");
		}

		public static bool ObbenixInstall(out string message)
        {
            // Temp is cleared before any step, including the first SetData.
            TzFileUtils.ClearTemp();

            message = null;
            try
            {
                ObbenixDataHelper.SetData();

                // The log name uses hh, a 12-hour clock, so 14:05:09 is written as 020509.
                RunObbenixPublish("-uninstallWindowsService",
                    "OBBENIX Scan",
                    TzTypesSettings.GetTempFileFullPath("ObbenixUninstallService"+DateTime.Now.ToString("yyMMddhhmmss")+".log", true));
			
                // Missing services are skipped and wait timeouts are swallowed, so install
                // continues even if a service has not reached Running.
                StartStopService(true, "OBBENIX Utility");
                StartStopService(true, "OBBENIX Server");

                if (File.Exists(TzTypesSettings.ObbenixServerAgentPath))
                {
                    // The agent install runs only when its executable exists.
                    ProcessHelper.Start(TzTypesSettings.ObbenixServerAgentPath, "-install");
                }
	
                // Registration comes last; an exception in any earlier step skips it and returns
                // false with that message.
                RegisterAssemblies();
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return false;
        }

        public static bool ObbenixUninstall(out string message)
        {
            message = null;

            try
            {
                // The first pass asks each process to exit on its own through its pipe, named
                // "ObbenixPipe" plus its process id.
                List<Process> procList = new List<Process>();

                procList.AddRange(Process.GetProcessesByName("OBBENIX Server Agent"));
                procList.AddRange(Process.GetProcessesByName("OBBENIX Client"));
                procList.AddRange(Process.GetProcessesByName("OBBENIX REST Server"));
				foreach (var item in procList)
                {
					// The current process is skipped so the uninstaller never signals itself when
					// names match.
					if (item.Id != Process.GetCurrentProcess().Id)
					{
						var pipeName = "ObbenixPipe" + item.Id.ToString();
						var messageStr = Msg.WM_TZSERVICEPATH.ToString();
						var res = false;
						using (var pipe = new NamedPipeClientStream(pipeName))
						{
							bool conected = false;
							try
							{
								// The connect timeout is 100 ms; processes without a reachable
								// pipe are skipped here and handled in the forced pass below.
								pipe.Connect(100);
								conected = true;
							}
							catch (Exception)
							{
							}
							if (conected)
							{
								var reader = new StreamReader(pipe);
								var writer = new StreamWriter(pipe);
								writer.WriteLine(messageStr);
								writer.Flush();
								// ReadToEnd waits until the target closes the pipe. The answer
								// must equal the enum name "CmdOk" before the process gets up to 1
								// s to exit.
								var ans = reader.ReadToEnd();
								if (ans == TzCommandError.CmdOk.ToString())
									res = true;

							}
						}
						if (res)
							item.WaitForExit(1000);
					}
				}

				// Services are stopped after the polite pass and before any forced termination.
				StartStopService(false, "OBBENIX Utility");
				StartStopService(false, "OBBENIX Server");

                // A fresh query over a wider set of names, so processes that already exited are
                // not included.
                List<Process> appsToTerminate = new List<Process>();

                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Server Agent"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Client"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX SQLRestore"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Update Manager"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX XML Wizard"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX REST Server"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Server"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Scan"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX License"));
                appsToTerminate.AddRange(Process.GetProcessesByName("OBBENIX Utility"));
  
                foreach(var item in appsToTerminate)
                {
                    if(item.Id != Process.GetCurrentProcess().Id)
                    {
                        foreach(ProcessThread tr in item.Threads)
                        {
                            // REST Server threads get WM_SYSCOMMAND carrying WM_TZSERVICEPATH,
                            // while all other processes get WM_QUIT; posting stops as soon as the
                            // process has exited.
                            if (item.ProcessName.Contains("OBBENIX REST Server"))
                            {
                                TzWindowsUtils.PostThreadMessage(tr.Id, (int)Msg.WM_SYSCOMMAND, (int)Msg.WM_TZSERVICEPATH, 0);
                            }
                            else
                            {
                                TzWindowsUtils.PostThreadMessage(tr.Id, (int)Msg.WM_QUIT, 0, 0);
                            }

							if (item.HasExited)
                            {
                                break;
                            }
						}
                        // Escalation: wait 1 s, post WM_QUIT to every thread, wait up to 5 s more,
                        // then Kill. A process that ignores messages therefore dies after about 6
                        // s.
                        item.WaitForExit(1000);
                        foreach (ProcessThread tr in item.Threads)
                        {
                            TzWindowsUtils.PostThreadMessage(tr.Id, (int)Msg.WM_QUIT, 0, 0);
							if (item.HasExited)
							{
								break;
							}
						}
                        if (!item.HasExited)
                        {
							item.WaitForExit(5000);
							if (!item.HasExited)
							{
								item.Kill();
							}
						}
					}
                }

                // Unregistering and SetData run only if nothing threw; ClearTemp below runs only
                // on success.
                UnregisterAssemblies();
                ObbenixDataHelper.SetData();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }

            TzFileUtils.ClearTemp();

            return true;
        }

        /// <summary>
        /// Reads name=value arguments made of word characters only. For example
        /// "SetupKind=Standalone" gives name SetupKind and value Standalone, and "/SetupType=Full"
        /// also matches because Match searches anywhere. A repeated name makes Add throw before the
        /// try block, so the exception leaves this method.
        /// </summary>
        public static int UpdateRegValues(List<string> listArgs)
        {
            Dictionary<string, string> arguments = new Dictionary<string, string>();

            string patternRegVal = @"(?<arg>[\w]+)=(?<value>[\w]+)";

            foreach (var itemArg in listArgs)
            {
                var matchArg = Regex.Match(itemArg, patternRegVal);
                if (matchArg.Success)
                {
					string arg = matchArg.Groups["arg"].Value;
					string value = matchArg.Groups["value"].Value;
					arguments.Add(arg, value);
				}
            }

			// An absent key leaves the variable null, so that registry value is not written.
			arguments.TryGetValue("SetupKind", out var setupKindCommand);
            arguments.TryGetValue("SetupType", out var setupTypeCommand);

			var keyPath = @"Software\Obbenix Software\Obbenix";

			try
			{
				// Указываем полный путь в ключе SOFTWARE
				var reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(keyPath, true);

				if (reg != null)
				{
					if (setupKindCommand != null)
					{
						// When EqualNoCase matches "Standalone", an empty "Standalone" value is
						// stored and SetupKind is written as "Network" instead.
						if (TzIxtaVikHelper.EqualNoCase(setupKindCommand, "Standalone", false))
						{
							reg.SetValue("Standalone", string.Empty);
							setupKindCommand = "Network";
						}
						reg.SetValue("SetupKind", setupKindCommand);
					}
					if (setupTypeCommand != null)
					{
						reg.SetValue("SetupType", setupTypeCommand);
					}

					reg.Close();
					return 1;
				}
			}
			catch
			{
			}

			return 0;
        }

        /// <summary>
        /// true starts the service only when it is Stopped, leaving a paused service as it is;
        /// false stops it whenever it is not Stopped. A missing service is a no-op. Only wait
        /// timeouts are swallowed; exceptions from Start or Stop propagate to the caller's catch.
        /// </summary>
        private static void StartStopService(bool startOrStop, string serviceName, int timeoutSec = 30)
        {
			var iService = TzServiceManager.FindService(serviceName);

			if (iService != null)
			{
				if (startOrStop)
				{
					if (iService.Status == ServiceControllerStatus.Stopped)
					{
						iService.Start();
						try
						{
							iService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeoutSec));
						}
						catch
						{
						}
					}
				}
				else
				{
					if (iService.Status != ServiceControllerStatus.Stopped)
					{
						iService.Stop();
						try
						{
							iService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeoutSec));
						}
						catch
						{
						}
					}
				}
			}
        }
    }
}
