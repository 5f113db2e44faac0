/*
 * Sends a reporting import file to the server as a multipart upload, either to have its source and
 * item count detected or to import its items. Both public methods build the same form content
 * through one helper and differ only in the route and the result type they read back.
 */
using System.Globalization;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Import;

public class ReportingImportService : IReportingImportService
{
    private readonly RestApiClient _restClient;

    internal ReportingImportService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public async Task<ImportSourceDetectionResult> DetectImportSource(Stream stream, CancellationToken cancellationToken = default)
    {
        // The content is disposed when the method returns, so the post is awaited here rather than
        // its task being handed back. Disposing the multipart content also disposes the nested
        // StreamContent and the caller's stream with it.
        using var content = BuildContent(stream);
        return await _restClient.PostContentWithResultAsync<ImportSourceDetectionResult>(
            ObbenixRoutes.Reporting.Import.Detect.Client(), content, cancellationToken);
    }

    public async Task<ImportReportingItemsResult> ImportReportingItems(Stream stream, CancellationToken cancellationToken = default)
    {
        using var content = BuildContent(stream);
        return await _restClient.PostContentWithResultAsync<ImportReportingItemsResult>(
            ObbenixRoutes.Reporting.Import.ImportEndpoint.Client(), content, cancellationToken);
    }

    /// <summary>
    /// Wraps the stream as one form field named formFile with file name import.json. The boundary
    /// embeds the current local time, formatted with the invariant culture.
    /// </summary>
    private static System.Net.Http.MultipartFormDataContent BuildContent(Stream stream)
    {
        return new System.Net.Http.MultipartFormDataContent($"ReportingImport----{DateTime.Now.ToString(CultureInfo.InvariantCulture)}")
        {
            { new System.Net.Http.StreamContent(stream), "formFile", "import.json" }
        };
    }
}

/// <summary>
/// Result of detecting the source of a reporting import file.
/// </summary>
public record ImportSourceDetectionResult(ImportSource Source, int ItemCount);

/// <summary>
/// Result of importing reporting items.
/// </summary>
public record ImportReportingItemsResult(ImportSource Source, int ImportedCount);
