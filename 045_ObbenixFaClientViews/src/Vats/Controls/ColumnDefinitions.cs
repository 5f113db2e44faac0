/*
 * Maps each ColumnType of the VAT grid to a ColumnDetail with its field name, header and cell
 * alignment and DefaultColumnWidht, and converts between a column type and its field name in both
 * directions.
 */
using System.Collections.Immutable;
using DevExpress.Utils;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

public record ColumnDetail(
    string Name,
    HorzAlignment DefaultHeaderAlignment,
    HorzAlignment DefaultCellAlignment,
    int DefaultColumnWidht);

public static class ColumnDefinitions
{
    /// <summary>
    /// The dictionary is built as a mutable one and frozen once when the type is initialized, so a
    /// repeated key in the initializer would throw there. All names are distinct, so a lookup by
    /// name finds at most one entry.
    /// </summary>
    public static readonly ImmutableDictionary<ColumnType, ColumnDetail> FieldNames = new Dictionary<ColumnType, ColumnDetail>
    {
        { ColumnType.Category, new ColumnDetail("Category", HorzAlignment.Near, HorzAlignment.Near, 300) },
        { ColumnType.Rate, new ColumnDetail("Rate", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Quote, new ColumnDetail("Quote", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Account, new ColumnDetail("Account", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Amount, new ColumnDetail("Amount", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Booked, new ColumnDetail("Booked", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Calculated, new ColumnDetail("Calculated", HorzAlignment.Center, HorzAlignment.Far, 100) },
        { ColumnType.Difference, new ColumnDetail("Difference", HorzAlignment.Center, HorzAlignment.Far, 100) }
    }.ToImmutableDictionary();

    public static ColumnType? GetColumnType(string fieldName)
    {
        // This is a linear search using ==, which compares strings ordinally and case-sensitively:
        // "Rate" yields ColumnType.Rate, while "rate" matches nothing.
        var match = FieldNames.FirstOrDefault(x => x.Value.Name == fieldName);
        // With no match, FirstOrDefault returns the default pair, whose Value is null, so null is
        // returned instead of the default enum key.
        return match.Value is null ? null : match.Key;
    }

    public static string GetFieldName(ColumnType columnType)
    {
        // The indexer throws KeyNotFoundException for a column type that has no entry in
        // FieldNames.
        return FieldNames[columnType].Name;
    }
}
