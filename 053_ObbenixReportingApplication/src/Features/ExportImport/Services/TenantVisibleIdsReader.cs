using System.Data;
using System.Text.RegularExpressions;
using Dapper;

namespace Obbenix.Reporting.Application.Features.ExportImport.Services;

/// <summary>
/// Reads the GUIDs that are visible for a given tenant from a table in the tenant reporting schema.
/// </summary>
internal static class TenantVisibleIdsReader
{
    /// <summary>
    /// Accepts either one bracketed name of letters, digits and underscores, or a bare name not
    /// starting with a digit; dots, spaces and quotes never match, so schema-qualified names are
    /// rejected.
    /// </summary>
    private static readonly Regex SqlIdentifier =
        new(@"^(\[[A-Za-z0-9_]+\]|[A-Za-z_][A-Za-z0-9_]*)$", RegexOptions.Compiled);

    public static async Task<IReadOnlyList<Guid>> GetAsync(
        IDbConnection tenantConnection,
        string tableName,
        string idColumn,
        int tenantInternalId,
        CancellationToken cancellationToken)
    {
        // {tableName} and {idColumn} are spliced into the SQL string, so they must be plain identifiers.
        // {tenantInternalId} is bound as a Dapper parameter.
        if (!IsSafeIdentifier(tableName))
        {
            // Validation happens before any SQL is built, so a rejected name never reaches the
            // connection.
            throw new ArgumentException("Invalid table name.", nameof(tableName));
        }

        if (!IsSafeIdentifier(idColumn))
        {
            throw new ArgumentException("Invalid column name.", nameof(idColumn));
        }

        const string schema = "tenant_reporting";
        // The schema is fixed and bracketed here, so tableName must be given without a schema
        // prefix.
        var sql = $"SELECT {idColumn} FROM [{schema}].{tableName} WHERE TenantId = @TenantId";

        var rows = await tenantConnection.QueryAsync<Guid>(
            new CommandDefinition(sql, new { TenantId = tenantInternalId }, cancellationToken: cancellationToken));

        // An empty list is returned when the tenant has no rows.
        return rows.AsList();
    }

    private static bool IsSafeIdentifier(string identifier)
    {
        return !string.IsNullOrEmpty(identifier) && SqlIdentifier.IsMatch(identifier);
    }
}
