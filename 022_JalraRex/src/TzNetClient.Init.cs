/*
 * Runs one client session against a server and routes the queries that arrive for it. A static
 * constructor builds a dependency-injection container and pending-document service that every
 * instance shares, and each instance opens scopes from it that are bound to itself. Construction
 * can start a system login at once, while InitForClient and InitForTest do SQL helper setup, query
 * objects, login and tenant selection in a fixed order. RegisterQuery passes incoming queries to
 * OnQuery: verify and pass-key replies wake a waiting event, command replies complete a registered
 * waiter, and client-command replies go to their handler. Other queries run locally or are
 * forwarded to a child. Done releases all of these waiters and children, then unregisters the
 * client from the server.
 */
using System;
using System.Collections.Concurrent;
using JalraRex.Utils;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Serialization;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.CamtReports.Reports;
using Obbenix.Core.Application.Services.PendingDocuments;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain;
using Obbenix.Core.Infrastructure;
using Obbenix.Core.Server;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using JalraRex.Core;
using JalraRex.Core.Data.Mappers;
using JalraRex.Core.Data.Repositories;
using JalraRex.Core.Repositories;
using JalraRex.Net;
using JalraRex.Services.LogonServices;
using IxtaVik;
using Obbenix.Core.Common.DTO.Documents;
namespace JalraRex
{
  public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
  {
    /// <summary>
    /// Runs once for the type, so the container, the scope factory and the pending-document service
    /// are shared by every client instance. The configuration is built with no sources added, so
    /// Startup receives an empty configuration.
    /// </summary>
    static TzNetClient()
    {
      defNumRangeName = "Document Number";
      defNumRangeCode = "Doc#";
      TzNetClient.currID = 0L;
      _pendingDocumentService = new PendingDocumentService();
      ((IObservable<ClientPendingInfo>) _pendingDocumentService).Subscribe(new ClientPendingInfoObserver());
      IConfigurationRoot buildedConfiguration = new ConfigurationBuilder().Build();
      ServiceCollection serviceCollection = new ServiceCollection();
      new Startup(buildedConfiguration).ConfigureServices(serviceCollection);
      serviceCollection.AddScoped<INetClientProvider, NetClientProvider>();
      serviceCollection.AddScoped<ObbenixContextAccessor>();
      // Both accessor interfaces resolve to the same scoped ObbenixContextAccessor, so inside one
      // scope they share one object and its state. The same pattern is used below for the
      // transaction modifier, localizer and repositories.
      serviceCollection.AddScoped<IDbContextAccessor>((Func<IServiceProvider, IDbContextAccessor>) (x => (IDbContextAccessor) x.GetService<ObbenixContextAccessor>()));
      serviceCollection.AddScoped<IClientContextAccessor>((Func<IServiceProvider, IClientContextAccessor>) (x => (IClientContextAccessor) x.GetService<ObbenixContextAccessor>()));
      serviceCollection.AddScoped<TransactionModifier>();
      serviceCollection.AddScoped<ITransactionModifier>((Func<IServiceProvider, ITransactionModifier>) (x => (ITransactionModifier) x.GetService<TransactionModifier>()));
      serviceCollection.AddScoped<ObbenixLocalizer>();
      serviceCollection.AddScoped<ITextLocalizer>((Func<IServiceProvider, ITextLocalizer>) (x => (ITextLocalizer) x.GetService<ObbenixLocalizer>()));
      serviceCollection.AddScoped<TransactionRepository>();
      serviceCollection.AddScoped<ITransactionRepository>((Func<IServiceProvider, ITransactionRepository>) (x => (ITransactionRepository) x.GetService<TransactionRepository>()));
      serviceCollection.AddScoped<InvoiceRepository>();
      serviceCollection.AddScoped<IInvoiceRepository>((Func<IServiceProvider, IInvoiceRepository>) (x => (IInvoiceRepository) x.GetService<InvoiceRepository>()));
      // Transient registrations give a new object on each resolution, unlike the scoped ones
      // above, which live as long as their scope.
      serviceCollection.AddTransient<IPaymentRepository, PaymentRepository>();
      serviceCollection.AddTransient<TransactionMapper>();
      serviceCollection.AddTransient<PostingMapper>();
      // Registered as an instance, so every scope resolves the static service created above rather
      // than a new one.
      serviceCollection.AddSingleton<IPendingDocumentService>(_pendingDocumentService);
      // Only the scope factory is kept, and every GetServiceScope call creates its scopes from it.
      _scopeFactory = serviceCollection.BuildServiceProvider().GetService<IServiceScopeFactory>();
    }

    /// <summary>
    /// The caller owns the returned scope and must dispose it. Because the provider and localizer
    /// are scoped, later resolutions in the same scope see this client and its LocLanguageID, which
    /// is still -1 before a login sets it.
    /// </summary>
    public IServiceScope GetServiceScope()
    {
      IServiceScope scope = _scopeFactory.CreateScope();
      INetClientProvider service = scope.ServiceProvider.GetService<INetClientProvider>();
      service.TZ_CI = this;
      ObbenixLocalizer service1 = scope.ServiceProvider.GetService<ObbenixLocalizer>();
      service1.LocLanguageID = LocLanguageID;
      return scope;
    }

    public void CreateSqlHelper()
    {
      // Makes the call idempotent, so InitForClient and InitForTest can both call it without
      // replacing an existing helper.
      if (sqlHelper != null)
        return;
      sqlHelper = new TzSQLHelper(this)
      {
        WithMessages = false
      };
    }

    public async Task InitForClient(string userName, Guid clientGuid, CancellationToken cancellationToken)
    {
      CreateSqlHelper();
      readQuery = new TzQuery();
      sendQuery = new TzQuery();
      // A blank or whitespace user name skips login entirely and leaves the client with whatever
      // login state it already has.
      if (!string.IsNullOrWhiteSpace(userName))
        (await bllLoginAsync(userName, cancellationToken)).ThrowExceptionIfError();
      if (clientGuid != Guid.Empty)
      {
        TzCommandError tzCommandError = SetClient(clientGuid);
        if (tzCommandError != TzCommandError.Success)
        {
          // NotFound is turned into a NotFoundException that names the tenant GUID. Every other
          // failure is raised through the error code's own ThrowException.
          if (tzCommandError == TzCommandError.NotFound)
            throw new NotFoundException("Tenant with id " + clientGuid.ToString() + " is not found");
          tzCommandError.ThrowException();
        }
        // Runs only after SetClient succeeds, so the user settings are applied against the newly
        // selected tenant.
        TzCommandError error = ApplyUserClient();
        error.ThrowExceptionIfError();
      }
      // Clears output tables left from earlier work and resets the timestamp, so the next exchange
      // starts from DateTime.MinValue.
      ds_out.Tables.Clear();
      m_lastTimeStamp = DateTime.MinValue;
    }

    /// <summary>
    /// Sets up a client without a caller-supplied user. It logs in as an active admin account,
    /// blocking synchronously on the async login.
    /// </summary>
    public void InitForTest(Guid clientGuid)
    {
      IsTestMode = true;
      commandInfo = new TzCommandAttribute(TzCommand.ApplyUser);
      CmdInfo = new CmdInfo();
      CreateSqlHelper();
      // Unlike InitForClient, this calls InitSQL explicitly, because the account list below is
      // read through the helper.
      sqlHelper.InitSQL().ThrowExceptionIfError();
      readQuery = new TzQuery();
      sendQuery = new TzQuery();
      List<JalraRex.MasterDB.UserAccount> list = sqlHelper.UserAccounts.Where<JalraRex.MasterDB.UserAccount>((Func<JalraRex.MasterDB.UserAccount, bool>) (u => u.IsAdmin && !u.isInactive)).ToList<JalraRex.MasterDB.UserAccount>();
      if (list.Count == 0)
        throw new Exception("Can't find admin user");
      // Prefers the admin whose login is "TopUser", otherwise takes the first active admin.
      // SingleOrDefault throws if two such accounts share that login.
      JalraRex.MasterDB.UserAccount userAccount = list.SingleOrDefault<JalraRex.MasterDB.UserAccount>((Func<JalraRex.MasterDB.UserAccount, bool>) (u => u.login == "TopUser")) ?? list[0];
      bllLoginAsync(userAccount.login).GetAwaiter().GetResult().ThrowExceptionIfError();
      if (clientGuid != Guid.Empty)
      {
        SetClient(clientGuid).ThrowExceptionIfError();
        // Passes isClientChanged as false, whereas InitForClient relies on the parameter's
        // default.
        ApplyUserClient(isClientChanged: new bool?(false)).ThrowExceptionIfError();
      }
      ds_out.Tables.Clear();
      m_lastTimeStamp = DateTime.MinValue;
    }

    /// <summary>
    /// The name can be set only once. Setting the same value again is a no-op, so "A" then "A"
    /// passes, while "A" then "B" throws.
    /// </summary>
    public void SetEmitterName(string emitterName)
    {
      if (this._emitterName != null && this._emitterName != emitterName)
        throw new InvalidOperationException($"Emitter name is already set to '{(object) this._emitterName}' and cannot be changed to '{emitterName}'.");
      this._emitterName = emitterName;
    }

    public string EmmiterName => this._emitterName ?? "DefaultEmitter";


    internal List<TzNetClient> ChildNetClients { get; } = new List<TzNetClient>();

    /// <summary>
    /// Each instance takes the next value of the static counter atomically. The static constructor
    /// resets the counter to 0, so the first client gets 1. IDString shows this value in log lines.
    /// </summary>
    protected ulong m_id = (ulong) Interlocked.Increment(ref TzNetClient.currID);
    /// <summary>
    /// These defaults hold only until RegisterQuery overwrites both fields from each incoming
    /// query.
    /// </summary>
    protected byte m_queryVersion = TzQuery.QUERY_VERSION;
    protected bool m_queryUseCompression = TzQuery.WithCompression;
    internal string Login { get; private set; } = string.Empty;
    private readonly object m_syncSqlCmd = new object();
    private readonly object m_syncClose = new object();
    internal TzCommandAttribute commandInfo { get; private set; } = TzAttributProvider.GetCommandAttribute(TzCommand.Null);
    private string m_installationCode = string.Empty;
    private BlockingCollection<QueueMethodItem> m_queueMethods = new BlockingCollection<QueueMethodItem>();
    private TzVersion m_loginVersion = new TzVersion();
    private DateTime m_lastTimeStamp = DateTime.MinValue;
    private CancellationToken m_token = CancellationToken.None;
    private TzQueryManager m_queryManager = new TzQueryManager();
    /// <summary>
    /// Maps a command GUID to its waiter. OnQuery completes an entry when a Command reply arrives,
    /// and Done sets any remaining entries to Aborted.
    /// </summary>
    private ConcurrentDictionary<Guid, MREData> m_dictMRE = new ConcurrentDictionary<Guid, MREData>();
    /// <summary>
    /// Manual-reset event signalled by Verify and GetPassKey replies and by Done. m_verifyObject
    /// and m_verifyCancel carry what the waiter reads.
    /// </summary>
    private ManualResetEvent m_verifyEvent = new ManualResetEvent(false);
    private readonly HashSet<Guid> m_verifiedClients = new HashSet<Guid>();
    private TzDataRow m_clientRow = (TzDataRow) new TzClientDataRow();
    private List<string> m_cacheInstances = new List<string>();
    private ObbenixLocalizer _localizer = new ObbenixLocalizer();
    private readonly object synchManager = new object();
    private Guid m_ClientGUIDSaved = Guid.Empty;
    private int m_ClientIDSaved = -1;
    private int m_FiscalYearIDSaved = -1;
    private int m_UserIDSaved = -1;
    /// <summary>
    /// Keyed by the commandId column of a reply's CommandData table, which OnQuery uses to route
    /// replies to their handler. Cleared in Done.
    /// </summary>
    private IDictionary<Guid, ClientCommandState> _clientCommmands { get; } = (IDictionary<Guid, ClientCommandState>) new Dictionary<Guid, ClientCommandState>();

    public Guid ClientGUID { get; internal set; } = Guid.Empty;

    public int LocLanguageID { get; internal set; } = -1;

    public int RepLanguageID { get; internal set; } = -1;

    public CmdInfo CmdInfo { get; private set; } = new CmdInfo();

    public int PrePreviousFiscalYearID { get; internal set; } = -1;

    public int PreviousFiscalYearID { get; internal set; } = -1;

    public int NextFiscalYearID { get; internal set; } = -1;

    /// <summary>
    /// Keys are compared with OrdinalIgnoreCase, so "Id" and "ID" refer to the same parameter.
    /// </summary>
    public IDictionary<string, object> CommandScopeParameters { get; } = (IDictionary<string, object>) new Dictionary<string, object>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);

    public event NullEventHandler Droped;

    public string IDString => $"[ID:{this.m_id}]";

    public TzDataView CurrentView { get; set; }

    public virtual bool IsConnected => true;

    /// <summary>
    /// For example, FiscalYearID 5 with PreviousFiscalYearID 5 counts as the first year, and
    /// IsPrevFYExists is then false.
    /// </summary>
    public bool IsFirstFiscalYear => this.FiscalYearID == this.PreviousFiscalYearID;

    public bool IsPrevFYExists => this.FiscalYearID != this.PreviousFiscalYearID;

    /// <summary>
    /// Returns null while ds_in is null, so callers must check before enumerating.
    /// </summary>
    public DataTableCollection InTables => this.ds_in != null ? this.ds_in.Tables : (DataTableCollection) null;

    public TzDataViewEnum CurrentViewType => this.CurrentView == null ? TzDataViewEnum.Unknown : this.CurrentView.DataViewEnum;

    public Guid ID { get; private set; } = Guid.NewGuid();

    public Guid PID { get; set; } = Guid.Empty;

    public int UserID { get; internal set; } = -1;

    public int ClientID { get; internal set; } = -1;

    private int _fiscalYearId = -1;

    private TzDataRow _fiscalYearRow = new TzDataRow((Enum) TzTable.FiscalYears);

    public int VatPeriodID { get; internal set; } = -1;

    public bool AllowKick { get; set; } = true;

    public bool IsAutoSetContraAccount { get; set; } = true;

    public DateTime LoginTime { get; internal set; } = DateTime.MinValue;

    public SaR SAR { get; internal set; } = new SaR();

    internal bool CanSaveConfigs { get; set; }

    public string AppID { get; set; } = "OBBENIX Client";

    public string UserName { get; internal set; } = string.Empty;

    public INetClient TZ_CI => (INetClient) this;

    public bool IsRunning => this.m_running;

    public bool IsUUL { get; private set; }

    public bool IsApiLogin { get; private set; }

    public bool IsDebug { get; private set; }

    public string CertThumbprint => this.m_certThumbprint;

    /// <summary>
    /// Reads the helper's client cache by ClientGUID, so sqlHelper must already exist. The rounding
    /// flags below read m_clientRow instead.
    /// </summary>
    public TzDataRow ClientRow => this.sqlHelper.ClientCache[this.ClientGUID];

    public TzDataRow FiscalYearRow => this._fiscalYearRow;

    internal bool isDiscountSwissRounded => this.m_clientRow[(Enum) TzClientFilter.isSwissRoundedDiscount].BooleanValue;

    internal bool isKCSwissRounded => this.m_clientRow[(Enum) TzClientFilter.isSwissRoundedKC].BooleanValue;

    public bool isVATSwissRounded => this.m_clientRow[(Enum) TzClientFilter.isSwissRoundedVAT].BooleanValue;

    public bool isVATSimplified => this.m_clientRow[(Enum) TzClientFilter.VATcalcMode].BooleanValue;

    internal bool ShowAllLastTransaction => this.m_clientRow[(Enum) TzClientFilter.ShowAllLastTransaction].BooleanValue;

    internal string ClientCode => this.m_clientRow[(Enum) TzClientFilter.codeCode].StringTrimValue;

    internal TzQuery readQuery { get; set; }

    internal TzQuery sendQuery { get; set; }

    internal int BulkInsertLimit { get; private set; }

    internal List<TzSQLHelper> SqlHelpers { get; } = new List<TzSQLHelper>();

    internal ObbenixInstance InstanceSettings { get; private set; }

    protected string LoginFromCertificate { get; set; }

    protected virtual string LoginInfo => !this.IsInternal ? "local" : "internal";

    internal bool IsAborting => this.m_isAborting;

    internal bool IsAborted => this.m_isAborted;

    internal IQueryManager QueryManager => this;

    internal IDBQueryManager DBQueryManager => this;

    internal IObbenixInstanceQueryManager ObbenixInstanceQueryManager => this;

    internal IDBInfo DBInfo => this;

    internal IDBInfoProvider DBInfoProvider => this;

    internal IErrorManager ErrorManager => this;

    /// <summary>
    /// The lock guards only reading and replacing the reference, not the use of the command object
    /// itself.
    /// </summary>
    private SqlCommand sqlCmd
    {
      get
      {
        lock (this.m_syncSqlCmd)
          return this.m_sqlCmd;
      }
      set
      {
        lock (this.m_syncSqlCmd)
          this.m_sqlCmd = value;
      }
    }

    internal TzCommandError err { get; private set; }

    private readonly object _syncRoot = new object();

    public TzNetClient(
      IServer server,
      bool autoInit = true,
      bool isInternal = false,
      Guid? id = null,
      ILogger logger = null)
    {
      // The server is required because Init, Done and CheckCommand all read from it.
      if (server == null)
        throw new ArgumentNullException(nameof (server));
      this.Server = server;
      this.IsInternal = isInternal;
      // A supplied id replaces the GUID generated by the property initializer.
      if (id.HasValue)
        this.ID = id.Value;
      this.Logger = logger;
      // With autoInit false, neither Init nor the OnInit hook runs, and the client keeps its
      // default login state.
      if (!autoInit)
        return;
      this.Init();
    }

    /// <summary>
    /// Starts as a system login using the instance's configured SysLogin. OnInit runs before the
    /// log line, so overrides of GetInitLogMessage can report state that OnInit sets.
    /// </summary>
    protected virtual void Init()
    {
      this.InstanceSettings = this.Server.Settings.Current;
      this.UserName = this.InstanceSettings.SysLogin;
      this.IsSysLogin = true;
      this.m_loginVersion = TzTypesSettings.LoginVersion;
      this.BulkInsertLimit = 100;
      this.OnInit();
      TzServer.LogMessage("TzNetClient.Init", this.GetInitLogMessage());
    }

    /// <summary>
    /// m_running is cleared before teardown, so a second call returns after the debug log and does
    /// nothing else.
    /// </summary>
    protected virtual void Done()
    {
      if (TzTypesSettings.isDebugMode)
        TzServer.LogMessage(this.IDString + " Done");
      if (!this.m_running)
        return;
      this.lastManager = null;
      this.lastDmsSettings = null;
      this.m_running = false;
      try
      {
        lock (this.m_syncClose)
        {
          // Children are finished front to back while m_syncClose is held, and each is removed
          // only after its Done returns.
          while (this.ChildNetClients.Count > 0)
          {
            this.ChildNetClients[0].Done();
            this.ChildNetClients.RemoveAt(0);
          }
          // Waiters on the verify event wake with a null object and the cancel flag set, so they
          // can tell an abort from a reply.
          if (this.m_verifyEvent != null)
          {
            this.m_verifyObject = null;
            this.m_verifyCancel = true;
            this.m_verifyEvent.Set();
          }
          this._clientCommmands.Clear();
          // Repeats until the dictionary is empty, so waiters added while it drains are also
          // removed and given Aborted. TryRemove makes sure each waiter is set only once.
          while (this.m_dictMRE.Count > 0)
          {
            foreach (Guid key in this.m_dictMRE.Keys.ToList<Guid>())
            {
              MREData mredata;
              if (this.m_dictMRE.TryRemove(key, out mredata))
                mredata.Set(TzCommandError.Aborted, (object) null);
            }
          }
        }
        TzServer.LogMessage("TzNetClient.Done", $"{this.IDString}");
        if (this.m_verifyEvent != null)
          this.m_verifyEvent.Set();
        this.Abort();
        this.OnDone();
      }
      catch (Exception ex)
      {
        TzServer.LogMessage("TzNetClient.Done", $"EXCEPTION; {this.IDString}");
        TzServer.LogException("TzNetClient.Done", ex);
      }
      finally
      {
        // Unregistering from the server and raising Droped happen even when teardown threw.
        // Exceptions here are logged and not rethrown.
        try
        {
          if (this.Server != null)
            this.Server.UninitClient(this);
          TzDelegateProvider.GenerateEvent(this.Droped);
        }
        catch (Exception ex)
        {
          TzServer.LogException("TzNetClient.Done [finally]", ex);
        }
      }
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnDone()
    {
    }

    protected virtual string GetInitLogMessage() => $"{this.IDString} isSysLogin, userName: {this.UserName}";

    /// <summary>
    /// Returns a query item only from the default command branch. Every other path builds its reply
    /// inline and returns null, so RegisterQuery has nothing to start.
    /// </summary>
    protected virtual TzQueryItem OnQuery(TzQuery readQuery, out TzQuery sendQuery)
    {
      // Queries not using XML are refused with an error message that is sent at once.
      if (!readQuery.UseXML)
      {
        string str = "Protocol error, please update Obbenix";
        TzServer.LogMessage($"{this.IDString} {str}. Binary formatter no longer supported");
        sendQuery = (TzQuery) readQuery.Clone();
        sendQuery.AddErrorMessage(str);
        this.SendQuery(sendQuery);
        return null;
      }
      switch (readQuery.QueryType)
      {
        case TzQueryType.Abort:
          // The reply is prepared and the command is aborted, but nothing is sent on this path.
          sendQuery = (TzQuery) readQuery.Clone();
          sendQuery.QueryType = TzQueryType.Response;
          this.Abort(readQuery.Cmd, readQuery.CmdGUID);
          return null;
        case TzQueryType.Request:
        case TzQueryType.Response:
          TzNetClient.ChildReply childReply = new TzNetClient.ChildReply();
          switch (readQuery.Cmd)
          {
            case TzCommand.Verify:
              bool isVerified = true;
              DataTable dtVerifyData = readQuery.DS.Tables["Data"];
              // The result stays true unless there is exactly one Data row whose result column is
              // present and non-null.
              if (dtVerifyData != null && dtVerifyData.Rows.Count == 1 && (dtVerifyData.Columns.Contains("result") && !dtVerifyData.Rows[0].IsNull("result")))
                isVerified = (bool) dtVerifyData.Rows[0]["result"];
              this.m_verifyObject = isVerified;
              this.m_verifyEvent.Set();
              sendQuery = (TzQuery) readQuery.Clone();
              sendQuery.Result = TzCommandError.Success;
              return null;
            case TzCommand.GetPassKey:
              string passKey = string.Empty;
              DataTable dtPassKeyData = readQuery.DS.Tables["Data"];
              // The pass key stays empty unless a single row carries a non-null value. An Aborted
              // result marks the wait as cancelled.
              if (dtPassKeyData != null && dtPassKeyData.Rows.Count == 1)
              {
                DataColumnCollection columns = dtPassKeyData.Columns;
                if (columns.Contains("passKey") && !dtPassKeyData.Rows[0].IsNull("passKey"))
                  passKey = (string) dtPassKeyData.Rows[0]["passKey"];
              }
              this.m_verifyObject = passKey;
              this.m_verifyCancel = readQuery.Result == TzCommandError.Aborted;
              this.m_verifyEvent.Set();
              sendQuery = (TzQuery) readQuery.Clone();
              return null;
            case TzCommand.Command:
              string command = string.Empty;
              DataTable dtResponse = readQuery.DS.Tables["Response"];
              if (dtResponse != null)
              {
                DataRowCollection rows = dtResponse.Rows;
                if (rows.Count == 1)
                {
                  DataColumnCollection columns = dtResponse.Columns;
                  if (columns.Contains("command") && !rows[0].IsNull("command"))
                    command = (string) rows[0]["command"];
                }
              }
              MREData mreData;
              // A reply whose CmdGUID has no registered waiter, for example one already drained by
              // Done, is answered with Aborted.
              if (!this.m_dictMRE.TryGetValue(readQuery.CmdGUID, out mreData))
              {
                sendQuery = (TzQuery) readQuery.Clone();
                sendQuery.Result = TzCommandError.Aborted;
                return null;
              }
              TzCommandError cmdError = readQuery.Result;
              mreData.Set(cmdError, (object) command);
              sendQuery = (TzQuery) readQuery.Clone();
              return null;
            default:
              // Replies carrying a known non-empty commandId in CommandData go straight to that
              // command's handler and skip the execution paths below.
              if (readQuery.DS.Tables.Contains("CommandData") && readQuery.DS.Tables["CommandData"].Rows[0].GetSafeValue<Guid>("commandId") is Guid safeValue && safeValue != Guid.Empty && this._clientCommmands.ContainsKey(safeValue))
              {
                this._clientCommmands[safeValue].HandleResponse(readQuery.DS);
                sendQuery = (TzQuery) readQuery.Clone();
                return null;
              }
              childReply.queryItem = null;
              // Runs locally when the query is not marked for a child, when this client is not
              // logged in, or when it is itself a child. Otherwise the query is forwarded.
              if (!readQuery.toChild || !this.IsLogined || this.IsChild)
              {
                TzServer.LogMessage("", $"{this.IDString} Query: {readQuery.Cmd}");
                childReply.queryItem = this.m_queryManager.Execute(readQuery, new Func<TzQueryItem, Task>(this.ProcessMethod), true, (System.Action) (() => this.SendQuery(readQuery)));
                sendQuery = childReply.queryItem.ReadQuery;
              }
              else
              {
                // Command value 10003 is never forwarded to a child; it is answered with an error
                // straight away.
                if ((int) readQuery.Cmd == 10003)
                {
                  sendQuery = (TzQuery) readQuery.Clone();
                  sendQuery.Result = this.AddErrorMessage("Error: mediator command can be is async because it's modify command", null, sendQuery.DS);
                  this.SendQuery(sendQuery);
                  return null;
                }
                // Clearing toChild means the query takes the local branch of the check above if it
                // passes through OnQuery again.
                readQuery.toChild = false;
                // No local method is given here; the reply is filled in by the child through the
                // CopyReply callback.
                childReply.queryItem = this.m_queryManager.Execute(readQuery, (Func<TzQueryItem, Task>) null, false, (System.Action) (() => this.SendQuery(readQuery)));
                // The reply reaches the queued item only through CopyReply, which the child calls.
                this.ProcessChildQuery(readQuery, new Action<TzQuery>(childReply.CopyReply));
                sendQuery = childReply.queryItem.ReadQuery;
              }
              if (sendQuery == null)
                throw new ArgumentNullException(nameof (sendQuery));
              return childReply.queryItem;
          }
        default:
          // Query types other than Abort, Request and Response are answered with Aborted.
          sendQuery = (TzQuery) readQuery.Clone();
          sendQuery.Result = TzCommandError.Aborted;
          this.SendQuery(sendQuery);
          return null;
      }
    }

    /// <summary>
    /// Unlogged UserLogin and UserWebLogin calls pass at once. A system login passes only if logged
    /// in. Other callers are checked in order: server state, login, access, then client. For
    /// example, a logged-in user on a running server with access but ClientID -1 gets
    /// InvalidClient. The exceptions are command values 8, 23 or 24, or a command with a non-zero
    /// access area and a SarInfo kind other than None.
    /// </summary>
    protected virtual TzCommandError CheckCommand()
    {
      TzCommandError tzCommandError = TzCommandError.Success;
      return this.IsLogined || !(this.commandInfo.Cmd == TzCommand.UserLogin) && !(this.commandInfo.Cmd == TzCommand.UserWebLogin) ? (this.IsSysLogin ? (this.IsLogined ? tzCommandError : TzCommandError.InvalidLogged) : (!this.Server.IsRunning && !this.Server.IsInitServer ? TzCommandError.ServerStopped : (!this.IsLogined ? TzCommandError.InvalidLogged : (!this.Access() ? TzCommandError.AccessFailed : (this.ClientID != -1 || (int) this.commandInfo.Cmd == 8 || (int) this.commandInfo.Cmd == 23 || (int) this.commandInfo.Cmd == 24 || (int) this.commandInfo.AccessArea != 0 && this.commandInfo.SarInfo != null && this.commandInfo.SarInfo.kind != TzSarKind.None ? tzCommandError : TzCommandError.InvalidClient))))) : TzCommandError.Success;
    }

    protected TzQueryItem RegisterQuery(
      TzQuery readQuery,
      out TzQuery sendQuery,
      Action<TzQueryItem> configure = null)
    {
      if (readQuery == null)
        throw new ArgumentNullException(nameof (readQuery));
      try
      {
        // Version and compression are taken from each incoming query before dispatch, so later
        // sends follow the settings of the latest request.
        this.m_queryVersion = readQuery.Version;
        this.m_queryUseCompression = readQuery.UseCompression;
        TzQueryItem tzQueryItem = this.OnQuery(readQuery, out sendQuery);
        if (tzQueryItem != null)
          tzQueryItem.Start();
        // configure is called even when OnQuery returned null, so callbacks must accept a null
        // item.
        if (configure != null)
          configure(tzQueryItem);
        return tzQueryItem;
      }
      catch (Exception ex)
      {
        TzServer.LogException("TzNetClient.RegisterQuery", ex);
        sendQuery = (TzQuery) readQuery.Clone();
        sendQuery.Result = TzCommandError.InternalError;
        this.SendQuery(sendQuery);
        return null;
      }
    }

    /// <summary>
    /// Hooks for subclasses. The login hooks report Success by default, and redirects are
    /// unsupported unless overridden.
    /// </summary>
    protected virtual TzCommandError OnSysLoginProcessing() => TzCommandError.Success;

    protected virtual TzCommandError OnbllLoginProcessing() => TzCommandError.Success;

    protected virtual TzCommandError OnRedirectProcessing(string instanceName, DataSet ds) => throw new NotSupportedException();
  }
}
