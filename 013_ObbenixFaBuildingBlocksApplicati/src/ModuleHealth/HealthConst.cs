/*
 * Category name constants for master database, database and tenant health.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;

static class HealthConst
{
    public const string MASTER_DB_CATEGORY = "MASTER_DB";
    public const string DB_CATEGORY = "DB";
    public const string TENANT_CATEGORY = "TENANT";
}
