using System.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Obbenix.Fa.Proxy.Module.Application.Services;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Buffers the request body and records the pair - the request (method, path and query,
/// <c>Tenant-Id</c>, <c>Accept-Language</c>, body) together with the response status of the
/// downstream pipeline. The request's duration (from dispatch start to the end of the
/// downstream pipeline) is recorded alongside.
/// </summary>
public sealed class TrafficRecordingMiddleware
{
    private readonly RequestDelegate _next;
    private readonly ITrafficRecorder _recorder;

    public TrafficRecordingMiddleware(RequestDelegate next, ITrafficRecorder recorder)
    {
        _next = next;
        _recorder = recorder;
    }

    public Task InvokeAsync(HttpContext context)
    {
        // skip the body buffering (and the capture) entirely while recording is off
        return _recorder.IsRecording ? RecordAsync(context) : _next(context);
    }

    private async Task RecordAsync(HttpContext context)
    {
        // Taken before buffering, so the duration includes reading the request body.
        var started = Stopwatch.GetTimestamp();
        var request = context.Request;

        // must be enabled before the body is first read
        request.EnableBuffering();

        string? body;
        using (var buffer = new MemoryStream())
        {
            // The whole body is held in memory; if the client aborts here, the exception escapes
            // before the try and nothing is recorded.
            await request.Body.CopyToAsync(buffer, context.RequestAborted);
            // An empty body is recorded as null; GetBuffer avoids a copy, and only its first
            // Length bytes are valid.
            body = buffer.Length == 0
                ? null
                : Convert.ToBase64String(buffer.GetBuffer(), 0, (int)buffer.Length);
        }

        // Rewound so downstream handlers read the body from the start.
        request.Body.Position = 0;

        // Stays 500 when the pipeline throws; the entry is still recorded and the exception
        // propagates.
        var status = StatusCodes.Status500InternalServerError;
        try
        {
            await _next(context);
            status = context.Response.StatusCode;
        }
        finally
        {
            _recorder.Record(new HttpTrafficEntry(
                context.Connection.Id,
                request.Method,
                request.Path + request.QueryString,
                HeaderOrNull(request, "Tenant-Id"),
                HeaderOrNull(request, "Accept-Language"),
                body,
                status), Stopwatch.GetElapsedTime(started));
        }
    }

    /// <summary>
    /// Several values are joined with commas; a missing or empty header becomes null.
    /// </summary>
    private static string? HeaderOrNull(HttpRequest request, string name) =>
        request.Headers[name] is var values && !StringValues.IsNullOrEmpty(values) ? values.ToString() : null;
}
