/*
 * Builds NLog-backed loggers from one process-wide setup that both entry points share. The first
 * call to GetLogger or GetNLogger runs Initialize, which can first choose and create the log
 * directory. It then builds a Microsoft.Extensions.Logging factory bridged to NLog and loads
 * NLog.config from the program folder with two custom layout renderers. Later calls reuse the
 * cached factories.
 */
using System;
using System.Diagnostics;
using System.IO;
using NLog;
using NLog.Config;
using NLog.Extensions.Logging;
using NLog.LayoutRenderers;
using NLog.LayoutRenderers.Wrappers;
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.Shared.LogHelpers;

public static class NLogHelper
{
	/// <summary>
	/// Set only by SetLogDir; Initialize checks it so a setLogDir request does not replace a
	/// directory already chosen.
	/// </summary>
	public static bool LogDirInitialized { get; private set; }

	/// <summary>
	/// Get a logger instance. If one doesn't exist it'll create it on the given logDir directory.
	/// </summary>
	public static Microsoft.Extensions.Logging.ILogger GetLogger(
		string name,
		bool setLogDir = false,
		string? logDir = null
	)
	{
		// setLogDir and logDir matter only when this call triggers Initialize; once the factory
		// exists they are ignored.
		return GetOrCreateFactory(setLogDir, logDir).CreateLogger(name);
	}

	public static NLog.Logger GetNLogger(
		string name,
		bool setLogDir = false,
		string? logDir = null
	)
	{
		return GetOrCreateNlogFactory(setLogDir, logDir).GetLogger(name);
	}

	public static void SetLogDir(string? logDir = null)
	{
		// The program folder is the application's base directory, e.g. C:\App.
		var exeDir = AppContext.BaseDirectory;
		// With no logDir the target is Logs under the base directory, e.g. C:\App\Logs.
		var targetDir = logDir ?? Path.Combine(exeDir, "Logs");
		
		if (!Directory.Exists(targetDir))
		{
			Directory.CreateDirectory(targetDir);
		}

		// Layouts can read the directory from the global diagnostics context key logDir; a later
		// call overwrites it.
		NLog.GlobalDiagnosticsContext.Set("logDir", targetDir);
		LogDirInitialized = true;
	}

	private static void Initialize(bool setLogDir = false, string? logDir = null)
	{
		var exeDir = AppContext.BaseDirectory;
		if (setLogDir && !LogDirInitialized)
		{
			SetLogDir(logDir);
		}

		_factory = LoggerFactory.Create(builder =>
		{
			builder.ClearProviders();

			builder.AddNLog(
				new NLogProviderOptions
				{
					CaptureMessageProperties = true,
					CaptureMessageTemplates = true,
				},
				_ => _nLogFactory!
			);
		});

		var nlogConfigPath = Path.Combine(exeDir, "NLog.config");
		// The tab and pid renderers are registered before the file is read so NLog.config layouts
		// can use them.
		LogManager.Setup()
			.SetupExtensions(x => { x.RegisterLayoutRenderer<TabLayoutRenderer>("tab").RegisterLayoutRenderer<PIDLayoutRenderer>("pid"); })
			.LoadConfigurationFromFile(nlogConfigPath, true);
		_nLogFactory = LogManager.LogFactory;
	}

	private static Microsoft.Extensions.Logging.ILoggerFactory? _factory;
	private static NLog.LogFactory? _nLogFactory;

	private static Microsoft.Extensions.Logging.ILoggerFactory GetOrCreateFactory(
		bool setLogDir = false,
		string? logDir = null
	)
	{
		if (_factory != null)
		{
			return _factory;
		}
		Initialize(setLogDir, logDir);
		return _factory!;
	}

	private static NLog.LogFactory GetOrCreateNlogFactory(
		bool setLogDir = false,
		string? logDir = null
	)
	{
		if (_nLogFactory != null)
		{
			return _nLogFactory;
		}
		Initialize(setLogDir, logDir);
		return _nLogFactory!;
    }
}

[LayoutRenderer("pid")]
public class PIDLayoutRenderer : LayoutRenderer
{
	protected override void Append(
		System.Text.StringBuilder builder, 
		LogEventInfo logEvent
	)
	{
		// The process id is looked up again for each rendered event.
		builder.Append(Process.GetCurrentProcess().Id);
	}
}

[LayoutRenderer("tab")]
public class TabLayoutRenderer : LayoutRenderer
{
	protected override void Append(
		System.Text.StringBuilder builder,
		LogEventInfo logEvent
	)
	{
		builder.Append("\t");
	}
}
