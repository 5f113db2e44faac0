/*
 * Turns an ExportDataSet into CSV text. It writes a header line from the column names, then one
 * line per row. Each row value is first formatted by ExportValueFormatter and then escaped. The
 * fields are joined with the separator given to the constructor.
 */
using System.Text;

namespace Obbenix.Fa.Vats.Application.Application.Common.Export;

public sealed class CsvExportStrategy : IExportStrategy
{
    private readonly string _separator;

    public CsvExportStrategy(string separator = ",")
    {
        _separator = separator;
    }

    public string FileExtension => "csv";

    public string Generate(ExportDataSet dataSet)
    {
        var sb = new StringBuilder();

        sb.AppendLine(string.Join(_separator, dataSet.Columns.Select(EscapeField)));

        foreach (var row in dataSet.Rows)
        {
            sb.AppendLine(string.Join(_separator, row.Select(v => EscapeField(ExportValueFormatter.Format(v)))));
        }

        return sb.ToString();
    }

    private static string EscapeField(string value)
    {
        // Quote fields that contain commas, semicolons, quotes, or newlines
        if (value.Contains(',') || value.Contains(';') || value.Contains('"') || value.Contains('\n') || value.Contains('\r'))
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        return value;
    }
}
