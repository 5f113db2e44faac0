/*
 * Sends utility commands as one-line messages over a named pipe and treats the reply text as the
 * result. If a pipe attempt fails, it falls back to launching the utility executable through
 * ProcessUtilityClient. Each public method pairs a pipe message with the matching command-line
 * switch. It returns true with msg set to null only when the reply is exactly "OK"; otherwise msg
 * keeps the reply or the error text.
 */
using System;
using System.IO;
using System.IO.Pipes;
using Microsoft.Extensions.Logging;

namespace Obbenix.Utility.Services;

public class PipeUtilityClient : IUtilityService
{
	private readonly ILogger _logger;

	private ProcessUtilityClient _processUtility;

	/// <summary>
	/// Once a pipe call fails this becomes false and nothing resets it, so every later call on this
	/// instance goes straight to the process fallback.
	/// </summary>
	private bool _usePipes = true;

    public PipeUtilityClient(ILogger logger)
	{
		_logger = logger;

		_processUtility = new ProcessUtilityClient(logger);
    }

	/// <summary>
	/// command is the pipe message and commandArgs is the switch used by the fallback; the raw
	/// reply text is returned unchanged.
	/// </summary>
	private string Execute(string command, string commandArgs)
	{
		if (_usePipes)
		{
			try
			{
				// тот, к кому подключаемся - NamedPipeServerStream
				using (var client = new NamedPipeClientStream(".", UtilityConst.PipeName, PipeDirection.InOut))
				{
					// даём ему время - микросервисам всё-таки
					client.Connect(10_000); // 10 секунд
					var reader = new StreamReader(client);
					var writer = new StreamWriter(client) { AutoFlush = true };

					// One line is written, then ReadToEnd blocks until the server closes its end,
					// so the reply is everything the server writes before it disconnects.
					writer.WriteLine(command);
					return reader.ReadToEnd();
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "UtilityClient.Execute pipe exception");
				_usePipes = false;
			}
		}
		string ret;
		// The fallback's bool result is ignored: ExecuteProcess sets ret to "OK" on success, so
		// the callers' comparison works the same way on both paths.
		_processUtility.ExecuteProcess(commandArgs, out ret);
		return ret;
	}

	public bool StartObbenixService(out string msg)
	{
		msg = Execute(UtilityConst.TM_START_OBBENIX_SERVER, "-startserver");
		// The comparison is exact, so a reply such as "OK\r\n" would count as a failure and be
		// returned in msg.
		if (msg == UtilityConst.OK)
		{
			msg = null;
			return true;
		}
		return false;
	}

	public bool StopObbenixService(out string msg)
	{
        msg = Execute(UtilityConst.TM_STOP_OBBENIX_SERVER, "-stopserver");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}

	public bool PauseObbenixService(out string msg)
	{
        msg = Execute(UtilityConst.TM_PAUSE_OBBENIX_SERVER, "-pauseserver");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}

	public bool RestartObbenixService(out string msg)
	{
        msg = Execute(UtilityConst.TM_RESTART_OBBENIX_SERVER, "-restartserver");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}

	public bool InitObbenixScan(out string msg)
	{
        msg = Execute(UtilityConst.TM_INIT_OBBENIX_SCAN, "-initScan");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}

	public bool ObbenixInstall(out string msg)
	{
		msg = Execute(UtilityConst.TM_OBBENIX_INSTALL, "-install");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}

	public bool ObbenixUninstall(out string msg)
	{
        msg = Execute(UtilityConst.TM_OBBENIX_UNINSTALL, "-uninstall");
        if (msg == UtilityConst.OK)
        {
            msg = null;
            return true;
        }
        return false;
	}
}
