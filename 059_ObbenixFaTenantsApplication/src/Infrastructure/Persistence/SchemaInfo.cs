/*
 * Internal constant holding the database schema name used for this module's persistence.
 */
namespace Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;

internal static class SchemaInfo
{
    public const string Schema = "tenants";
}
