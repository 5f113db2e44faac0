/*
 * Two string constants naming the master and tenant persistence schemas.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Persistence;

internal static class SchemaInfo
{
    public const string MasterName = "reporting";
    public const string TenantName = "tenant_reporting";
}
