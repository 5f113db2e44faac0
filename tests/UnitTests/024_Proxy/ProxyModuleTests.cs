using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using IxtaVik;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Moq;
using Obbenix.Fa.Proxy.Module;
using Obbenix.Fa.Proxy.Module.Infrastructure.Recording;
using UnitTests.ModulesServer;

namespace UnitTests.Proxy;

/// <summary>
/// The proxy's jobs in the modules server (034) that joins it: the REST routes it forwards to the
/// legacy REST API, and its port, where the legacy protocol goes to the legacy server and any
/// other bytes to the REST API. In the Development environment both are recorded.
/// </summary>
[Collection(ModulesHost.Collection)]
public class ProxyModuleJobsTests(ModulesHost host)
{
    [Fact]
    public async Task An_api_v1_request_goes_through_the_proxy_route_to_the_legacy_rest_api_and_is_recorded()
    {
        // The path and query, the body and the Tenant-Id header must all reach the REST API
        // unchanged and show in the record.
        var request = new HttpRequestMessage(HttpMethod.Post, "/api/v1/accounts?year=2024") { Content = new StringContent("{\"no\":1000}") };
        request.Headers.Add("Tenant-Id", "tenant-42");

        var response = await host.Client.SendAsync(request);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("rest-1 POST /api/v1/accounts?year=2024 {\"no\":1000}", await response.Content.ReadAsStringAsync());
        var line = (await host.RecordedLinesWith("/api/v1/accounts?year=2024")).Single(l => l.Contains("/api/v1/accounts"));
        var entry = JsonDocument.Parse(line).RootElement;
        Assert.Equal("http", entry.GetProperty("channel").GetString());
        Assert.Equal("POST", entry.GetProperty("method").GetString());
        Assert.Equal("tenant-42", entry.GetProperty("tenantId").GetString());
        Assert.Equal(200, entry.GetProperty("status").GetInt32());
        // The body is recorded as Base64, so any bytes survive in the JSON line.
        Assert.Equal("{\"no\":1000}", Encoding.UTF8.GetString(Convert.FromBase64String(entry.GetProperty("bodyBase64").GetString()!)));
    }

    [Fact]
    public async Task A_moved_legacy_rest_api_is_picked_up_on_the_next_request()
    {
        // The host is shared across the collection, so the changed port must be restored even if
        // an assertion fails.
        var settings = host.LegacyServer.Settings.Current;
        try
        {
            settings.RestApiPort = (ushort)host.MovedRest.Port;
            // The proxy reads the REST port from the current settings on each request, so no
            // restart is needed.
            Assert.Equal("rest-2 GET /web/index.html ", await host.Client.GetStringAsync("/web/index.html"));
        }
        finally
        {
            settings.RestApiPort = (ushort)host.Rest.Port;
        }
        Assert.Equal("rest-1 GET /web/index.html ", await host.Client.GetStringAsync("/web/index.html"));
    }

    [Fact]
    public async Task A_client_session_of_TzQuery_frames_goes_through_the_tcp_proxy_to_the_legacy_server_and_back()
    {
        using var client = new TcpClient { ReceiveTimeout = 60000 };
        await client.ConnectAsync(IPAddress.Loopback, host.ProxyPort);
        var stream = client.GetStream();

        // The query goes on the same connection after the login. Their recorded entries share a
        // connectionId.
        var login = ModulesHost.LoginQuery(ModulesHost.SysLogin, ModulesHost.SysPassword, true);
        Assert.Equal(TzCommandError.Done, ModulesHost.Exchange(stream, login).Result);
        var query = new TzQuery(TzCommand.GetDBInfo);
        Assert.Equal(query.CmdGUID, ModulesHost.Exchange(stream, query).CmdGUID);

        // The recorder keeps the query's frame, and of the login only that it was one.
        var lines = await host.RecordedLinesWith("\"command\":" + (ushort)TzCommand.GetDBInfo);
        var legacy = lines.Select(l => JsonDocument.Parse(l).RootElement).Where(e => e.GetProperty("channel").GetString() == "legacy").ToList();
        var queryEntry = Assert.Single(legacy, e => e.GetProperty("command").GetInt32() == (ushort)TzCommand.GetDBInfo);
        // The login is matched by the query's connectionId, so logins on other connections of the
        // shared host do not count.
        var loginEntry = Assert.Single(legacy, e => e.GetProperty("command").GetInt32() == (ushort)TzCommand.Login
            && e.GetProperty("connectionId").GetString() == queryEntry.GetProperty("connectionId").GetString());
        Assert.Equal("redacted", loginEntry.GetProperty("frameStatus").GetString());
        Assert.Equal(JsonValueKind.Null, loginEntry.GetProperty("frameBase64").ValueKind);
        // Not even the first 8 Base64 characters of the password may appear anywhere in the
        // record.
        Assert.DoesNotContain(lines, l => l.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes(ModulesHost.SysPassword))[..8]));
        Assert.Equal("recorded", queryEntry.GetProperty("frameStatus").GetString());
        var frame = Convert.FromBase64String(queryEntry.GetProperty("frameBase64").GetString()!);
        Assert.Equal(queryEntry.GetProperty("length").GetInt64(), frame.Length);
        Assert.True(TzQuery.IsObbenixHeader(frame));
        // Bytes 4 to 19 of the recorded frame hold the query's command Guid. This proves the frame
        // was kept as sent.
        Assert.Equal(query.CmdGUID, new Guid(frame.AsSpan(4, 16)));
    }

    [Fact]
    public async Task Bytes_that_are_no_TzQuery_frame_go_from_the_tcp_proxy_to_the_rest_port()
    {
        // Plain HTTP on the proxy port starts with no TzQuery header, so the proxy hands the bytes
        // to the REST port.
        var response = await RawHttpGet(host.ProxyPort, "/api/v1/status");

        Assert.StartsWith("HTTP/1.1 200", response);
        Assert.Contains("rest-1 GET /api/v1/status ", response);
    }

    private static async Task<string> RawHttpGet(int port, string path)
    {
        using var client = new TcpClient { ReceiveTimeout = 10000 };
        await client.ConnectAsync(IPAddress.Loopback, port);
        var stream = client.GetStream();
        // Connection: close makes the server end the stream, so ReadToEndAsync returns. WaitAsync
        // bounds the wait at 10 seconds.
        await stream.WriteAsync(Encoding.ASCII.GetBytes($"GET {path} HTTP/1.1\r\nHost: localhost\r\nConnection: close\r\n\r\n"));
        return await new StreamReader(stream).ReadToEndAsync().WaitAsync(TimeSpan.FromSeconds(10));
    }
}

/// <summary>The recording rules that the proxy's capture rests on.</summary>
public class TrafficRecordingRulesTests
{
    /// <summary>
    /// Builds a real frame through TzQuery.Send. An attachment is read from a temporary file, which
    /// is deleted once sent.
    /// </summary>
    private static byte[] Frame(TzCommand command, string? attachmentText = null)
    {
        var ds = new DataSet("DS");
        ds.Tables.Add("T").Columns.Add("v", typeof(string));
        ds.Tables["T"]!.Rows.Add("value");
        var query = new TzQuery(command, ds);
        string? file = null;
        if (attachmentText != null)
        {
            file = Path.GetTempFileName();
            File.WriteAllText(file, attachmentText);
            query.Attachments.Add(new TzQueryAttachment("a.txt", file));
        }
        using var stream = new MemoryStream();
        Assert.True(query.Send(stream));
        if (file != null) File.Delete(file);
        return stream.ToArray();
    }

    /// <summary>
    /// Feeds the bytes in reads of the given size, with the last read shorter, and collects the
    /// frames completed.
    /// </summary>
    private static List<LegacyFrame> Feed(LegacyFrameReader reader, byte[] bytes, int chunk, bool capture = true)
    {
        var completed = new List<LegacyFrame>();
        for (var i = 0; i < bytes.Length; i += chunk)
            reader.Feed(bytes.AsSpan(i, Math.Min(chunk, bytes.Length - i)), capture, completed);
        return completed;
    }

    [Fact]
    public void Frames_split_across_reads_are_put_together_with_their_attachments_one_entry_each()
    {
        var withAttachment = Frame(TzCommand.GetDBInfo, "attached file text");
        var plain = Frame(TzCommand.Login + 1);
        var reader = new LegacyFrameReader();

        // Reads of 7 bytes split headers and attachments across calls, and both frames come in one
        // stream.
        var frames = Feed(reader, [.. withAttachment, .. plain], 7);

        Assert.Equal(2, frames.Count);
        Assert.Equal(((ushort)TzCommand.GetDBInfo, LegacyFrameStatus.Recorded), (frames[0].Command, frames[0].Status));
        // A frame's attachment counts as part of its bytes and its length.
        Assert.Equal(withAttachment, frames[0].Bytes);
        Assert.Equal(withAttachment.Length, frames[0].Length);
        Assert.Equal(plain, frames[1].Bytes);
    }

    [Fact]
    public void Credential_oversized_unsupported_and_uncaptured_frames_keep_no_bytes()
    {
        // Credential commands keep their entry and length but never their bytes, however the reads
        // are split.
        foreach (var credential in new[] { TzCommand.SetPassword, TzCommand.Login, TzCommand.Reconnect, TzCommand.ChangeUserAccountPassword })
        {
            var frame = Frame(credential);
            var entry = Assert.Single(Feed(new LegacyFrameReader(), frame, 5));
            Assert.Equal((LegacyFrameStatus.Redacted, null, (long)frame.Length), (entry.Status, entry.Bytes, entry.Length));
        }

        var large = Frame(TzCommand.GetDBInfo, new string('x', 2000));
        // The 2000-character attachment takes the frame past the 1000-byte cap. The entry keeps
        // the full length but no bytes.
        var oversized = Assert.Single(Feed(new LegacyFrameReader(maxCapturedFrameBytes: 1000), large, 300));
        Assert.Equal((LegacyFrameStatus.Oversized, null, (long)large.Length), (oversized.Status, oversized.Bytes, oversized.Length));

        // Capture is decided when a frame's header starts: turned on mid-frame, it waits for the next one.
        var reader = new LegacyFrameReader();
        var query = Frame(TzCommand.GetDBInfo);
        var completed = new List<LegacyFrame>();
        reader.Feed(query.AsSpan(0, 40), false, completed);
        reader.Feed(query.AsSpan(40), true, completed);
        // The frame that started uncaptured gives no entry at all, not even one without bytes.
        Assert.Empty(completed);
        Assert.Single(Feed(reader, query, query.Length));

        var version1 = Frame(TzCommand.GetDBInfo);
        // Byte 29 is set to 1, which the reader does not support. It reports Unsupported and gives
        // no entries for later frames on that stream, good ones included.
        version1[29] = 1;
        var unsupportedReader = new LegacyFrameReader();
        var unsupported = Assert.Single(Feed(unsupportedReader, version1, 10));
        Assert.Equal((LegacyFrameStatus.Unsupported, null), (unsupported.Status, unsupported.Bytes));
        Assert.Empty(Feed(unsupportedReader, query, query.Length));
    }

    [Fact]
    public void Recording_happens_only_in_development_with_an_output_directory_and_writes_nothing_otherwise()
    {
        var directory = Path.Combine(Path.GetTempPath(), "proxy-rules-" + Guid.NewGuid().ToString("N"));
        // Recording is enabled with a directory in both cases, so only the environment decides.
        var options = Mock.Of<IOptionsMonitor<TrafficRecordingOptions>>(o => o.CurrentValue == new TrafficRecordingOptions { Enabled = true, OutputDirectory = directory });
        var production = Mock.Of<IHostEnvironment>(e => e.EnvironmentName == Environments.Production);
        var development = Mock.Of<IHostEnvironment>(e => e.EnvironmentName == Environments.Development);
        var entry = new LegacyTrafficEntry("legacy-1", 59, 32, null, LegacyFrameStatus.Redacted, 0);

        using (var recorder = new TrafficRecorder(options, production, TimeProvider.System))
        {
            Assert.False(recorder.IsRecording);
            recorder.Record(entry);
        }
        // Outside Development the recorder does not even create the output directory.
        Assert.False(Directory.Exists(directory));

        using (var recorder = new TrafficRecorder(options, development, TimeProvider.System))
        {
            Assert.True(recorder.IsRecording);
            recorder.Record(entry);
        }
        // Entries go to a traffic-*.jsonl file, one JSON line per entry.
        var line = File.ReadAllText(Assert.Single(Directory.GetFiles(directory, "traffic-*.jsonl")));
        Assert.Contains("\"channel\":\"legacy\"", line);
        Directory.Delete(directory, true);
    }
}
