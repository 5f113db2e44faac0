using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Obbenix.Fa.Proxy.Module.Application.Services;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Appends each captured entry as one JSON line in a per-session file:
/// <c>traffic-yyyyMMdd-HHmmss.jsonl</c> inside the configured output directory. A file is
/// created when the first entry arrives after the process started or the configured output
/// directory changed, and is closed as soon as recording stops or the directory changes.
/// Serialization is skipped entirely while recording is off.
/// </summary>
public sealed class TrafficRecorder : ITrafficRecorder, IDisposable
{
    /// <summary>
    /// Web defaults also make the property names camelCase.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web)
        // the enum values are part of the file format, hence the explicit camelCase
        { Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase) } };

    private readonly IOptionsMonitor<TrafficRecordingOptions> _options;
    private readonly IHostEnvironment _environment;
    private readonly TimeProvider _timeProvider;
    private readonly ILogger _logger;
    private readonly IDisposable? _changeSubscription;
    private readonly Lock _lock = new();
    private StreamWriter? _writer;
    private string? _sessionDirectory;
    private bool _failureLogged;

    public TrafficRecorder(
        IOptionsMonitor<TrafficRecordingOptions> options,
        IHostEnvironment environment,
        TimeProvider timeProvider)
        : this(options, environment, timeProvider, NullLogger<TrafficRecorder>.Instance)
    {
    }

    public TrafficRecorder(
        IOptionsMonitor<TrafficRecordingOptions> options,
        IHostEnvironment environment,
        TimeProvider timeProvider,
        ILogger<TrafficRecorder> logger)
    {
        _options = options;
        _environment = environment;
        _timeProvider = timeProvider;
        _logger = logger;

        // close the open session as soon as recording is switched off, without waiting
        // for the next write
        _changeSubscription = options.OnChange(value =>
        {
            // Runs on the options reload callback; EndSession takes the lock, so it cannot close
            // the writer while a line is being written.
            if (!IsActive(value))
            {
                EndSession();
            }
        });
    }

    /// <summary>
    /// Evaluated per call; if recording turns off before Write runs, Write drops the line and
    /// closes the session.
    /// </summary>
    public bool IsRecording => IsActive(_options.CurrentValue);

    public void Record(HttpTrafficEntry entry, TimeSpan? duration = null)
    {
        // StartedAt is derived backwards from the end time, e.g. ended 10:00:01.500 with a 1.2 s
        // duration gives 10:00:00.300; DurationMs rounds, so 12.6 ms becomes 13.
        var ended = _timeProvider.GetUtcNow();
        Write(new HttpLine(
            Timestamp: ended,
            Channel: "http",
            ConnectionId: entry.ConnectionId,
            StartedAt: ended - (duration ?? TimeSpan.Zero),
            DurationMs: duration is { } elapsed ? (long)Math.Round(elapsed.TotalMilliseconds) : null,
            Method: entry.Method,
            PathAndQuery: entry.PathAndQuery,
            TenantId: entry.TenantId,
            AcceptLanguage: entry.AcceptLanguage,
            BodyBase64: entry.BodyBase64,
            Status: entry.Status));
    }

    public void Record(LegacyTrafficEntry entry)
    {
        Write(new LegacyLine(
            Timestamp: _timeProvider.GetUtcNow(),
            Channel: "legacy",
            ConnectionId: entry.ConnectionId,
            Command: entry.Command,
            Length: entry.Length,
            FrameBase64: entry.FrameBase64,
            FrameStatus: entry.FrameStatus,
            ServerBytesBefore: entry.ServerBytesBefore));
    }

    public void Dispose()
    {
        // Unsubscribed first so no change callback runs against a disposed recorder; EndSession is
        // harmless if nothing is open.
        _changeSubscription?.Dispose();
        EndSession();
    }

    /// <summary>
    /// Outside a development environment nothing is ever recorded, whatever the configuration says.
    /// </summary>
    private bool IsActive(TrafficRecordingOptions options) =>
        _environment.IsDevelopment() && options.Enabled && !string.IsNullOrWhiteSpace(options.OutputDirectory);

    private void Write<T>(T line)
    {
        // Read once, so the activity check and the directory used below come from the same
        // snapshot.
        var options = _options.CurrentValue;
        // serialized before taking the lock, so serialization does not hold up other captures
        var json = IsActive(options) ? JsonSerializer.Serialize(line, JsonOptions) : null;

        lock (_lock)
        {
            // recording is off: close a session that may still be open
            if (json is null)
            {
                EndSessionLocked();
                return;
            }

            try
            {
                // Normalized so relative and absolute spellings of one folder compare equal; the
                // case-insensitive comparison means a case-only change keeps the current file.
                var directory = Path.GetFullPath(options.OutputDirectory!);
                if (_writer is not null && !string.Equals(_sessionDirectory, directory, StringComparison.OrdinalIgnoreCase))
                {
                    // the operator changed the target folder while recording stayed on
                    EndSessionLocked();
                }

                // Opened lazily, so a file appears only once an entry actually arrives.
                _writer ??= OpenSession(directory);
                _writer.Write(json);
                _writer.Write('\n');
                // flushed per line, so a crash loses at most the line being written right now
                _writer.Flush();
                // Reset on success, so a later failure after a recovery is logged again.
                _failureLogged = false;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException
                                       or ArgumentException or NotSupportedException)
            {
                // The broken writer is dropped so the next entry retries with a fresh file; only
                // the first failure in a run is logged.
                EndSessionLocked();
                if (!_failureLogged)
                {
                    _failureLogged = true;
                    _logger.LogWarning(ex, "Traffic recording to {OutputDirectory} failed; entries are dropped until it succeeds",
                        options.OutputDirectory);
                }
            }
        }
    }

    /// <summary>
    /// Creates the session file. <c>FileMode.CreateNew</c> keeps an existing file intact, so an
    /// app restart within the same second never reuses an existing file - the loop finds a free
    /// <c>-2</c>, <c>-3</c>, … name instead.
    /// </summary>
    private StreamWriter OpenSession(string directory)
    {
        Directory.CreateDirectory(directory);

        // UTC with one-second resolution, which is why same-second collisions need the sequence
        // suffix.
        var stamp = _timeProvider.GetUtcNow().ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
        // An IOException for any other reason escapes the loop and reaches Write, which drops the
        // entry.
        for (var sequence = 1; ; sequence++)
        {
            var fileName = sequence == 1 ? $"traffic-{stamp}.jsonl" : $"traffic-{stamp}-{sequence}.jsonl";
            try
            {
                // Shared read, write and delete access lets other processes tail or remove the
                // file while it is open.
                var stream = new FileStream(Path.Combine(directory, fileName), FileMode.CreateNew,
                    FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                // Set only once the stream exists, so a failed open leaves no directory recorded.
                _sessionDirectory = directory;
                // No byte order mark, so the first line parses as plain JSON.
                return new StreamWriter(stream, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
            }
            // a name that already exists is another session - try the next one
            catch (IOException) when (File.Exists(Path.Combine(directory, fileName)))
            {
            }
        }
    }

    private void EndSession()
    {
        lock (_lock)
        {
            EndSessionLocked();
        }
    }

    /// <summary>
    /// Caller must hold _lock; safe to call when no session is open.
    /// </summary>
    private void EndSessionLocked()
    {
        _writer?.Dispose();
        _writer = null;
        _sessionDirectory = null;
    }

    /// <summary>
    /// One captured HTTP request/response pair; <paramref name="DurationMs"/> is null when no
    /// duration was given and <paramref name="StartedAt"/> then equals <paramref name="Timestamp"/>.
    /// </summary>
    private sealed record HttpLine(
        DateTimeOffset Timestamp,
        string Channel,
        string ConnectionId,
        DateTimeOffset StartedAt,
        long? DurationMs,
        string Method,
        string PathAndQuery,
        string? TenantId,
        string? AcceptLanguage,
        string? BodyBase64,
        int Status);

    /// <summary>
    /// One forwarded legacy frame, with the value of
    /// <see cref="LegacyTrafficEntry.ServerBytesBefore"/> taken over as is.
    /// </summary>
    private sealed record LegacyLine(
        DateTimeOffset Timestamp,
        string Channel,
        string ConnectionId,
        ushort Command,
        long Length,
        string FrameBase64,
        LegacyFrameStatus FrameStatus,
        long ServerBytesBefore);
}
