/*
 * Models a JSON error body from an HTTP response and turns it into an ObbenixHttpRequestException.
 * FromContent parses the body, returning null for blank content, and for a 403 copies detail into
 * title. ThrowHttpRequestExceptionIfNeeded then throws on every path, adding per-field messages
 * when there are any.
 */
using System.Net;
using System.Text.Json;

namespace Obbenix.Fa.Rest.Client.Services;

internal class HttpError
{
    public string type { get; set; } = "Unknown type";
    public string title { get; set; } = "Unknown error";
    public string? detail { get; set; }

    public Dictionary<string, string[]> errors { get; set; } = new();

    public static HttpError? FromContent(HttpStatusCode statusCode, string content)
    {
        // System.Text.Json matches names case-sensitively by default, so the lowercase property
        // names must equal the JSON keys exactly; a JSON literal null also yields null.
        var errorData = string.IsNullOrWhiteSpace(content) ? null : JsonSerializer.Deserialize<HttpError>(content);

        // Special handling for Forbidden status code, since the error message is in the content under "detail" instead of "title"
        if (errorData != null && statusCode == HttpStatusCode.Forbidden)
            errorData.title = errorData.detail; 

        return errorData;
    }

    public void ThrowHttpRequestExceptionIfNeeded(HttpStatusCode statusCode)
    {
        if (this.errors.Count > 0)
        {
            var errorText = string.Join(Environment.NewLine,
                this.errors.Select(i => i.Key + ": " + string.Join("", i.Value)));
            // Example: errors {"Name": ["Required", "Too long"]} becomes "Name: RequiredToo long",
            // since each key's values are joined with no separator.
            throw new ObbenixHttpRequestException(title + "\r" + Environment.NewLine + errorText, statusCode, title, detail);
        }
        else
        {
            // title can be null here after the Forbidden case copies a missing detail.
            throw new ObbenixHttpRequestException(title ?? "", statusCode, title, detail);
        }
    }
}
