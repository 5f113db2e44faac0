using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;

/// <summary>
/// Runs a command that produces a temporary report file and returns that file
/// as a stream. The file is deleted once the response has completed.
/// </summary>
public static class PreviewService
{
    private static readonly FileExtensionContentTypeProvider _provider = new();

    public static async Task<ActionResult> Preview(
        HttpRequest request,
        HttpResponse response,
        ILegacyServerModule module,
        ICommand<string> command,
        CancellationToken cancellationToken)
    {
        string filePath = await module.Send(command, cancellationToken);

        // Opened with FileShare.Read so other readers are not blocked, and left open because the
        // result streams from it after this method returns.
        var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

        // Dispose the stream and remove the temporary file after the response has been sent.
        response.OnCompleted(() =>
        {
            try
            {
                // The stream is disposed before the delete, since an open handle can make
                // File.Delete fail.
                stream.Dispose();
                File.Delete(filePath);
            }
            catch (Exception)
            {
                // Cleanup is best effort.
            }
            return Task.CompletedTask;
        });

        var contentType = GetMimeTypeFromExtension(Path.GetExtension(filePath));
        return new FileStreamResult(stream, contentType)
        {
            FileDownloadName = Path.GetFileName(filePath)
        };
    }

    /// <summary>
    /// Path.GetExtension returns an empty string when there is no extension, which becomes "." and
    /// falls back to octet-stream.
    /// </summary>
    private static string GetMimeTypeFromExtension(string fileExtension)
    {
        if (!fileExtension.StartsWith('.'))
        {
            fileExtension = "." + fileExtension;
        }

        // Unknown extensions are served as generic binary rather than failing the download.
        return _provider.TryGetContentType(fileExtension, out var contentType)
            ? contentType
            : "application/octet-stream";
    }
}
