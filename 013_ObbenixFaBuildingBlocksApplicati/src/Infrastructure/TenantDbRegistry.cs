/*
 * Keeps a registry of tenants, each mapped to a DatabaseInfo that is shared by every tenant with
 * the same database id and normalized connection string. It runs registered database initializers
 * once per database and tenant initializers once per tenant, caching each run as a Lazy task. When
 * a host lifetime is supplied, tenants registered before start are initialized when the
 * application starts, and adding initializers after that throws. Without a host, adding an
 * initializer runs it at once against what is already registered. Unregistering cancels the
 * tenant's token, runs every deinitializer, and disposes the DatabaseInfo once no remaining tenant
 * references it.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

public class TenantDbRegistry : ITenantDbRegistry
{
    /// <summary>
    /// Null means there is no host; this chooses between running new initializers at once and
    /// deferring them to the start event.
    /// </summary>
    private readonly IHostApplicationLifetime? _hostApplicationLifetime;
    /// <summary>
    /// Volatile because the start callback sets it on another thread; it stays false if start-up
    /// initialization throws, so initializers can still be added in that case.
    /// </summary>
    private volatile bool _isStarted;
    /// <summary>
    /// ApplicationStopping, or None without a host; database initializers get it directly and every
    /// tenant source is linked to it, so host shutdown cancels tenant work too.
    /// </summary>
    private readonly CancellationToken _cancellationToken;

    protected ILogger Logger { get; }

    /// <summary>
    /// Keyed by the tenant's ExternalId; registering the same id again overwrites the earlier
    /// registration.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, TenantRegistration> _tenantDbDictionary = new();
    /// <summary>
    /// The key uses the connection string as rebuilt by SqlConnectionStringBuilder, so strings that
    /// differ only in keyword spelling or spacing share one DatabaseInfo.
    /// </summary>
    private readonly ConcurrentDictionary<(string Id, string ConnectionString), DatabaseInfo> _dbInfoDictionary = new();
    /// <summary>
    /// Plain lists with no locking; initializers run in the order they were added.
    /// </summary>
    private readonly List<DBInitializer> _dbInitializers = [];
    private readonly List<TenantInitializer> _tenantInitializers = [];

    // one-time db init per DbId
    private readonly ConcurrentDictionary<IDatabaseInfo, Lazy<Task>> _dbInitOnce = new();

    // one-time tenant init per Tenant
    private readonly ConcurrentDictionary<Guid, Lazy<Task<bool>>> _tenantInitOnce = new();

    // tenant CTS (per tenant)
    private readonly ConcurrentDictionary<Guid, CancellationTokenSource> _tenantCts = new();

    public TenantDbRegistry(
        ILogger logger,
        IHostApplicationLifetime? hostApplicationLifetime
        = null)
    {
        Logger = logger;
        _hostApplicationLifetime = hostApplicationLifetime;
        _cancellationToken = _hostApplicationLifetime?.ApplicationStopping ?? CancellationToken.None;

        // ApplicationStarted is a cancellation token, so if the host has already started, Register
        // runs the callback immediately on this thread.
        _hostApplicationLifetime?.ApplicationStarted.Register(() =>
        {
            // Fire-and-forget; InitializeAllKnownAsync catches and logs its own exceptions.
            _ = InitializeAllKnownAsync();
        });
    }

    private async Task InitializeAllKnownAsync()
    {
        try
        {
            // DB init első, aztán tenant init
            var dbInfos = GetAllTenantRegistrations()
                .Select(x => x.DbInfo)
                .Distinct()
                .ToArray();

            // Runs sequentially, and all databases finish before any tenant starts, so tenant
            // initializers can rely on initialized databases.
            foreach (var info in dbInfos)
                await EnsureDbInitializedAsync(info);

            var tenants = _tenantDbDictionary.Values
                .Distinct()
                .ToArray();

            // EnsureTenantInitializedAsync skips tenants that were unregistered after this
            // snapshot was taken.
            foreach (var tenant in tenants)
                await EnsureTenantInitializedAsync(tenant);

            _isStarted = true;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "IHostApplicationLifetime.ApplicationStarted");
        }
    }

    /// <summary>
    /// Unregisters every tenant, which runs deinitializers, then clears the once-caches so later
    /// registrations rerun initializers; the initializer lists themselves are kept.
    /// </summary>
    protected void Reset()
    {
        // Tenants körbeadása (tesztekhez fontos)
        foreach (var identity in _tenantDbDictionary.Values.Select(x => x.Identity).ToArray())
            UnregisterTenant(identity);

        _dbInitOnce.Clear();
        _tenantInitOnce.Clear();

        // Cancels and disposes any token sources still left after the unregister loop, which
        // already removed those of registered tenants.
        foreach (var cts in _tenantCts.Values)
        {
            cts.Cancel();
            cts.Dispose();
        }
        _tenantCts.Clear();
    }

    public void AddDbInitializer(
        string initializerName,
        Func<IDatabaseInfo, CancellationToken, Task> initializeDb)
    {
        // Ha a Hostlifetime nem létezik, az azt jelenti lehet Monolit alkalmazás amiben nincs Host
        // Esetleg lehet Scheduller Job, vagy más amiben szintén nem volt IHost
        // Ebben az esetben a DB inicializálása már a DB init regisztráció idején megtörténik
        if (_hostApplicationLifetime is null)
        {
            var infos = GetAllTenantRegistrations()
                .Select(x => x.DbInfo)
                .Distinct()
                .ToArray();

            foreach (var info in infos)
            {
                // First makes sure the initializers already in the list have run for this database
                // (cached, so once), then runs the new one directly. With two databases
                // registered, each gets the earlier chain once and the new initializer once.
                EnsureDbInitializedAsync(info).GetAwaiter().GetResult();
                // The bool result is discarded; any non-cancellation error propagates out of this
                // method, and the initializer is then not added.
                DBRegistration(initializerName, initializeDb, info, _cancellationToken).GetAwaiter().GetResult();
            }
        }
        else if (_isStarted)
        {
            throw new InvalidOperationException("Cannot add DB initializer. Service already started.");
        }
        // Reached both without a host and with a host that has not started, so databases
        // initialized later include this initializer through RunDbInitializersAsync.
        _dbInitializers.Add(new DBInitializer(initializerName, initializeDb));
    }

    public void AddTenantInitializer(string initializerName, Func<ITenantRegistration, CancellationToken, Task> tenantInitializer, Func<ITenantRegistration, CancellationToken, Task> tenantDeinitializer)
    {
        // Ha a Hostlifetime nem létezik, az azt jelenti lehet Monolit alkalmazás amiben nincs Host
        // Esetleg lehet Scheduller Job, vagy más amiben szintén nem volt IHost
        // Ebben az esetben a tenant inicializálása már a tenant regisztrációja idején megtörténik
        if (_hostApplicationLifetime is null)
        {
            foreach (var tenant in _tenantDbDictionary.Values.Distinct().ToArray())
            {
                // The new initializer runs only for tenants whose earlier initialization returned
                // true and whose token source still exists.
                if (EnsureTenantInitializedAsync(tenant).GetAwaiter().GetResult()
                    && _tenantCts.TryGetValue(tenant.Identity.ExternalId, out var cts))
                    TenantRegistration(initializerName, tenantInitializer, tenant, cts.Token).GetAwaiter().GetResult();
            }
        }
        // Azonban ha van Host, akkor azt jelenti hogy most Registry létrehozása folyamatban van
        // Ebben az esetben nem lehet hozzáadni újabb Tenant initializert, mert az már a start eseményhez fog kötődni
        else if (_isStarted)
        {
            throw new InvalidOperationException("Cannot add tenant initializer. Service already started.");
        }
        _tenantInitializers.Add(new TenantInitializer(initializerName, tenantInitializer, tenantDeinitializer));
    }

    public ITenantRegistration GetTenantRegistration(TenantIdentity identity)
    {
        return GetTenantRegistration(identity.ExternalId);
    }

    /// <summary>
    /// Throws NotFoundException instead of returning null when the id is unknown.
    /// </summary>
    public ITenantRegistration GetTenantRegistration(Guid tenantId)
    {
        if (_tenantDbDictionary.TryGetValue(tenantId, out var registration))
            return registration;
        else
            throw new Exceptions.NotFoundException($"Tenant is not registered {tenantId}");
    }

    public bool TryGetTenantRegistration(TenantIdentity identity, out ITenantRegistration? tenantRegistration)
    {
        return TryGetTenantRegistration(identity.ExternalId, out tenantRegistration);
    }

    public bool TryGetTenantRegistration(Guid tenantId, out ITenantRegistration? tenantRegistration)
    {
        var result = _tenantDbDictionary.TryGetValue(tenantId, out var registration);
        tenantRegistration = registration;
        return result;
    }

    public async Task RegisterTenant(TenantIdentity identity, string dbId, string connectionString, CancellationToken cancellationToken)
    {
        var tenantId = identity.ExternalId;
        Logger.LogInformation("Registering tenant started: {ExternalId}, InternalId: {InternalId}, DbId: {DbId}", tenantId, identity.InternalId, dbId);

        // SqlConnectionStringBuilder throws ArgumentException for a malformed string, before any
        // state has been changed.
        var connectionStringBuilder = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
        var normalizedConnectionString = connectionStringBuilder.ConnectionString;

        // Under a race the factory may run more than once, but only one DatabaseInfo is stored and
        // returned to every caller.
        var info = _dbInfoDictionary.GetOrAdd((dbId, normalizedConnectionString), (key) => new DatabaseInfo(key.Id, key.ConnectionString, Logger));
        var registration = new TenantRegistration(identity, info, Logger);

        _tenantDbDictionary[tenantId] = registration;

        var linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_cancellationToken);
        // If a source already exists for this id, it is kept and the freshly created one is
        // disposed.
        if (!_tenantCts.TryAdd(tenantId, linkedCancellationTokenSource))
        {
            Logger.LogWarning("Cancellation token for tenant: {ExternalId} already exists", tenantId);
            linkedCancellationTokenSource.Dispose();
            linkedCancellationTokenSource = _tenantCts[tenantId];
        }

        // Runs the database and tenant initialization; database errors propagate to the caller
        // after the registration has already been stored.
        await ExecuteTenantInitialization(info, registration, cancellationToken);

        Logger.LogInformation("Registering tenant finished: {ExternalId}", tenantId);
    }

    public ITenantRegistration? UnregisterTenant(TenantIdentity identity)
    {
        Logger.LogInformation("Unregistering tenant started: {ExternalId}", identity.ExternalId);
        _tenantDbDictionary.TryRemove(identity.ExternalId, out var registration);
        if (registration is null)
            return null;

        // Captured before Cancel, and this token is what the deinitializers receive.
        var taskToken = registration.CancellationToken;
        registration.Cancel();

        // Cancels the linked source so tenant initializers still running see cancellation, then
        // always disposes it.
        if (_tenantCts.TryRemove(identity.ExternalId, out var cts))
        {
            try { cts.Cancel(); } finally { cts.Dispose(); }
        }

        // tenant init cache tisztítás
        _tenantInitOnce.TryRemove(identity.ExternalId, out _);

        // Blocks on the deinitializers, which run in registration order; each failure is logged
        // and not rethrown, so every deinitializer gets its turn.
        RunTenantDeinitializersAsync(registration, taskToken).GetAwaiter().GetResult();

        var dbInfo = (DatabaseInfo)registration.DbInfo;
        // Reference comparison over the remaining tenants decides whether any still uses this
        // database object.
        var stillUsed = _tenantDbDictionary.Values.Any(t => ReferenceEquals(t.DbInfo, dbInfo));
        if (!stillUsed)
        {
            // Removing both the dictionary entry and the once-cache means a later registration
            // with the same id and connection string creates a fresh DatabaseInfo and reruns the
            // database initializers.
            _dbInfoDictionary.TryRemove((dbInfo.Id, dbInfo.ConnectionString), out var removedDbInfo);
            _dbInitOnce.TryRemove(removedDbInfo ?? dbInfo, out _);

            // Disposal errors are swallowed so unregistering still completes and returns the
            // registration.
            try { (removedDbInfo ?? dbInfo).Dispose(); } catch { /* ignore */ }
        }

        Logger.LogInformation("Unregistering tenant finished: {ExternalId}", identity.ExternalId);
        return registration;
    }

    /// <summary>
    /// Returns a snapshot list, so later registrations do not change what the caller iterates.
    /// </summary>
    public IReadOnlyList<ITenantRegistration> GetAllTenantRegistrations() => _tenantDbDictionary.Values.Distinct().ToList();

    /// <summary>
    /// Order is fixed: initialize the database, mark it available, then initialize the tenant and
    /// mark it available only if that returned true.
    /// </summary>
    protected virtual async Task ExecuteTenantInitialization(IDatabaseInfo dbInfo, TenantRegistration tenant, CancellationToken cancellationToken)
    {
        Logger.LogInformation("Initializing tenant started: {ExternalId}", tenant.Identity.ExternalId);

        // A database initializer error propagates from here, so neither the database nor the
        // tenant is marked available.
        await EnsureDbInitializedAsync(dbInfo);
        ((DatabaseInfo)dbInfo).SetAvailable();

        if (await EnsureTenantInitializedAsync(tenant))
        {
            tenant.SetAvailable();
            Logger.LogInformation("Initializing tenant finished: {ExternalId}", tenant.Identity.ExternalId);
        }
        else
        {
            Logger.LogWarning("Tenant initialization failed: {ExternalId}", tenant.Identity.ExternalId);
        }
    }

    /// <summary>
    /// ExecutionAndPublication lets only one caller start the run, and the resulting task, even a
    /// faulted one, is cached. A failed database init therefore faults every later await for that
    /// database until the entry is removed on unregister.
    /// </summary>
    private Task EnsureDbInitializedAsync(IDatabaseInfo info)
    {
        return _dbInitOnce.GetOrAdd(info, _ => new Lazy<Task>(
            () => RunDbInitializersAsync(info, _cancellationToken),
            LazyThreadSafetyMode.ExecutionAndPublication)).Value;
    }

    /// <summary>
    /// Reads the list when the Lazy runs, so it picks up initializers added before the first use of
    /// that database.
    /// </summary>
    private async Task RunDbInitializersAsync(IDatabaseInfo info, CancellationToken ct)
    {
        foreach (var initializer in _dbInitializers)
            await DBRegistration(initializer.Name, initializer.Function, info, ct);
    }

    private Task<bool> EnsureTenantInitializedAsync(TenantRegistration tenant)
    {
        // Guards against tenants removed since a snapshot was taken; returns false without caching
        // anything.
        if (!_tenantDbDictionary.ContainsKey(tenant.Identity.ExternalId))
        {
            Logger.LogWarning(
                "Tenant {ExternalId} not found in tenant DB dictionary. Initialization skipped.",
                tenant.Identity.ExternalId);
            return Task.FromResult(false);
        }

        // Same per-key caching as for databases; UnregisterTenant removes this entry, so a
        // re-registered tenant is initialized again.
        return _tenantInitOnce.GetOrAdd(tenant.Identity.ExternalId, _ => new Lazy<Task<bool>>(
            () => RunTenantInitializersAsync(tenant),
            LazyThreadSafetyMode.ExecutionAndPublication)).Value;
    }

    private async Task<bool> RunTenantInitializersAsync(TenantRegistration tenant)
    {
        // A missing source means the tenant was unregistered or reset, so initialization is
        // abandoned with false.
        if (!_tenantCts.TryGetValue(tenant.Identity.ExternalId, out var cts))
        {
            Logger.LogError(
                "Tenant {ExternalId} cancellation token not found. Initialization canceled.",
                tenant.Identity.ExternalId);
            return false;
        }

        if (cts.IsCancellationRequested)
        {
            Logger.LogError(
                "Tenant {ExternalId} cancellation token requested. Initialization canceled.",
                tenant.Identity.ExternalId);
            return false;
        }

        Logger.LogInformation("Running tenant initializers for tenant: {ExternalId}", tenant.Identity.ExternalId);

        // Each initializer gets the tenant's linked token, so unregistering or host shutdown
        // cancels it.
        foreach (var initializer in _tenantInitializers)
            await TenantRegistration(initializer.Name, initializer.Initializer, tenant, cts.Token);
        
        // True even if an initializer was cancelled, because TenantRegistration swallows
        // cancellation; other errors fault the task instead.
        return true;
    }

    /// <summary>
    /// Adatbázis-specifikus inicializálási műveletek végrehajtása
    /// </summary>
    /// <param name="info"> Az inicializálandó adatbázis információi</param>
    /// <param name="ct">Cancel Token</param>
    private async Task<bool> DBRegistration(string initializerName, Func<IDatabaseInfo, CancellationToken, Task> initializerFunction, IDatabaseInfo info, CancellationToken ct)
    {
        // Returns false on cancellation. Other errors are recorded on the DatabaseInfo and
        // rethrown, which faults the cached Lazy task.
        try
        {
            Logger.LogInformation("[{InitializerName}] Init DB started '{InfoId}'", initializerName, info.Id);
            await initializerFunction(info, ct);
            Logger.LogInformation("[{InitializerName}] Init DB finished '{InfoId}'", initializerName, info.Id);
        }
        catch (OperationCanceledException ex)
        {
            Logger.LogInformation(ex, "[{InitializerName}] Db initializer cancelled: DB '{InfoId}'", initializerName, info.Id);
            return false;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "[{InitializerName}] Db '{InfoId}' initializer error: '{Message}'", initializerName, info.Id, ex.Message);
            ((DatabaseInfo)info).RecordInitializationFailure($"[{initializerName}] {ex.Message}");
            // A bare throw keeps the original stack trace.
            throw;
        }
        return true;
    }

    /// <summary>
    /// Unlike DBRegistration, cancellation here is swallowed and the method simply completes; other
    /// errors are recorded on the tenant and rethrown.
    /// </summary>
    private async Task TenantRegistration(string initializerName, Func<TenantRegistration, CancellationToken, Task> initializerFunction, TenantRegistration tenant, CancellationToken ct)
    {
        try
        {
            Logger.LogInformation("[{InitializerName}] Init tenant started '{ExternalId}'", initializerName, tenant.Identity.ExternalId);
            await initializerFunction(tenant, ct);
            Logger.LogInformation("[{InitializerName}] Init tenant finished '{ExternalId}'", initializerName, tenant.Identity.ExternalId);
        }
        catch (OperationCanceledException ex)
        {
            Logger.LogInformation(ex, "[{InitializerName}] Tenant initializer cancelled: TenantId '{ExternalId}'", initializerName, tenant.Identity.ExternalId);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "[{InitializerName}] Tenant '{ExternalId}' initializer error: '{Message}'", initializerName, tenant.Identity.ExternalId, ex.Message);
            tenant.RecordInitializationFailure($"[{initializerName}] {ex.Message}");
            throw;
        }
    }

    /// <summary>
    /// Runs every tenant initializer's paired deinitializer in the same order as the initializers.
    /// </summary>
    private async Task RunTenantDeinitializersAsync(TenantRegistration tenant, CancellationToken ct)
    {
        foreach (var initializer in _tenantInitializers)
        {
            try
            {
                Logger.LogInformation("[{InitializerName}] Deinit tenant started '{ExternalId}'", initializer.Name, tenant.Identity.ExternalId);
                await initializer.Deinitializer(tenant, ct);
                Logger.LogInformation("[{InitializerName}] Deinit tenant finished '{ExternalId}'", initializer.Name, tenant.Identity.ExternalId);
            }
            catch (OperationCanceledException ex)
            {
                Logger.LogInformation(ex, "[{InitializerName}] Tenant deinitializer cancelled: TenantId '{ExternalId}'", initializer.Name, tenant.Identity.ExternalId);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "[{InitializerName}] Tenant '{ExternalId}' deinitializer error: '{Message}'", initializer.Name, tenant.Identity.ExternalId, ex.Message);
            }
        }
    }
    private sealed record DBInitializer(string Name, Func<IDatabaseInfo, CancellationToken, Task> Function);
    /// <summary>
    /// Holds the initializer together with its deinitializer so unregistering can undo what each
    /// initializer set up.
    /// </summary>
    private sealed record TenantInitializer(string Name, Func<TenantRegistration, CancellationToken, Task> Initializer, Func<TenantRegistration, CancellationToken, Task> Deinitializer);
}
