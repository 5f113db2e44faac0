/*
 * Keeps one TCP connection (optionally wrapped in TLS) to a server and exchanges TzQuery objects
 * over it. Connect starts a background receive thread and opens its gate; the thread runs
 * ConnectCore, then loops on OnReceiveData and ReadQuery, which hands each reply to the
 * TzQueryItem registered under the same command GUID. Callers send through ProcessQuery (blocking
 * while pumping UI messages), QueryWithCallback or TaskQuery, and SendQuery serialises every
 * write. When a read or write fails, CheckNetwork probes the link and, if needed, queues
 * Reconnect, which reconnects and logs in again. With a GUI it also filters window messages while
 * a query or reconnect runs, and posts notifications and lock dialogs to the UI synchronization
 * context; the volatile flags and m_query are the state shared between the UI thread, the receive
 * thread and thread-pool work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DradaVel;
using IxtaVik;
using IxtaVik.Features.Notifications;

namespace PelvaTor
{
    [Guid("6CC32659-0EA8-4F4B-A80D-DDF50616F3D3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public partial class TzBaseClientManager : ApplicationContext, IMessageFilter, IQueryManager, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance; the reconnect path clears it after a
        /// successful relogin or login resend.
        /// </summary>
        public static bool forceReconnect;
        /// <summary>
        /// Poll and back-off interval in milliseconds: ProcessQuery waits this long per WaitResult
        /// call, and OnReceiveData sleeps this long after a failed read.
        /// </summary>
        private static readonly int minDelay;
        /// <summary>
        /// Longer pause in milliseconds, used by DoneTCPClient after signalling, by CheckNetwork
        /// after queuing Reconnect, and between Reconnect polls and retries.
        /// </summary>
        private static readonly int maxDelay;
        /// <summary>
        /// Window message identifiers copied into blockedMessages by Init; PreFilterMessage
        /// swallows exactly these while input is locked.
        /// </summary>
        private static readonly int[] messages;
        /// <summary>
        /// Static process-wide run flag: Exit clears it, and Login(Form, bool) checks it before and
        /// after the modal login dialog so a shutdown during login returns false.
        /// </summary>
        protected static bool isAppRunning;

        /// <summary>
        /// Owner window for dialogs, guarded by syncActiveForm; always read through the ActiveForm
        /// property, which drops it once the form is disposed.
        /// </summary>
        protected Form activeForm;
        protected TzFormMessages formMessages;
        private TzFormLogin loginForm;
        private TzFormLockedCommand formLockedCommand;
        protected TzClientManagerSettings clientSettings;
        protected bool isAPILogin;
        protected bool isSendDebugMode;
        protected bool withShowMessages;
        protected string serverCertThumbprint;
        /// <summary>
        /// Result code of the most recently read reply, also set during connect and SSL setup;
        /// volatile because the receive thread writes it.
        /// </summary>
        protected volatile TzCommandError lastReadedResult;
        /// <summary>
        /// Volatile connection flags, written and read by the UI thread, the receive thread and
        /// thread-pool callbacks without a lock.
        /// </summary>
        protected volatile bool isExitThreadProcessing;
        protected volatile bool isConnecting;
        protected volatile bool isReconnectNeeded;
        protected volatile bool isDisposed;
        /// <summary>
        /// Master switch of the receive loop: Connect sets it, AbortNetwork clears it, and almost
        /// every step of OnReceiveData, CheckNetwork and CheckNetworkCore re-checks it so they stop
        /// quickly.
        /// </summary>
        protected volatile bool isRecieving;
        protected volatile bool isReconnecting;
        protected volatile bool isDisconnected;
        protected volatile bool isRedirecting;
        /// <summary>
        /// Only set by Init when withGUI is true; when it is null, handlers and reconnects run
        /// directly on the thread-pool or receive thread instead of being marshalled.
        /// </summary>
        protected SynchronizationContext synchronizationContext;
        protected bool m_isLogined;
        protected Exception internalException;
        /// <summary>
        /// The login query while Login is running; Reconnect resends it when the connection drops
        /// in the middle of a login. Login clears it in its finally block.
        /// </summary>
        protected TzQuery loginQuery;
        /// <summary>
        /// Last network error and its text; ResetData clears both before each read, and
        /// CheckNetwork, InitSSL and ConnectCore turn them into the message shown to the user.
        /// </summary>
        private Exception netException;
        /// <summary>
        /// True only when the last OnReceiveData call read a complete reply into m_query.
        /// </summary>
        private bool isReceive;
        /// <summary>
        /// Set when a send or receive fails or a kick arrives; the receive loop then calls
        /// CheckNetwork instead of continuing straight to the next read.
        /// </summary>
        private bool checkNetwork;
        private bool kicked;
        private string netMessage;
        private volatile bool isSystemProcessing;
        private volatile bool m_isDisconnectRequired;
        private volatile bool m_isConnected;
        private bool isDropUser;
        private bool isSSL;
        protected bool withGUI;
        /// <summary>
        /// Version comparison from login: greater than zero means the client is newer than the
        /// server, less than zero older, zero compatible.
        /// </summary>
        private int compatibleResult;
        private Version currServerVersion;
        private ConnectionStatus connStatus;
        /// <summary>
        /// Error code of the last processed command, shared by Login, ConnectCore, InitSSL,
        /// CheckNetworkCore and ProcessQuery.
        /// </summary>
        private TzCommandError cmdError;
        private TcpClient tcpClient;
        private Thread receiveThread;
        private Thread sysThread;
        private NetworkStream networkStream;
        private SslStream sslStream;
        private Thread synchronizationContextThread;

        /// <summary>
        /// Sent in every login row and replaced by the "ID" value the server returns in its Info
        /// table.
        /// </summary>
        protected Guid id = Guid.Empty;
        protected string appID = "OBBENIX API";
        protected string loginMsg = string.Empty;
        /// <summary>
        /// Default TLS target host name; InitSSL replaces it with the name the server reports, or
        /// with ServerIP when no InitSSL query is sent.
        /// </summary>
        protected string serverCertName = "Obbenix Server";
        protected string clientVersion = string.Empty;
        protected string serverVersion = string.Empty;
        protected volatile bool useReconnecting = true;
        protected Client client = new Client();
        protected RepLanguage repLanguage = new RepLanguage();
        protected object syncActiveForm = new object();
        protected bool withMessages = true;
        /// <summary>
        /// The single receive buffer: OnReceiveData reads each incoming reply into it, and
        /// ResetData swaps in a fresh instance before every read.
        /// </summary>
        private TzQuery m_query = new TzQuery();
        /// <summary>
        /// Guards resets of breakEvent so a reset does not interleave with another reset of the
        /// same event.
        /// </summary>
        private readonly object breakEventSync = new object();
        /// <summary>
        /// Serialises writes so that queries sent from different threads never interleave on the
        /// stream.
        /// </summary>
        private readonly object sendSync = new object();
        private string kickedMessage = string.Empty;
        /// <summary>
        /// Cancellation signal: DoneTCPClient sets it, which ends the connect wait in ConnectCore
        /// and the WaitData call in OnReceiveData; both reset it before waiting.
        /// </summary>
        private readonly ManualResetEvent breakEvent = new ManualResetEvent(false);
        private string serverInstance = string.Empty;
        private bool isStandaloneAllow = true;
        private bool useMessageFiltering = true;
        private bool useDefaults = true;
        private bool useWaitCursor = true;
        private bool autoSetContraAccount = true;
        private bool useCertificateValidation = true;
        private bool useAppDoEvents = true;
        private string errorCaption = string.Empty;
        private string errorMessage = string.Empty;
        private string errorDescription = string.Empty;
        private string serverInsallationCode = string.Empty;
        private readonly object syncConObject = new object();
        private readonly object syncLoginStatusObject = new object();
        private readonly object syncLoginForm = new object();
        /// <summary>
        /// Message identifiers PreFilterMessage may swallow; filled from the static messages array
        /// in Init.
        /// </summary>
        private readonly HashSet<int> blockedMessages = new HashSet<int>();
        /// <summary>
        /// IsAllowedForm checks a form's window handle against this set.
        /// </summary>
        private readonly HashSet<nint> allowedFormList = new HashSet<nint>();
        /// <summary>
        /// GUID of the last non-system query sent; Reconnect stamps it on the reconnect result when
        /// the drop happened during a login.
        /// </summary>
        private Guid sendQueryGuid = Guid.Empty;
        /// <summary>
        /// Connect waits on this; ConnectCore's finally sets it once a connect attempt ends, unless
        /// a reconnect is pending.
        /// </summary>
        private readonly ManualResetEvent connectEvent = new ManualResetEvent(false);
        /// <summary>
        /// Gate of the receive thread: set when connected or when Connect requests a connect, reset
        /// on failure, disconnect and logout. The thread only acts when the gate is signalled.
        /// </summary>
        private readonly ManualResetEvent receiveThreadEvent = new ManualResetEvent(false);
        private string connectMessage = string.Empty;
        /// <summary>
        /// Signalled only while ProcessQuery is waiting synchronously for a reply; PreFilterMessage
        /// uses it to block user input during that wait.
        /// </summary>
        private readonly ManualResetEvent syncProcessingEvent = new ManualResetEvent(false);
        private readonly TzEventLocker exceptionLocker = new TzEventLocker(true, null);
        private readonly List<Guid> interruptCommands = new List<Guid>();
        private readonly List<ManualResetEvent> waitQueries = new List<ManualResetEvent>();
        /// <summary>
        /// Registry of pending queries keyed by command GUID; ReadQuery unregisters an item when
        /// its reply arrives, and CancelQueryItems empties it on connection loss.
        /// </summary>
        private readonly TzQueryItems queryItems = new TzQueryItems();
        private readonly object lockInfoObj = new object();
        /// <summary>
        /// Current command-lock details; the LockInfo property always copies on get and set, so
        /// callers never share this instance.
        /// </summary>
        private CmdLockInfo lockInfo = new CmdLockInfo();
        private readonly object syncLog = new object();
        /// <summary>
        /// Lock for the async/sync decision in ProcessQuery. asyncLocker counts synchronous queries
        /// in progress, and asyncEvent is signalled only while that count is zero.
        /// </summary>
        private readonly object syncAsyncLock = new object();
        private readonly TzEventLocker asyncLocker = new TzEventLocker(true, null);
        private readonly ManualResetEvent asyncEvent = new ManualResetEvent(true);
        /// <summary>
        /// Passed to every Send and Read on the stream; Connect resets it for each new connection.
        /// </summary>
        private readonly TzQueryOutOfMemoryHandler _outOfMemoryHandler = new TzQueryOutOfMemoryHandler();

        /// <summary>
        /// Sets the static defaults, then reads the installation code and computer name from the
        /// license service once per process. A failure is only logged, so both properties stay null
        /// and login sends null values for them.
        /// </summary>
        static TzBaseClientManager()
        {
            forceReconnect = false;
            minDelay = 10;
            maxDelay = 100;
            messages = new int[] { 260, 262, 256, 513, 515, 516, 518, 519, 521 };
            isAppRunning = true;
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                TzTypesSettings.LogMessage("TzBaseClientManager.ctor", "Init license ...");
                InstallationCode = Obbenix.Fa.Legacy.Types.Shared.Services.ServiceLocator.LicenseServer.LicenseInstance.GetStatusValue("currentinstallationcode");
                ComputerName = Obbenix.Fa.Legacy.Types.Shared.Services.ServiceLocator.LicenseServer.LicenseInstance.GetRoleValue("server/computername");
                stopwatch.Stop();
                TzTypesSettings.LogMessage("TzBaseClientManager.ctor", $"OK [{stopwatch.Elapsed}]");
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("TzBaseClientManager.ctor", ex);
            }
        }

        /// <summary>
        /// Runs Init immediately and works without a GUI.
        /// </summary>
        public TzBaseClientManager() : this(true, false)
        {
        }

        /// <summary>
        /// The log path is set before Init so that Init's own log lines already reach the file.
        /// Without autoInit the caller must call InitManager before connecting. The static TzQuery
        /// log hooks are pointed at this instance, so the most recently constructed manager
        /// receives them.
        /// </summary>
        public TzBaseClientManager(bool autoInit, bool withGUI)
        {
            if (!string.IsNullOrEmpty(DefaultLogFilePath))
            {
                LogFilePath = DefaultLogFilePath;
            }
            this.withGUI = withGUI;
            if (autoInit)
            {
                Init();
            }
            TzQuery.OnLogMessage = new LogMessageHandler(OnLogMessage);
            TzQuery.OnLogException = new LogExceptionHandler(OnLogException);
        }

        public static string InstallationCode { get; private set; }

        public static string ComputerName { get; private set; }

        public event NullEventHandler Disposed;
        public event QueryEventHandler QueryProcessed;
        public event QueryEventHandler SystemQueryProcessed;
        public event QueryEventHandler ErrorProcessed;
        public event QueryEventHandler OnReadData;
        public event QueryEventHandler OnSendData;
        public event TimeSpanEventHandler OnWaitData;

        /// <summary>
        /// The base returns null, so file logging stays off unless a subclass supplies a path or
        /// LogFilePath is set.
        /// </summary>
        protected virtual string DefaultLogFilePath
        {
            get { return null; }
        }

        /// <summary>
        /// Init sets this to whether a synchronization context exists; ProcessQuery and TaskQuery
        /// raise events through the context only when this is true and the context is not null.
        /// </summary>
        protected virtual bool UseSyncContext { get; set; } = true;

        public TzEventLocker UserLocker { get; private set; } = new TzEventLocker(true, null);

        public bool CanForceDisconnect { get; set; } = true;

        /// <summary>
        /// Server-supplied login information with case-insensitive keys, rebuilt from the "Info"
        /// table on every login and relogin.
        /// </summary>
        public Dictionary<string, object> InfoProperties { get; private set; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A null assignment is ignored, so the settings object, once created, is never replaced by
        /// null.
        /// </summary>
        public TzClientManagerSettings Settings
        {
            get { return clientSettings; }
            set
            {
                if (value != null)
                {
                    clientSettings = value;
                }
            }
        }

        public string ServerIP
        {
            get { return clientSettings.ServerIP; }
            set { clientSettings.ServerIP = value; }
        }

        public string ModulesRestServerAddress
        {
            get
            {
                string scheme = clientSettings.ServerPort == 80 ? "http" : "https";
                return $"{scheme}://{clientSettings.ServerIP}:{clientSettings.ServerPort}";
            }
        }

        public string ServerAddress
        {
            get { return clientSettings.ServerAddress; }
            set { clientSettings.ServerAddress = value; }
        }

        public string ServerAddress1
        {
            get { return TzTypesSettings.GetServerAddress(clientSettings.ServerIP, clientSettings.ServerPort); }
        }

        /// <summary>
        /// Once login has supplied an instance name, this returns "ip\instance"; otherwise it falls
        /// back to ServerAddress1.
        /// </summary>
        public string ServerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(serverInstance))
                {
                    return ServerAddress1;
                }
                return string.Format("{0}\\{1}", clientSettings.ServerIP, serverInstance);
            }
        }

        public int ServerPort
        {
            get { return clientSettings.ServerPort; }
            set { clientSettings.ServerPort = value; }
        }

        public string PassKey
        {
            get { return clientSettings.PassKey; }
            set { clientSettings.PassKey = value; }
        }

        public string LoginName
        {
            get { return clientSettings.LoginName; }
            set { clientSettings.LoginName = value; }
        }

        public string Password
        {
            get { return clientSettings.Password; }
            set { clientSettings.Password = value; }
        }

        public bool IsSysLogin
        {
            get { return clientSettings.IsSysLogin; }
            set { clientSettings.IsSysLogin = value; }
        }

        public bool IsSSO
        {
            get { return clientSettings.IsSSO; }
            set { clientSettings.IsSSO = value; }
        }

        public bool SavePassword
        {
            get { return clientSettings.SavePassword; }
            set { clientSettings.SavePassword = value; }
        }

        public bool ClientSelectionOnLogin
        {
            get { return clientSettings.ClientSelectionOnLogin; }
            set { clientSettings.ClientSelectionOnLogin = value; }
        }

        public bool IsAutoLogin
        {
            get { return clientSettings.IsAutoLogin; }
            set { clientSettings.IsAutoLogin = value; }
        }

        public ConnectionStatus ConnectionStatus
        {
            get { return connStatus; }
        }

        public Guid ID
        {
            get { return id; }
        }

        public bool IsLogined
        {
            get { return m_isLogined; }
        }

        public bool IsConnected
        {
            get { return m_isConnected; }
        }

        public bool IsConnecting
        {
            get { return isConnecting; }
        }

        public bool IsProcessing
        {
            get { return queryItems.IsProcessing; }
        }

        public TzQueryItem[] QueryItems
        {
            get { return queryItems.Items; }
        }

        public bool IsDropUser
        {
            get { return isDropUser; }
            set { isDropUser = value; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
            set { isDisposed = value; }
        }

        public bool IsStandaloneAllow
        {
            get { return isStandaloneAllow; }
            set { isStandaloneAllow = value; }
        }

        public bool UseWaitCursor
        {
            get { return useWaitCursor; }
            set { useWaitCursor = value; }
        }

        public bool UseAppDoEvents
        {
            get { return useAppDoEvents; }
            set { useAppDoEvents = value; }
        }

        public bool UseDefaults
        {
            get { return useDefaults; }
            set { useDefaults = value; }
        }

        public bool UseSSL
        {
            get { return clientSettings.UseSSL; }
            set { clientSettings.UseSSL = value; }
        }

        public bool UseMessageFiltering
        {
            get { return useMessageFiltering; }
            set { useMessageFiltering = value; }
        }

        public bool IsSSL
        {
            get { return isSSL; }
        }

        public bool IsKicked
        {
            get { return kicked; }
        }

        public string KickedMessage
        {
            get { return kickedMessage; }
        }

        public bool UseCertificateValidation
        {
            get { return useCertificateValidation; }
            set { useCertificateValidation = value; }
        }

        public bool AutoSetContraAccount
        {
            get { return autoSetContraAccount; }
            set { autoSetContraAccount = value; }
        }

        public bool AllowNonCompatibleLogin
        {
            get { return clientSettings.AllowNonCompatibleLogin; }
            set { clientSettings.AllowNonCompatibleLogin = value; }
        }

        public bool IsDisconnectRequired
        {
            get { return m_isDisconnectRequired; }
        }

        public bool IsReconnecting
        {
            get { return isReconnecting; }
        }

        public int CompatibleResult
        {
            get { return compatibleResult; }
            set { compatibleResult = value; }
        }

        public int LocalizationID
        {
            get { return TzTypesSettings.LocalizationID; }
            set { TzTypesSettings.LocalizationID = value; }
        }

        public Version ServerVersion
        {
            get { return currServerVersion; }
        }

        public string ServerInstance
        {
            get { return serverInstance; }
        }

        public string ErrorCaption
        {
            get { return errorCaption; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public string ErrorDescription
        {
            get { return errorDescription; }
        }

        public string ServerInstallationCode
        {
            get { return serverInsallationCode; }
        }

        public string LoginMsg
        {
            get { return loginMsg; }
        }

        public TzCommand Cmd { get; private set; }

        public TzCommandError CmdError
        {
            get { return cmdError; }
            set { cmdError = value; }
        }

        /// <summary>
        /// Without a GUI the getter always returns null and the setter does nothing. A disposed
        /// form is cleared lazily on read, and the messages form's owner is kept in step with the
        /// current value under the same lock.
        /// </summary>
        public Form ActiveForm
        {
            get
            {
                if (!withGUI)
                {
                    return null;
                }
                lock (syncActiveForm)
                {
                    if (activeForm != null && activeForm.IsDisposed)
                    {
                        if (formMessages != null)
                        {
                            formMessages.SetOwner(null);
                        }
                        activeForm = null;
                    }
                    return activeForm;
                }
            }
            set
            {
                if (!withGUI)
                {
                    return;
                }
                lock (syncActiveForm)
                {
                    activeForm = value;
                    if (formMessages != null)
                    {
                        formMessages.SetOwner(value);
                    }
                }
            }
        }

        public string CertThumbprint
        {
            get { return clientSettings.CertThumbprint; }
            set { clientSettings.CertThumbprint = value; }
        }

        public bool CheckCertRevocation
        {
            get { return clientSettings.CheckCertRevocation; }
            set { clientSettings.CheckCertRevocation = value; }
        }

        public string ServerCertThumbprint
        {
            get { return serverCertThumbprint; }
        }

        public System.Drawing.Icon StopIcon
        {
            get { return DradaVel.Properties.Resources.Stop; }
        }

        /// <summary>
        /// Non-null only while Login(Form, bool) shows the dialog; read under the same lock that
        /// Login uses to create and dispose it.
        /// </summary>
        public TzFormLogin LoginForm
        {
            get
            {
                lock (syncLoginForm)
                {
                    return loginForm;
                }
            }
        }

        public string ClientName
        {
            get { return client[TzClientFilter.name].StringTrimValue; }
        }

        public bool WithGUI
        {
            get { return withGUI; }
            set { withGUI = value; }
        }

        public bool WithMessages
        {
            get { return withMessages; }
            set { withMessages = value; }
        }

        public bool UseAutoReconnect
        {
            get { return useReconnecting; }
            set { useReconnecting = value; }
        }

        public string LogFilePath { get; set; }

        public Exception InternalException
        {
            get { return internalException; }
        }

        public bool IsAsyncCommands { get; set; }

        public int SetupX64FileLength { get; private set; }

        public int SetupX86FileLength { get; private set; }

        private string CertificatesPath
        {
            get { return Path.Combine(TzTypesSettings.GetAppDataDirectory(null, default(bool?)), "Certificates"); }
        }

        private bool IsConnectToLocalServer
        {
            get
            {
                string serverIP = ServerIP.Trim().ToLower();
                return serverIP == "localhost" || serverIP == "127.0.0.1" || serverIP == Environment.MachineName.ToLower();
            }
        }

        /// <summary>
        /// Returns 0 when there is no current TCP client.
        /// </summary>
        private int ReceiveTimeout
        {
            get
            {
                if (tcpClient != null)
                {
                    return tcpClient.ReceiveTimeout;
                }
                return 0;
            }
        }

        private string CancelledByUser
        {
            get { return new TzQueryCancelledException().Message; }
        }

        private string ReconnectingString
        {
            get { return TzLocalization.CreateText(510157, "Reconnecting...", Array.Empty<object>()); }
        }

        /// <summary>
        /// Every read and write goes through this: the TLS stream once InitSSL has set isSSL,
        /// otherwise the raw network stream. DoneTCPClient and ConnectCore reset the choice on each
        /// connect.
        /// </summary>
        private Stream NetStream
        {
            get
            {
                if (IsSSL)
                {
                    return sslStream;
                }
                return networkStream;
            }
        }

        /// <summary>
        /// Returns a copy under lockInfoObj, so the caller's object does not change when a new lock
        /// notification arrives.
        /// </summary>
        private CmdLockInfo LockInfo
        {
            get
            {
                lock (lockInfoObj)
                {
                    return new CmdLockInfo(lockInfo);
                }
            }
            set
            {
                lock (lockInfoObj)
                {
                    lockInfo = new CmdLockInfo(value);
                }
            }
        }

        /// <summary>
        /// Every call is passed to the NotificationService; Error and CustomError map to error
        /// status, Warning to warning, and everything else to information. The in-app messages form
        /// is used only when GUI and messages are enabled, the manager is not disposed, and the
        /// form exists. With a synchronization context the entry is posted to the UI thread;
        /// without one it is added directly with show forced to false.
        /// </summary>
        public void AddMessage(string caption, string msg, bool show = true, TzCommandError result = TzCommandError.Unknown)
        {
            NotificationService.Notify(new Notification()
            {
                Caption = caption,
                Message = msg,
                Status = result == TzCommandError.Error || result == TzCommandError.CustomError
                    ? NotificationStatus.Error
                    : result == TzCommandError.Warning ? NotificationStatus.Warning : NotificationStatus.Information
            });
            if (!withGUI || isDisposed || !withMessages)
            {
                return;
            }
            MessageData data = new MessageData() { msg = msg, time = DateTime.Now, show = show, result = result };
            if (formMessages == null || formMessages.IsDisposed)
            {
                return;
            }
            try
            {
                if (synchronizationContext != null)
                {
                    PostToSynchronizationContext(() => formMessages.AddMessage(data));
                }
                else
                {
                    data.show = false;
                    formMessages.AddMessage(data);
                }
            }
            catch (Exception ex)
            {
                OnLogException("TzBaseClientManager.AddMessage", ex);
            }
        }

        /// <summary>
        /// Always logged at level 1. Without a GUI it returns false, which Reconnect treats as the
        /// user declining. For OKCancel the default button is Cancel and only OK returns true; any
        /// other button set returns true after the box closes.
        /// </summary>
        protected bool ShowDialogMessage(string caption, string message, MessageBoxButtons mbButtons)
        {
            OnLogMessage(1, "TzClientManager.ShowDialogMessage", message);
            if (!withGUI)
            {
                return false;
            }
            if (mbButtons == MessageBoxButtons.OKCancel)
            {
                return MessageBox.Show(ActiveForm, message, caption, mbButtons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK;
            }
            MessageBox.Show(ActiveForm, message, caption, mbButtons, MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// Returns early when a disconnect is already flagged or CanForceDisconnect is false (Login
        /// clears it while running). The status is set before the disposed check, and
        /// Disconnect(true) is posted to the UI context, or queued to the thread pool, so the
        /// caller never runs the teardown inline.
        /// </summary>
        protected virtual void OnDisconnectRequired()
        {
            OnLogMessage("TzClientManager.OnDisconnectRequired", "");
            if (m_isDisconnectRequired)
            {
                return;
            }
            if (!CanForceDisconnect)
            {
                return;
            }
            m_isDisconnectRequired = true;
            connStatus = ConnectionStatus.DISCONNECT_REQUIRED;
            if (isDisposed)
            {
                return;
            }
            if (synchronizationContext != null)
            {
                PostToSynchronizationContext(() => Disconnect(true));
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(x => Disconnect(true)));
        }

        /// <summary>
        /// Auto reconnect is switched off before Done, so CheckNetwork returns false instead of
        /// queuing a Reconnect while the application thread ends.
        /// </summary>
        protected override void ExitThreadCore()
        {
            OnLogMessage("TzClientManager.ExitThreadCore", "");
            UseAutoReconnect = false;
            Done();
            base.ExitThreadCore();
        }

        /// <summary>
        /// Subscribers to Disposed run before Done tears the connection down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposed?.Invoke();
                Done();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run before any connect. It captures the synchronization context and the UI thread,
        /// loads settings if none were assigned, installs the message filter, loads the language,
        /// fills blockedMessages, creates the messages form and records the client version.
        /// </summary>
        protected virtual void Init()
        {
            IsAsyncCommands = false;
            if (withGUI)
            {
                SynchronizationContext current = SynchronizationContext.Current;
                // The base SynchronizationContext type posts to the thread pool, so only a derived
                // context such as the WinForms one is kept; otherwise a
                // WindowsFormsSynchronizationContext is created on this thread.
                synchronizationContext = current != null && current.GetType() != typeof(SynchronizationContext) ? current : new WindowsFormsSynchronizationContext();
                // Recorded so that PostToSynchronizationContext and SendToSynchronizationContext
                // can run an action inline once this thread has ended.
                synchronizationContextThread = Thread.CurrentThread;
            }
            UseSyncContext = synchronizationContext != null;
            OnLogMessage("TzClientManager.Init", TzTypesSettings.FullProductVersion + "\tTypes Version: " + TzUtils.GetFileVersion());
            ResetData();
            if (clientSettings == null)
            {
                clientSettings = OnCreateSettings();
            }
            if (withGUI)
            {
                Application.EnableVisualStyles();
                if (useMessageFiltering)
                {
                    Application.AddMessageFilter(this);
                }
            }
            TzTypesSettings.OnDebugModeChanged += new NullEventHandler(OnDebugModeChanged);
            if (TzLocalization.CurrentLanguage == null)
            {
                TzLocalization.Load(TzTypesSettings.Language);
            }
            foreach (int message in messages)
            {
                blockedMessages.Add(message);
            }
            TzHandleUtils.ClearAllowHandles();
            if (withGUI)
            {
                formMessages = new TzFormMessages();
                formMessages.Name = "FormMessages";
                formMessages.Disposed += new EventHandler(formMessages_Disposed);
                AllowHandle(formMessages);
            }
            isSystemProcessing = true;
            clientVersion = TzUtils.GetFileVersion();
            if (withGUI)
            {
                TzFormException.OnInitForm = new FormEventHandler(OnInitFormException);
                TzFormException.OnDoneForm = new FormEventHandler(OnDoneFormException);
            }
        }

        /// <summary>
        /// Handles server-initiated system replies on the UI context or thread pool. A system
        /// message takes its text from the first "Message" row, and its caption changes to the
        /// result text when the result is neither Done nor Unknown. Kicked or UserDropped sets
        /// kicked and checkNetwork, so the next pass of the receive loop runs CheckNetwork.
        /// ServerNotify and ServerInfo return without raising any events. A command lock opens the
        /// lock form on Done and closes it on Aborted. Every other case falls through to
        /// GenerateEvents.
        /// </summary>
        protected virtual void OnSystemQuery(TzQuery query)
        {
            switch (query.Cmd)
            {
                case TzCommand.SystemMessage:
                    DataTable messageTable = query.DS.Tables["Message"];
                    if (messageTable != null && messageTable.Rows.Count > 0)
                    {
                        DataRow row = messageTable.Rows[0];
                        string caption = TzLocalization.GetEnumText(query.Cmd, false);
                        string message = Convert.ToString(row["msg"]).Trim();
                        if (query.Result != TzCommandError.Done && query.Result != TzCommandError.Unknown)
                        {
                            caption = TzLocalization.GetEnumText(query.Result, false);
                        }
                        AddMessage(caption, message, withShowMessages, query.Result);
                        OnLogMessage("TzClientManager.OnSystemQuery", "System message: " + message);
                        // Stored even for messages that are not kicks, so a later kick uses the
                        // most recent server text.
                        kickedMessage = message;
                    }
                    if (query.Result == TzCommandError.Kicked || query.Result == TzCommandError.UserDropped)
                    {
                        kicked = true;
                        checkNetwork = true;
                    }
                    break;
                case TzCommand.ServerNotify:
                case TzCommand.ServerInfo:
                    return;
                case TzCommand.CommandLock:
                    if (withGUI && CmdLockInfo.Exists(query.DS))
                    {
                        LockInfo = new CmdLockInfo(query.DS);
                        if (query.Result == TzCommandError.Done)
                        {
                            LockCommandProcessing();
                        }
                        else if (query.Result == TzCommandError.Aborted)
                        {
                            LockCommandExit();
                        }
                    }
                    break;
            }
            GenerateEvents(query);
        }

        /// <summary>
        /// Rebuilds InfoProperties first, then copies login details into the settings and fields.
        /// </summary>
        protected virtual void OnLogined(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnLogined", "");
            FillInfoProperties(query);
            FillLoginInfo(query.DS);
        }

        /// <summary>
        /// Used after a successful automatic reconnect; unlike OnLogined it also marks the session
        /// as logged in.
        /// </summary>
        protected virtual void OnRelogined(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnRelogined", "");
            FillInfoProperties(query);
            FillLoginInfo(query.DS);
            m_isLogined = true;
        }

        protected virtual void OnLogouted(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnLogouted", "");
        }

        /// <summary>
        /// Closing the gate leaves the receive thread idling in its 100 ms wait instead of reading.
        /// </summary>
        protected virtual void OnLogouted2(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnLogouted2", "");
            receiveThreadEvent.Reset();
        }

        protected virtual void OnErrorProcessed(TzQuery query)
        {
            TzDelegateProvider.GenerateEvent(ErrorProcessed, query);
        }

        protected virtual void OnDebugModeChanged()
        {
        }

        /// <summary>
        /// Logs the exception text as a message and also as an exception entry.
        /// </summary>
        protected virtual void OnExceptionCatched(string source, Exception ex)
        {
            OnLogMessage(source, ex.Message);
            OnLogException(source, ex);
        }

        /// <summary>
        /// Raised only for Normal queries after a successful write; exceptions thrown by handlers
        /// are logged and never reach SendQuery.
        /// </summary>
        protected virtual void SendData(TzQuery sendQuery)
        {
            try
            {
                OnSendData?.Invoke(sendQuery);
            }
            catch (Exception ex)
            {
                OnLogException("SendData", ex);
            }
        }

        /// <summary>
        /// If this reply answers the command the lock form is shown for, the form is closed before
        /// listeners see the data.
        /// </summary>
        protected virtual void ReadData(TzQuery readQuery)
        {
            try
            {
                if (LockInfo.lockedCMDGuid == readQuery.CmdGUID)
                {
                    LockCommandExit();
                }
                OnReadData?.Invoke(readQuery);
            }
            catch (Exception ex)
            {
                OnLogException("ReadData", ex);
            }
        }

        /// <summary>
        /// Subclasses can override this to supply settings; Init calls it only when no settings
        /// were assigned.
        /// </summary>
        protected virtual TzClientManagerSettings OnCreateSettings()
        {
            return TzSettings.LoadSettings<TzClientManagerSettings>(true, null, false);
        }

        /// <summary>
        /// With a GUI it stores the login entry under the typed address and under one alternate
        /// form of it, ServerAddress1 if that differs, otherwise ServerAddress2 if that differs. It
        /// returns the result of saving, or false when there are no settings.
        /// </summary>
        protected virtual bool SaveSettings()
        {
            if (Settings != null)
            {
                if (withGUI)
                {
                    Settings.AddSLP(ServerAddress, LoginName, PassKey, CertThumbprint, SavePassword, UseSSL, IsSysLogin, true);
                    if (ServerAddress != ServerAddress1)
                    {
                        Settings.AddSLP(ServerAddress1, LoginName, PassKey, CertThumbprint, SavePassword, UseSSL, IsSysLogin, true);
                    }
                    else if (ServerAddress != ServerAddress2)
                    {
                        Settings.AddSLP(ServerAddress2, LoginName, PassKey, CertThumbprint, SavePassword, UseSSL, IsSysLogin, true);
                    }
                }
                return Settings.Save(false, null);
            }
            return false;
        }

        /// <summary>
        /// Runs on the receive thread. A reply with an empty GUID stands for a connection-level
        /// failure and completes every pending item with this query's data. Otherwise the matching
        /// item is unregistered and a handler is queued on the thread pool; the handler then runs
        /// synchronously on the UI context, if one exists, so dispatch order follows arrival order
        /// only as far as the pool allows. The method returns false only on an exception, which the
        /// receive loop treats as fatal.
        /// </summary>
        protected virtual bool ReadQuery(TzQuery query)
        {
            try
            {
                if (query.CmdGUID == Guid.Empty)
                {
                    CancelQueryItems(query);
                    return false;
                }
                lastReadedResult = query.Result;
                if (TzTypesSettings.isDebugMode || TzTypesSettings.LogLevel > 0)
                {
                    OnReadQuery(query);
                }
                // The incoming query is disposed when this block ends, so the queued handler works
                // only with item.ReadQuery.
                using (query)
                {
                    TzQueryItem item = queryItems.Unregister(query);
                    Action handler = () =>
                    {
                        try
                        {
                            TzQueryType queryType = item.ReadQuery.QueryType;
                            if (queryType == TzQueryType.System)
                            {
                                OnSystemQuery(item.ReadQuery);
                            }
                            else if (queryType == TzQueryType.Normal)
                            {
                                ReadData(item.ReadQuery);
                            }
                            // Completes the item even for system replies, which wakes a
                            // ProcessQuery wait or runs the registered callback.
                            item.OnResult();
                        }
                        catch (Exception ex)
                        {
                            OnExceptionCatched("TzClientManager.ReadQuery.handler", ex);
                        }
                    };
                    ThreadPool.QueueUserWorkItem(new WaitCallback(x =>
                    {
                        if (synchronizationContext != null)
                        {
                            SendToSynchronizationContext(handler);
                            return;
                        }
                        handler();
                    }), item);
                }
                return true;
            }
            catch (Exception ex)
            {
                OnExceptionCatched("TzClientManager.ReadQuery", ex);
                netException = ex;
                netMessage = ex.Message;
                return false;
            }
        }

        protected virtual void OnBeforeReconnect()
        {
        }

        /// <summary>
        /// The base returns false, so after a kick CheckNetwork returns false and the receive loop
        /// ends unless a subclass opts in.
        /// </summary>
        protected virtual bool IsReconnectNeededAfterKick()
        {
            return false;
        }

        protected virtual void OnBeforeLogin()
        {
        }

        protected virtual void OnProcessQueryFinish()
        {
        }

        /// <summary>
        /// GUI only; the form is created on the UI thread when a context exists, otherwise on the
        /// calling thread.
        /// </summary>
        private void LockCommandProcessing()
        {
            if (!withGUI)
            {
                return;
            }
            if (synchronizationContext != null)
            {
                PostToSynchronizationContext(LockCommandProcessingCore);
                return;
            }
            LockCommandProcessingCore();
        }

        /// <summary>
        /// An open lock form only gets the new lock details; otherwise a new one is shown, owned by
        /// the last open form (or by none), and the field is cleared when it closes.
        /// </summary>
        private void LockCommandProcessingCore()
        {
            if (!withGUI)
            {
                return;
            }
            if (formLockedCommand != null)
            {
                formLockedCommand.LockInfo = LockInfo;
                return;
            }
            formLockedCommand = new TzFormLockedCommand(this);
            formLockedCommand.Owner = Application.OpenForms.Count == 0 ? null : Application.OpenForms.Cast<Form>().Last();
            formLockedCommand.LockInfo = LockInfo;
            formLockedCommand.Show();
            formLockedCommand.Closed += new EventHandler((sender, args) =>
            {
                formLockedCommand = null;
            });
        }

        private void LockCommandExit()
        {
            if (!withGUI)
            {
                return;
            }
            if (synchronizationContext != null)
            {
                PostToSynchronizationContext(LockCommandExitCore);
                return;
            }
            LockCommandExitCore();
        }

        /// <summary>
        /// Hides and detaches the owner before closing, then drops the reference; a second call
        /// does nothing.
        /// </summary>
        private void LockCommandExitCore()
        {
            if (formLockedCommand != null)
            {
                formLockedCommand.Hide();
                formLockedCommand.Owner = null;
                formLockedCommand.CloseForm(true);
                formLockedCommand = null;
            }
        }

        /// <summary>
        /// When logged in, sends one abort query per pending item that is not already aborting and
        /// marks it, so a repeated abort does not send twice. When not logged in but still
        /// connecting, the socket is torn down instead.
        /// </summary>
        private void AbortCore()
        {
            OnLogMessage("TzClientManager.AbortCore", "");
            if (IsLogined)
            {
                foreach (TzQueryItem item in queryItems.Items.Where(i => !i.IsAborting).ToArray())
                {
                    item.IsAborting = true;
                    using (TzQuery abortQuery = new TzQuery(this, item.SendQuery.Cmd))
                    {
                        abortQuery.CmdGUID = item.SendQuery.CmdGUID;
                        abortQuery.Abort();
                        SendQuery(abortQuery);
                    }
                }
                return;
            }
            if (IsConnecting)
            {
                AbortNetwork();
            }
        }

        /// <summary>
        /// fromReconnecting forces UseDefaults and DropUser on in the login row.
        /// </summary>
        private TzQuery CreateReconnectQuery()
        {
            TzQuery query = new TzQuery(TzCommand.Reconnect);
            FillLoginData(query.DS, true);
            return query;
        }

        /// <summary>
        /// Builds two tables in the data set: one GlobalLogin row and one LicenseInfo row. SSO
        /// sends the Windows user name; otherwise a non-empty PassKey is sent instead of the
        /// password. The setup file lengths are reset so that only this login's Info reply can set
        /// them.
        /// </summary>
        private void FillLoginData(DataSet ds, bool fromReconnecting)
        {
            SetupX64FileLength = 0;
            SetupX86FileLength = 0;
            string installationCode = InstallationCode;
            string computerName = ComputerName;
            TzDataRow row = new TzDataRow(TzTable.GlobalLogin);
            if (IsSSO)
            {
                row[TzGlobalLoginFilter.Login].Value = Environment.UserName;
                row[TzGlobalLoginFilter.IsSSO].Value = true;
            }
            else
            {
                if (string.IsNullOrEmpty(PassKey))
                {
                    row[TzGlobalLoginFilter.Login].Value = LoginName;
                    row[TzGlobalLoginFilter.Password].Value = Password;
                }
                else
                {
                    row[TzGlobalLoginFilter.Login].Value = LoginName;
                    row[TzGlobalLoginFilter.PassKey].Value = PassKey;
                }
                row[TzGlobalLoginFilter.IsSysLogin].Value = IsSysLogin;
            }
            // The non-short-circuit OR means a reconnect always asks for defaults and user drop,
            // whatever the field values are.
            row[TzGlobalLoginFilter.UseDefaults].Value = useDefaults | fromReconnecting;
            row[TzGlobalLoginFilter.DropUser].Value = isDropUser | fromReconnecting;
            row[TzGlobalLoginFilter.AutoSetContraAccount].Value = autoSetContraAccount;
            row[TzGlobalLoginFilter.IsAPILogin].Value = isAPILogin;
            if (TzLocalization.CurrentLanguage != null)
            {
                row[TzGlobalLoginFilter.LanguageName].Value = TzLocalization.CurrentLanguage.name;
                row[TzGlobalLoginFilter.LanguageVersion].Value = TzLocalization.CurrentLanguage.version;
            }
            row[TzGlobalLoginFilter.InstallationCode].Value = installationCode;
            row[TzGlobalLoginFilter.LoginVersion].Value = TzTypesSettings.LoginVersion.ToString();
            row[TzGlobalLoginFilter.ClientVersion].Value = clientVersion;
            row[TzGlobalLoginFilter.AppID].Value = appID;
            row[TzGlobalLoginFilter.ExeName].Value = Path.GetFileName(Application.ExecutablePath);
            row[TzGlobalLoginFilter.TypesVersion].Value = TzUtils.GetFileVersion();
            row[TzGlobalLoginFilter.ID].Value = id;
            row[TzGlobalLoginFilter.PID].Value = clientSettings.PID;
            row[TzGlobalLoginFilter.Instance].Value = clientSettings.ServerInstance;
            // The debug flag goes either as a "1"/"0" string in the DebugMode column or as a
            // boolean in IsDebugMode, depending on isSendDebugMode.
            if (isSendDebugMode)
            {
                row[TzGlobalLoginFilter.DebugMode].Value = TzTypesSettings.isDebugMode ? "1" : "0";
            }
            else
            {
                row[TzGlobalLoginFilter.IsDebugMode].Value = TzTypesSettings.isDebugMode;
            }
            ds.Tables.Add(row.ExportToDataTable());
            DataTable licenseTable = ds.Tables.Add("LicenseInfo");
            licenseTable.Columns.Add("installCode", typeof(string));
            licenseTable.Columns.Add("computerName", typeof(string));
            DataRow licenseRow = licenseTable.NewRow();
            licenseRow["installCode"] = installationCode;
            licenseRow["computerName"] = computerName;
            licenseTable.Rows.Add(licenseRow);
        }

        /// <summary>
        /// Copies every non-null column of the first "Info" row, overwriting earlier values of the
        /// same key. It then always adds modulesApiUrl and refreshes the permissions, even when no
        /// Info table came back.
        /// </summary>
        private void FillInfoProperties(TzQuery query)
        {
            InfoProperties.Clear();
            DataTable infoTable = query.DS.Tables["Info"];
            if (infoTable != null && infoTable.Rows.Count > 0)
            {
                DataRow row = infoTable.Rows[0];
                foreach (DataColumn column in infoTable.Columns)
                {
                    if (!row.IsNull(column))
                    {
                        InfoProperties[column.ColumnName] = row[column.ColumnName];
                    }
                }
            }
            InfoProperties["modulesApiUrl"] = ModulesRestServerAddress;
            RefreshPermissions(query);
        }

        /// <summary>
        /// Nothing changes unless the reply has exactly one Info row. serverVersion starts as
        /// clientVersion, so a reply without productVersion makes the computed compatibility check
        /// compare the client with itself. Values are cast directly, so a column of another type
        /// throws.
        /// </summary>
        private void FillLoginInfo(DataSet ds)
        {
            DataTable infoTable = ds.Tables["Info"];
            serverVersion = clientVersion;
            if (infoTable != null && infoTable.Rows.Count == 1)
            {
                DataRow row = infoTable.Rows[0];
                if (infoTable.Columns.Contains("login"))
                {
                    clientSettings.LoginName = (string)row["login"];
                }
                if (infoTable.Columns.Contains("isSysLogin"))
                {
                    clientSettings.IsSysLogin = (bool)row["isSysLogin"];
                }
                if (infoTable.Columns.Contains("passkey"))
                {
                    clientSettings.PassKey = (string)row["passkey"];
                }
                if (infoTable.Columns.Contains("productVersion"))
                {
                    serverVersion = (string)row["productVersion"];
                }
                if (infoTable.Columns.Contains("installationCode"))
                {
                    serverInsallationCode = (string)row["installationCode"];
                }
                if (infoTable.Columns.Contains("ID"))
                {
                    id = (Guid)row["ID"];
                }
                if (infoTable.Columns.Contains("instance"))
                {
                    serverInstance = (string)row["instance"];
                }
                if (infoTable.Columns.Contains("compatibleResult"))
                {
                    compatibleResult = (int)row["compatibleResult"];
                }
                else
                {
                    // Only computed when the server did not supply its own compatibility result.
                    compatibleResult = TzUtils.VersionCompatible(clientVersion, serverVersion);
                }
                if (infoTable.Columns.Contains("setupX64") && !infoTable.Rows[0].IsNull("setupX64"))
                {
                    SetupX64FileLength = (int)row["setupX64"];
                }
                if (infoTable.Columns.Contains("setupX86") && !infoTable.Rows[0].IsNull("setupX86"))
                {
                    SetupX86FileLength = (int)row["setupX86"];
                }
                // Parsed from serverVersion, so a value that is not a version string throws here.
                currServerVersion = new Version(serverVersion);
            }
        }

        /// <summary>
        /// Runs on the receive thread. Each pass closes any old client, parses the address, and
        /// connects with a timeout that breakEvent can interrupt. It checks the named instance,
        /// which can redirect and repeat the loop, and optionally sets up TLS. It returns false on
        /// cancel, timeout, socket error, failed instance check or failed TLS. The finally block
        /// always reopens or closes the receive gate and releases Connect.
        /// </summary>
        private bool ConnectCore(out string message)
        {
            isConnecting = true;
            bool retry = false;
            bool? useQuery = true;
            try
            {
                do
                {
                    // Cleared so that a redirect target from an earlier pass does not apply to
                    // this one.
                    clientSettings.RedirectAddress = null;
                    retry = false;
                    ResetData();
                    DoneTCPClient();
                    AddressProcessing();
                    lastReadedResult = cmdError = TzCommandError.Unknown;
                    kicked = false;
                    kickedMessage = string.Empty;
                    message = string.Empty;
                    lock (breakEventSync)
                    {
                        breakEvent.Reset();
                    }
                    OnLogMessage("TzClientManager.ConnectCore", string.Format("Connect to {0}:{1}", ServerIP, ServerPort));
                    // These ServicePointManager settings apply process-wide, not only to this
                    // socket.
                    ServicePointManager.UseNagleAlgorithm = Settings.UseNagleAlgorithm;
                    ServicePointManager.SetTcpKeepAlive(Settings.KeepAlive, Settings.KeepAliveTime, Settings.KeepAliveInterval);
                    tcpClient = new TcpClient(AddressFamily.InterNetwork);
                    tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
                    tcpClient.Client.ReceiveBufferSize = TzTypesSettings.BufferSize;
                    tcpClient.Client.SendBufferSize = TzTypesSettings.BufferSize;
                    tcpClient.Client.ExclusiveAddressUse = true;
                    OnLogMessage(1, "TzClientManager.ConnectCore", string.Format("ReceiveBufferSize: {0} SendBufferSize: {1}", tcpClient.Client.ReceiveBufferSize, tcpClient.Client.SendBufferSize));
                    Exception loginException = null;
                    ManualResetEvent connEvent = new ManualResetEvent(false);
                    // If the manager was disposed or the client torn down, the callback returns
                    // without setting connEvent, and the wait below ends through breakEvent or the
                    // timeout.
                    AsyncCallback connectCallback = x =>
                    {
                        if (isDisposed || tcpClient == null || tcpClient.Client == null)
                        {
                            return;
                        }
                        try
                        {
                            tcpClient.Client.EndConnect(x);
                        }
                        catch (Exception ex)
                        {
                            loginException = ex;
                        }
                        finally
                        {
                            // Guards against setting an event whose handle is already closed.
                            if (!connEvent.SafeWaitHandle.IsClosed)
                            {
                                connEvent.Set();
                            }
                        }
                    };
                    tcpClient.Client.BeginConnect(ServerIP, ServerPort, connectCallback, connEvent);
                    TimeSpan connectTimeout = TimeSpan.FromSeconds(TzTypesSettings.NetConnectTimeout);
                    int timeout = (int)connectTimeout.TotalMilliseconds;
                    // WaitAny returns when the connect completes, on a break, or on timeout; the
                    // WaitOne(0) checks below tell these outcomes apart, with a break taking
                    // priority.
                    WaitHandle.WaitAny(new WaitHandle[] { connEvent, breakEvent }, timeout, false);
                    if (breakEvent.WaitOne(0, false))
                    {
                        message = CancelledByUser;
                        OnLogMessage(1, "TzQuery.ConnectCore", message);
                        return false;
                    }
                    if (!connEvent.WaitOne(0, false))
                    {
                        message = new TzQueryTimeoutException(timeout).Message;
                        return false;
                    }
                    if (loginException != null)
                    {
                        message = loginException.Message;
                        OnLogMessage(1, "TzQuery.ConnectCore", message);
                        return false;
                    }
                    OnLogMessage("TzClientManager.ConnectCore", string.Format("LocalEndPoint: {0} RemoteEndPoint: {1}", tcpClient.Client.LocalEndPoint.ToString(), tcpClient.Client.RemoteEndPoint.ToString()));
                    isSSL = false;
                    networkStream = new NetworkStream(tcpClient.Client);
                    m_isConnected = tcpClient.Connected;
                    if (m_isConnected)
                    {
                        lastReadedResult = cmdError = TzCommandError.Done;
                        // With a named instance the server is asked at once whether it hosts that
                        // instance; a redirect reply sets isRedirecting through CheckNetwork and
                        // repeats the loop with the new address.
                        if (!string.IsNullOrEmpty(Settings.ServerInstance))
                        {
                            checkNetwork = true;
                            if (!CheckNetwork(false))
                            {
                                DoneTCPClient();
                                return false;
                            }
                            if (isRedirecting)
                            {
                                isRedirecting = false;
                                retry = true;
                                continue;
                            }
                        }
                        // TLS is set up only when no instance name is configured; a successful
                        // handshake must also pass a CheckNetwork round trip before the connect
                        // counts as successful.
                        if (string.IsNullOrEmpty(Settings.ServerInstance) && !isSSL && UseSSL)
                        {
                            if (!useQuery.HasValue)
                            {
                                retry = true;
                                useQuery = false;
                            }
                            try
                            {
                                if (InitSSL(useQuery.Value) && CheckNetworkCore())
                                {
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                OnLogMessage("TzClientManager.InitSSL", "Exception: " + ex.Message);
                                OnLogException("TzClientManager.InitSSL", ex);
                                netException = ex;
                                netMessage = ex.Message;
                                // A failed TLS authentication closes the socket and is rethrown,
                                // so the outer catch turns it into the connect message instead of
                                // retrying.
                                if (ex is AuthenticationException)
                                {
                                    DoneTCPClient();
                                    throw;
                                }
                            }
                            DoneTCPClient();
                            if (retry)
                            {
                                useQuery = true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                } while (retry);
                // Reached without TLS, after a redirect pass, or when the socket did not connect;
                // the result is the socket's connected state.
                return m_isConnected;
            }
            catch (ThreadAbortException)
            {
                // A thread abort during the connect is reported as a user cancellation.
                message = connectMessage = CancelledByUser;
                return false;
            }
            catch (Exception ex)
            {
                if (breakEvent.WaitOne(0, false))
                {
                    message = connectMessage = CancelledByUser;
                }
                else
                {
                    message = connectMessage = ex.Message;
                }
                return false;
            }
            finally
            {
                // connectMessage falls back to the last network text. The gate is set only on
                // success, so the receive thread starts reading. connectEvent stays unsignalled
                // while a reconnect is pending, so Connect keeps waiting.
                isConnecting = false;
                if (string.IsNullOrEmpty(connectMessage) && !string.IsNullOrEmpty(netMessage))
                {
                    connectMessage = netMessage;
                }
                if (m_isConnected)
                {
                    receiveThreadEvent.Set();
                }
                else
                {
                    receiveThreadEvent.Reset();
                }
                if (!isReconnectNeeded)
                {
                    connectEvent.Set();
                }
            }
        }

        /// <summary>
        /// Looks for "&lt;LoginName&gt;.pfx" in the application-data Certificates folder and
        /// imports it with Password. It picks the first certificate that has a private key and
        /// whose enhanced key usage lists the identifier below, and remembers its thumbprint. With
        /// useQuery it then asks the server, through an InitSSL query, which certificate name to
        /// expect. Finally it wraps the raw stream in an SslStream and authenticates, which
        /// switches NetStream over to TLS.
        /// </summary>
        private bool InitSSL(bool useQuery)
        {
            OnLogMessage("TzClientManager.InitSSL", "");
            X509Certificate2 clientCertificate = null;
            X509Certificate2Collection clientCertificates = null;
            if (Directory.Exists(CertificatesPath))
            {
                string[] files = Directory.GetFiles(CertificatesPath, LoginName + ".pfx", SearchOption.TopDirectoryOnly);
                if (files.Length != 0)
                {
                    try
                    {
                        X509Certificate2Collection collection = new X509Certificate2Collection();
                        collection.Import(files[0], Password, X509KeyStorageFlags.PersistKeySet);
                        foreach (X509Certificate2 certificate in collection)
                        {
                            foreach (X509Extension extension in certificate.Extensions)
                            {
                                X509EnhancedKeyUsageExtension usageExtension = extension as X509EnhancedKeyUsageExtension;
                                if (usageExtension != null)
                                {
                                    foreach (Oid usage in usageExtension.EnhancedKeyUsages)
                                    {
                                        // Only certificates carrying this enhanced key usage
                                        // identifier together with a private key qualify.
                                        if (usage.Value == "1.3.6.1.5.5.7.3.2" && certificate.HasPrivateKey)
                                        {
                                            clientCertificate = certificate;
                                            break;
                                        }
                                    }
                                    // Only the first enhanced-key-usage extension of each
                                    // certificate is examined.
                                    break;
                                }
                            }
                            if (clientCertificate != null)
                            {
                                break;
                            }
                        }
                        if (clientCertificate != null)
                        {
                            CertThumbprint = clientCertificate.Thumbprint;
                            clientCertificates = new X509Certificate2Collection(clientCertificate);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        OnLogException("TzClientManager.InitSSL", ex);
                    }
                }
            }
            if (useQuery)
            {
                using (TzQuery query = new TzQuery(TzCommand.InitSSL))
                {
                    // The query carries a Certificate table with the thumbprint only when a
                    // thumbprint is known; otherwise it is marked empty.
                    query.Empty = string.IsNullOrEmpty(CertThumbprint);
                    if (!query.Empty)
                    {
                        DataTable dt = query.DS.Tables.Add("Certificate");
                        dt.Columns.Add("thumbprint", typeof(string));
                        dt.Rows.Add(new object[] { CertThumbprint });
                    }
                    if (!SendQuery(query))
                    {
                        return false;
                    }
                    // Replies to other commands can arrive first; each is dispatched through
                    // ReadQuery and m_query is reset until the InitSSL reply with the same GUID is
                    // read.
                    bool readAnother = false;
                    do
                    {
                        readAnother = false;
                        if (useAppDoEvents && withGUI)
                        {
                            Application.DoEvents();
                        }
                        OnReceiveData();
                        if (!isReceive)
                        {
                            if (netException != null)
                            {
                                netMessage = netException.Message;
                            }
                            else if (m_query.Result != TzCommandError.Unknown)
                            {
                                netMessage = TzLocalization.GetEnumText(m_query.Result, false);
                            }
                            else if (string.IsNullOrEmpty(netMessage))
                            {
                                netMessage = TzLocalization.CreateText(520084, "SSL Init failed. Obbenix network communication problem", Array.Empty<object>());
                            }
                            return false;
                        }
                        if (m_query.CmdGUID != query.CmdGUID)
                        {
                            ReadQuery(m_query);
                            ResetData();
                            readAnother = true;
                        }
                    } while (readAnother);
                    lastReadedResult = cmdError = m_query.Result;
                    if (cmdError != TzCommandError.Done)
                    {
                        netMessage = GetErrorMessage(cmdError);
                        return false;
                    }
                    DataTable certificateTable = m_query.DS.Tables["Certificate"];
                    // The expected server certificate name comes from the "name" column of the
                    // first Certificate row, when present and non-empty.
                    string certName = certificateTable != null && certificateTable.Rows.Count > 0 && certificateTable.Columns.Contains("name") ? certificateTable.Rows[0]["name"].ToString() : null;
                    if (!string.IsNullOrEmpty(certName))
                    {
                        serverCertName = certName;
                    }
                }
            }
            else
            {
                serverCertName = ServerIP;
            }
            sslStream = new SslStream(networkStream, false, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
            if (clientCertificates == null)
            {
                // Without a certificate from the file, the one matching CertThumbprint is taken
                // from the current user's personal store.
                clientCertificates = TzTypesSettings.FindCertificate(CertThumbprint, StoreName.My, StoreLocation.CurrentUser);
            }
            // Throws AuthenticationException on a failed handshake, which ConnectCore rethrows;
            // ValidateServerCertificate decides whether the server certificate is accepted.
            sslStream.AuthenticateAsClient(serverCertName, clientCertificates, CheckCertRevocation);
            isSSL = true;
            return true;
        }

        /// <summary>
        /// Takes the target from the first "Redirect" row and prepares the message that is shown if
        /// the automatic redirect fails. It then clears the instance name and parses the address
        /// again, so the next connect pass uses the new server.
        /// </summary>
        private void OnRedirect(DataSet ds, out string message)
        {
            DataTable redirectTable = ds.Tables["Redirect"];
            clientSettings.RedirectAddress = (string)redirectTable.Rows[0]["address"];
            message = TzLocalization.CreateText(252016, "Automatic redirect failed. To connect to Obbenix Instance '{0}' please relogin with address '{1}'", new object[] { clientSettings.ServerInstance, clientSettings.RedirectAddress });
            clientSettings.ServerInstance = string.Empty;
            AddressProcessing();
        }

        /// <summary>
        /// Always records the server thumbprint first. With validation switched off, only a
        /// certificate without policy errors is accepted. Otherwise a certificate found by
        /// thumbprint in the current user's personal store is accepted when its only error is a
        /// name mismatch, or when it has no error. Every other case goes to the certificate
        /// management form, which decides with or without a GUI.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            X509Certificate2 serverCertificate = certificate as X509Certificate2;
            serverCertThumbprint = serverCertificate == null ? null : serverCertificate.Thumbprint;
            if (!useCertificateValidation)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }
            if (serverCertificate == null)
            {
                return false;
            }
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            // The final true restricts the search to certificates that are themselves valid.
            X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, serverCertificate.Thumbprint, true);
            store.Close();
            if (found.Count > 0)
            {
                if (sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
                {
                    return true;
                }
            }
            using (TzFormCertificateManagement form = new TzFormCertificateManagement())
            {
                form.WithGUI = withGUI;
                return form.ValidateServerCertificate(ActiveForm, serverCertName, serverCertificate, chain, sslPolicyErrors, CheckCertRevocation);
            }
        }

        private X509Certificate LocalCertificateSelection(object sender, string targetHost, X509CertificateCollection localCertificates, X509Certificate remoteCertificate, string[] acceptableIssuers)
        {
            if (localCertificates.Count > 0)
            {
                return localCertificates[0];
            }
            return null;
        }

        /// <summary>
        /// Logs the GUID, command and result; with debug mode or a log level above zero it also
        /// adds a debug entry to the messages.
        /// </summary>
        private void OnReadQuery(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnReadQuery", $"[{query.CmdGUID:N}] CMD: '{query.Cmd}' RESULT: '{query.Result}'");
            string commandText = TzLocalization.GetEnumText(query.Cmd, false);
            if (TzTypesSettings.isDebugMode || TzTypesSettings.LogLevel > 0)
            {
                AddMessage("Read command", commandText, false, TzCommandError.Debug);
            }
        }

        /// <summary>
        /// Empties the registry and completes every item with the given query's data (usually the
        /// empty query, meaning the connection was lost), which wakes ProcessQuery waits and runs
        /// callbacks. Errors are logged only while receiving is active. Cmd is reset to None in
        /// every case, so later reconnect logic sees no command in flight.
        /// </summary>
        private void CancelQueryItems(TzQuery query)
        {
            try
            {
                OnLogMessage(1, "TzClientManager.CancelQueryItems", "");
                List<TzQueryItem> items = queryItems.RemoveAll();
                if (items.Count > 0)
                {
                    OnLogMessage(1, "TzClientManager.CancelQueryItems", "Count: " + items.Count.ToString());
                }
                foreach (TzQueryItem item in items)
                {
                    if (item.ReadQuery != null)
                    {
                        OnLogMessage(1, "TzClientManager.CancelQueryItems", "Cancel: " + item.ReadQuery.Cmd.ToString());
                        item.ReadQuery.CopyFrom(query, true, false);
                    }
                    item.OnResult();
                }
            }
            catch (Exception ex)
            {
                if (isRecieving)
                {
                    OnExceptionCatched("TzClientManager.CancelQueryItems", ex);
                }
            }
            finally
            {
                Cmd = TzCommand.None;
            }
        }

        private void CancelQueryItems(TzCommandError err)
        {
            try
            {
                OnLogMessage(1, "TzClientManager.CancelQueryItems", "");
                List<TzQueryItem> items = queryItems.RemoveAll();
                if (items.Count > 0)
                {
                    OnLogMessage(1, "TzClientManager.CancelQueryItems", "Count: " + items.Count.ToString());
                }
                foreach (TzQueryItem item in items)
                {
                    if (item.ReadQuery != null)
                    {
                        OnLogMessage(1, "TzClientManager.CancelQueryItems", "Cancel: " + item.ReadQuery.Cmd.ToString());
                        if (item.ReadQuery.DS != null)
                        {
                            item.ReadQuery.DS.Tables.Clear();
                        }
                        item.ReadQuery.Result = err;
                    }
                    item.OnResult();
                }
            }
            catch (Exception ex)
            {
                if (isRecieving)
                {
                    OnExceptionCatched("TzClientManager.CancelQueryItems", ex);
                }
            }
        }

        /// <summary>
        /// Send-side counterpart of OnReadQuery; only called when debug mode or logging is on.
        /// </summary>
        private void OnSendQuery(TzQuery query)
        {
            OnLogMessage("TzClientManager.OnSendQuery", $"[{query.CmdGUID:N}] CMD: '{query.Cmd}'");
            string commandText = TzLocalization.GetEnumText(query.Cmd, false);
            if (TzTypesSettings.isDebugMode || TzTypesSettings.LogLevel > 0)
            {
                AddMessage("Send command", commandText, false, TzCommandError.Debug);
            }
        }

        /// <summary>
        /// Body of the background receive thread. It polls the gate every 100 ms so that clearing
        /// isRecieving ends it promptly. While connected it reads a reply, dispatches it, and runs
        /// CheckNetwork when a read failed or a check was requested; while disconnected and gated
        /// it runs ConnectCore. On exit it cancels all pending items, and it requests a disconnect
        /// only if receiving was still wanted and no connect attempt had failed.
        /// </summary>
        private void RecieveThreadMethod()
        {
            bool isConnectSucceeded = true;
            try
            {
                OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "");
                while (isRecieving)
                {
                    if (receiveThreadEvent.WaitOne(100, false))
                    {
                        if (!isRecieving)
                        {
                            return;
                        }
                        // A true return from OnReceiveData with isReceive false means a
                        // recoverable failure; that case skips ReadQuery and goes to CheckNetwork
                        // below.
                        if (m_isConnected)
                        {
                            if (!OnReceiveData())
                            {
                                return;
                            }
                            if (!isRecieving)
                            {
                                return;
                            }
                            if (isReceive)
                            {
                                OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "ReadQuery");
                                if (!ReadQuery(m_query))
                                {
                                    OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "ReadQuery failed");
                                    return;
                                }
                                if (!checkNetwork)
                                {
                                    continue;
                                }
                            }
                            // During a reconnect the loop keeps running without probing, because
                            // Reconnect owns the connection until it finishes.
                            if (isReconnecting || CheckNetwork(true))
                            {
                                continue;
                            }
                            return;
                        }
                        OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "ConnectToServer");
                        isReconnectNeeded = false;
                        if (!ConnectCore(out connectMessage))
                        {
                            // Once a connect has failed, the final block no longer requests a
                            // disconnect, even if a later reconnect succeeds on this thread.
                            isConnectSucceeded = false;
                            if (!isReconnectNeeded && !isReconnecting)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "ThreadAbortException");
            }
            catch (Exception ex)
            {
                if (isRecieving)
                {
                    OnExceptionCatched("TzClientManager.RecieveThreadMethod", ex);
                }
                else
                {
                    OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "Exception: " + ex.Message);
                    OnLogException(1, "TzClientManager.RecieveThreadMethod", ex);
                }
            }
            finally
            {
                OnLogMessage(1, "TzClientManager.RecieveThreadMethod", "EXIT - " + (isRecieving ? "ERROR: " + netMessage : "OK"));
                CancelQueryItems(TzQuery.EmptyQuery);
                if (isRecieving & isConnectSucceeded)
                {
                    OnDisconnectRequired();
                }
            }
        }

        /// <summary>
        /// Decides whether the receive loop continues: true continues, false ends it. A kick stops
        /// auto reconnect. A requested probe that succeeds returns true, unless the server asked
        /// for a redirect. A missing reply marks the link dead. When a reconnect is needed and
        /// allowed, it drops pending queries (except during a login, which Reconnect resends),
        /// closes the socket and queues Reconnect on the UI context or thread pool. With
        /// withRelogin false, as called from ConnectCore, most failures return false.
        /// </summary>
        private bool CheckNetwork(bool withRelogin)
        {
            bool isAutoReconnect = true;
            isReconnectNeeded = false;
            OnLogMessage(1, "TzClientManager.CheckNetwork", "CheckNetwork");
            connStatus = ConnectionStatus.UNKNOWN;
            if (kicked)
            {
                netMessage = kickedMessage;
                checkNetwork = false;
                m_isLogined = false;
                isReconnectNeeded = true;
                isAutoReconnect = false;
                if (isReconnecting)
                {
                    // If a reconnect is already running, it decides what happens next; the loop
                    // only continues when relogin is allowed.
                    return withRelogin;
                }
                if (!IsReconnectNeededAfterKick())
                {
                    return false;
                }
            }
            if (checkNetwork && tcpClient != null && tcpClient.Connected && CheckNetworkCore())
            {
                if (clientSettings.IsRedirectNeeded)
                {
                    OnLogMessage(0, "TzClientManager.CheckNetwork", "Redirecting to: " + clientSettings.ServerAddress);
                    netMessage = ReconnectingString;
                    isRedirecting = true;
                    // Called from ConnectCore: returning true lets ConnectCore see isRedirecting
                    // and loop to the new address.
                    if (!withRelogin)
                    {
                        return true;
                    }
                    isAutoReconnect = true;
                    if (isReconnecting)
                    {
                        return withRelogin;
                    }
                    isReconnectNeeded = true;
                }
                else
                {
                    return true;
                }
            }
            if (!isRecieving)
            {
                return false;
            }
            if (!isReceive)
            {
                // An empty GUID with Aborted marks the buffer as a connection-level failure.
                m_query.CmdGUID = Guid.Empty;
                m_query.Result = TzCommandError.Aborted;
                if (string.IsNullOrEmpty(netMessage))
                {
                    if (netException != null)
                    {
                        netMessage = netException.Message;
                    }
                    else
                    {
                        netMessage = TzLocalization.CreateText(520085, "Obbenix Server closed connection", Array.Empty<object>());
                    }
                }
                OnLogMessage(0, "TzClientManager.CheckNetwork", netMessage);
                isReconnectNeeded = true;
            }
            if (isReconnecting)
            {
                return withRelogin;
            }
            if (isReconnectNeeded)
            {
                if (!UseAutoReconnect)
                {
                    return false;
                }
                if (!isRecieving)
                {
                    return false;
                }
                m_isLogined = false;
                connStatus = ConnectionStatus.RECONNECTING;
                // A pending login is kept because Reconnect resends loginQuery; other pending
                // items are failed now with the empty query.
                if (Cmd != TzCommand.Login && Cmd != TzCommand.None)
                {
                    CancelQueryItems(TzQuery.EmptyQuery);
                }
                DoneTCPClient();
                if (!isRecieving)
                {
                    return false;
                }
                OnLogMessage(0, "TzClientManager.CheckNetwork", "Reconnecting");
                ReconnectionOptions reconnectionOptions = new ReconnectionOptions() { isAutoReconnect = isAutoReconnect, withRelogin = withRelogin };
                ThreadPool.QueueUserWorkItem(new WaitCallback(x =>
                {
                    if (synchronizationContext != null)
                    {
                        PostToSynchronizationContext(() => Reconnect(reconnectionOptions));
                        return;
                    }
                    Reconnect(reconnectionOptions);
                }), reconnectionOptions);
                // Gives the queued Reconnect a head start; the return value then tells the receive
                // loop whether to keep running while Reconnect owns the link.
                Thread.Sleep(maxDelay);
                return withRelogin;
            }
            return true;
        }

        /// <summary>
        /// Probe round trip: it sends a system CheckNetwork query, carrying the instance name in a
        /// "DATA" table when one is configured, and reads until the reply with the same GUID
        /// arrives, dispatching unrelated replies on the way. Done returns true, Redirect applies
        /// the redirect and returns true, and any other result sets netMessage and returns false.
        /// The matching reply is always passed to ReadQuery as well.
        /// </summary>
        private bool CheckNetworkCore()
        {
            OnLogMessage(1, "TzClientManager.CheckNetworkCore", "");
            if (!isRecieving)
            {
                return false;
            }
            netMessage = string.Empty;
            isReceive = false;
            netException = null;
            // A probe for which the server sends no reply blocks here until OnReceiveData fails or
            // its break event is set.
            using (TzQuery query = new TzQuery(TzCommand.CheckNetwork))
            {
                query.QueryType = TzQueryType.System;
                if (string.IsNullOrEmpty(Settings.ServerInstance))
                {
                    query.Empty = true;
                }
                else
                {
                    query.Empty = false;
                    DataTable dataTable = query.DS.Tables.Add("DATA");
                    dataTable.Columns.Add("instance", typeof(string));
                    dataTable.Rows.Add(new object[] { Settings.ServerInstance });
                }
                OnLogMessage(1, "TzClientManager.CheckNetworkCore", "Send query...");
                if (!SendQuery(query))
                {
                    OnLogMessage(1, "TzClientManager.CheckNetworkCore", "Send query failed");
                    return false;
                }
                if (!isRecieving)
                {
                    return false;
                }
                OnLogMessage(1, "TzClientManager.CheckNetworkCore", "Send query OK");
                bool readAnother = false;
                do
                {
                    if (!isRecieving)
                    {
                        return false;
                    }
                    readAnother = false;
                    if (useAppDoEvents && withGUI)
                    {
                        Application.DoEvents();
                    }
                    OnLogMessage(1, "TzClientManager.CheckNetworkCore", "OnReceiveData...");
                    OnReceiveData();
                    if (!isReceive)
                    {
                        if (string.IsNullOrEmpty(netMessage))
                        {
                            netMessage = TzLocalization.CreateText(510164, "Check network failed", Array.Empty<object>());
                        }
                        OnLogMessage(1, "TzClientManager.CheckNetworkCore", netMessage);
                        return false;
                    }
                    if (!isRecieving)
                    {
                        return false;
                    }
                    if (query.CmdGUID != m_query.CmdGUID)
                    {
                        OnLogMessage(1, "TzClientManager.CheckNetworkCore", "Read another query");
                        if (!ReadQuery(m_query))
                        {
                            OnLogMessage(1, "TzClientManager.CheckNetworkCore", "ReadQuery failed");
                            return false;
                        }
                        ResetData();
                        readAnother = true;
                    }
                    else
                    {
                        OnLogMessage(1, "TzClientManager.CheckNetworkCore", "OnReceiveData OK");
                    }
                } while (readAnother);
                if (!isRecieving)
                {
                    return false;
                }
                lastReadedResult = cmdError = m_query.Result;
                try
                {
                    if (cmdError == TzCommandError.Redirect)
                    {
                        OnRedirect(m_query.DS, out netMessage);
                        return true;
                    }
                    if (cmdError != TzCommandError.Done)
                    {
                        netMessage = GetErrorMessage(cmdError);
                        return false;
                    }
                    return true;
                }
                finally
                {
                    ReadQuery(m_query);
                }
            }
        }

        /// <summary>
        /// Runs on the UI context when one exists, with UserLocker held. Each pass waits (1 s the
        /// first time, NetWaitReconnectTimeout seconds after that), reconnects, and then either
        /// stops (no relogin wanted), resends the interrupted login, or sends a Reconnect query.
        /// After NetAutoReconnectTimeout has elapsed, or in manual mode, the user is asked whether
        /// to continue. On any exit without success the finally block marks a disconnect as
        /// required and calls Disconnect(true).
        /// </summary>
        private void Reconnect(ReconnectionOptions options)
        {
            isReconnecting = true;
            bool isReconnectCancelled = false;
            bool isReconnected = false;
            InfoForm infoForm = null;
            try
            {
                OnBeforeReconnect();
                bool isConnectionLost = true;
                bool isWaitingStarted = false;
                UserLocker.Lock();
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                int reconnectTimeout = (int)TimeSpan.FromSeconds(TzTypesSettings.NetAutoReconnectTimeout).TotalMilliseconds;
                bool isStarted = false;
                while (!isReconnectCancelled)
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    if (useAppDoEvents && withGUI)
                    {
                        Application.DoEvents();
                    }
                    bool isTimedOut = false;
                    string networkMessage = string.IsNullOrEmpty(netMessage) ? string.Empty : TzLocalization.CreateText(510154, "Network message: {0}", new object[] { netMessage });
                    if (!string.IsNullOrEmpty(networkMessage))
                    {
                        AddMessage("Network message", netMessage, false, TzCommandError.Unknown);
                    }
                    OnLogMessage(0, "TzClientManager.Reconnecting", networkMessage);
                    if (infoForm == null)
                    {
                        if (options.isAutoReconnect && withGUI)
                        {
                            infoForm = new InfoForm();
                            AllowHandle(infoForm);
                            infoForm.Text = ReconnectingString;
                            infoForm.Message = networkMessage == null ? infoForm.Text : networkMessage;
                            infoForm.Owner = ActiveForm;
                            // Stopping the info form cancels the loop and closes the socket at
                            // once, which also breaks any wait in progress.
                            infoForm.Stoped += new NullEventHandler(() =>
                            {
                                OnLogMessage("TzClientManager.InfoFormInit", "InfoForm stoped");
                                isReconnectCancelled = true;
                                DoneTCPClient();
                            });
                            infoForm.FormClosed += new FormClosedEventHandler((obj, args) =>
                            {
                                OnLogMessage("TzClientManager.InfoFormInit", "InfoForm closed");
                                infoForm = null;
                            });
                            infoForm.Show();
                        }
                    }
                    else
                    {
                        infoForm.Message = networkMessage;
                    }
                    // isStarted keeps the first pass from ever counting as timed out; a zero
                    // timeout disables the prompt entirely.
                    if (reconnectTimeout > 0 && stopwatch.ElapsedMilliseconds > reconnectTimeout && isStarted)
                    {
                        isTimedOut = true;
                    }
                    isStarted = true;
                    if (options.isAutoReconnect)
                    {
                        Stopwatch waitStopwatch = new Stopwatch();
                        waitStopwatch.Start();
                        // For example, with NetWaitReconnectTimeout at 5 the passes wait 1 s, then
                        // 5 s, then 5 s, each checked every maxDelay (100 ms).
                        int waitSeconds = isWaitingStarted ? TzTypesSettings.NetWaitReconnectTimeout : 1;
                        string waitMessage = TzLocalization.CreateText(520123, "Waiting {0} sec to auto reconnect", new object[] { waitSeconds });
                        if (TzTypesSettings.isDebugMode || TzTypesSettings.LogLevel > 0)
                        {
                            OnLogMessage("TzClientManager.RecieveThreadMethod", waitMessage);
                        }
                        AddMessage("Reconnecting", waitMessage, false, TzCommandError.Unknown);
                        while (waitStopwatch.Elapsed.TotalSeconds < waitSeconds)
                        {
                            if (isDisposed)
                            {
                                return;
                            }
                            if (useAppDoEvents && withGUI)
                            {
                                Application.DoEvents();
                            }
                            if (isReconnectCancelled)
                            {
                                break;
                            }
                            Thread.Sleep(maxDelay);
                        }
                        if (!isWaitingStarted)
                        {
                            isWaitingStarted = true;
                        }
                        if (isReconnectCancelled)
                        {
                            return;
                        }
                    }
                    // After the timeout, or in manual mode, the user decides: Cancel ends the
                    // reconnect, OK restarts the timer in auto mode with a fresh 1 s first wait.
                    if (!options.isAutoReconnect || isTimedOut)
                    {
                        string caption = isConnectionLost
                            ? TzLocalization.CreateText(510142, "Network Connection Problem", Array.Empty<object>())
                            : TzLocalization.CreateText(500002, "OBBENIX Server information", Array.Empty<object>());
                        netMessage = TzLocalization.CreateToolTipText(510142, "{0}{x}Reconnect to server?", new object[] { netMessage });
                        if (!ShowDialogMessage(caption, netMessage, MessageBoxButtons.OKCancel))
                        {
                            return;
                        }
                        options.isAutoReconnect = true;
                        isWaitingStarted = false;
                        stopwatch.Restart();
                        netMessage = ReconnectingString;
                    }
                    else
                    {
                        if (isReconnectCancelled)
                        {
                            return;
                        }
                        // isConnectionLost starts true and is cleared before the Reconnect query,
                        // so a retry after a non-fatal reconnect error resends only the query and
                        // does not reconnect the socket.
                        if (isConnectionLost || !options.isAutoReconnect)
                        {
                            DoneTCPClient();
                            if (!Connect(out networkMessage))
                            {
                                netMessage = networkMessage;
                                continue;
                            }
                        }
                        if (!options.withRelogin)
                        {
                            isReconnected = true;
                            return;
                        }
                        // A drop during login is repaired by resending the original login query,
                        // whose reply is then completed by the normal read path.
                        if (Cmd == TzCommand.Login && loginQuery != null)
                        {
                            if (SendQuery(loginQuery))
                            {
                                forceReconnect = false;
                                isReconnected = true;
                                return;
                            }
                            OnLogMessage("TzClientManager.Reconnect", "SendQuery error");
                            isConnectionLost = true;
                            // A failed resend leaves the loop, and the finally block then forces a
                            // disconnect.
                            break;
                        }
                        isConnectionLost = false;
                        isDropUser = true;
                        using (TzQuery reconnectQuery = CreateReconnectQuery())
                        {
                            using (TzQuery resultQuery = ProcessQuery(reconnectQuery, false))
                            {
                                TzCommandError result = resultQuery.Result;
                                if (result == TzCommandError.Done)
                                {
                                    forceReconnect = false;
                                    isReconnected = true;
                                    // The data set is kept for OnRelogined; during a login the
                                    // reply is retagged with the login's GUID instead.
                                    resultQuery.AutoDisposingDS = false;
                                    if (Cmd == TzCommand.Login)
                                    {
                                        resultQuery.CmdGUID = sendQueryGuid;
                                    }
                                    else
                                    {
                                        OnRelogined(resultQuery);
                                    }
                                    return;
                                }
                                netMessage = GetErrorMessage(result);
                                OnLogMessage("TzClientManager.Reconnect", "Reconnect error: " + netMessage);
                                // Aborted and SendFailed end the attempt; the finally block then
                                // disconnects.
                                if (result == TzCommandError.Aborted || result == TzCommandError.SendFailed)
                                {
                                    OnLogMessage(1, "TzClientManager.Reconnect", "Break");
                                    isConnectionLost = true;
                                    return;
                                }
                                // Pauses maxDelay before the next pass except after the listed
                                // credential, instance or license errors.
                                if (result != TzCommandError.InvalidLogin && cmdError != TzCommandError.InstanceNotFound && result != TzCommandError.AccessDenied && cmdError != TzCommandError.LicenseInvalid)
                                {
                                    Thread.Sleep(maxDelay);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnLogException("TzClientManager.Reconnect", ex);
            }
            finally
            {
                if (infoForm != null)
                {
                    DeniedHandle(infoForm);
                    if (!infoForm.IsDisposed)
                    {
                        infoForm.Close();
                    }
                    infoForm = null;
                }
                // The flag is cleared before unlocking, so PreFilterMessage starts filtering again
                // only after the reconnect has finished.
                isReconnecting = false;
                UserLocker.Unlock();
                if (!isReconnected)
                {
                    connStatus = ConnectionStatus.DISCONNECT_REQUIRED;
                    Disconnect(true);
                }
            }
        }

        /// <summary>
        /// Forms opened for exceptions are exempt from the input filter, and their closing is
        /// allowed.
        /// </summary>
        private void OnInitFormException(Form form)
        {
            AllowHandle(form, true);
        }

        private void OnDoneFormException(Form form)
        {
            DeniedHandle(form);
        }

        /// <summary>
        /// Marks the link as down, sets breakEvent to release any connect or read wait, closes the
        /// receive gate, and pauses maxDelay before disposing the receive buffer and closing the
        /// client. tcpClient is nulled even if closing throws.
        /// </summary>
        private void DoneTCPClient()
        {
            m_isConnected = false;
            try
            {
                lock (breakEvent)
                {
                    breakEvent.Set();
                }
                receiveThreadEvent.Reset();
                Thread.Sleep(maxDelay);
                if (!m_query.IsDisposed)
                {
                    m_query.Dispose();
                }
                if (tcpClient != null)
                {
                    tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                OnLogMessage("TzClientManager.DoneTCPClient", "Exception: " + ex.Message);
                OnLogException("TzClientManager.DoneTCPClient", ex);
            }
            finally
            {
                tcpClient = null;
            }
        }

        /// <summary>
        /// Splits ServerAddress into host, port and instance, always starting from the default port
        /// and an empty instance. "srv:5000" gives port 5000, and "srv:x" keeps the default port. A
        /// separator of two backslash characters sets the instance name and keeps the default port.
        /// A single backslash looks the port up for that instance name and leaves the instance
        /// empty. A plain "srv" keeps the default port. A colon is checked first, so backslashes
        /// after a colon become part of the port text.
        /// </summary>
        private void AddressProcessing()
        {
            string address = clientSettings.ServerAddress;
            clientSettings.ServerPort = TzTypesSettings.ServerPort;
            clientSettings.ServerInstance = string.Empty;
            if (address.Contains(":"))
            {
                int separatorIndex = address.IndexOf(':');
                clientSettings.ServerIP = address.Substring(0, separatorIndex);
                int port = TzTypesSettings.ServerPort;
                if (int.TryParse(address.Substring(separatorIndex + 1), out port))
                {
                    clientSettings.ServerPort = port;
                }
            }
            else
            {
                if (address.Contains("\\\\"))
                {
                    int instanceIndex = address.IndexOf("\\\\");
                    clientSettings.ServerIP = address.Substring(0, instanceIndex);
                    clientSettings.ServerInstance = address.Substring(instanceIndex + 2);
                    return;
                }
                if (address.Contains("\\"))
                {
                    int instanceIndex = address.IndexOf("\\");
                    clientSettings.ServerIP = address.Substring(0, instanceIndex);
                    string instanceName = address.Substring(instanceIndex + 1);
                    clientSettings.ServerPort = clientSettings.GetServerInstancePort(instanceName);
                    return;
                }
                clientSettings.ServerIP = address;
            }
        }

        /// <summary>
        /// Every read starts from a new receive buffer created from the previous one under its
        /// SyncRoot, with the error, received and check flags cleared.
        /// </summary>
        private void ResetData()
        {
            lock (m_query.SyncRoot)
            {
                m_query = new TzQuery(m_query);
            }
            netException = null;
            isReceive = false;
            checkNetwork = false;
            netMessage = string.Empty;
        }

        /// <summary>
        /// True means the loop should go on: either a reply was read (isReceive true), or a socket,
        /// IO, timeout or closed failure was turned into a checkNetwork request. False means stop,
        /// or an unknown failure state. With keep-alive on, WaitData uses the keep-alive time and
        /// calls OnNetworkTimeout when it expires.
        /// </summary>
        private bool OnReceiveData()
        {
            try
            {
                if (!isRecieving)
                {
                    return false;
                }
                OnLogMessage(1, "TzClientManager.OnReceiveData", "Receive data");
                ResetData();
                lock (breakEventSync)
                {
                    breakEvent.Reset();
                }
                if (!isRecieving)
                {
                    return false;
                }
                int keepAliveTime = Settings.KeepAlive ? Settings.KeepAliveTime : 0;
                if (m_query.WaitData(NetStream, keepAliveTime, breakEvent, new Action(OnNetworkTimeout)))
                {
                    if (!isRecieving)
                    {
                        return false;
                    }
                    isReceive = m_query.Read(NetStream, _outOfMemoryHandler);
                }
                if (!isRecieving)
                {
                    return false;
                }
                if (!isReceive)
                {
                    OnLogMessage(1, "TzClientManager.OnReceiveData", string.Format("State: {0}", m_query.state));
                    netException = m_query.exception;
                    if (netException != null)
                    {
                        // Over TLS the innermost exception carries the useful text, so its message
                        // is used instead.
                        netMessage = isSSL ? netException.GetBaseException().Message : netException.Message;
                    }
                    Thread.Sleep(minDelay);
                    if (!isRecieving)
                    {
                        return false;
                    }
                    switch (m_query.state)
                    {
                        case TzQueryStateEnum.SocketError:
                        case TzQueryStateEnum.IOError:
                            AddMessage("Network message", netMessage, withShowMessages, TzCommandError.Unknown);
                            checkNetwork = true;
                            return true;
                        // The server closed the connection: pending items fail now, and the
                        // session counts as logged out before the check runs.
                        case TzQueryStateEnum.Closed:
                            CancelQueryItems(TzQuery.EmptyQuery);
                            m_isLogined = false;
                            checkNetwork = true;
                            return true;
                        case TzQueryStateEnum.Timeout:
                            checkNetwork = true;
                            return true;
                        default:
                            return false;
                    }
                }
                OnLogMessage(1, "TzClientManager.OnReceiveData", "Data received");
                if (!isRecieving)
                {
                    return false;
                }
                return true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (!isRecieving)
                {
                    return false;
                }
                OnLogMessage("TzClientManager.OnReceiveData", "Exception: " + ex.Message);
                OnLogException("TzClientManager.OnReceiveData", ex);
                netException = ex;
                netMessage = ex.Message;
                Thread.Sleep(minDelay);
            }
            return false;
        }

        /// <summary>
        /// Keep-alive ping sent when WaitData reports idle time; its reply comes back through the
        /// normal read path.
        /// </summary>
        private void OnNetworkTimeout()
        {
            if (!isRecieving)
            {
                return;
            }
            using (TzQuery query = new TzQuery(TzCommand.CheckNetwork))
            {
                query.QueryType = TzQueryType.System;
                SendQuery(query);
            }
        }

        /// <summary>
        /// Reads the SaR value and the permission list from the first "SAR" row. Without that table
        /// the permissions become an empty array and any earlier SaR entry stays as it was.
        /// </summary>
        protected void RefreshPermissions(TzQuery query)
        {
            DataTable sarTable = query.DS.Tables["SAR"];
            if (sarTable != null)
            {
                InfoProperties["SAR"] = new SaR(sarTable.Rows[0]["sar"].ToString());
                InfoProperties["Permissions"] = DataRowHelper.GetSafeValue<string[]>(sarTable.Rows[0], "Permissions", new string[0]);
                return;
            }
            InfoProperties["Permissions"] = new string[0];
        }

        /// <summary>
        /// ApplicationContext.Dispose() calls Dispose(true), so this raises Disposed and runs Done.
        /// </summary>
        public virtual void Close()
        {
            base.Dispose();
        }

        /// <summary>
        /// Clears the static run flag too, so a pending or open login dialog returns false.
        /// </summary>
        public virtual void Exit()
        {
            isExitThreadProcessing = true;
            isAppRunning = false;
            Application.ExitThread();
        }

        /// <summary>
        /// Disconnects first if already connected, resets state, and starts the background STA
        /// receive thread if none is running. It then opens the gate and waits, in 100 ms steps
        /// while pumping UI messages, until ConnectCore signals connectEvent. It returns false
        /// early if the manager is disposed while waiting.
        /// </summary>
        public virtual bool Connect(out string message)
        {
            try
            {
                if (m_isConnected)
                {
                    Disconnect(false);
                }
                message = connectMessage = string.Empty;
                isDisconnected = false;
                kicked = false;
                _outOfMemoryHandler.Reset();
                receiveThreadEvent.Reset();
                isRecieving = true;
                if (receiveThread == null || !receiveThread.IsAlive)
                {
                    receiveThread = new Thread(new ThreadStart(RecieveThreadMethod));
                    receiveThread.Name = "TzClientManager.RecieveThreadMethod";
                    receiveThread.IsBackground = true;
                    receiveThread.SetApartmentState(ApartmentState.STA);
                    receiveThread.Start();
                }
                // Loops only while the gate is still signalled, pumping UI messages, so the thread
                // is idle before the connect request is raised.
                while (receiveThreadEvent.WaitOne(100, false))
                {
                    if (useAppDoEvents && withGUI)
                    {
                        Application.DoEvents();
                    }
                    if (IsDisposed)
                    {
                        return false;
                    }
                }
                connectEvent.Reset();
                receiveThreadEvent.Set();
                while (!connectEvent.WaitOne(100, false))
                {
                    if (useAppDoEvents && withGUI)
                    {
                        Application.DoEvents();
                    }
                    if (IsDisposed)
                    {
                        return false;
                    }
                }
                message = connectMessage;
                if (m_isConnected)
                {
                    connStatus = ConnectionStatus.CONNECTED;
                }
                return m_isConnected;
            }
            catch (Exception ex)
            {
                OnLogException("TzClientManager.Connect", ex);
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes to the global log and, when a path is set, appends a tab-separated "source
        /// message" line to the file under syncLog.
        /// </summary>
        public virtual void OnLogMessage(string source, string message, int skipFrames = 0, int logLevel = 0)
        {
            TzTypesSettings.LogMessage(source, message, skipFrames, logLevel);
            if (!string.IsNullOrWhiteSpace(LogFilePath))
            {
                lock (syncLog)
                {
                    File.AppendAllText(LogFilePath, string.Format("{0}\t{1}{2}", source, message, Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Logged only when the configured LogLevel is at least the given level; for example, level
        /// 1 entries are dropped at LogLevel 0.
        /// </summary>
        public virtual void OnLogMessage(int level, string source, string message)
        {
            if (TzTypesSettings.LogLevel < level)
            {
                return;
            }
            OnLogMessage(source, message);
        }

        /// <summary>
        /// Also stores the exception as internalException, which GetErrorMessage uses for
        /// InternalError. In the file, multi-line messages and stack traces are indented with a
        /// tab.
        /// </summary>
        public virtual void OnLogException(string source, Exception ex)
        {
            TzTypesSettings.LogException(source, ex);
            internalException = ex;
            if (!string.IsNullOrWhiteSpace(LogFilePath))
            {
                lock (syncLog)
                {
                    StringBuilder builder = new StringBuilder();
                    string exceptionMessage = ex.Message;
                    builder.Append(exceptionMessage.Replace(Environment.NewLine, Environment.NewLine + "\t"));
                    if (!string.IsNullOrEmpty(ex.StackTrace))
                    {
                        builder.Append(string.Format("{0}\tSTACKTRACE:{0}\t{1}", Environment.NewLine, ex.StackTrace.Replace(Environment.NewLine, Environment.NewLine + "\t")));
                    }
                    builder.Append(Environment.NewLine);
                    File.AppendAllText(LogFilePath, builder.ToString());
                }
            }
        }

        public virtual void OnLogException(int level, string source, Exception ex)
        {
            if (TzTypesSettings.LogLevel < level)
            {
                return;
            }
            OnLogException(source, ex);
        }

        /// <summary>
        /// Shows the text as a login message in front of the active form; it always returns false.
        /// </summary>
        public virtual bool Update(string message)
        {
            if (!withGUI)
            {
                return false;
            }
            Form form = ActiveForm;
            if (form != null)
            {
                Obbenix.Fa.Legacy.Types.Windows.TzWindowsUtils.SetForegroundWindow(form);
            }
            InvisibleForm.ShowMessage(form, message, TzLocalization.CreateText(252012, "Login message", Array.Empty<object>()), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// OnProcessQueryFinish runs even for disposed queries. QueryProcessed fires for every live
        /// query, ErrorProcessed for Normal queries whose result is not Done, and
        /// SystemQueryProcessed for every system query.
        /// </summary>
        public virtual void GenerateEvents(TzQuery query)
        {
            OnProcessQueryFinish();
            if (query.IsDisposed)
            {
                return;
            }
            TzDelegateProvider.GenerateEvent(QueryProcessed, query);
            switch (query.QueryType)
            {
                case TzQueryType.Normal:
                    if (query.Result != TzCommandError.Done)
                    {
                        OnErrorProcessed(query);
                    }
                    break;
                case TzQueryType.System:
                    TzDelegateProvider.GenerateEvent(SystemQueryProcessed, query);
                    break;
            }
        }

        /// <summary>
        /// isRecieving is cleared before teardown, so the receive loop exits and its final block
        /// does not request another disconnect.
        /// </summary>
        public void AbortNetwork()
        {
            isRecieving = false;
            isReconnecting = false;
            DoneTCPClient();
        }

        public void InitManager()
        {
            Init();
        }

        /// <summary>
        /// Turns on auto-login with the instance's system credentials and clears PassKey. SSL is
        /// enabled when the instance has its own certificate thumbprint, while the client
        /// certificate comes from the system thumbprint.
        /// </summary>
        public void UseInstanceSettings(ObbenixInstance instance)
        {
            IsAutoLogin = true;
            LoginName = instance.SysLogin;
            Password = instance.SysPassword;
            PassKey = string.Empty;
            CertThumbprint = instance.SysCertThumbprint;
            UseSSL = !string.IsNullOrEmpty(instance.CertThumbprint);
            clientSettings.RedirectAddress = instance.serverAddress;
            AllowNonCompatibleLogin = instance.Portable;
        }

        /// <summary>
        /// An empty or null thumbprint also turns SSL off.
        /// </summary>
        public void UseCertificate(string certThumbprint)
        {
            clientSettings.CertThumbprint = certThumbprint;
            clientSettings.UseSSL = !string.IsNullOrEmpty(certThumbprint);
        }

        /// <summary>
        /// Throws without a GUI; the selected thumbprint is written straight into the settings
        /// field.
        /// </summary>
        public bool ChooseSSLCertificate()
        {
            if (!withGUI)
            {
                throw new NotSupportedException();
            }
            return new ClientCertificateManager(ActiveForm).SetCertificate(true, ref clientSettings.CertThumbprint);
        }

        /// <summary>
        /// Ignored unless the GUI, the messages form and a UI context are all available; it is
        /// always posted to the UI thread.
        /// </summary>
        public void ShowMessages()
        {
            if (!withGUI || isDisposed || formMessages == null || formMessages.IsDisposed || synchronizationContext == null)
            {
                return;
            }
            PostToSynchronizationContext(new Action(formMessages.ShowMessages));
        }

        public void AllowHandle(Form form)
        {
            TzHandleUtils.AllowHandle(form, false);
        }

        public void AllowHandle(Form form, bool allowClose)
        {
            TzHandleUtils.AllowHandle(form, allowClose);
        }

        public void AllowHandle(Control control)
        {
            TzHandleUtils.AllowHandle(control);
        }

        public void DeniedHandle(Form form)
        {
            TzHandleUtils.DeniedHandle(form);
        }

        public void DeniedHandle(Control control)
        {
            TzHandleUtils.DeniedHandle(control);
        }

        /// <summary>
        /// Reading Handle can throw, for example for a disposed form; that case counts as not
        /// allowed.
        /// </summary>
        public bool IsAllowedForm(Form form)
        {
            nint handle = IntPtr.Zero;
            try
            {
                handle = form.Handle;
            }
            catch (Exception)
            {
                return false;
            }
            return allowedFormList.Contains(handle);
        }

        /// <summary>
        /// Requires a connected socket and writes under sendSync, flushing each query. It records
        /// the GUID of non-system queries and raises OnSendData for Normal ones. A socket, IO,
        /// closed or timeout failure sets checkNetwork so the receive loop probes the link. Even a
        /// successful write reports false once receiving has stopped.
        /// </summary>
        public bool SendQuery(TzQuery query)
        {
            bool isSent = false;
            try
            {
                if (tcpClient == null || tcpClient.Client == null || !tcpClient.Client.Connected)
                {
                    return false;
                }
                if (query.QueryType != TzQueryType.System)
                {
                    sendQueryGuid = query.CmdGUID;
                }
                if (TzTypesSettings.isDebugMode || TzTypesSettings.LogLevel > 0)
                {
                    OnSendQuery(query);
                }
                lock (sendSync)
                {
                    isSent = query.Send(NetStream, _outOfMemoryHandler);
                    NetStream.Flush();
                }
                if (isSent)
                {
                    if (query.QueryType == TzQueryType.Normal)
                    {
                        SendData(query);
                    }
                }
                else
                {
                    OnLogMessage(1, "TzClientManager.OnSendingData", string.Format("State: {0}", query.state));
                    netException = query.exception;
                    if (netException != null)
                    {
                        netMessage = netException.Message;
                    }
                    if (!isRecieving)
                    {
                        return false;
                    }
                    switch (query.state)
                    {
                        case TzQueryStateEnum.SocketError:
                        case TzQueryStateEnum.IOError:
                            AddMessage("Network message", netMessage, withShowMessages, TzCommandError.Unknown);
                            checkNetwork = true;
                            return false;
                        case TzQueryStateEnum.Closed:
                            m_isLogined = false;
                            checkNetwork = true;
                            return false;
                        case TzQueryStateEnum.Timeout:
                            checkNetwork = true;
                            return false;
                        case TzQueryStateEnum.Aborted:
                            return false;
                    }
                }
                OnLogMessage(1, "TzClientManager.OnSendingData", "Data sended");
                if (!isRecieving)
                {
                    return false;
                }
            }
            catch (ThreadAbortException ex)
            {
                if (TzTypesSettings.LogLevel > 0)
                {
                    OnLogMessage("TzClientManager.OnSendingData", "Exception: " + ex.Message);
                    OnLogException("TzClientManager.OnSendingData", ex);
                }
                throw;
            }
            catch (Exception ex)
            {
                OnLogMessage("TzClientManager.OnSendingData", "Exception: " + ex.Message);
                OnLogException("TzClientManager.OnSendingData", ex);
                netException = ex;
                netMessage = ex.Message;
            }
            return isSent;
        }

        /// <summary>
        /// The item is registered, with its context and callback, before the send, so ReadQuery
        /// finds it however fast the reply comes. With unregister set, earlier callbacks for the
        /// same context or callback are dropped first. If the send fails, the item is cancelled.
        /// </summary>
        public void QueryWithCallback(ISynchronizeInvoke context, TzQuery sendQuery, Action<TzQuery> callback = null, TzQueryExecuteOptions options = null)
        {
            if (options == null)
            {
                options = TzQueryExecuteOptions.Default;
            }
            sendQuery.toChild = options.isAsync;
            if (options.unregister)
            {
                UnregisterCallbacksCore(context, callback);
            }
            TzQueryItem item = queryItems.Register(sendQuery, new Action<TzQueryItem>(x =>
            {
                x.Context = context;
                x.Callback = callback;
            }));
            if (SendQuery(sendQuery))
            {
                item.IsSended = true;
                return;
            }
            item.Cancel();
        }

        /// <summary>
        /// Wraps QueryWithCallback in a task. The callback stores the error texts, keeps a clone of
        /// the reply, optionally raises the events, and then signals the wait handle behind the
        /// task. A cancellation token is honoured only when options are passed; cancelling sends an
        /// abort for the query's GUID.
        /// </summary>
        public Task<TzQuery> TaskQuery(TzQuery sendQuery, TzQueryExecuteOptions options = null)
        {
            IDisposable cancellationSubscription = null;
            if (options == null)
            {
                options = TzQueryExecuteOptions.Default;
            }
            else if (options.cancellationToken != CancellationToken.None)
            {
                cancellationSubscription = options.cancellationToken.Register(() => AbortQuery(sendQuery.CmdGUID));
            }
            QueryManualResetEvent queryMRE = new QueryManualResetEvent();
            Action<TzQuery> callback = x =>
            {
                cancellationSubscription?.Dispose();
                cmdError = x.GetErrorMessage(out errorCaption, out errorMessage, out errorDescription);
                // The reply is cloned and copied, and the copy becomes the task result.
                queryMRE.Query = (TzQuery)x.Clone();
                queryMRE.Query.CopyFrom(x, true, true);
                if (options.withEvents)
                {
                    if (synchronizationContext != null && UseSyncContext)
                    {
                        SendToSynchronizationContext(() => GenerateEvents(queryMRE.Query));
                    }
                    else
                    {
                        GenerateEvents(queryMRE.Query);
                    }
                }
                queryMRE.Set();
            };
            QueryWithCallback(null, sendQuery, callback, options);
            return WaitHandleExtensions.AsTaskQuery(queryMRE, default(TimeSpan), default(CancellationToken));
        }

        public void UnregisterCallbacks(ISynchronizeInvoke context, Action<TzQuery> callback = null)
        {
            UnregisterCallbacksCore(context, callback);
        }

        /// <summary>
        /// Matches items by context or by callback. An item that was sent but has no reply yet gets
        /// an abort sent to the server and stays registered until that reply arrives; any other
        /// item is cancelled and removed at once.
        /// </summary>
        private void UnregisterCallbacksCore(ISynchronizeInvoke context, Action<TzQuery> callback = null)
        {
            foreach (TzQueryItem item in queryItems.Items.Where(i => (context != null && i.Context == context) || (callback != null && i.Callback == callback)).ToArray())
            {
                if (item.IsSended && !item.IsReaded)
                {
                    if (!item.SendQuery.IsDisposed)
                    {
                        item.SendQuery.Abort();
                        SendQuery(item.SendQuery);
                    }
                }
                else
                {
                    item.Cancel();
                    queryItems.Remove(item.ID);
                }
            }
        }

        /// <summary>
        /// Returns only the result code; the read query is disposed before returning.
        /// </summary>
        public TzCommandError Query(TzQuery sendQuery)
        {
            using (TzQuery readQuery = ProcessQuery(sendQuery, true, null))
            {
                return readQuery.Result;
            }
        }

        /// <summary>
        /// Same as Query but run on a thread pool task; with a GUI the message pumping in
        /// ProcessQuery then runs on that pool thread.
        /// </summary>
        public Task<TzCommandError> QueryAsync(TzQuery sendQuery)
        {
            return Task.Run(() =>
            {
                using (TzQuery readQuery = ProcessQuery(sendQuery, true, null))
                {
                    return readQuery.Result;
                }
            });
        }

        public TzQuery ProcessQuery(TzQuery sendQuery)
        {
            return ProcessQuery(sendQuery, true, null);
        }

        public TzQuery ProcessQuery(TzQuery sendQuery, bool withEvents)
        {
            return ProcessQuery(sendQuery, withEvents, null);
        }

        /// <summary>
        /// Sends a query and waits for its reply. When async commands are enabled, the command does
        /// not modify data, no synchronous query is in progress and the session is logged in, it
        /// goes through TaskQuery. Otherwise it registers, sends and polls every minDelay while
        /// pumping UI messages, raising OnWaitData and the handler about once a second. A reply
        /// flagged RetryOnError is retried once. Finally the error fields are set and the events
        /// are raised on the UI context.
        /// </summary>
        public TzQuery ProcessQuery(TzQuery sendQuery, bool withEvents, NullEventHandler handler)
        {
            OnLogMessage(2, "ProcessQuery", $"CMD: {sendQuery?.Cmd}");
            TzCommandAttribute commandAttribute = TzAttributProvider.GetAttribute<TzCommandAttribute>(sendQuery.Cmd);
            bool isAsync = false;
            TzQuery readQuery = null;
            bool retry;
            do
            {
                retry = false;
                lock (syncAsyncLock)
                {
                    // asyncEvent is signalled only when no synchronous query holds asyncLocker, so
                    // one synchronous query forces every later query to be synchronous until it
                    // finishes.
                    isAsync = IsAsyncCommands && !commandAttribute.IsModify && asyncEvent.WaitOne(0, false) && IsLogined;
                    if (!isAsync)
                    {
                        if (asyncLocker.Unlocked)
                        {
                            // The first synchronous entrant closes asyncEvent; the finally block
                            // below reopens it once the last one has unlocked.
                            asyncEvent.Reset();
                        }
                        asyncLocker.Lock();
                    }
                }
                if (isAsync)
                {
                    TzQueryExecuteOptions options = new TzQueryExecuteOptions() { unregister = false, withDelay = false, isAsync = true };
                    Task<TzQuery> task = TaskQuery(sendQuery, options);
                    return AsyncHelpers.RunSync<TzQuery>(() => task, null);
                }
                TzQueryItem item = null;
                syncProcessingEvent.Set();
                try
                {
                    OnLogMessage(2, "ProcessQuery", "queryItems.Register");
                    if (useWaitCursor && withGUI)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    item = queryItems.Register(sendQuery, new Action<TzQueryItem>(x =>
                    {
                        x.ReadQuery.AutoDisposingDS = false;
                    }));
                    readQuery = item.ReadQuery;
                    Stopwatch waitStopwatch = new Stopwatch();
                    waitStopwatch.Start();
                    Cmd = sendQuery.Cmd;
                    OnLogMessage(2, "ProcessQuery", "SendQuery");
                    if (SendQuery(sendQuery))
                    {
                        OnLogMessage(2, "ProcessQuery", "SendQuery ok");
                        DateTime startTime = DateTime.Now;
                        do
                        {
                            if (useAppDoEvents && withGUI)
                            {
                                Application.DoEvents();
                            }
                            // A forced disconnect or a lost socket cancels the item and returns
                            // its read query at once, with whatever result the cancel left.
                            if (m_isDisconnectRequired || !m_isConnected)
                            {
                                item.Cancel();
                                return readQuery;
                            }
                            if (waitStopwatch.ElapsedMilliseconds > 1000L)
                            {
                                if (useWaitCursor && withGUI)
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                }
                                TimeSpan elapsed = DateTime.Now.Subtract(startTime);
                                TzDelegateProvider.GenerateEvent(OnWaitData, new TimeSpanEventArgs(elapsed));
                                if (handler != null)
                                {
                                    handler();
                                }
                                waitStopwatch.Restart();
                            }
                        } while (!item.WaitResult(minDelay));
                        // The wait loop ends when the item completes, and only then does the
                        // result's data set become disposable with the query again.
                        readQuery.AutoDisposingDS = true;
                    }
                    else
                    {
                        OnLogMessage(2, "ProcessQuery", "SendQuery err");
                        item.ReadQuery.Result = TzCommandError.SendFailed;
                    }
                }
                catch (Exception ex)
                {
                    OnExceptionCatched("TzClientManager.ProcessQuery.1", ex);
                    if (readQuery == null)
                    {
                        // If the failure happened before registration, a clone of the sent query
                        // carries the Failed result.
                        readQuery = (TzQuery)sendQuery.Clone();
                    }
                    readQuery.Result = TzCommandError.Failed;
                    return readQuery;
                }
                finally
                {
                    syncProcessingEvent.Reset();
                    if (useWaitCursor && withGUI && !queryItems.IsProcessing)
                    {
                        Cursor.Current = Cursors.Default;
                    }
                    lock (syncAsyncLock)
                    {
                        asyncLocker.Unlock();
                        if (asyncLocker.Unlocked)
                        {
                            asyncEvent.Set();
                        }
                    }
                }
                // The sent query's RetryOnError flag marks the retry as done, so a second
                // RetryOnError reply is returned instead of looping.
                if (readQuery.RetryOnError)
                {
                    if (sendQuery.RetryOnError)
                    {
                        retry = false;
                    }
                    else
                    {
                        sendQuery.RetryOnError = true;
                        retry = true;
                        OnLogMessage(2, "ProcessQuery", "RetryOnError");
                    }
                }
            } while (retry);
            try
            {
                OnLogMessage(2, "ProcessQuery", "Before GenerateEvents");
                if (useAppDoEvents && withGUI)
                {
                    Application.DoEvents();
                }
                if (handler != null)
                {
                    handler();
                }
                cmdError = readQuery.GetErrorMessage(out errorCaption, out errorMessage, out errorDescription);
                if (withEvents)
                {
                    if (synchronizationContext != null && UseSyncContext)
                    {
                        SendToSynchronizationContext(() => GenerateEvents(readQuery));
                    }
                    else
                    {
                        GenerateEvents(readQuery);
                    }
                }
            }
            catch (Exception ex)
            {
                OnExceptionCatched("TzClientManager.ProcessQuery.2", ex);
            }
            OnLogMessage(2, "ProcessQuery", "END");
            return readQuery;
        }

        /// <summary>
        /// Posts without waiting. If the UI thread has ended, the context throws
        /// InvalidAsynchronousStateException and the action runs inline, but only when the recorded
        /// thread is gone or was never recorded. Other errors are logged and the action is dropped.
        /// </summary>
        private void PostToSynchronizationContext(Action action)
        {
            try
            {
                synchronizationContext.Post(new SendOrPostCallback(state => action()), null);
            }
            catch (InvalidAsynchronousStateException)
            {
                if (synchronizationContextThread == null || !synchronizationContextThread.IsAlive)
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                OnExceptionCatched("TzClientManager.PostToSynchronizationContext", ex);
            }
        }

        /// <summary>
        /// Same fallback as the post variant, but the caller blocks until the action has run on the
        /// UI thread.
        /// </summary>
        private void SendToSynchronizationContext(Action action)
        {
            try
            {
                synchronizationContext.Send(new SendOrPostCallback(state => action()), null);
            }
            catch (InvalidAsynchronousStateException)
            {
                if (synchronizationContextThread == null || !synchronizationContextThread.IsAlive)
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                OnExceptionCatched("TzClientManager.SendToSynchronizationContext", ex);
            }
        }

        /// <summary>
        /// Only works while logged in and for a registered GUID; it sends an abort query with that
        /// GUID and returns whether the send succeeded.
        /// </summary>
        public bool AbortQuery(Guid cmdID)
        {
            OnLogMessage("TzClientManager.AbortQuery", cmdID.ToString());
            if (IsLogined)
            {
                TzQueryItem item = queryItems.Items.Where(i => i.ID == cmdID).FirstOrDefault();
                if (item != null)
                {
                    using (TzQuery abortQuery = new TzQuery(this, item.SendQuery.Cmd))
                    {
                        abortQuery.CmdGUID = cmdID;
                        abortQuery.Abort();
                        return SendQuery(abortQuery);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks for confirmation when a GUI is available.
        /// </summary>
        public bool Abort()
        {
            return Abort(null, true);
        }

        /// <summary>
        /// Aborts without asking.
        /// </summary>
        public bool AbortNow()
        {
            return Abort(null, false);
        }

        public bool Abort(IWin32Window owner)
        {
            return Abort(owner, true);
        }

        /// <summary>
        /// With nothing processing or connecting, it raises ReadData with the empty query and
        /// returns false. When unprocessed items exist, a confirmation (default No) leads to
        /// AbortCore and true. Otherwise a confirmation leads to Interrupt, and the method still
        /// returns false.
        /// </summary>
        public bool Abort(IWin32Window owner, bool showDialog)
        {
            if (!IsProcessing && !IsConnecting)
            {
                OnLogMessage("TzClientManager.Abort", "NOTHING");
                ReadData(TzQuery.EmptyQuery);
                return false;
            }
            if (queryItems.IsUnprocessedExists)
            {
                DialogResult abortResult = DialogResult.Yes;
                if (showDialog && withGUI)
                {
                    TzQueryItem[] items = queryItems.Items.Where(i => !i.IsAborting).ToArray();
                    TzCommand command = items.Length == 0 ? TzCommand.None : items[0].SendQuery.Cmd;
                    abortResult = MessageBox.Show(Form.ActiveForm, TzLocalization.CreateText(520032, "Abort command ?", Array.Empty<object>()), TzLocalization.GetEnumText(command, false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
                if (abortResult == DialogResult.Yes)
                {
                    AbortCore();
                    return true;
                }
            }
            else
            {
                DialogResult interruptResult = DialogResult.Yes;
                if (showDialog && withGUI)
                {
                    TzQueryItem[] items = queryItems.Items.ToArray();
                    TzCommand command = items.Length == 0 ? TzCommand.None : items[0].SendQuery.Cmd;
                    interruptResult = MessageBox.Show(Form.ActiveForm, TzLocalization.CreateText(520039, "To interrupt work?", Array.Empty<object>()), TzLocalization.GetEnumText(command, false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
                if (interruptResult == DialogResult.Yes)
                {
                    Interrupt();
                }
            }
            return false;
        }

        /// <summary>
        /// With no query processing this forces a disconnect; otherwise every pending item is
        /// failed locally and nothing is sent to the server.
        /// </summary>
        public void Interrupt()
        {
            OnLogMessage("TzClientManager.Interrupt", "");
            if (!queryItems.IsProcessing)
            {
                OnDisconnectRequired();
                return;
            }
            CancelQueryItems(TzQuery.EmptyQuery);
        }

        /// <summary>
        /// Sends one AccountInfo row with the id and disposes the reply at once, so the result only
        /// reaches listeners through the query events.
        /// </summary>
        public void Query_COAAccountInfoGet(int accountID)
        {
            using (TzQuery query = new TzQuery(this, TzCommand.COAAccountInfoGet))
            {
                DataTable accountTable = query.DS.Tables.Add("AccountInfo");
                accountTable.Columns.Add("accountID", typeof(int));
                DataRow row = accountTable.NewRow();
                row["accountID"] = accountID;
                accountTable.Rows.Add(row);
                using (ProcessQuery(query))
                {
                }
            }
        }

        public bool LoginWindow()
        {
            if (!withGUI)
            {
                throw new NotSupportedException();
            }
            return Login(ActiveForm, clientSettings.IsAutoLogin);
        }

        /// <summary>
        /// Requires a GUI and sets the owner form before showing the modal login dialog. It returns
        /// false if the application is stopping or the manager is disposed before or after the
        /// dialog. When the dialog logged in, the settings are saved. The dialog is disposed under
        /// its lock in every case.
        /// </summary>
        public bool Login(Form activeForm, bool isAutoLogin)
        {
            if (!withGUI)
            {
                throw new Exception("Can't show login window in no GUI mode");
            }
            ActiveForm = activeForm;
            try
            {
                lock (syncLoginForm)
                {
                    loginForm = new TzFormLogin(this);
                }
                loginForm.Name = "FormLogin";
                loginForm.isAutoLogin = isAutoLogin;
                if (!isAppRunning || isDisposed)
                {
                    return false;
                }
                loginForm.ShowDialog(activeForm);
                if (!isAppRunning || isDisposed)
                {
                    return false;
                }
            }
            finally
            {
                if (loginForm != null)
                {
                    if (loginForm.IsLogined)
                    {
                        clientSettings.Save(false, null);
                    }
                    lock (syncLoginForm)
                    {
                        loginForm.Dispose();
                        loginForm = null;
                    }
                }
            }
            return IsLogined;
        }

        /// <summary>
        /// Blocks forced disconnects while the login runs, and refuses at once after a kick. It
        /// keeps the query in loginQuery so Reconnect can resend it after a drop. On Done it loads
        /// the server info and rejects mismatched versions unless allowed; a debug prompt can
        /// override that. A redirect reply updates the address and returns false.
        /// </summary>
        public bool Login(out string msg)
        {
            msg = string.Empty;
            CanForceDisconnect = false;
            try
            {
                if (kicked)
                {
                    msg = kickedMessage;
                    return false;
                }
                OnBeforeLogin();
                compatibleResult = 0;
                using (TzQuery query = new TzQuery(this, TzCommand.Login))
                {
                    query.UseCompression = true;
                    FillLoginData(query.DS, false);
                    loginQuery = query;
                    using (TzQuery resultQuery = ProcessQuery(query, false))
                    {
                        cmdError = resultQuery.Result;
                        if (cmdError == TzCommandError.Redirect)
                        {
                            OnRedirect(resultQuery.DS, out msg);
                            m_isLogined = false;
                        }
                        else if (cmdError == TzCommandError.Done)
                        {
                            m_isLogined = true;
                            FillLoginInfo(resultQuery.DS);
                            SaveSettings();
                            if (!AllowNonCompatibleLogin)
                            {
                                if (compatibleResult > 0)
                                {
                                    msg = TzLocalization.CreateText(252008, "The PelvaTor is a newer version ({0}) than the Obbenix Server ({1}) you want to connect to. Please ask your database administrator for installation of an actual Obbenix Server version.", new object[] { clientVersion, serverVersion });
                                    m_isLogined = false;
                                    cmdError = TzCommandError.ClientVersionNewer;
                                }
                                if (compatibleResult < 0)
                                {
                                    msg = TzLocalization.CreateText(252009, "The PelvaTor is an older version ({0}) than the Obbenix Server ({1}) you want to connect to. Please install an actual version of the PelvaTor.", new object[] { clientVersion, serverVersion });
                                    m_isLogined = false;
                                    cmdError = TzCommandError.ClientVersionOlder;
                                }
                                if (compatibleResult != 0 && TzTypesSettings.isDebugMode && MessageBox.Show(ActiveForm, "Allow non compatible login ?", "Login", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                {
                                    AllowNonCompatibleLogin = true;
                                    m_isLogined = true;
                                    cmdError = TzCommandError.Done;
                                }
                            }
                            if (m_isLogined)
                            {
                                // Compression stays on for all queries unless the server's
                                // installation code equals this one's.
                                TzQuery.WithCompression = serverInsallationCode != InstallationCode;
                                OnLogined(resultQuery);
                            }
                        }
                        else
                        {
                            m_isLogined = false;
                            // Falls back to the kick message, then to the result's own text, when
                            // the server gave no error message.
                            msg = errorMessage;
                            if (string.IsNullOrEmpty(msg))
                            {
                                if (kicked)
                                {
                                    msg = kickedMessage;
                                }
                                else
                                {
                                    msg = TzLocalization.GetEnumText(cmdError, false);
                                }
                            }
                        }
                        GenerateEvents(resultQuery);
                    }
                }
                return m_isLogined;
            }
            finally
            {
                // Always restored, so forced disconnects are possible again and LoginMsg holds
                // this attempt's message.
                loginQuery = null;
                loginMsg = msg;
                CanForceDisconnect = true;
            }
        }

        /// <summary>
        /// A failed login is followed by a disconnect, and a Redirect result repeats connect and
        /// login against the new address. If Connect itself fails there is no retry, and msg
        /// carries the connect error.
        /// </summary>
        public bool ConnectAndLogin(out string msg)
        {
            bool retry;
            do
            {
                retry = false;
                if (Connect(out msg) && !Login(out msg))
                {
                    Disconnect(false);
                    if (cmdError == TzCommandError.Redirect)
                    {
                        retry = true;
                    }
                }
            } while (retry);
            return IsLogined;
        }

        /// <summary>
        /// Switches to name and password login, clearing the pass key and SSO.
        /// </summary>
        public bool ConnectAndLogin(string address, string userName, string password, out string msg)
        {
            clientSettings.ServerAddress = address;
            clientSettings.PassKey = null;
            clientSettings.LoginName = userName;
            clientSettings.Password = password;
            clientSettings.IsSSO = false;
            return ConnectAndLogin(out msg);
        }

        /// <summary>
        /// Switches to pass-key login with empty name and password.
        /// </summary>
        public bool ConnectAndLogin(string address, string passKey, out string msg)
        {
            clientSettings.ServerAddress = address;
            clientSettings.PassKey = passKey;
            clientSettings.LoginName = string.Empty;
            clientSettings.Password = string.Empty;
            clientSettings.IsSSO = false;
            return ConnectAndLogin(out msg);
        }

        /// <summary>
        /// OnLogouted runs before the send; only a Done reply closes the receive gate and clears
        /// the logged-in state.
        /// </summary>
        public TzCommandError Logout()
        {
            using (TzQuery query = new TzQuery(this, TzCommand.Logout))
            {
                OnLogouted(query);
                using (TzQuery resultQuery = ProcessQuery(query))
                {
                    if (resultQuery.Result == TzCommandError.Done)
                    {
                        OnLogouted2(resultQuery);
                        m_isLogined = false;
                    }
                    return resultQuery.Result;
                }
            }
        }

        /// <summary>
        /// Logs out only when logged in and disconnects only when connected; Done is returned when
        /// no logout was needed.
        /// </summary>
        public TzCommandError Logout2()
        {
            TzCommandError result = TzCommandError.Done;
            if (IsLogined)
            {
                result = Logout();
            }
            if (IsConnected)
            {
                Disconnect(false);
            }
            return result;
        }

        /// <summary>
        /// For InternalError with a stored exception, the innermost exception's text is returned.
        /// For CustomError the server's last error text replaces the generic one when present.
        /// </summary>
        public string GetErrorMessage(TzCommandError err)
        {
            if (internalException != null && err == TzCommandError.InternalError)
            {
                return internalException.GetBaseException().Message;
            }
            string message = TzErrorProvider.ErrorMessage(err);
            if (err == TzCommandError.CustomError && !string.IsNullOrEmpty(errorMessage))
            {
                message = errorMessage;
            }
            return message;
        }

        public TzCommandError GetLastError(out string caption, out string message, out string description)
        {
            caption = errorCaption;
            message = errorMessage;
            description = errorDescription;
            return cmdError;
        }

        /// <summary>
        /// Replies only to requests that carry a "CommandData" table: it copies that table into a
        /// system query marked Done, adds the response object, and sends it without waiting for an
        /// answer.
        /// </summary>
        public void SendClientResponse<T>(T response, TzQuery requestQuery)
        {
            DataTable commandData = requestQuery.DS.Tables["CommandData"];
            if (commandData == null)
            {
                return;
            }
            using (TzQuery responseQuery = new TzQuery(requestQuery.Cmd))
            {
                responseQuery.QueryType = TzQueryType.System;
                responseQuery.Result = TzCommandError.Done;
                responseQuery.DS.Tables.Add(commandData.Copy());
                responseQuery.AddObject<T>(response);
                SendQuery(responseQuery);
            }
        }

        void IQueryManager.Logout()
        {
            Logout();
        }

        /// <summary>
        /// Detaches from the disposed form and creates a new messages form unless the manager is
        /// disposed or has no GUI, so AddMessage has a target again.
        /// </summary>
        private void formMessages_Disposed(object sender, EventArgs e)
        {
            if (formMessages != null)
            {
                formMessages.Disposed -= new EventHandler(formMessages_Disposed);
                formMessages = null;
            }
            if (!isDisposed && withGUI)
            {
                formMessages = new TzFormMessages();
                formMessages.Name = "FormMessages";
                formMessages.Disposed += new EventHandler(formMessages_Disposed);
                AllowHandle(formMessages);
            }
        }

        /// <summary>
        /// Returning true swallows the message. During a reconnect everything passes. While
        /// UserLocker is held, blocked messages to windows outside the allowed handles are
        /// swallowed. While a synchronous query waits, the one message and parameter combination
        /// checked below starts Abort instead, and other blocked messages are swallowed. If
        /// anything throws, the filter removes itself.
        /// </summary>
        public virtual bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            try
            {
                if (isReconnecting)
                {
                    return false;
                }
                if (UserLocker.Locked && !TzHandleUtils.ContainsHandle(m.HWnd))
                {
                    return blockedMessages.Contains(m.Msg);
                }
                if (syncProcessingEvent.WaitOne(0, false) && !TzHandleUtils.ContainsHandle(m.HWnd))
                {
                    if (m.Msg == 256 && (int)m.WParam == 3 && (int)m.LParam == 21364737)
                    {
                        Abort();
                    }
                    else
                    {
                        return blockedMessages.Contains(m.Msg);
                    }
                }
            }
            catch (Exception ex)
            {
                OnLogException("TzBaseClientManager.PreFilterMessage", ex);
                Application.RemoveMessageFilter(this);
            }
            return false;
        }

        /// <summary>
        /// Sends the abort whatever the login state or registry contents are, and returns whether
        /// the send succeeded.
        /// </summary>
        public bool Abort(TzCommand cmd, Guid cmdGuid)
        {
            TzQuery abortQuery = new TzQuery(this, cmd);
            abortQuery.CmdGUID = cmdGuid;
            abortQuery.Abort();
            return SendQuery(abortQuery);
        }

        /// <summary>
        /// Built by CheckNetwork; a kick turns isAutoReconnect off, and Reconnect turns it back on
        /// after the user confirms.
        /// </summary>
        internal class ReconnectionOptions
        {
            internal bool isAutoReconnect = true;
            internal bool withRelogin = true;
        }
    }
}
