/*
 * Runs the TCP server and its startup cycle. A static part points library log callbacks at named
 * loggers and collects the embedded SQL script resources. Each instance builds a DI container and
 * keeps a background log thread. StartAsync runs StartingAsync on its own thread: start the
 * listener, then repeat InitServerInstance until it succeeds, is cancelled or StartingPeriod runs
 * out, then call OnStarted or OnStopped. Accepted sockets pass through CreateNetClient and
 * InitClient into clientList and clientHash, and logins are tracked in dictLoginUsers. Queued
 * command and connection records are drained by the log thread, a companion REST process is driven
 * over a named pipe, and license file changes reset the license and drop users.
 */
#region Using Directives......
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;
using Obbenix.Fa.BuildingBlocks.Domain.Modules;
using Obbenix.Fa.DB;
using Obbenix.Fa.Shared.Licensing;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.Reporting.Infrastructure.DB;
using Obbenix.Fa.Shared.LogHelpers;
using Obbenix.Fa.Vats.Migrations.MigrationsEngine;
using Obbenix.Fa.Vats.Migrations.Types.Exceptions;
using RenvaVex;
using RenvaVex.Automation;
using RenvaVex.DB;

using JalraRex.Core.ApiKey;
using JalraRex.MasterDB;
using JalraRex.Net;
using JalraRex.Utils;
using JalraRex.Utils.Helpers;
using IxtaVik;




#endregion Using Directives......

namespace JalraRex
{
	/// <summary>
	/// Open connection to the server
	/// </summary>
	public class TzServer : IServer, IDisposable
	{
		#region static			
		/// <summary>
		/// Runs once before the first use of TzServer. Static field initializers run before this
		/// body, so scriptFiles, comparer and random are already usable here. Every manifest
		/// resource whose name starts with ScriptPath becomes a script file. The files are sorted
		/// with comparer and the last one's version becomes MaxVersion. With no matching resources,
		/// MaxVersion keeps TzVersion.MinVersion, and DBVersion is then fixed to the same value.
		/// </summary>
		static TzServer()
		{
			// Code in TzTypesSettings and TzQuery logs through these delegates, so they must be
			// set before any of that code runs.
			TzTypesSettings.OnLogMessage = LogMessage;
			TzTypesSettings.OnLogException = LogException;

			TzQuery.OnLogMessage = LogMessage;
			TzQuery.OnLogException2 = LogException;
			
			serverLogger = new NLogger("Server");
			serverErrorLogger = new NLogger("ServerError");
			sqlLogger = new NLogger("SqlError");
			
			Assembly assembly = Assembly.GetExecutingAssembly();
			string[] resourceNames = assembly.GetManifestResourceNames();

			foreach (string resourceName in resourceNames)
			{
				if (resourceName.StartsWith(ScriptPath))
				{
					TzScriptFile scriptFile = new TzScriptFile(resourceName);
					scriptFiles.Add(scriptFile);
				}
			}

			if (scriptFiles.Any())
			{
				scriptFiles.Sort(comparer);
				// Last() is taken only after the sort, so MaxVersion depends on the order comparer
				// produces.
				MaxVersion = scriptFiles.Last().Version;
			}

			DBVersion = MaxVersion;
		}

		/// <summary>
		/// Set by the constructor and cleared by Done, so only the most recently built server is
		/// reachable here.
		/// </summary>
		public static TzServer Instance { get; private set; }


		public const string ScriptPath = "JalraRex.Resources.SQLScripts";

		/// <summary>
		/// The comparison is strict: a script whose version equals minVersion is left out. Passing
		/// version X returns only the files after X, in the order the static constructor sorted
		/// them.
		/// </summary>
		public static List<TzScriptFile> GetScriptFiles(TzVersion minVersion)
		{
			return scriptFiles.Where(file => file.Version.CompareTo(minVersion) > 0).ToList();
		}

		private static readonly List<TzScriptFile> scriptFiles = new List<TzScriptFile>();
		private static readonly Random random = new Random();

		private static readonly NLogger serverLogger;
		private static readonly NLogger serverErrorLogger;
		private static readonly NLogger sqlLogger;

		private static readonly TzScriptComparer<TzScriptFile> comparer = new TzScriptComparer<TzScriptFile>();

		/// <summary>
		/// When false, LogException clears any assert request it receives.
		/// </summary>
		public static bool AllowAssert = true;

		public static readonly TzVersion DBVersion;
		public static TzVersion MaxVersion { get; } = TzVersion.MinVersion;

		/// <summary>
		/// A message passes only when TzTypesSettings.LogLevel is at least logLevel; for example,
		/// LogLevel 2 lets levels 0 to 2 through. The source argument is not used. NoInlining keeps
		/// each wrapper as a real stack frame, so the skipFrames counts added by the overloads
		/// below land on the original caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string source, string message, int skipFrames = 1, int logLevel = 0)
        {
			if (TzTypesSettings.LogLevel >= logLevel)
			{
			    LogMessage( message, skipFrames);
            }
		}
        
		/// <summary>Logs when the configured log level (TzTypesSettings.LogLevel) reaches the message's level.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string source, string message, LogLevel level) => LogMessage(source, message, 2, (int)level);

		/// <summary>
		/// Frame count example for this overload: the inner writer builds StackFrame(1 + 2) = 3.
		/// Frames 0 to 2 are the inner writer, the four-argument overload and this overload, so
		/// frame 3 is the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string message, LogLevel level) => LogMessage(null, message, 2, (int)level);

		/// <summary>
		/// Only Error maps to LogLevel.Error; every other message type is logged at Information.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string source, string message, Obbenix.Core.Messages.LogMessageType type, int skipFrames = 0) =>
			LogMessage(source, message, 2 + skipFrames, (int)(type == Obbenix.Core.Messages.LogMessageType.Error ? LogLevel.Error : LogLevel.Information));

		/// <summary>
		/// The type argument is not used; the message is always filtered at Information level.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string source, string message, int skipFrames, Obbenix.Core.Common.TzLogType type) => LogMessage(source, message, 1 + skipFrames, (int)LogLevel.Information);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string message, Obbenix.Core.Common.TzLogType type) => LogMessage(null, message, 2, (int)LogLevel.Information);

		/// <summary>
		/// The event name becomes a prefix, e.g. "SomeEvent: text", and the message is filtered at
		/// Debug level.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string source, string message, LogEvents logEvent, int skipFrames = 0) =>
			LogMessage(source, $"{logEvent}: {message}", 2 + skipFrames, (int)LogLevel.Debug);

		/// <summary>
		/// Does nothing unless file logging is enabled. StackFrame(1 + skipFrames) skips this
		/// method plus skipFrames wrappers, so a direct call with 0 tags the line
		/// "[Namespace.Type.Method] " with the calling method. If the frame lookup throws, the
		/// prefix is empty and the message is still written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogMessage(string message, int skipFrames = 0)
		{
			if (!TzTypesSettings.EnabledFileLog)
			{
				return;
			}

			string src;
			try
			{
				StackFrame sf = new StackFrame(1 + skipFrames);
				MethodBase mb = sf.GetMethod();
				src = $"[{mb.DeclaringType.FullName}.{mb.Name}] ";

			}
			catch (Exception)
			{
				Console.WriteLine("LogMessage exception");
				src = "";
			}


			serverLogger.LogInfo(src + message);
		}

		/// <summary>
		/// The passed source is always replaced by the direct caller's name. The output line is
		/// that name left-aligned in 60 characters, a newline, then the message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogSQLMessage(string source, string message)
		{
			if (!TzTypesSettings.EnabledFileLog)
			{
				return;
			}
			try
			{
				StackFrame sf = new StackFrame(1);
				MethodBase mb = sf.GetMethod();
				source = $"[{mb.DeclaringType.FullName}.{mb.Name}]";
			}
			catch (Exception)
			{
				Console.WriteLine("LogMessage exception");
				source = "[NULL]";
			}

			sqlLogger.LogInfo("{0,-60}{1}{2}", source, Environment.NewLine, message);
		}

		/// <summary>
		/// The summary message comes from the innermost exception, but the text written is the full
		/// ToString of the exception as passed. A tab is inserted after every line break so
		/// continuation lines indent under the header. Socket errors keep only the code and
		/// message, and code 10004 returns before anything is written. Any failure inside is
		/// swallowed, so a logging call never throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogException(string source, Exception ex, bool assert = false)
		{
			if (!AllowAssert) assert = false;
			Exception baseEx = ex;
			try
			{
				StackFrame sf = new StackFrame(1);
				MethodBase mb = sf.GetMethod();
				source = $"[{mb.DeclaringType.FullName}.{mb.Name}]";
			}
			catch (Exception)
			{
				Console.WriteLine("LogMessage exception");
				source = "[NULL]";
			}

			string message=string.Empty;
			try
            {
				ex = ex.GetBaseException();
				StringBuilder sbExceptionText = new StringBuilder();
				if (ex is SocketException exception1)
				{
					message = $"{exception1.ErrorCode} - {exception1.Message}";
					if (exception1.ErrorCode == 10004) return;
					sbExceptionText.Append(message.Replace(Environment.NewLine, Environment.NewLine + "\t"));
					//сбрасываем выполнение потока. 10004 сбрасывается штатно        
				}
				else
				{
					message = ex.Message;
					sbExceptionText.Append(baseEx.ToString().Replace(Environment.NewLine, Environment.NewLine + "\t"));
					// Both file exception types carry a FusionLog. It is appended, indented the
					// same way, only when it is not null.
					if (ex is FileNotFoundException notFoundException)
					{
						if (notFoundException.FusionLog != null)
							sbExceptionText.Append(
								$"{Environment.NewLine}\tFusionLog:{Environment.NewLine}\t{notFoundException.FusionLog.Replace(Environment.NewLine, Environment.NewLine + "\t")}");
					}
					else if (ex is FileLoadException loadException)
					{
						if (loadException.FusionLog != null)
							sbExceptionText.Append(
								$"{Environment.NewLine}\tFusionLog:{Environment.NewLine}\t{loadException.FusionLog.Replace(Environment.NewLine, Environment.NewLine + "\t")}");
					}
				}

				// In this format, {0} is the newline, {1} is the caller name padded to 60
				// characters and {2} is the indented exception text.
				if (TzTypesSettings.EnabledFileLog)
					serverErrorLogger.LogInfo("{1,-60}{0}\tEXCEPTION:{2}{0}", Environment.NewLine, source, sbExceptionText.ToString());
				if (TzTypesSettings.EnabledEventLog)
					ServiceLocator.RuntimePlatform.WriteWarningToSystemLog(sbExceptionText.ToString());
				// A one-line "EXCEPTION: message" also goes to the general server log, subject to
				// LogMessage's own file-log switch.
				LogMessage(source, $"EXCEPTION: {message}");
			}
			catch (Exception)
			{
				//******** НИЧЕГО НЕ ДЕЛАТЬ. НЕ ЛОГИРОВАТЬ ГЛЮКИ С ЛОГИРОВАНИЕМ  ********
			}
		}

		/// <summary>
		/// The source argument is replaced by the caller's name, and the error is written after a
		/// tab on the same line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogCommandError(string source, TzCommandError error)
		{
			if (!TzTypesSettings.EnabledFileLog)
			{
				return;
			}
			try
			{
				StackFrame sf = new StackFrame(1);
				MethodBase mb = sf.GetMethod();
				source = $"[{mb.DeclaringType.FullName}.{mb.Name}]";
			}
			catch (Exception)
			{
				Console.WriteLine("LogMessage exception");
				source = "[NULL]";
			}
			serverLogger.LogInfo("{0,-60}\t{1}", source, error);
		}
        #endregion static

		#region Fields...

		/// <summary>
		/// Rebuilt by InitServiceProvider at construction and on every Restart. CreateScope and the
		/// master outbox action always resolve from whichever container is current.
		/// </summary>
		private ServiceProvider _serviceProvider;
		/// <summary>
		/// Internal servers skip instance discovery, license reset and automation setup in Init, so
		/// their AutomationManager stays null.
		/// </summary>
		private readonly bool isInternal;
		/// <summary>
		/// False until the first OnStarted has run. On every later start, OnStarted drops the
		/// kickable non-system clients that are still connected.
		/// </summary>
		private bool isDropAfterStarting;
		/// <summary>
		/// Loop flag for the log thread. Done clears it, and the loop notices only at its next
		/// wake-up.
		/// </summary>
		private bool isLogging;
		private bool isDisposed;
		private Thread logThread;
		/// <summary>
		/// Auto-reset signal set whenever a record is queued. One wake-up drains everything queued
		/// so far, so several Set calls may lead to a single pass.
		/// </summary>
		private AutoResetEvent logThreadWait;
		/// <summary>
		/// Linked to the caller's token. CancelStartAsync and StopAsync cancel it, which also
		/// cancels any network source linked to the same start token.
		/// </summary>
		private CancellationTokenSource _ctsStart;
		private CancellationTokenSource _ctsNetwork;
		private CancellationToken _startCancellationToken;
		/// <summary>
		/// Both task fields are written with Interlocked.Exchange and read through the properties
		/// below. A non-null _startingTask is what IsRunning reports.
		/// </summary>
		private Task _listenerTask;
		private Task _startingTask;
		private Process _restServerProcess;
		/// <summary>
		/// One-shot timer that batches bursts of license file events into a single LicenseRestart,
		/// fired LicenseRestartDelayMs after the last event.
		/// </summary>
		private Timer _licenseRestartTimer;
		private const int LicenseRestartDelayMs = 100;

		/// <summary>
		/// Serialises AddLoginUser, so finding duplicate sessions, dropping them and registering
		/// the new login happen as one step.
		/// </summary>
		private readonly object loginObj = new object();
		/// <summary>
		/// Locked on the list itself. Most readers iterate a copy taken under the lock rather than
		/// the live list.
		/// </summary>
		private List<INetClient> clientList = new List<INetClient>();
		/// <summary>
		/// Login to its set of clients, compared case-insensitively, so "Admin" and "admin" share
		/// one entry. Locked on the dictionary itself.
		/// </summary>
		private Dictionary<string, TzNetClientData> dictLoginUsers = new Dictionary<string, TzNetClientData>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Lookup by client ID for GetNetClient. InitClient adds an entry and UninitClient removes
		/// it, alongside clientList.
		/// </summary>
		private Dictionary<Guid, INetClient> clientHash = new Dictionary<Guid, INetClient>();
		/// <summary>
		/// Pending records from ShowCommandInfo, ShowCommandResult, InitClient and UninitClient.
		/// They are written under _syncCmdQueue and swapped out in one piece by the log thread.
		/// </summary>
		private Queue<CmdInfo> commands = new Queue<CmdInfo>();
		/// <summary>
		/// Command ID to its latest record. Guarded by _syncCommands and trimmed once it grows past
		/// MaxCountVisibleCommands.
		/// </summary>
		private Dictionary<Guid, CmdInfo> _dictCommands = new Dictionary<Guid, CmdInfo>();
		private int MaxCountVisibleCommands = 1000;
		private readonly object _syncCommands = new object();
		private readonly object _syncCmdQueue = new object();
		private readonly object _licenseRestartLock = new object();

		#endregion Fields...

		#region Events...

		public event Action<RestartNeededEventArgs> RestartNeeded;
		public event NullEventHandler RestartStarted;
		public event NullEventHandler Restarted;
		public event NullEventHandler StartCanceled;
		public event NullEventHandler TryToStart;
		public event Action<INetClient> ClientConnected;
		public event Action<INetClient> ClientDisconnected;
		public event Action<CmdInfo> CommandStarted;
		public event Action<CmdInfo> CommandStoped;
		public event Action<CancellationToken> Started;
		public event Action<CancellationToken> NetworkStarted;
		public event NullEventHandler Stoped;
		public event NullEventHandler NetworkStoped;
		public event NullEventHandler Exited;
		public event Action<List<CmdInfo>> CommandProcessing;
		public event Action<Exception> ListenErrorHandled;
		public event Action<string> InitErrorHandled;
		public event Action<bool> BeforeStartCancel;
		public event Action<bool> AfterStartCancel;
		private event Action<TzNetClient> NetClientConnected;
		private event Action<TzNetClient> NetClientLogined;

		#endregion Events...

		#region Properties...

		private bool CanClientConnected
		{
			// MaxUsers of zero or less means no limit. For example, with MaxUsers 5 and five
			// clients (internal ones included), the sixth is refused.
			get { return Settings.MaxUsers <= 0 || clientList.Count < Settings.MaxUsers; }
		}

		public IServerSettings Settings
		{
			// Read through the locator on every access, so replaced settings take effect
			// immediately.
			get { return ServerServiceLocator.SettingsProvider.Settings; }
		}

		public IPAddress ListenAddress { get; private set; }

		internal AutomationManager AutomationManager { get; private set; }

		public ushort? ServerPort { get; set; }

		public ushort? RestApiPort { get; private set; }

		public ConcurrentDictionary<Guid, TzQueryOutOfMemoryHandler> OutOfMemoryHandlers { get; private set; } = new ConcurrentDictionary<Guid, TzQueryOutOfMemoryHandler>();

		public Task StartingTask
		{
			get
			{
				Task task = null;
				// Exchanging into a local reads the field with a full memory fence, so other
				// threads see the latest task reference.
				Interlocked.Exchange(ref task, _startingTask);
				return task;
			}
		}

		private Task ListenerTask
		{
			get
			{
				Task task = null;
				Interlocked.Exchange(ref task, _listenerTask);
				return task;
			}
		}

		public bool IsRunning
		{
			// Stays true after a start finishes. Only StopAsync or a completed CancelStartAsync
			// clears the field.
			get { return StartingTask != null; }
		}

		/// <summary>
		/// True only while InitServerInstance is executing; its finally block resets it.
		/// </summary>
		public bool IsInitServer { get; private set; }

		public bool IsRestStarted
		{
			get { return _restServerProcess != null; }
		}

		public bool IsLoopbackAddress
		{
			get { return IPAddress.IsLoopback(ListenAddress); }
		}

		#endregion Properties...

		/// <summary>
		/// Instance is published before Init, so anything during Init or StartNetworkAsync that
		/// reads TzServer.Instance gets this object.
		/// </summary>
		public TzServer(bool isInternal = false)
		{
			this.isInternal = isInternal;
			Instance = this;
			Init();
		}

        #region Private Methods...

		/// <summary>
		/// Measures the current start attempt. StartingAsync restarts it, and both StartingAsync
		/// and MustStopInit compare its elapsed seconds with StartingPeriod.
		/// </summary>
		private System.Diagnostics.Stopwatch swStart = new Stopwatch();
		/// <summary>
		/// Logs environment and license identification, then builds the container before anything
		/// can resolve services. It starts the log thread before clients can queue records, and
		/// only for non-internal servers resets the license server and creates the automation
		/// manager.
		/// </summary>
		private void Init()
		{
			LogMessage("TzServer", ServiceLocator.RuntimePlatform.GetPlatformInfoString());
			LogMessage("TzServer", $"{TzTypesSettings.FullProductVersion}\tTypes Version: {TzUtils.GetFileVersion()}");
			LogMessage("TzServer", "Install Code: " + TzLicenseManager.LicenseInstance.InstallCode);


			LogMessage("TzServer.Init", "Init\t...");

			InitServiceProvider();

			logThreadWait = new AutoResetEvent(false);
			// The lambda is async void, so the dedicated thread exits at the first await that does
			// not finish synchronously. The loop then continues wherever that await resumes;
			// LogThreadMethodAsync catches its own exceptions.
			logThread = new Thread(async _ => await LogThreadMethodAsync());
			logThread.Name = "Obbenix Server Log Thread";
			logThread.IsBackground = true;
			ServiceLocator.RuntimePlatform.SetThreadSta(logThread);
			logThread.Start();
			

			if (!isInternal)
            {
				ObbenixInstanceHelper.GetInstances();
				ServiceLocator.LicenseServer.Reset(Settings.Current.SysLogin);
				AutomationManager = new AutomationManager(this);
			}
				

			LogMessage("TzServer.Init", "Init\tOK");
		}

		/// <summary>
		/// The isDisposed guard makes this run once. It clears Instance, blocks on StopAsync, then
		/// closes clients one at a time until clientList is empty, clears the log loop flag and
		/// raises Exited. Errors are logged and not rethrown.
		/// </summary>
		private void Done()
		{
			if (isDisposed) return;
			try 
			{
				LogMessage("TzServer.Done", "Done\t...");
				isDisposed = true;
				Instance = null;

				StopAsync().GetAwaiter().GetResult();

				// Always closes clientList[0]; the loop ends only once the list is empty.
				while (clientList.Count > 0)
				{
					INetClient client = clientList[0];
					if (TzTypesSettings.LogLevel > 0)
					{
						LogMessage(null, client.IDString + " TZ_CI close - Server Done");
					}
					client.Close();
				}

				isLogging = false;

				try
				{
					Exited?.Invoke();
				}
				catch (Exception e)
				{
					LogException(null, e);
				}
				
				LogMessage("TzServer.Done", "Done\tOK");
			}
			catch (Exception ex)
			{
				LogException("TzServer.Done", ex);
			}
		}

		private void InitServiceProvider()
		{
            // The previous container is disposed before the new one is built, so the singletons
            // resolved from it are released.
            _serviceProvider?.Dispose();
			ServiceCollection services = new ServiceCollection();

			ConfigureServices(services, Settings.Current);

			_serviceProvider = services.BuildServiceProvider();
			
			// The lambda reads _serviceProvider each time it runs, so after a rebuild the outbox
			// processor comes from the new container.
			ServerServiceLocator.WithSendMasterOutboxAction(() =>
			{
			    _serviceProvider.GetRequiredService<MasterOutboxProcessor>().Process();
			});
		}

		/// <summary>
		/// Both DbContexts share the master connection string. Each keeps its migration history in
		/// an "__EFMigrationsHistory" table under its own schema, so the two histories stay
		/// separate. Contexts are transient and their options scoped.
		/// </summary>
		private void ConfigureServices(ServiceCollection services, ObbenixInstance instanceSettings)
		{
			services.AddSingleton<ILogger>(ServerServiceLocator.Logger);

			string connectionString = GetMasterDbConnectionString(instanceSettings);

			services.AddDbContext<AutomationLogContext>(options =>
			{
				options.UseSqlServer(connectionString, b =>
				{
					b.MigrationsAssembly(typeof(AutomationLogContext).Assembly.FullName);
					b.MigrationsHistoryTable("__EFMigrationsHistory", "automation");
				});
			}, ServiceLifetime.Transient, ServiceLifetime.Scoped);

			services.AddDbContext<UserAccessContext>(options =>
			{
				options.UseSqlServer(connectionString, b =>
				{
					b.MigrationsAssembly(typeof(UserAccessContext).Assembly.FullName);
					b.MigrationsHistoryTable("__EFMigrationsHistory", "users");
				});
			}, ServiceLifetime.Transient, ServiceLifetime.Scoped);

			services.AddSingleton<LicenseDataService>();
			services.AddSingleton<UserGroupService>();
			services.AddSingleton<UserAccountService>();
			services.AddSingleton<MasterOutboxProcessor>();
			services.AddTransient<AutomationLogManager>();
			services.AddSingleton<MasterDbInfo>();
			// The factory hands back the MasterDbInfo singleton, so both registrations resolve to
			// one object.
			services.AddSingleton<IMasterDbInfo>(sp => sp.GetRequiredService<MasterDbInfo>());
			services.AddModuleHealth();
		}

		/// <summary>
		/// With no master DB configured, settings are generated, and MasterDbLoginSelector picks
		/// among the configured servers by probing each against the database name. If it returns a
		/// server, the generated settings are linked to that server's login; otherwise they are
		/// used as generated. The connection string is built from the final settings.
		/// </summary>
		private string GetMasterDbConnectionString(ObbenixInstance instanceSettings)
		{
			ObbenixDB db = instanceSettings.DBSettings.MasterDb;
			if (db is null)
			{
				db = instanceSettings.GenerateMasterDBSettings();
				ObbenixSQLServer server = MasterDbLoginSelector.Select(db.Server, instanceSettings.DBSettings.Servers,
					x => MasterDbLoginSelector.Probe(x, db.Database));
				if (server is not null)
				{
					LogMessage("TzServer.GetMasterDbConnectionString",
						$"Login '{db.Login}' on '{db.Instance}' cannot use master DB '{db.Database}', switching to login '{server.Login}' on '{server.Name}'");
					db.LinkTo(server);
				}
			}

			return db.BuildSqlConnectionString(Settings);
		}

		#region ============================ START ====================================


		/// <summary>
		/// The order is: drop users left over from an earlier run, start the REST host and
		/// automation, set isDropAfterStarting, notify system clients, then raise Started. Every
		/// failure is logged here, so the start thread still completes its task.
		/// </summary>
		void OnStarted(CancellationToken cancellationToken)
		{
			try
			{
				// Алгоритм дропа существущих пользователей
				// 1) дропаем после остановки сервера если она происходила
				// 2) все остальные  дропы прозодят после запуска

				lock (clientList)
				{
					foreach (INetClient client in new List<INetClient>(clientList))
					{
						if (client.AllowKick)
						{
							if (!client.IsSysLogin && isDropAfterStarting)
							{
								client.DropUser(TzLocalization.CreateText(510156, "The user has been droped because server is restarted."), false);
							}
						}
					}
				}


				// ObbenixReport REST Server start			
				if (Settings.Current.HostRestApi)
				{
					StartRestAPI();
				}

				AutomationManager?.Start();

				isDropAfterStarting = true;

				lock (clientList)
				{
					// One Notify query is prepared per client and sent in turn to every system
					// client; other clients are skipped.
					using (TzQuery query = new TzQuery(TzCommand.CMD_SYSTEM_SERVER_STARTED))
					{
						query.QueryType = TzQueryType.Notify;
						foreach (INetClient client in new List<INetClient>(clientList))
						{
							if (!client.IsSysLogin) continue;
							client.PrepareQuery(query);
							client.SendQuery(query);
						}
					}
				}

				try
				{
					Started?.Invoke(cancellationToken);
				}
				catch (Exception e)
				{
					LogException(null, e);
				}
			}
			catch (Exception e)
			{
				LogException(null, e);
			}
		}
				
		/// <summary>
		/// The reverse of OnStarted: automation, then REST host, then the stop notice to system
		/// clients and the Stoped handlers. DropUsers runs last, after system clients have already
		/// received the notice.
		/// </summary>
		void OnStopped()
		{
			try
			{
				AutomationManager?.Stop();
				
				// ObbenixReport REST Server stop
				StopRestAPI();

				lock (clientList)
				{
					using (TzQuery query = new TzQuery(TzCommand.CMD_SYSTEM_SERVER_STOPED))
					{
						query.QueryType = TzQueryType.Notify;
						foreach (INetClient client in new List<INetClient>(clientList))
						{
							if (!client.IsSysLogin) continue;
							client.PrepareQuery(query);
							client.SendQuery(query);
						}
					}
				}

				try 
				{
					Stoped?.Invoke();
				}
				catch (Exception e)
				{
					LogException(null, e);
				}

				DropUsers(TzLocalization.CreateText(510020, "Client disconnected because Obbenix Server is down"));
			}
			catch (Exception e)
			{
				LogException(null, e);
			}
		}


        /// <summary>
        /// Behaviour depends on whether the listener task is still running. While it runs, only
        /// kickable non-system clients are dropped, with false as the second argument. Once it has
        /// stopped, every kickable client, system ones included, is dropped through the
        /// one-argument call. Clients with AllowKick false are never dropped.
        /// </summary>
        private void DropUsers(string message)
		{
            bool flag = ListenerTask != null && !ListenerTask.IsCompleted;

            lock (clientList)
			{
				foreach (INetClient client in new List<INetClient>(clientList))
				{
					if (!client.AllowKick) continue;
                    if (!flag)
                    {
                        client.DropUser(message);
                        continue;
                    }

                    if (!client.IsSysLogin)
                    {
                        client.DropUser(message, false);
                    }
				}
			}
		}

		void OnStartCanceled()
		{
			StartCanceled?.Invoke();
		}

		/// <summary>
		/// Resets the license server for the system login first. The users are then dropped with
		/// the given text, or with the localized license message when none is passed.
		/// </summary>
		void LicenseRestart(string msg = null)
		{
			ServiceLocator.LicenseServer.Reset(Settings.Current.SysLogin);

			msg ??= TzLocalization.Localize("ID_USER_DROPPED_BECAUSE_LICENSE");

			DropUsers(msg);
		}

		/// <summary>
		/// Retry loop. Each pass starts the network and, if that works, runs InitServerInstance;
		/// success ends the loop. Failures are retried silently while elapsed time is under
		/// StartingPeriod. The first failure past it is reported to InitErrorHandled and system
		/// clients and ends the loop. DBSetInit and cancellation end it at once. Example with
		/// StartingPeriod 60 and StartingInterval 10: a failing listener is retried about every 10
		/// s, and the first failure after 60 s is reported.
		/// </summary>
		private async Task<TzCommandError> StartingAsync(CancellationToken token)
		{
			bool isShowMessages = false;

			LogMessage(null, "Start\t...");
			try
			{
				LogMessage(null, "OnTryToStart");
				TryToStart?.Invoke();
			}
			catch (Exception e)
			{
				LogException(null, e);
			}

			swStart.Restart();
			int counter = 1;
			CommandErrorMessage result = new CommandErrorMessage();
			bool isRetry;
			do
			{
				isRetry = false;
				if (token.IsCancellationRequested)
				{
					result.Error = TzCommandError.ErrorCancel;
					break;
				}
				LogMessage(null, "Start Network");
				result = await StartNetworkAsync(token);

				if (token.IsCancellationRequested)
				{
					result.Error = TzCommandError.ErrorCancel;
					break;
				}

				// Computed after the attempt, so the time the attempt itself took counts toward
				// the period.
				isRetry = swStart.Elapsed.TotalSeconds < Settings.StartingPeriod;
				if (!isRetry) isShowMessages = true;

				if (result.Error == TzCommandError.None)
				{
					LogMessage(null, "InitServerInstance #" + counter++);
					result = await InitServerInstance(true, token);
                    //=============== ТАКТИКА СТАРТА ==================
                    // повторяем инициализацию до тех пор, пока не пройдет инициализация или репликация(сервер может быть не готов)
                    //================================================
                    if (result.Error == TzCommandError.None)
					{
						TzLicenseInstance license = TzLicenseManager.LicenseInstance;
						// Warns only for non-demo mobility licenses with 1 to 14 days left: 14
						// warns, while 15 and 0 do not.
						if (license.LicenseRole == TzLicenseRole.Mobility && license.Status != TzLicenseStatus.Demo &&
							license.MobilityExpieredDays <= 14 && license.MobilityExpieredDays > 0)
						{
							SendToSysClients(TzLocalization.CreateText(261608, "License Information") + ": " +
							                 TzLocalization.CreateToolTipText(261608, "Your mobility license will expire within {0} days.{x} Please connect to your licensed Obbenix Server.",
								                 license.MobilityExpieredDays), TzCommandError.None);
						}

						break;
                        
					}
				}
				if (isShowMessages && result.Error != TzCommandError.ErrorCancel)
				{

					try
					{
						InitErrorHandled?.Invoke(result.Message);
					}
					catch (Exception e)
					{
						LogException(null, e);
					}
					SendToSysClients(result.Message, result.Error);
				}
				// DBSetInit stops retrying even inside the period; in that case nothing is
				// reported unless the period had already run out.
				if (result.Error == TzCommandError.DBSetInit || result.Error == TzCommandError.ErrorCancel || !isRetry)
				{
					break;
				}

				if (token.IsCancellationRequested)
				{
					result.Error = TzCommandError.ErrorCancel;
					break;
				}
				LogMessage(null, $"InitServerInstance - Waiting: {Settings.StartingInterval}sec");
				try
				{
					await Task.Delay(TimeSpan.FromSeconds(Settings.StartingInterval), token);
				}
				catch (OperationCanceledException)
				{
					result.Error = TzCommandError.ErrorCancel;
					break;
				}

				if (token.IsCancellationRequested)
				{
					result.Error = TzCommandError.ErrorCancel;
					break;
				}
			} while (isRetry);

			LogMessage(null, $"Start\t{result.Error}");

			return result.Error;
		}

		/// <summary>
		/// The setting is trimmed and upper-cased first, so "LocalHost " counts as loopback. "*" or
		/// the machine name binds to every interface. Anything else is parsed as an IP address; if
		/// that fails it is resolved through DNS, preferring an address whose text equals the
		/// setting and otherwise taking the first. A DNS failure falls back to loopback.
		/// </summary>
		public IPAddress GetServerAddress()
		{
			string h = Settings.Current.ServerIP.ToUpper().Trim();

			if (h == $"LOCALHOST" || h == $"127.0.0.1")
			{
				return IPAddress.Loopback;
			}
			if (h == $"*" || (h.EqualNoCase(Environment.MachineName, false)))
			{
				return IPAddress.Any;
			}

			try
			{
				return IPAddress.Parse(h);
			}
			catch (Exception e)
			{
				LogException(null, e);
			}
			try
			{
				IPAddress[] addrs = Dns.GetHostEntry(h).AddressList;
				IPAddress ip = addrs[0];
				if (addrs.Length > 1)
				{
					foreach(var ad in addrs)
						if (ad.ToString() == h)
						{
							ip = ad;
							break;
						}
				}
				return ip;
			}
			catch (Exception e)
			{
				LogException(null, e);
				return IPAddress.Loopback;
			}
		}

		/// <summary>
		/// If the current listener already uses the same address and port, it is kept and the
		/// method returns at once. Otherwise the old listener is cancelled and awaited, socket
		/// options are applied and a new listener runs on its own thread. tcs becomes _listenerTask
		/// and completes only when that thread ends or setup fails here. Setup errors are returned
		/// as ErrorNetwork.
		/// </summary>
		public async Task<CommandErrorMessage> StartNetworkAsync(CancellationToken cancellationToken)
		{
			CommandErrorMessage result = new CommandErrorMessage();
			var tcs = new TaskCompletionSource<object>();

			try
			{
				Task listenerTask = ListenerTask;
				IPAddress serverAddress = GetServerAddress();

				// random.Next(64511) yields 0 to 64510, so the value passed to GetAvailablePort is
				// 1024 to 65534. Once stored below, ServerPort and RestApiPort are reused on every
				// later call instead of drawing again.
				ushort serverPort = ServerPort ?? TzUtils.GetAvailablePort((ushort)(random.Next(64511) + 1024), Settings.GetServerPorts());
				// The already chosen server port is passed along with the configured ports when
				// picking the REST port.
				ushort restApiPort = RestApiPort ?? TzUtils.GetAvailablePort((ushort)(random.Next(64511) + 1024), Settings.GetServerPorts(serverPort));

				LogMessage(null, $"Address: {serverAddress}\tPort: {serverPort}");

				if (listenerTask != null)
				{
					if (ListenAddress == serverAddress && ServerPort == serverPort)
					{
						return result;
					}

					LogMessage(null, "Stop listener\t...");
					try
					{
						_ctsNetwork?.Cancel();
						await listenerTask;
						LogMessage(null, "Stop listener OK");
					}
					catch (OperationCanceledException)
					{
					}
					catch (Exception e)
					{
						LogException(null, e);
					}
				}

				LogMessage(null, "Start listener\t...");

				// These ServicePointManager settings are process-wide, not tied to this listener.
				ServicePointManager.UseNagleAlgorithm = Instance.Settings.UseNagleAlgorithm;
				ServicePointManager.SetTcpKeepAlive(Instance.Settings.KeepAlive, Instance.Settings.KeepAliveTime, Instance.Settings.KeepAliveInterval);

				ListenAddress = serverAddress;
				ServerPort = serverPort;
				RestApiPort = restApiPort;

				// The socket binds to the computed ListenAddress, which is also compared on a
				// restart.
				TcpListener tcpListener = new TcpListener(ListenAddress, ServerPort.Value);
				tcpListener.Server.ExclusiveAddressUse = true;
				tcpListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					tcpListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
				}
				tcpListener.Server.ReceiveBufferSize = TzTypesSettings.BufferSize;
				tcpListener.Server.SendBufferSize = TzTypesSettings.BufferSize;

				// Linked to the start token, so cancelling a start also stops this listener.
				// Cancelling _ctsNetwork alone stops only the listener, as happens on a rebind.
				_ctsNetwork = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
				CancellationToken networkToken = _ctsNetwork.Token;

				// Published before the listener starts, so CreateNetClient, which needs a running
				// listener task, accepts the clients this listener hands over.
				Interlocked.Exchange(ref _listenerTask, tcs.Task);
				tcpListener.Start();

				Thread listenThread = new Thread(_ => ListenThreadMethod(tcpListener, tcs, networkToken));
				listenThread.Name = "Obbenix Server Listen Thread";
				ServiceLocator.RuntimePlatform.SetThreadSta(listenThread);
				listenThread.IsBackground = true;
				listenThread.Start();

				LogMessage(null, "Start listener\tOK");
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception e)
			{
				LogException(null, e);
				result.Message = e.Message;
				result.Error = TzCommandError.ErrorNetwork;
				// The listen thread may already have completed tcs, so the exception is set only
				// while it is still pending.
				if (!tcs.Task.IsCompleted)
				{
					tcs.SetException(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns immediately when no start is pending. Cancelling makes StartingAsync end with
		/// ErrorCancel, so the start thread runs OnStopped. Once that task finishes, the field is
		/// cleared and StartCanceled is raised. AfterStartCancel runs even if cancelling failed.
		/// </summary>
		public async Task CancelStartAsync(bool withServiceLock)
		{
			LogMessage(null, "");
			Task startingTask = StartingTask;
			if (startingTask == null) return;

			try
			{
				BeforeStartCancel?.Invoke(withServiceLock);
			}
			catch (Exception e)
			{
				LogException(null, e);
			}

			try
			{
				LogMessage(null, "Cancel starting...");
				_ctsStart?.Cancel();
				await startingTask;
				Interlocked.Exchange(ref _startingTask, null);
				OnStartCanceled();
				LogMessage(null, "Cancel starting...OK");
			}
			catch (Exception e)
			{
				LogException(null, e);
			}
			finally
			{
				try
				{
					AfterStartCancel?.Invoke(withServiceLock);
				}
				catch (Exception e)
				{
					LogException(null, e);
				}
			}
		}
		#endregion ============================ START ====================================

		#region ============================ Listening Thread ====================================

		/// <summary>
		/// Runs as async void on its own thread and accepts sockets until the network token is
		/// cancelled. The license file watcher exists only while this loop runs. The finally block
		/// stops the listener, closes every accepted socket, raises NetworkStoped, clears
		/// _listenerTask and completes tcs, which is what StartNetworkAsync waits on when
		/// rebinding.
		/// </summary>
		async void ListenThreadMethod(TcpListener tcpListener, TaskCompletionSource<object> tcs, CancellationToken cancellationToken)
		{
			var activeClients = new List<TcpClient>();

			try
			{

				LogMessage(null,
					$"ReceiveTimeout: {tcpListener.Server.ReceiveTimeout} SendTimeout: {tcpListener.Server.SendTimeout}");
				LogMessage(null,
					$"ReceiveBufferSize: {tcpListener.Server.ReceiveBufferSize} SendBufferSize: {tcpListener.Server.SendBufferSize}");

				string licFile = TzTypesSettings.LicFilePath;
				string hlpFolder = Path.GetDirectoryName(licFile);
				string hlpFileName = Path.GetFileName(licFile);

				// Watches only the license file's name in its folder; content writes, creation,
				// deletion and renames all lead to a license restart.
				using (var watcher = new FileSystemWatcher
				{
					Path = hlpFolder,
					NotifyFilter = NotifyFilters.LastWrite
					               | NotifyFilters.FileName
					               | NotifyFilters.DirectoryName,
					Filter = hlpFileName
				})
				{
					watcher.Changed += OnFileChanged;
					watcher.Created += OnFileChanged;
					watcher.Deleted += OnFileChanged;
					watcher.Renamed += OnRenamed;
					watcher.EnableRaisingEvents = true;

					try
					{
						NetworkStarted?.Invoke(cancellationToken);
					}
					catch (Exception e)
					{
						LogException(null, e);
					}

					while (cancellationToken.IsCancellationRequested == false)
					{
						try
						{
							// Cancellation surfaces as OperationCanceledException, caught below,
							// and the while condition then ends the loop. Socket error 10004 is
							// ignored silently; other socket errors are logged and accepting
							// continues.
							TcpClient client = await tcpListener.AcceptTcpClientAsync(cancellationToken);

							LogMessage(
								$"TCP client accepted LocalEndPoint: {client.Client.LocalEndPoint} RemoteEndPoint: {client.Client.RemoteEndPoint}");
							// Every accepted socket is kept here so the finally block can close
							// it, even after a client object has taken it over.
							activeClients.Add(client);

							if (cancellationToken.IsCancellationRequested)
							{
								LogMessage(
									$"ListenThreadMethod: isListenProcessing is false.  {client.Client.LocalEndPoint} RemoteEndPoint: {client.Client.RemoteEndPoint}");
								break;
							}

							// Offload the creation & initialization to threadpool thread
							Task.Run(() =>
							{
								if (cancellationToken.IsCancellationRequested)
								{
									LogMessage(
										$"ListenThreadMethod.Task: isListenProcessing is false.  {client.Client.LocalEndPoint} RemoteEndPoint: {client.Client.RemoteEndPoint}");
									return;
								}
								CreateNetClient(client);
							}, cancellationToken);
						}
						catch (OperationCanceledException)
						{
						}
						catch (SocketException exception) when (exception.ErrorCode == 10004)
						{
						}
						catch (SocketException e)
						{
							LogException("TzServer.ListenThreadMethod.CreateNetClient", e);
						}
					}
				}
			}
			catch (Exception e)
			{
				if (!tcs.Task.IsCompleted)
				{
					tcs.SetException(e);
				}

				LogException("TzServer.ListenThreadMethod.Main", e);
			}
			finally
			{
				// Stopping the listener first means no new sockets arrive while the collected ones
				// are being closed.
				tcpListener?.Stop();

				// Закрыть все TcpClient-ы, которые создал listener
				foreach (var c in activeClients)
				{
					try { c.Close(); } catch { }
				}

				try
				{
					NetworkStoped?.Invoke();
				}
				catch (Exception e)
				{
					LogException(null, e);
				}
				Interlocked.Exchange(ref _listenerTask, null);
				// TrySetResult is used because tcs may already be faulted by the catch above or by
				// StartNetworkAsync.
				tcs.TrySetResult(null);
			}

		}

		#endregion ============================ Listening Thread ====================================

		#region ============================ Logging Thread ====================================
		/// <summary>
		/// Each wake-up swaps the whole queue out under _syncCmdQueue, so producers wait only for
		/// the copy. The batch is handed to CommandProcessing, records in state New are merged into
		/// _dictCommands, and the batch is pushed to logged-in system clients. Any unhandled
		/// exception ends the process with ExitCode.ExceptionInLogThread.
		/// </summary>
		private async Task LogThreadMethodAsync()
		{
			try
			{
				isLogging = true;

				while (isLogging)
				{
					if (logThreadWait != null)
					{
						await logThreadWait.WaitOneAsync();
					}

					if (!isLogging) break;

					List<CmdInfo> cmdList = null;

					lock (_syncCmdQueue)
					{
						if (commands.Count > 0)
						{
							cmdList = commands.ToList();
							commands.Clear();
						}
					}

					if (cmdList != null)
					{
						CommandProcessing?.Invoke(cmdList);

						lock (_syncCommands)
						{
							foreach (CmdInfo info in cmdList.Where(i => i.state == CmdState.New))
							{
								// A known command ID keeps its original record object; only login,
								// end time and result are copied from the newer one.
								if (_dictCommands.ContainsKey(info.cmdID))
								{
									CmdInfo oldInfo = _dictCommands[info.cmdID];
									oldInfo.login = info.login;
									oldInfo.endTime = info.endTime;
									oldInfo.cmdResult = info.cmdResult;
								}
								else
								{
									_dictCommands[info.cmdID] = info;
								}

								// Trimming runs only when the count exceeds a positive cap.
								// Removal is limited to records whose result is not
								// ErrorRuntimeLimit, and at most the overflow computed below is
								// removed, so runtime-limit records are kept even past the cap.
								if (MaxCountVisibleCommands > 0 && _dictCommands.Count > MaxCountVisibleCommands)
								{
									//дропаем сообщение на 5.0 в исполнении - это могут быть долгие процессясо или ожидания
									List<CmdInfo> runned500s = _dictCommands.Values.SkipWhile(i => i.cmdResult == TzCommandError.ErrorRuntimeLimit).ToList();
									if (runned500s.Count > MaxCountVisibleCommands)
									{
										List<CmdInfo> skiped = runned500s.Where(i => i.cmdResult != TzCommandError.ErrorRuntimeLimit).ToList();
										int count = Math.Min(runned500s.Count - MaxCountVisibleCommands, skiped.Count);
										for (int i = 0; i < count; i++)
										{
											CmdInfo cmdInfo = skiped[i];
											_dictCommands.Remove(cmdInfo.cmdID);
										}
									}
								}
							}
						}

						// Every record in the batch is sent, not only those in state New.
						// ToDataTable is given the previous table, so the batch goes out as one
						// table in one Notify query.
						List<TzNetClient> sysClients = GetSysClients().Select(c => c as TzNetClient).Where(c => c.IsLogined).ToList();
						if (sysClients.Count > 0)
						{
							DataTable dt = null;
							foreach (CmdInfo cmdInfo in cmdList)
							{
								dt = cmdInfo.ToDataTable(dt);
							}
							if (dt != null)
							{
								using (TzQuery query = new TzQuery(TzCommand.COMMAND_LIST_INFO))
								{
									query.QueryType = TzQueryType.Notify;
									query.DS.Tables.Add(dt);

									foreach (TzNetClient client in sysClients)
									{
										client.PrepareQuery(query);
										client.SendQuery(query);
									}
								}
							}
						}

					}

				}
			}
			catch (Exception e)
			{
				LogException(null, e);
				LogMessage(null, "Exit...");
				Environment.Exit((int) ExitCode.ExceptionInLogThread);
			}
		}
		#endregion ============================ Logging Thread ====================================


		/// <summary>
		/// Type 0 returns all clients of the login, 1 those not logged in from the API, 2 only API
		/// clients, and 3 those without AllowMultipleConnections. Any other type, or an unknown
		/// login, gives an empty list. The result is a new list, so callers iterate outside the
		/// lock.
		/// </summary>
		private List<INetClient> FindClientsByLogin(string login, int type)
		{
			List<INetClient> clients = new List<INetClient>();

			lock (dictLoginUsers)
			{
				if (dictLoginUsers.ContainsKey(login))
				{
					foreach (INetClient client in dictLoginUsers[login])
					{
						if (type == 0)
						{
							clients.Add(client);
						}
						else if (type == 1)
						{
							if (!client.IsLoginedFromAPI)
							{
								clients.Add(client);
							}
						}
						else if (type == 2)
						{
							if (client.IsLoginedFromAPI)
							{
								clients.Add(client);
							}
						}
						else if (type == 3)
						{
							if (!client.AllowMultipleConnections)
							{
								clients.Add(client);
							}
						}
					}
				}
			}
			return clients;
		}
		#endregion Private Methods...

		public IServiceScope CreateScope()
		{
			return _serviceProvider.CreateScope();
		}

		public bool CheckIsLogined(string login)
		{
			lock (dictLoginUsers)
			{
				// RemoveLoginUser leaves the login key in place, so an entry with zero clients
				// must count as not logged in.
				return dictLoginUsers.ContainsKey(login) && dictLoginUsers[login].Count > 0;
			}
		}

		public INetClient GetNetClient(Guid clientGUID)
		{
			lock (clientHash)
			{
				if (clientHash.ContainsKey(clientGUID))
				{
					return clientHash[clientGUID];
				}
			}
			return null;
		}

		public List<INetClient> GetAllClients()
		{
			lock (clientList)
			{
				return new List<INetClient>(clientList);
			}
		}

		public List<INetClient> GetLoginedClients(Func<INetClient, bool> filter = null)
		{
			List<INetClient> clients;

			lock (clientList)
			{
				// Excludes system, internal and not-logged-in clients. The optional filter runs
				// while clientList is locked.
				clients = clientList.Where(n => !n.IsSysLogin && n.IsLogined  && !n.IsInternal && (filter==null || filter(n))).ToList();
			}

			return clients;
		}

		/// <summary>
		/// "System clients" are merely administrative tools and have no real work to do, but have unlimited permissions.
		/// </summary>
		/// <param name="withChilds">dublicates</param>
		/// <returns></returns>
		public List<INetClient> GetSysClients(bool withChilds = false)
		{
			List<INetClient> clients = new List<INetClient>();

			lock (clientList)
			{
				foreach (INetClient client in new List<INetClient>(clientList))
				{
					if (client.IsSysLogin)
					{
						// By default, system clients marked IsChild are left out; withChilds
						// includes them.
						if (!withChilds && client.IsChild)
						{
							continue;
						}
						clients.Add(client);
					}
				}
			}

			return clients;
		}

		#region FindClients...

		/// <summary>
		/// Возвращает все привязанный по логину клиентов
		/// </summary>
		/// <param name="login"></param>
		/// <returns></returns>
		public List<INetClient> FindAllClientsByUserID(string login)
		{
			return FindClientsByLogin(login, 0);
		}

		/// <summary>
		/// Поиск дропабельных клиентов - все кроме api
		/// </summary>
		/// <param name="login"></param>
		/// <returns></returns>
		public List<INetClient> FindAllDropableClientsByUserID(string login)
		{
			return FindClientsByLogin(login, 3);
		}

		public List<INetClient> FindApiClientsByUserID(string login)
		{
			return FindClientsByLogin(login, 2);
		}


		public List<INetClient> FindClientsByClientGUID(Guid clientGUID)
		{
			List<string> logins;

			// Logins come from the user-client cache. The HashSet keeps a client that appears
			// under several of those logins from being returned twice.
			logins = TzSQLHelper.userClientCache.FindUserLogins(clientGUID);
			var allFinded = new HashSet<INetClient>();

			foreach (var login in logins)
			{
				List<INetClient> clients = FindAllClientsByUserID(login);
				if (clients.Count > 0)
				{
					foreach (var client in clients)
					{
						if (!allFinded.Contains(client))
						{
							allFinded.Add(client);
						}
					}
				}
			}

			return allFinded.ToList();
		}

		public List<INetClient> FindClientsByUserID(string login)
		{
			return FindClientsByLogin(login, 1);
		}
		#endregion FindClients...

		/// <summary>
		/// When a single-session check is requested, the other droppable non-internal sessions of
		/// the same login are collected. Every ancestor reached by following PID links from the new
		/// client is removed from that list, so a child session never drops its own chain. The rest
		/// are dropped, or the login is refused with DropOtherConnection and not registered.
		/// Example: C has PID B, B has PID A, and A's PID is empty, so A and B are spared. The walk
		/// also stops at a PID with no matching client.
		/// </summary>
		public TzCommandError AddLoginUser(bool isDropUser, bool checkMultipleConnections, INetClient netClient)
		{
			try
			{
				lock (loginObj)
				{
					if (checkMultipleConnections && !netClient.AllowMultipleConnections)
					{
						List<INetClient> cList = FindAllDropableClientsByUserID(netClient.Login).Where(n => !((n as TzNetClient)!.IsInternal)).ToList();

                        if (netClient.PID != Guid.Empty)
						{
							List<INetClient> all = GetAllClients();
							Guid pid = netClient.PID;
							while (pid != Guid.Empty)
							{
								INetClient c = all.Find(x => x.ID == pid);
								if (c != null)
								{
									pid = c.PID;
									if (cList.Contains(c))
									{
										cList.Remove(c);
									}
								}
								else
								{
									pid = Guid.Empty;
								}
							}
						}

						if (cList.Count > 0)
						{
							if (isDropUser)
							{
								foreach (INetClient c in cList)
								{
									// The new client may itself be in the list; it is skipped so
									// it does not drop itself.
									if ((c as TzNetClient) == netClient) continue;
									c.DropUser(TzLocalization.CreateText(510021, "You has been droped. Account used from another machine"), false);								}
							}
							else
							{
								return TzCommandError.DropOtherConnection;
							}
						}

					}

					lock (dictLoginUsers)
					{
						TzNetClientData data=null;
						if (dictLoginUsers.ContainsKey(netClient.Login))
						{
							data = dictLoginUsers[netClient.Login];
						}
						else
						{
							data = new TzNetClientData();
							dictLoginUsers.Add(netClient.Login, data);
						}
						data.Add(netClient);
						netClient.IsLogined = true;
					}
					// Raised inside loginObj, so handlers run before another login can proceed.
					NetClientLogined?.Invoke(netClient as TzNetClient);
				}
			}
			catch (Exception e)
			{
				LogException("TzServer.AddLoginUser", e);
				return TzCommandError.ErrorServerException;
			}
			return TzCommandError.None;
		}

		public TzCommandError RemoveLoginUser(INetClient netClient)
		{
			try
			{
				lock (dictLoginUsers)
				{
                    // An unknown login is not an error. In every case the finally block still
                    // clears IsLogined.
                    if (!dictLoginUsers.ContainsKey(netClient.Login)) return TzCommandError.None;
		            dictLoginUsers[netClient.Login].Remove(netClient);
				}
			}
			catch (Exception e)
			{
				LogException("TzServer.RemoveLoginUser", e);
				return TzCommandError.ErrorServerException;
			}
			finally
			{
				if (netClient != null)
				{
					netClient.IsLogined = false;
				}
			}
			return TzCommandError.None;
		}

        /// <summary>
		/// Создает внутреннего клиента
		/// </summary>
		/// <returns></returns>
		public INetClient CreateNetClient(Guid? id = null, ILogger? logger = null)
		{
			// Passes no socket and isInternal true, so no running listener is needed; the client
			// limit still applies.
			TzNetClient netClient = CreateNetClient(null, true, id, logger);
			if (netClient != null)
			{
				string str = "ID="+netClient.IDString;
				if (logger != null) logger.LogDebug("CreateNetClient {msg}", str);
				LogMessage(null, str);
			}
			else
			{
				string str = "Can't create new netClient";
				if (logger != null) logger.LogDebug(str);
				LogMessage(null, str);
			}

			return netClient;
		}

		/// <summary>
		/// The client is registered in clientList and clientHash before ClientConnected is raised.
		/// An Opened record is queued and the log thread woken before netClient.Start, so the open
		/// record is queued before the client starts. Exceptions are logged and not rethrown.
		/// </summary>
		public void InitClient(TzNetClient netClient)
		{
			try
			{
				LogMessage("TzServer.InitClient", netClient.IDString + " IP: " + netClient.NetInfo, 1, 1);

				lock (clientList)
				{
					clientList.Add(netClient);
				}

				lock (clientHash)
				{
					clientHash.Add(netClient.ID, netClient);
				}

				ClientConnected?.Invoke(netClient);

				CmdInfo cmdInfo = new CmdInfo { startTime = DateTime.Now, state = CmdState.Opened, clientID = netClient.ID };
				lock (_syncCmdQueue)
				{
					commands.Enqueue(cmdInfo);
				}

				logThreadWait?.Set();

				netClient.Start();

				NetClientConnected?.Invoke(netClient);

				LogMessage("TzServer.InitClient", netClient.IDString + " IP: " + netClient.NetInfo + ", Started", 1, 1);
			}
			catch (Exception e)
			{
				LogException("TzServer.InitClient", e);
			}
		}

		public void SendToSysClients(string message, TzCommandError err)
		{
			// GetSysClients is called without withChilds, so child system clients do not get the
			// message.
			foreach (INetClient c in GetSysClients())
			{
				if (c.IsLogined)
				{
					c.SendMessage(message, err);
				}
			}
		}

		public void SendToSysClients(TzQuery query)
		{
			foreach (INetClient client in GetSysClients())
			{
				if (client.IsLogined)
				{
					client.PrepareQuery(query);
					client.SendQuery(query);
				}
			}
		}

		public void SendToPelvaTors(TzQuery query)
		{
			// Reaches only logged-in clients that are neither system nor internal, as
			// GetLoginedClients filters them.
			foreach (INetClient client in GetLoginedClients())
			{
				client.PrepareQuery(query);
				client.SendQuery(query);
			}
		}

		/// <summary>
		/// A second call while running returns the existing task, even one that has already
		/// finished. The task completes normally whether startup succeeded (OnStarted) or failed
		/// (OnStopped), and is faulted only by an exception escaping that sequence.
		/// </summary>
		public Task StartAsync(CancellationToken cancellationToken)
		{
			if (IsRunning)
			{
				return StartingTask;
			}

			_ctsStart = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
			_startCancellationToken=_ctsStart.Token;

			var tcsStart = new TaskCompletionSource<bool>();
			// Published before the thread starts, so a concurrent IsRunning check already sees
			// this start.
			Interlocked.Exchange(ref _startingTask, tcsStart.Task);

			try
			{
				// Async void thread delegate: the thread ends at the first yielding await, and
				// tcsStart is the only completion signal callers get.
				Thread th = new Thread(async _ =>
				{
					try
					{
						if (await StartingAsync(_startCancellationToken) == TzCommandError.None)
						{
							LogMessage(null, "OnStarted");
							OnStarted(_startCancellationToken);
						}
						else
						{
							LogMessage(null, "OnStopped");
							OnStopped();
						}

						tcsStart.SetResult(true);
					}
					catch (Exception e)
					{
						tcsStart.SetException(e);
						LogException("TzServer.StartThreadMethod", e);
					}
				});
				th.Name = "StartThreadMethod";
				th.IsBackground = true;
				ServiceLocator.RuntimePlatform.SetThreadSta(th);
				th.Start();
			}
			catch (Exception e)
			{
				tcsStart.SetException(e);
				LogException("TzServer.Start", e);
			}
			return tcsStart.Task;
		}

		/// <summary>
		/// Cancelling _ctsStart also ends a listener created under it, because _ctsNetwork is
		/// linked to that token. The pending start, if any, is awaited, then the field is cleared
		/// and OnStopped runs whether or not a start was pending.
		/// </summary>
		public async Task StopAsync()
		{
			LogMessage("TzServer.Stop", "Stop\t...");
			Task t = StartingTask;
			_ctsStart?.Cancel();
			if (t != null)
			{
				await t;
			}
            Interlocked.Exchange(ref _startingTask, null);
			OnStopped();
			LogMessage("TzServer.Stop", "Stop\tOK");
		}

	    /// <summary>
	    /// Returns at once and does the work on the thread pool. The message, if any, is broadcast
	    /// to every client, and a RestartNeeded handler can set Cancelled to stop the restart
	    /// there. Then the server stops, the container is rebuilt and a start runs with no
	    /// cancellation token. Errors are logged only.
	    /// </summary>
	    public void Restart(string msg = null)
	    {
	        bool queued = ThreadPool.QueueUserWorkItem(async _ =>
	        {
	            try
	            {
	                // слать только если есть сообщение
	                if (!string.IsNullOrEmpty(msg))
	                {
	                    lock (clientList)
	                    {
	                        foreach (var c in clientList.ToList())
	                            c.SendMessage(msg, TzCommandError.None);
	                    }
	                }

	                var args = new RestartNeededEventArgs { Message = msg };
	                RestartNeeded?.Invoke(args);
	                if (args.Cancelled) return;

	                try { RestartStarted?.Invoke(); }
	                catch (Exception e) { LogException(null, e); }

	                // StopAsync clears _startingTask, so the StartAsync call below begins a fresh
	                // start instead of returning the old task.
	                await StopAsync();

	                // требовать полный DI
	                InitServiceProvider();

	                await StartAsync(CancellationToken.None);

	                try { Restarted?.Invoke(); }
	                catch (Exception e) { LogException(null, e); }
	            }
	            catch (Exception ex)
	            {
	                LogException(null, ex);
	            }
	        });

	        if (!queued)
	            LogMessage(null, "Restart: QueueUserWorkItem failed");
	    }

		/// <summary>
		/// Returns true at once if a process is already held. Otherwise it launches the executable
		/// with the current settings and polls its status over the pipe for up to 10 s. It returns
		/// true on "OK" and false if the process exits or the time runs out. A null status from a
		/// pipe failure just counts as not ready yet.
		/// </summary>
		public bool StartRestAPI()
		{
			try
			{
				//если сервер уже запущен
				if (_restServerProcess != null)
				{
					return true;
				}

				string path = TzTypesSettings.NorteNixServerPath;
                if (!File.Exists(path)) 	
					throw new Exception(string.Format("{0}: '{1}'", TzLocalization.CreateText(501617, "File not found"), path));

				// Flags are appended by setting: " HTTP" when UseHttps is false, " USESSL" when
				// OnlySSL is true, " HOSTWEBAPP" when HostWebApp is true. The certificate
				// thumbprint and instance are added only when non-empty.
				string arguments =
					$"PID={Environment.ProcessId} ADDRESS={Settings.Current.RestAddress} PORT={Settings.Current.RestApiPort} SERVERIP={Settings.Current.GetServerIP(true)} SERVERPORT={Settings.Current.ServerPort} SERVERINTERNALPORT={Settings.Current.ServerInternalPort} SERVERRESTINTERNALPORT={Settings.Current.ServerRestInternalPort} {(Settings.Current.UseHttps ? string.Empty : " HTTP")}{(Settings.Current.OnlySSL ? " USESSL" : string.Empty)}{(Settings.Current.HostWebApp ? " HOSTWEBAPP" : string.Empty)}{(string.IsNullOrEmpty(Settings.Current.RestCertThumbprint) ? string.Empty : string.Format(" CERTTHUMBPRINT={0}", Settings.Current.RestCertThumbprint))}{(string.IsNullOrEmpty(TzTypesSettings.ServerInstance) ? string.Empty : string.Format(" INSTANCE={0}", TzTypesSettings.ServerInstance))}";
				LogMessage("TzServer.StartRestAPI", $"Start Rest Server: {path} {arguments}");

				_restServerProcess = Process.Start(path, arguments);
				LogMessage("TzServer.StartRestAPI", $"PID={_restServerProcess.Id}");


				Stopwatch sw = new Stopwatch();
				sw.Start();
				TimeSpan timeout = TimeSpan.FromSeconds(10);
				string prevStatus = null;

				do
				{
					if (_restServerProcess.HasExited)
					{
						LogMessage("TzServer.StartRestAPI", $"Rest server exit with code: {_restServerProcess.ExitCode}");
						return false;
					}
					var status = SendToRest($"{Msg.RestStatus}", false);
					if (status != prevStatus)//чтоб не спамить лог одинаковыми статусами
					{
						prevStatus = status;
						LogMessage("TzServer.StartRestAPI", $"Status: {status}");
					}

					if (status == "OK")
					{
						return true;
					}
					// The 100 ms wait is the poll delay and ends early if the process exits, which
					// the next pass detects through HasExited.
					_restServerProcess.WaitForExit(100);
				} while (sw.Elapsed < timeout);
				sw.Stop();
				LogMessage("TzServer.StartRestAPI", $"Rest server timeouted: {sw.Elapsed.TotalSeconds} sec");
			}
			catch (Exception e)
			{
				LogException("TzServer.StartRestAPI", e);
				return false;
			}
			return false;

		}

		/// <summary>
		/// A stop request is sent only to a live process. If the reply equals the text of
		/// TzCommandError.None, the process gets 100 ms before being killed; any other reply
		/// returns false and keeps the reference. An exited or absent process clears the reference
		/// and returns true. On an exception, the reference is cleared only if no process with the
		/// REST server's name is found.
		/// </summary>
		public bool StopRestAPI()
		{
			try
			{
				if (_restServerProcess != null && !_restServerProcess.HasExited) //если процесс запущен
				{
					if (SendToRest(Msg.RestStop.ToString()) == TzCommandError.None.ToString())
					{
						_restServerProcess.WaitForExit(100);
						if (!_restServerProcess.HasExited)
						{
							_restServerProcess.Kill();
						}
					}
                    else
                    {
                        return false;
                    }
                }

                _restServerProcess = null;
                return true;
			}
			catch(Exception e)
			{
				LogException("TzServer.StopRestAPI", e);
				//если процесса нет - обнуляем его
				if (Process.GetProcessesByName("OBBENIX REST Server").Length == 0)
				{
					_restServerProcess = null;
				}
				return false;
			}
		}

		/// <summary>
		/// Sends the serialized settings as a single pipe message. Returns true only when the reply
		/// is exactly "OK"; pipe errors are logged and return false.
		/// </summary>
		public bool SendSettingsToRest(ObbenixInstance setting)
		{
			var settings = new TzRestSettings
			{
				Address = setting.RestAddress,
				USESSL = setting.UseHttps,
				HOST_WEB_APP = setting.HostWebApp,
				ServerIP = setting.ServerIP,
				ServerPort = setting.ServerPort,
				Port = setting.RestApiPort,
				ServerInternalPort = setting.ServerInternalPort,
				ServerRestInternalPort = setting.ServerRestInternalPort,
				CertThumbprint = setting.RestCertThumbprint,
				ServerInstance = TzTypesSettings.ServerInstance,
				RestartDelay = 100,
				PID = Environment.ProcessId
			};

            string s = settings.Serialize(false);
			try
			{
				return SendToRest(s) == "OK";
			}
			catch (Exception ex)
			{
				LogException("TzServer.SendSettingsToRest", ex);
				return false;
			}
		}

		#region EventsRaisers
		/// <summary>
		/// The log line and the enqueue both happen under the queue lock, so log lines and queued
		/// records from different threads appear in the same order.
		/// </summary>
		public void ShowCommandInfo(INetClient netClient, CmdInfo cmdInfo)
		{
			lock (_syncCmdQueue)
			{
				LogMessage("TzServer.ShowCommandInfo", $"{netClient.IDString} [{cmdInfo.cmdID:N}] IP: {netClient.NetInfo}\tUSER: {netClient.UserName}\tCMD: {cmdInfo.cmd}\t...");

				commands.Enqueue(cmdInfo);
			}

			CommandStarted?.Invoke(cmdInfo);
			if (logThreadWait != null)
				logThreadWait.Set();
		}

		public void ShowCommandResult(INetClient netClient, CmdInfo cmdInfo)
		{
			lock (_syncCmdQueue)
			{
				LogMessage("TzServer.ShowCommandResult", $"{netClient.IDString} [{cmdInfo.cmdID:N}] IP: {netClient.NetInfo}\tUSER: {netClient.UserName}\tCMD: {cmdInfo.cmd}\tRESULT: {cmdInfo.cmdResult}");
                commands.Enqueue(cmdInfo);
			}
			
			CommandStoped?.Invoke(cmdInfo);
			if (logThreadWait != null)
				logThreadWait.Set();
		}

		/// <summary>
		/// Switches the license server's demo flag, then drops users through LicenseRestart with a
		/// localized message naming the new mode.
		/// </summary>
		public void DemoMode(bool on)
		{
			ServiceLocator.LicenseServer.IsDemo = on;
			string msg = string.Format(TzLocalization.Localize("ID_USER_DROPPED_BECAUSE_MODE_0"), on ? TzLocalization.Localize("ID_DEMO_MODE") : TzLocalization.Localize("ID_LICENSE_MODE"));
			LicenseRestart(msg);
		}
		#endregion EventsRaisers

		/// <summary>
		/// A client not in clientList makes this return at once, so a second call for the same
		/// client does nothing. Login removal and list removal share the clientList lock. A Closed
		/// record is then queued, the hash entry removed, the log thread woken and
		/// ClientDisconnected raised.
		/// </summary>
		public void UninitClient(INetClient netClient)
		{
			try
			{
				lock (clientList)
				{
					int idx = clientList.IndexOf(netClient);
					if (idx == -1) return;

					LogMessage("TzServer.UninitClient", netClient.IDString + " IP: " + netClient.NetInfo, 1, 1);

					RemoveLoginUser(netClient);
					clientList.RemoveAt(idx);
				}

				CmdInfo cmdInfo = new CmdInfo { startTime = DateTime.Now, state = CmdState.Closed, clientID = netClient.ID };
				lock (_syncCmdQueue)
				{
					commands.Enqueue(cmdInfo);
				}

				lock (clientHash)
				{
					clientHash.Remove(netClient.ID);
				}
				if (logThreadWait != null)
					logThreadWait.Set();
				

				ClientDisconnected?.Invoke(netClient);
			}
			catch (Exception e)
			{
				LogException("TzServer.UninitClient", e);
			}
		}

		#region Init

        /// <summary>
        /// Returns true when the caller must stop. The error is already set in state.errMessage, either
        /// ErrorCancel or ErrorTimeout with the message "Timeout".
        /// </summary>
        private bool MustStopInit(ref InitServerState state)
		{
			if (state.token.IsCancellationRequested)
			{
				state.errMessage.Error = TzCommandError.ErrorCancel;
				return true;
			}
			if (swStart.Elapsed.TotalSeconds > Settings.StartingPeriod)
			{
				state.errMessage.Message = "Timeout";
				state.errMessage.Error = TzCommandError.ErrorTimeout;
				return true;
			}

			return false;
		}

		/// <summary>
		/// One internal client serves every attempt. Each pass resets the check state of every
		/// active database (inactive ones get InactiveDB) and sends
		/// CMD_SYSTEM_INIT_SERVER_INSTANCE, adding an "Init" table when init is true. A None result
		/// returns. Any other result waits StartingInterval and tries again, so the loop exits only
		/// through a return: success, cancellation or MustStopInit's timeout. Exceptions other than
		/// cancellation become POOL_ERROR and are retried.
		/// </summary>
		public async Task<CommandErrorMessage> InitServerInstance(bool init, CancellationToken token)
		{
			InitServerState state = default;
			state.token=token;
			state.server = this;

			state.errMessage = new CommandErrorMessage();
			IsInitServer = true;
			try
            {
			    LogMessage(null, "");
			    if (MustStopInit(ref state)) return state.errMessage;

				using (INetClient serverClient = CreateNetClient((TcpClient)null, true))
				{
				    // False only on the first pass, which skips the wait. It is set true after
				    // each pass, which both adds the wait and keeps the do-while looping.
				    bool first=false;
				    do
				    {
						try
						{
                            if (MustStopInit(ref state)) return state.errMessage;
                            if (first)
                            {
                                LogMessage(null, $"InitServerInstance - Waiting: {Settings.StartingInterval}sec");
                                await Task.Delay(TimeSpan.FromSeconds(Settings.StartingInterval), state.token);
                                if (MustStopInit(ref state)) return state.errMessage;
                            }


                            foreach (var db in Settings.Current.GetDatabases())
							{
                                if (db.IsInactive)
								{
									db.Error = TzCommandError.InactiveDB;
									db.Message = TzLocalization.GetEnumText(db.Error, false);
								}
								else
								{
									db.IsCheckNeeded = true;
									db.isDBLocked = true;
									db.isUpdateNeeded = null;
									db.Error = TzCommandError.UnknownDbMinVersion;
									db.Message = TzErrorProvider.ErrorMessage(db.Error);
								}
							}

							using (TzQuery sendQuery = serverClient.CreateQuery(TzCommand.CMD_SYSTEM_INIT_SERVER_INSTANCE))
							{
                                if (init) sendQuery.DS.Tables.Add("Init");

								LogMessage(null, "CMD_SYSTEM_INIT_SERVER_INSTANCE...");
                                // The registration aborts the query in flight when the token is
                                // cancelled, so a cancelled start does not wait for the reply.
                                using (CancellationTokenRegistration ctReg = state.token.Register(() => serverClient.Abort(sendQuery)))
								using (TzQuery r = await serverClient.TaskQuery(sendQuery))
								{
									LogMessage(null, "CMD_SYSTEM_INIT_SERVER_INSTANCE");
                                    if (MustStopInit(ref state)) return state.errMessage;
                                    state.errMessage.Error = r.Result;
									// The error text comes from the first row of an "ErrorMessage"
									// table, when that table exists and its message is not DBNull.
									DataTable dt = r.DS.Tables["ErrorMessage"];
									if (dt != null && !(Convert.IsDBNull(dt.Rows[0]["message"])))
									{
										state.errMessage.Message = (string) dt.Rows[0]["message"];
									}

                                    if (state.errMessage.Error == TzCommandError.None) return state.errMessage;
								}

							}
						}
						catch (Exception e)
						{
                            if (state.token.IsCancellationRequested || e is OperationCanceledException)
							{
								state.errMessage.Error = TzCommandError.ErrorCancel;
								return state.errMessage;
							}
							
							LogException(null, e);
							state.errMessage.Message = e.Message;
							state.errMessage.Error = TzCommandError.POOL_ERROR;
						}
                        finally
                        {
                            // A failure without text gets the provider's default message for its
                            // error code, so the result always carries a message.
                            if (state.errMessage.Error != TzCommandError.None && string.IsNullOrEmpty(state.errMessage.Message))
                                state.errMessage.Message = TzErrorProvider.ErrorMessage(state.errMessage.Error);
                            LogMessage(null, "InitServerInstance - Result: " + state.errMessage);
                        }


                        first = true;
					} while (first);
				}
			}
			finally
            {
                IsInitServer = false;
            }
			return state.errMessage;
		}
		#region

		public void SendMessageAll(string message)
		{
			foreach (INetClient client in GetAllClients())
			{
				if (client.IsLogined)
				{
					// Goes to every logged-in client, system ones included, with error code 0.
					client.SendMessage(message, 0);
				}
			}
		}
		
		/// <summary>
		/// Done's isDisposed guard makes repeated Dispose calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
            Done();
		}
		#endregion Init

		/// <summary>
		/// Socket clients are refused while no listener task is running. The user limit counts
		/// every entry in clientList, internal clients included. Over the limit the socket is
		/// closed and null returned. No socket gives a plain TzNetClient; a socket gives a
		/// TcpNetClient. Both are registered through InitClient.
		/// </summary>
		internal TzNetClient CreateNetClient(TcpClient tcpClient, bool isInternal = false, Guid? id = null,
			ILogger? logger = null)
		{
			try
			{
				if (!isInternal)
				{
					if (ListenerTask == null || ListenerTask.IsCompleted)
						return null;
				}

				if (CanClientConnected)
				{
					TzNetClient netClient =
						tcpClient == null ? new TzNetClient(this, true, isInternal, id, logger) : new TcpNetClient(this, tcpClient, isInternal);
					InitClient(netClient);
					return netClient;
				}

				LogMessage("TzServer.CreateNetClient", "Client cannot connected - limit " + Settings.MaxUsers);
				if (tcpClient != null)
				{
					tcpClient.Close();
				}
			}
			catch (Exception e)
			{
				LogException("TzServer.CreateNetClient", e);
			}
			return null;
		}

        internal List<CmdInfo> GetCommands()
		{
			lock (_syncCommands)
			{
				// A snapshot ordered by index, so callers iterate it without holding
				// _syncCommands.
				return _dictCommands.Values.OrderBy(i=>i.index).ToList();
			}
		}

        /// <summary>
        /// Each request uses a new connection to a pipe named from a fixed prefix and the held
        /// process ID. It writes one line and reads until the other side closes the stream. The
        /// connect timeout is 5000 ms, or 100 ms when no process with the REST server's name
        /// exists. Failures are rethrown unless throwEx is false, in which case null is returned.
        /// </summary>
        internal string SendToRest(string data, bool throwEx = true)
		{
			try
			{
				 int timeout = 5000;
                //проверяем, сборщик включен или выключен
				if (Process.GetProcessesByName("OBBENIX REST Server").Length == 0)
				{
					timeout = 100;
				}

				if (_restServerProcess == null)
				{
					throw new Exception("OBBENIX Rest Server process not found");
                }

				var pipeName = $"ObbenixPipe{_restServerProcess.Id}";

				using (var client = new NamedPipeClientStream(pipeName))
				{
					client.Connect(timeout);
					StreamReader reader = new StreamReader(client);
					StreamWriter sw = new StreamWriter(client);

					sw.WriteLine(data);
					sw.Flush();

					return reader.ReadToEnd();
				}
			}
			catch
			{
				if (throwEx) throw;
				return null;
			}
		}

        /// <summary>
        /// Each matching event disposes the pending timer and schedules a new one-shot
        /// LicenseRestart. For example, three writes 30 ms apart lead to one restart about 100 ms
        /// after the last. The callback catches its own errors, since a timer has no caller to
        /// report to.
        /// </summary>
        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
			if (e.FullPath==TzTypesSettings.LicFilePath)
			{
				lock (_licenseRestartLock)
				{
					_licenseRestartTimer?.Dispose();
                    _licenseRestartTimer = new Timer(_ =>
                    {
						try { LicenseRestart(); }
						catch (Exception ex) { LogException("License restart failed", ex); }
                    }, null, LicenseRestartDelayMs, Timeout.Infinite);


                }
			}

		}

		/// <summary>
		/// Matches when either the old or the new path is the license file. It restarts
		/// immediately, without the delay used for other file events.
		/// </summary>
		private void OnRenamed(object source, RenamedEventArgs e)
		{
			// Specify what is done when a file is renamed.
			if (e.OldFullPath == TzTypesSettings.LicFilePath || e.FullPath == TzTypesSettings.LicFilePath)
			{
				LicenseRestart();
			}
		}

		#endregion Event Consumers


        /// <summary>
        /// Does nothing unless online services are allowed, SendSystemInfo is true and the license
        /// code is not blank. The SQL version of each configured server goes to the online service
        /// locator, and the post uses the start cancellation token. Errors are logged only.
        /// </summary>
        public async Task SendSystemInfo(ObbenixInstance instance)
        {
			try
			{
                if (!instance.AllowObbenixOnlineServices || !instance.SendSystemInfo.HasValue || !instance.SendSystemInfo.Value) return;

				TzLicenseInstance license = TzLicenseManager.LicenseInstance;
				if (string.IsNullOrWhiteSpace(license.LicenseCode)) return;

				List<string> list = instance.DBSettings.Servers.Select(s => s.SqlVersion).ToList();

				TelbeNix.Core.Online.ServiceLocator.InitializeObbenixOnline(string.Empty, new Uri(instance.ApiGatewayUrl), new Uri(instance.IdentityUrl), license, list);
                await TelbeNix.Core.Online.ServiceLocator.SystemInfoService.PostSystemInfo(_startCancellationToken);
            }
			catch (Exception e)
			{
				LogException(null, e);
			}
        }


		/// <summary>
		/// Passed by ref to MustStopInit so its writes land in the caller's copy. LayoutKind.Auto
		/// lets the runtime choose the field order.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct InitServerState
		{
			public CancellationToken token;
			public CommandErrorMessage errMessage;
			public TzServer server;
		}
	}
}
