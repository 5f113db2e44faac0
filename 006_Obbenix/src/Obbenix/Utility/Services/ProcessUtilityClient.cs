/*
 * Runs the utility executable that sits next to this assembly, with one command-line switch per
 * operation, and waits for it to exit. An exit code of 1 counts as success and yields msg "OK";
 * any other exit code or an exception yields failure text. PipeUtilityClient also calls
 * ExecuteProcess directly as its fallback.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Obbenix.Utility.Services;

public class ProcessUtilityClient : IUtilityService
{
	private readonly ILogger _logger;

	private readonly string _utilityExePath;

    public ProcessUtilityClient(ILogger logger)
	{
		_logger = logger;

		// If the assembly directory is null, the path falls back to the bare file name, which is
		// resolved relative to the current directory.
		_utilityExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, UtilityConst.UtilityExe);
	}

	public bool InitObbenixScan(out string msg)
	{
			return ExecuteProcess("-initScan", out msg);
	}

	public bool PauseObbenixService(out string msg)
	{
			return ExecuteProcess("-pauseserver", out msg);
	}

	public bool RestartObbenixService(out string msg)
	{
			return ExecuteProcess("-restartserver", out msg);
	}

	public bool StartObbenixService(out string msg)
	{
			return ExecuteProcess("-startserver", out msg);
	}

	public bool StopObbenixService(out string msg)
	{
			return ExecuteProcess("-stopserver", out msg);
	}

	public bool ObbenixInstall(out string msg)
	{
			return ExecuteProcess("-install", out msg);
	}

	public bool ObbenixUninstall(out string msg)
	{
			return ExecuteProcess("-uninstall", out msg);
	}

	/// <summary>
	/// Public so PipeUtilityClient can pass its switch straight through; the switch is the entire
	/// argument string.
	/// </summary>
	public bool ExecuteProcess(string command, out string msg)
	{
			_logger.LogInformation($"ProcessUtilityClient.Execute '{command}'");

			Process process = null;
			msg = null;
			try
			{
				// With shell execute on, output is not captured, so only the exit code tells the
				// result.
				var startInfo = new ProcessStartInfo(_utilityExePath, command)
				{
					UseShellExecute = true,
				};

				process = Process.Start(startInfo) ?? throw new Exception("Process is null");
				process.WaitForExit();
				// The expected success code is 1, not 0; an exit code of 0 produces "Utility
				// error. Code = 0".
				if (process.ExitCode == 1)
				{
					msg = UtilityConst.OK;
					return true;
				}
				else
				{
					msg = $"Utility error. Code = {process.ExitCode}";
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "ProcessUtilityClient.Execute exception");
				msg = ex.Message;
			}
			finally
			{
				// The process is disposed on every path, including when WaitForExit or Start
				// throws.
				process?.Dispose();
			}
		return false;
	}
}
