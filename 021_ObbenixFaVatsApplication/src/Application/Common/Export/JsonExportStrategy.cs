using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

/// <summary>
/// Emits an export as a JSON array of objects, one object per row. Column order is preserved as
/// a property order. Formatted (pretty) for readability in the download.
/// </summary>
public sealed class JsonExportStrategy : IExportStrategy
{
    public string FileExtension => "json";

    public string Generate(ExportDataSet dataSet)
    {
        // Rows are projected lazily and materialised while the serializer walks the sequence.
        var rows = dataSet.Rows.Select(row =>
        {
            // If two columns share a name, the indexer overwrites, so the later column's value
            // wins and the object has fewer properties than there are columns.
            var obj = new Dictionary<string, object?>(dataSet.Columns.Length);
            for (var i = 0; i < dataSet.Columns.Length; i++)
            {
                obj[dataSet.Columns[i]] = row[i];
            }
            return obj;
        });

        // Cell values are handed to the serializer as they are, so numbers and dates take
        // System.Text.Json's representation rather than ExportValueFormatter's.
        return JsonSerializer.Serialize(
            rows,
            new JsonSerializerOptions { WriteIndented = true });
    }
}
