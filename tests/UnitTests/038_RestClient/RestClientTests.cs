using System.Net;
using System.Net.Sockets;
using System.Text;
using Obbenix.Fa.Rest.Client;
using Obbenix.Fa.Rest.Client.Services.ReminderTexts;

namespace UnitTests.RestClient;

/// <summary>
/// The REST services as ServiceBuilder joins them, against a server on loopback.
/// </summary>
public class RestClientTests
{
    /// <summary>
    /// What the server saw of one request. A header that was not sent is null.
    /// </summary>
    private record Seen(string Method, string PathAndQuery, string? Language, string? Tenant, string? Authorization, string Body);

    /// <summary>A small HTTP server on 127.0.0.1 that records each request and answers from a script.</summary>
    private sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly Func<Seen, (HttpStatusCode, string)> _answer;
        public List<Seen> Requests { get; } = [];
        public Uri ApiBase { get; }

        public LoopbackServer(Func<Seen, (HttpStatusCode, string)> answer)
        {
            _answer = answer;
            // Port 0 lets the system choose a free port. The probe is stopped so HttpListener can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            ApiBase = new Uri($"http://127.0.0.1:{port}/api/finance/v1/");
            // The serving loop runs in the background until Dispose closes the listener.
            _ = Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is closed, and that ends the loop.
                try { context = await _listener.GetContextAsync(); }
                catch { return; }
                var request = context.Request;
                // The body is read before answering so the login and retry bodies can be checked.
                var body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                var seen = new Seen(request.HttpMethod, request.Url!.PathAndQuery, request.Headers["Accept-Language"],
                    request.Headers["Tenant-Id"], request.Headers["Authorization"], body);
                // The list is filled on the serving task and read by the test.
                lock (Requests)
                    Requests.Add(seen);
                // The request is recorded before it is answered, so it is in the list by the time
                // the client's call returns.
                var (status, answer) = _answer(seen);
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = (int)status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }

    private const string Postings = """
        {"postings":[{"transactionId":"5b0c4a55-0e58-4b5b-9d1e-3c1c1f6f1a01","documentNumber":7,"documentGroup":"GL",
        "accountCode":"1000","contraAccountCode":"2000","text":"Rent","debit":12.5,"credit":0,"debitDisplayAmount":12.5,
        "creditDisplayAmount":0,"vatAmount":0,"vatCode":"","postingId":"5b0c4a55-0e58-4b5b-9d1e-3c1c1f6f1a02",
        "documentDate":"2024-03-05","costCenterCode":""}]}
        """;

    [Fact]
    public async Task Service_sends_route_query_language_tenant_and_token_and_reads_the_answer()
    {
        using var server = new LoopbackServer(_ => (HttpStatusCode.OK, Postings));
        var tenant = Guid.NewGuid();
        var service = ServiceBuilder.Create(server.ApiBase, CancellationToken.None)
            .WithLanguage("de").WithTenant(() => tenant).WithToken("token-1")
            .CreatePosingsService();

        var response = await service.GetAccountPostings(42, new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31), CancellationToken.None);

        var request = Assert.Single(server.Requests);
        Assert.Equal("GET", request.Method);
        // Dates go into the query as yyyy-MM-dd, and the route sits under the API base path.
        Assert.Equal("/api/finance/v1/accounts/42/postings?dateFrom=2024-01-01&dateUntil=2024-12-31", request.PathAndQuery);
        Assert.Equal("de", request.Language);
        // The tenant header carries the Guid in its default hyphenated form.
        Assert.Equal(tenant.ToString(), request.Tenant);
        Assert.Equal("Bearer token-1", request.Authorization);
        var posting = Assert.Single(response.Postings);
        Assert.Equal(new DateOnly(2024, 3, 5), posting.DocumentDate);
        Assert.Equal(12.5m, posting.Debit);
    }

    [Fact]
    public async Task Unauthorized_answer_logs_in_again_and_repeats_the_request_with_the_new_token()
    {
        // Only the token endpoint and requests carrying token-2 succeed, so the first call with
        // the expired token gets 401.
        using var server = new LoopbackServer(seen => seen switch
        {
            { PathAndQuery: "/api/finance/v1/connect/token" } => (HttpStatusCode.OK, """{"access_token":"token-2"}"""),
            { Authorization: "Bearer token-2" } => (HttpStatusCode.OK, ""),
            _ => (HttpStatusCode.Unauthorized, ""),
        });
        var service = ServiceBuilder.Create(server.ApiBase, CancellationToken.None)
            .WithToken("expired").WithCredentials("anna", "secret")
            .CreateReminderTextsService();

        await service.Save(new SaveReminderTextsDto([], [], true, false), CancellationToken.None);

        Assert.Collection(server.Requests,
            first => Assert.Equal(("POST", "/api/finance/v1/reminder-texts", "Bearer expired"), (first.Method, first.PathAndQuery, first.Authorization)),
            login =>
            {
                Assert.Equal("/api/finance/v1/connect/token", login.PathAndQuery);
                // Case is ignored because this test does not fix the casing of the JSON property
                // names.
                Assert.Contains("\"username\":\"anna\"", login.Body, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("\"password\":\"secret\"", login.Body, StringComparison.OrdinalIgnoreCase);
            },
            retry =>
            {
                Assert.Equal(("POST", "/api/finance/v1/reminder-texts", "Bearer token-2"), (retry.Method, retry.PathAndQuery, retry.Authorization));
                // The retry sends the same body again.
                Assert.Contains("\"inclAddressInReport\":true", retry.Body, StringComparison.OrdinalIgnoreCase);
            });
    }

    [Fact]
    public async Task Refused_login_raises_the_error_after_one_try()
    {
        // Every request is refused, the login included.
        using var server = new LoopbackServer(_ => (HttpStatusCode.Unauthorized, ""));
        var service = ServiceBuilder.Create(server.ApiBase, CancellationToken.None)
            .WithToken("expired").WithCredentials("anna", "wrong")
            .CreateReminderTextsService();

        // The timeout turns an endless login loop into a failed test rather than a hang, since
        // TimeoutException is no HttpRequestException.
        await Assert.ThrowsAnyAsync<HttpRequestException>(
            () => service.Save(new SaveReminderTextsDto([], [], true, false), CancellationToken.None).WaitAsync(TimeSpan.FromSeconds(10)));

        // One request and one login: no retry follows a refused login.
        Assert.Equal(new[] { "/api/finance/v1/reminder-texts", "/api/finance/v1/connect/token" }, server.Requests.Select(r => r.PathAndQuery));
    }

    [Fact]
    public async Task Error_answer_with_a_problem_body_throws_its_title_and_detail()
    {
        using var server = new LoopbackServer(_ => (HttpStatusCode.BadRequest, """{"title":"Invalid","detail":"Level 4 is unknown"}"""));
        // No token or credentials are set, so the problem body alone shapes the exception.
        var service = ServiceBuilder.Create(server.ApiBase, CancellationToken.None).CreateReminderTextsService();

        var ex = await Assert.ThrowsAsync<Obbenix.Fa.Rest.Client.Services.ObbenixHttpRequestException>(
            () => service.Get(CancellationToken.None));

        Assert.Equal("Invalid", ex.Title);
        Assert.Equal("Level 4 is unknown", ex.Detail);
        Assert.Equal(HttpStatusCode.BadRequest, ex.StatusCode);
    }
}
