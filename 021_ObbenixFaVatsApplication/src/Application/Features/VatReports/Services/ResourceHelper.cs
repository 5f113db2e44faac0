/*
 * Loads VAT report HTML templates, their CSS and group-variable mappings from the manifest
 * resources of a given assembly, choosing a version by date. Dated template resources carry a
 * dd_MM_yyyy segment right after the prefix, which VatReportResouce parses. FindEarlierOrFirst
 * then takes the latest version dated on or before the requested date. Undated names go through
 * ResolveResourceName, which falls back to any resource ending with the file name. Group-variable
 * JSON is a list of dated entries chosen the same way, and each mapping may be a plain string or
 * an object, read by the nested converter.
 */
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;

public static class ResourceHelper
{
    /// <summary>
    /// Holds the text of the chosen template and of the stylesheet.
    /// </summary>
    public record PageData(string Html, string Css);
    public record VatReportGroupVariablesResource(
        [property: JsonPropertyName("dateFrom")] DateOnly DateFrom,
        [property: JsonPropertyName("groupVariables")] IReadOnlyDictionary<string, VatReportGroupVariableMapping> GroupVariables);

    /// <summary>
    /// Lets a mapping be read from either a bare string or an object with sourceGroup/displayGroup.
    /// </summary>
    [JsonConverter(typeof(VatReportGroupVariableMappingJsonConverter))]
    public record VatReportGroupVariableMapping(
        [property: JsonPropertyName("sourceGroup")] string SourceGroup,
        [property: JsonPropertyName("displayGroup")] string DisplayGroup);

    private const string DATE_FORMAT = "dd.MM.yyyy";
    private const string RESOURCE_PREFIX = "Resources.VatReports";
    internal const string FALLBACK_TEST_RESOURCE_PREFIX = "Resources.FallbackVatReports";
    private const string VAT_REPORT_CSS = "VatReport.css";
    private const string VAT_REPORT_NAME = "VatReport.html";
    private const string VAT_PAYMENT_BASED_REPORT_NAME = "VatSimplifiedReport.html";
    private const string VAT_RECONCILIATION_REPORT_NAME = "vatReconciliationReport.html";
    private const string VAT_RECONCILIATION_SIMPLIFIED_REPORT_NAME = "vatReconciliationSimplifiedReport.html";
    private const string VAT_REPORT_GROUP_VARIABLES_NAME = "VatReportGroupVariables.json";

    public static PageData GetVatReportFiles(DateOnly date, bool isVatSimplified, Assembly assembly)
    {
        return GetVatReportFiles(date, isVatSimplified, isReconciliation: false, assembly, RESOURCE_PREFIX);
    }

    public static PageData GetVatReportFiles(DateOnly date, bool isVatSimplified, bool isReconciliation, Assembly assembly)
    {
        return GetVatReportFiles(date, isVatSimplified, isReconciliation, assembly, RESOURCE_PREFIX);
    }

    internal static PageData GetVatReportFiles(
        DateOnly date,
        bool isVatSimplified,
        Assembly assembly,
        string resourcePrefixValue)
    {
        return GetVatReportFiles(date, isVatSimplified, isReconciliation: false, assembly, resourcePrefixValue);
    }

    internal static PageData GetVatReportFiles(
        DateOnly date,
        bool isVatSimplified,
        bool isReconciliation,
        Assembly assembly,
        string resourcePrefixValue)
    {
        // For an assembly named "A" and the default prefix this gives "A.Resources.VatReports.";
        // the trailing dot matters for the date slicing in VatReportResouce.
        var resourcePrefix = $"{assembly.GetName().Name}.{resourcePrefixValue}.";
        // The stylesheet has no dated variants; it is resolved by name only.
        var cssName = ResolveResourceName(assembly, resourcePrefix, VAT_REPORT_CSS);
        // Only resources whose segment after the prefix parses as a date are kept as dated
        // template candidates.
        var vatReports = assembly
            .GetManifestResourceNames()
            .Where(x => x.StartsWith(resourcePrefix))
            .Select(x => new VatReportResouce(x, resourcePrefix))
            .Where(x => x.Valid)
            .ToList();
        // Reconciliation plus simplified gives vatReconciliationSimplifiedReport.html,
        // reconciliation alone gives vatReconciliationReport.html, simplified alone gives
        // VatSimplifiedReport.html, and neither gives VatReport.html.
        var reportName = isReconciliation
            ? isVatSimplified ? VAT_RECONCILIATION_SIMPLIFIED_REPORT_NAME : VAT_RECONCILIATION_REPORT_NAME
            : isVatSimplified ? VAT_PAYMENT_BASED_REPORT_NAME : VAT_REPORT_NAME;

        // The fallback name is resolved before the search, even when a dated match exists. If no
        // resource at all ends with the report name, ResolveResourceName throws.
        var htmlName = vatReports
            .Where(x => x.FullName.EndsWith(reportName))
            .FindEarlierOrFallback(date, ResolveResourceName(assembly, resourcePrefix, reportName));

        var htmlValue = ReadResourceContent(assembly, htmlName);
        var cssValue = ReadResourceContent(assembly, cssName);

        return new PageData(htmlValue, cssValue);
    }

    public static IReadOnlyDictionary<string, VatReportGroupVariableMapping> GetVatReportGroupVariables(
        DateOnly date,
        Assembly assembly)
    {
        // A missing resource or a selected entry without mappings yields an empty dictionary
        // instead of null.
        return GetVatReportGroupVariablesResource(date, assembly)?.GroupVariables
            ?? new Dictionary<string, VatReportGroupVariableMapping>();
    }

    internal static VatReportGroupVariablesResource? GetVatReportGroupVariablesResource(
        DateOnly date,
        Assembly assembly)
    {
        // This path always uses the default prefix, whatever prefix the template lookup was given.
        var resourceName = $"{assembly.GetName().Name}.Resources.VatReports.{VAT_REPORT_GROUP_VARIABLES_NAME}";
        if (!assembly.GetManifestResourceNames().Contains(resourceName))
        {
            return null;
        }

        var json = ReadResourceContent(assembly, resourceName);
        // A JSON document that is the literal null becomes an empty list, and selecting from an
        // empty list yields null.
        var resources = JsonSerializer.Deserialize<List<VatReportGroupVariablesResource>>(json) ?? [];

        return resources.FindEarlierOrFirst(date, x => x.DateFrom);
    }

    private static T? FindEarlierOrFirst<T>(
        this IEnumerable<T> resources,
        DateOnly date,
        Func<T, DateOnly> getDate)
    {
        // The start value is the first item in input order, not after sorting. With entries dated
        // 2020-01-01 and 2024-01-01, the date 2023-06-30 returns the 2020 entry. A date before all
        // entries returns the first item as given, and an empty sequence returns default.
        var result = resources.FirstOrDefault();
        foreach (var resource in resources.OrderBy(getDate))
        {
            if (getDate(resource) > date)
            {
                return result;
            }

            result = resource;
        }

        return result;
    }

    private static string FindEarlierOrFallback(
        this IEnumerable<VatReportResouce> resources,
        DateOnly date,
        string fallbackResourceName)
    {
        var resource = resources.FindEarlierOrFirst(date, x => x.Date);

        return resource?.FullName ?? fallbackResourceName;
    }

    /// <summary>
    /// An exact match under the preferred prefix wins. Otherwise the first resource ending with "."
    /// plus the name is used, and First throws InvalidOperationException if none exists.
    /// </summary>
    private static string ResolveResourceName(Assembly assembly, string preferredPrefix, string resourceName)
    {
        var preferredName = $"{preferredPrefix}{resourceName}";
        var resourceNames = assembly.GetManifestResourceNames();
        if (resourceNames.Contains(preferredName))
        {
            return preferredName;
        }

        return resourceNames.First(x => x.EndsWith($".{resourceName}"));
    }

    private static string ReadResourceContent(Assembly assembly, string resourceName)
    {
        // The name is expected to come from the manifest list, so the stream is assumed non-null.
        using var stream = assembly.GetManifestResourceStream(resourceName)!;
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }

    private class VatReportResouce
    {
        public string FullName { get; }
        public bool Valid { get; }
        public DateOnly Date { get; }

        public VatReportResouce(string resourceName, string resourcePrefix)
        {
            FullName = resourceName;
            // An entry stays invalid with MinValue unless a date is parsed below.
            Valid = false;
            Date = DateOnly.MinValue;
            if (!resourceName.StartsWith(resourcePrefix))
            {
                return;
            }

            // One character after the prefix is skipped. For
            // "…VatReports._01_01_2024.VatReport.html" the slice is "01_01_2024", which becomes
            // "01.01.2024". Names with fewer than 11 characters after the prefix make Substring
            // throw.
            var dateStr = resourceName
                .Substring(resourcePrefix.Length + 1, DATE_FORMAT.Length)
                .Replace('_', '.');

            if (DateOnly.TryParseExact(
                    dateStr,
                    DATE_FORMAT,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out var date))
            {
                Date = date;
                Valid = true;
            }
        }
    }

    private sealed class VatReportGroupVariableMappingJsonConverter : JsonConverter<VatReportGroupVariableMapping>
    {
        public override VatReportGroupVariableMapping Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            // The string form maps the group to itself for both source and display.
            if (reader.TokenType == JsonTokenType.String)
            {
                var group = reader.GetString();
                if (string.IsNullOrWhiteSpace(group))
                {
                    throw new JsonException("VAT report group mapping must not be empty.");
                }

                return new VatReportGroupVariableMapping(group, group);
            }

            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException("VAT report group mapping must be either a string or an object.");
            }

            string? sourceGroup = null;
            string? displayGroup = null;
            // Reads property pairs until the object ends. Unknown properties are passed over with
            // Skip so that nested values are consumed whole.
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                {
                    break;
                }

                if (reader.TokenType != JsonTokenType.PropertyName)
                {
                    throw new JsonException("Unexpected VAT report group mapping token.");
                }

                var propertyName = reader.GetString();
                // Moves to the value token. A JSON null leaves the field null, and then the other
                // field fills it below.
                reader.Read();
                switch (propertyName)
                {
                    case "sourceGroup":
                        sourceGroup = reader.GetString();
                        break;
                    case "displayGroup":
                        displayGroup = reader.GetString();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // A missing side takes the other's value, so {"displayGroup":"x"} becomes ("x","x").
            // If both are missing or blank, the mapping is rejected.
            sourceGroup ??= displayGroup;
            displayGroup ??= sourceGroup;

            if (string.IsNullOrWhiteSpace(sourceGroup) || string.IsNullOrWhiteSpace(displayGroup))
            {
                throw new JsonException("VAT report group mapping object must define sourceGroup, displayGroup, or both.");
            }

            return new VatReportGroupVariableMapping(sourceGroup, displayGroup);
        }

        public override void Write(
            Utf8JsonWriter writer,
            VatReportGroupVariableMapping value,
            JsonSerializerOptions options)
        {
            // Mirrors Read: equal source and display are written as a bare string, so the value
            // round-trips to the same mapping.
            if (value.SourceGroup == value.DisplayGroup)
            {
                writer.WriteStringValue(value.SourceGroup);
                return;
            }

            writer.WriteStartObject();
            writer.WriteString("sourceGroup", value.SourceGroup);
            writer.WriteString("displayGroup", value.DisplayGroup);
            writer.WriteEndObject();
        }
    }
}
