namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

/// <summary>
/// This class provides information about the database schema.
/// </summary>
internal static class SchemaInfo
{
    /// <summary>
    /// The name of the database schema.
    /// </summary>
    public const string Name = "vat";
}
