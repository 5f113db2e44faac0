/*
 * Holds tabular export data as column names plus rows of raw values, where each row's values
 * follow the column order. FromCollection builds one by reflection. Its columns are the public,
 * readable, non-indexed instance properties of T, and each item becomes one row of those property
 * values.
 */
using System.Reflection;

namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

public sealed class ExportDataSet
{
    public string[] Columns { get; }
    public IReadOnlyList<object[]> Rows { get; }

    public ExportDataSet(string[] columns, IReadOnlyList<object[]> rows)
    {
        Columns = columns;
        Rows = rows;
    }

    public static ExportDataSet FromCollection<T>(IEnumerable<T> items)
    {
        // DeclaredOnly leaves out inherited properties, so a derived type exports only the
        // properties it declares itself.
        PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
            .ToArray();

        var columns = properties.Select(p => p.Name).ToArray();

        var rows = items
            .Select(item => properties.Select(p => p.GetValue(item)).ToArray())
            .ToList();

        return new ExportDataSet(columns, rows);
    }
}
