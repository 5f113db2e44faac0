/*
 * Contract that supplies the CockpitDbContext for a given tenant id.
 */
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

public interface ICockpitDbContextFactory
{
    CockpitDbContext GetDbContext(Guid tenantId);
}
