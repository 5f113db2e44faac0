/*
 * Middleware that logs each request's method and path and then always passes the request on. At
 * Trace level it also logs a few allowed headers, the query string and the body. The body is
 * buffered and rewound, so components further down can still read it. Failures while logging go to
 * the logger and the console and never stop the request.
 */
using System.Text;
using Microsoft.AspNetCore.Http;

namespace Obbenix.Modules.Api;

internal class LogMiddleware
{
    private readonly RequestDelegate _next;
    private readonly Microsoft.Extensions.Logging.ILogger _logger;

    public LogMiddleware(RequestDelegate next, Microsoft.Extensions.Logging.ILogger logger)
    {
        _next = next;
        _logger = logger;
    }

    /// <summary>
    /// Only these headers are logged, and names match regardless of case. All other headers,
    /// including any credentials, are left out of the log.
    /// </summary>
    private static readonly HashSet<string> knownHeaders = new(new[]
{
        "Tenant-Id",
        "Accept-Language",
    }, StringComparer.OrdinalIgnoreCase);

    public async Task Invoke(HttpContext context)
    {
        try
        {
            await LogContext(context);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "LogMiddleware error");

            Console.WriteLine("LogMiddleware error: " + ex.Message);
        }

        // This call sits outside the try, so exceptions from later components are not caught here.
        await _next(context);
    }


    private async Task LogContext(HttpContext context)
    {
        var log = new StringBuilder();
        log.Append($"Request: {context.Request.Method} {context.Request.Path}");

        // =================================
        // Trace

        if (_logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Trace))
        {
            // Moves the details that follow onto their own lines, below the method and path line.
            log.AppendLine();

            // headers

            foreach (var header in context.Request.Headers.Where(x => knownHeaders.Contains(x.Key)))
            {
                log.AppendLine($"Header: {header.Key} = {header.Value}");
            }

            // Queries

            var queries = string.Join(", ", context.Request.Query.Select(static q => $"{q.Key}: {q.Value}"));
            // For example, "?a=1&b=2" gives "a: 1, b: 2". With no query parameters the string is
            // empty and this line is skipped.
            if (!string.IsNullOrEmpty(queries))
            {
                log.AppendLine($"Query request: {queries}");
            }

            // body

            context.Request.EnableBuffering();

            // EnableBuffering just above makes the body readable more than once. leaveOpen stops
            // the body stream from closing when the reader is disposed, and -1 selects the default
            // buffer size.
            using (var reader = new StreamReader(context.Request.Body, encoding: Encoding.UTF8, detectEncodingFromByteOrderMarks: true, bufferSize: -1, leaveOpen: true))
            {
                var requestBody = await reader.ReadToEndAsync();
                if (!string.IsNullOrEmpty(requestBody))
                {
                    log.AppendLine($"Body request: {requestBody}");
                }

                // Rewinds the body so the next component reads it from the start.
                context.Request.Body.Position = 0;
            }

            _logger.LogTrace(log.ToString());
        }

        // =================================
        // Debug

        else
        {
            // Only the method and path are written here, and LogDebug drops them when Debug is
            // disabled.
            _logger.LogDebug(log.ToString());
        }
    }
}
