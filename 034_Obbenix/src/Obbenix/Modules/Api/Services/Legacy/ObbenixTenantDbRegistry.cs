/*
 * Keeps the base tenant registry in step with the ClientCache: each client row added to the cache
 * registers a tenant, and each row removed unregisters it. The constructor attaches to the current
 * cache and re-attaches whenever TzSQLHelper reports a new cache. Tenant initialization is not run
 * inline but is placed on the tenant work queue, which later calls the base initialization.
 */
using JalraRex;
using JalraRex.MasterDB;
using IxtaVik;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Obbenix.Modules.Api.Services.Legacy
{
    public class ObbenixTenantDbRegistry : TenantDbRegistry
    {
        private readonly ITenantWorkQueue _tenantQueue;
        private readonly ILogger _logger;

        private ClientCache _clientCache = new ClientCache();

        public ObbenixTenantDbRegistry(ILogger logger, ITenantWorkQueue tenantQueue, IHostApplicationLifetime hostApplicationLifetime) : base(logger, hostApplicationLifetime)
        {
            _logger = logger;
            this._tenantQueue = tenantQueue;

            if(TzSQLHelper.InternalClientCache != null)
            {
                SubscribeToCache(TzSQLHelper.InternalClientCache);
            }

            TzSQLHelper.OnClientCacheChanged += (s, e) =>
            {
                SubscribeToCache(s as ClientCache);
            };

        }

        /// <summary>
        /// Detaches from the previously held cache and calls Reset before attaching to the new one.
        /// Because the field starts as a fresh ClientCache, the first call also runs Reset. A null
        /// cache only detaches, leaving the old reference in the field.
        /// </summary>
        private void SubscribeToCache(ClientCache cache)
        {
            if (this._clientCache != null)
            {
                _clientCache.ClientAdded -= ClientCache_ClientAdded;
                _clientCache.ClientRemoved -= ClientCache_ClientRemoved;
                this.Reset();
            }
            if (cache != null)
            {
                _clientCache = cache;
                _clientCache.ClientAdded += ClientCache_ClientAdded;
                _clientCache.ClientRemoved += ClientCache_ClientRemoved;
            }
        }

        /// <summary>
        /// The tenant identity pairs the license GUID with the numeric client id, and the removal
        /// handler must build the same pair. Exceptions are logged and swallowed here, since
        /// nothing awaits this async void handler.
        /// </summary>
        private async void ClientCache_ClientAdded(TzDataRow client)
        {
            try
            {
                var connString = client[TzClientFrnFilter.conSQLInfoFID].StringTrimValue;

                var db = TzSQLHelper.DBCache[connString];
                var externalId = client[TzClientFilter.cliLicUID].GuidValue;
                var id = client[TzClientFilter.clcId].IntValue;
                var identity = new TenantIdentity(externalId, id);


                // Register opened and ready databases
                await base.RegisterTenant(identity ,connString, TzSQLHelper.GetConnectionString(db), CancellationToken.None);   
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("Queueing tenant init canceled");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Queueing tenant init failed");
            }
        }
        protected override async Task ExecuteTenantInitialization(IDatabaseInfo dbInfo, TenantRegistration tenant, CancellationToken cancellationToken)
        {
            _logger.LogInformation("Initializing tenant queuing...: {ExternalId}", tenant.Identity.ExternalId);
            // The base initialization runs later, inside the queued action, with the queue's
            // token. The tenant's external id and a fixed dedup key are passed along with it.
            await _tenantQueue.EnqueueAsync(
                tenantId: tenant.Identity.ExternalId,
                dedupKey: "Tenant-Initilization",
                action: ct => base.ExecuteTenantInitialization(dbInfo, tenant, ct),
                ct: cancellationToken);
        }


        private void ClientCache_ClientRemoved(TzDataRow client)
        {
            var externalId = client[TzClientFilter.cliLicUID].GuidValue;
            var id = client[TzClientFilter.clcId].IntValue;
            var identity = new TenantIdentity(externalId, id);

            base.UnregisterTenant(identity);
        }
    }
}
