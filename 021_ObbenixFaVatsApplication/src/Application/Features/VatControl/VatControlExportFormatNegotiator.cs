using System.Globalization;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Presentation-layer content negotiation for the VAT Control export endpoint: resolves the
/// supported media types into a <see cref="VatControlExportFormat"/> before the query is
/// dispatched, so the Application layer receives a strongly typed request instead of a
/// loosely typed HTTP header string.
/// </summary>
internal static class VatControlExportFormatNegotiator
{
    /// <summary>
    /// Supported representations, ordered from the application's preferred to least preferred.
    /// </summary>
    private static readonly (string ContentType, VatControlExportFormat Format)[] SupportedFormats =
    [
        ("application/json", VatControlExportFormat.Json),
        ("application/xml", VatControlExportFormat.Xml),
        ("text/csv", VatControlExportFormat.Csv),
    ];

    /// <summary>
    /// The canonical media type for a given format, for building the response.
    /// </summary>
    public static string ContentTypeFor(VatControlExportFormat format)
        => SupportedFormats.First(x => x.Format == format).ContentType;

    /// <summary>
    /// Resolves an <c>Accept</c> header value into a format. A missing or empty header, or the
    /// wildcard <c>*/*</c>, selects the application's preferred format.
    /// Type and subtype wildcards (for example <c>text/*</c>) select
    /// the explicitly supported concrete format of that type. Entries are tried in
    /// descending order of their quality value (<c>q=</c>).
    /// Returns <see langword="null"/> when the header names only media types the endpoint cannot
    /// produce (for example <c>text/html</c>), which the caller turns into
    /// 406 Not Acceptable.
    /// </summary>
    public static VatControlExportFormat? Resolve(IEnumerable<string> acceptHeaderValues)
    {
        var entries = acceptHeaderValues
            .Where(v => !string.IsNullOrWhiteSpace(v))
            .ToList();

        if (entries.Count == 0)
        {
            // No Accept header: the application's preferred format.
            return VatControlExportFormat.Json;
        }

        // OrderByDescending is a stable sort, so entries with equal q keep their header order. For
        // "text/csv;q=0.5, application/xml", xml (q=1.0) is tried first.
        var candidates = entries
            .SelectMany(v => v.Split(','))
            .Select(ParseAcceptEntry)
            .OrderByDescending(x => x.Quality);

        foreach (var (mediaType, quality) in candidates)
        {
            if (mediaType == "*/*")
            {
                // RFC 9110 content negotiation: the client accepts any of the publicly
                // supported representations and therefore receives the application's
                // preferred (default) format.
                return VatControlExportFormat.Json;
            }

            // An entry is checked against every supported type, exact match or type wildcard,
            // before the next entry is tried. The order of SupportedFormats only decides ties
            // inside one entry.
            foreach (var (contentType, format) in SupportedFormats)
            {
                if (mediaType.Equals(contentType, StringComparison.OrdinalIgnoreCase))
                {
                    return format;
                }

                // Type/subtype wildcard, e.g. "text/*" for "text/csv".
                var typeWildcard = contentType[..contentType.IndexOf('/')] + "/*";
                if (mediaType.Equals(typeWildcard, StringComparison.OrdinalIgnoreCase))
                {
                    return format;
                }
            }
        }

        // Entries with q=0 are still tried, so "text/csv;q=0" selects Csv.
        return null;
    }

    private static (string MediaType, double Quality) ParseAcceptEntry(string entry)
    {
        // Splitting on ';' with TrimEntries turns " text/csv ; q=0.8" into "text/csv" and "q=0.8".
        var parts = entry.Split(';', StringSplitOptions.TrimEntries);
        var mediaType = parts[0];
        var quality = 1.0;

        foreach (var parameter in parts.Skip(1))
        {
            // A q value that fails to parse is ignored and the entry keeps quality 1.0. When q
            // appears more than once, the last parsable value wins.
            if (parameter.StartsWith("q=", StringComparison.OrdinalIgnoreCase)
                && double.TryParse(
                    parameter.AsSpan(2),
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out var parsed))
            {
                quality = parsed;
            }
        }

        return (mediaType, quality);
    }
}
