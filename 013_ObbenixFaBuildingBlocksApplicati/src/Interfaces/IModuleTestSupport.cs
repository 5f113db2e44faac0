/*
 * Contract returning named data counts for an integer tenant id on a given connection string.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface IModuleTestSupport
{
    public Dictionary<string, int> GetDataCountForTenant(int tenantId, string connectionString);
}
