/*
 * Classifies a JSON export by the top-level property names of its root object, matched
 * case-insensitively, and returns the format with the length of that property's array. Checks run
 * in a fixed priority: report jobs, then attachments, then reports with a version key (standard),
 * then plain reports (custom). A root that is not an object, an object with no properties, no
 * matching key, or malformed JSON all yield Unknown with a count of zero.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

public static class ImportSourceDetector
{
    public static ImportSourceDetectionResult Detect(Stream dataStream)
    {
        try
        {
            using var document = JsonDocument.Parse(dataStream);
            var root = document.RootElement;

            if (root.ValueKind != JsonValueKind.Object)
            {
                return new ImportSourceDetectionResult(ImportSource.Unknown, 0);
            }

            var rootProperties = GetRootProperties(root);

            if (rootProperties.Length == 0)
            {
                return new ImportSourceDetectionResult(ImportSource.Unknown, 0);
            }

            // ReportJobs outranks every other key, so a file holding both ReportJobs and Reports
            // arrays is classed as report jobs.
            if (rootProperties.Contains("ReportJobs", StringComparer.OrdinalIgnoreCase) &&
                TryGetArrayLength(root, "ReportJobs", out var reportJobCount))
            {
                return new ImportSourceDetectionResult(ImportSource.ReportJobs, reportJobCount);
            }

            if (rootProperties.Contains("Attachments", StringComparer.OrdinalIgnoreCase) &&
                TryGetArrayLength(root, "Attachments", out var attachmentCount))
            {
                return new ImportSourceDetectionResult(ImportSource.Attachments, attachmentCount);
            }

            // A Reports key plus a Version key marks standard reports, with a note attached;
            // without Version the same file falls through to custom reports below.
            if (rootProperties.Contains("Reports", StringComparer.OrdinalIgnoreCase) &&
                TryGetArrayLength(root, "Reports", out var reportCount) && rootProperties.Contains("Version", StringComparer.OrdinalIgnoreCase))
            {
                return new ImportSourceDetectionResult(ImportSource.StandardReports, reportCount, "Import default reports not supported");
            }

            if (rootProperties.Contains("Reports", StringComparer.OrdinalIgnoreCase) && TryGetArrayLength(root, "Reports", out var reportsCount))
            {
                return new ImportSourceDetectionResult(ImportSource.CustomReports, reportsCount);
            }

            return new ImportSourceDetectionResult(ImportSource.Unknown, 0);
        }
        catch (JsonException)
        {
            // Parse errors from malformed JSON become an Unknown result instead of propagating to
            // the caller.
            return new ImportSourceDetectionResult(ImportSource.Unknown, 0);
        }
    }

    private static string[] GetRootProperties(JsonElement root)
    {
        var properties = new List<string>();

        foreach (var property in root.EnumerateObject())
        {
            properties.Add(property.Name);
        }

        return properties.ToArray();
    }

    private static bool TryGetArrayLength(JsonElement root, string propertyName, out int count)
    {
        foreach (var property in root.EnumerateObject())
        {
            if (!string.Equals(property.Name, propertyName, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            // A matching property that is not an array still counts as found, with count zero; for
            // example "Reports": {} with no Version key yields CustomReports with 0 items.
            count = property.Value.ValueKind == JsonValueKind.Array
                ? property.Value.GetArrayLength()
                : 0;

            return true;
        }

        count = 0;
        return false;
    }

}
