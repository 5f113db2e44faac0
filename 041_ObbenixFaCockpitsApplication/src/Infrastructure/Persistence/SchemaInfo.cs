/*
 * Holds the database schema name as a compile-time constant for persistence mapping.
 */
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

public static class SchemaInfo
{
    public const string Name = "cockpit";
}
