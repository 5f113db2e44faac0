/*
 * Builds a new SQL Server context for a tenant, reading that tenant's connection string from the
 * tenant registry on every call.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence
{
    public class CockpitDbContextFactory : ICockpitDbContextFactory
    {
        private ITenantDbRegistry _tenantDbRegistry;
        private IExecutionContextAccessor _executionContextAccessor;
        public CockpitDbContextFactory(
            ITenantDbRegistry tenantDbRegistry,
            IExecutionContextAccessor contextAccessor)
        {
            _tenantDbRegistry = tenantDbRegistry;
            _executionContextAccessor = contextAccessor;
        }

        public CockpitDbContext GetDbContext(Guid tenantId)
        {
            var conn = _tenantDbRegistry.GetTenantRegistration(tenantId).DbInfo.ConnectionString;

            var optionsBuilder = new DbContextOptionsBuilder<CockpitDbContext>();
            optionsBuilder.UseSqlServer(conn);
            // The accessor is passed on so that saves through this context get audit stamps. Each
            // call returns a fresh context that the factory does not keep, so the caller must
            // dispose it.
            return new CockpitDbContext(optionsBuilder.Options, _executionContextAccessor);
        }
    }
}
