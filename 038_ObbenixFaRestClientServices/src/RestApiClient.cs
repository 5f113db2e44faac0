/*
 * Wraps an HttpClient to send REST requests against the base address held in an ApiContext, adding
 * language, tenant and bearer headers to each request. Every verb method builds a request with
 * CreateRequest, CreateJsonRequest or CreateContentRequest and passes it to SendRequestAsync. That
 * method sends the request, records the time of activity, retries once after a login when the
 * status is 401 or 203 and credentials are set, and turns error statuses into exceptions. After
 * each response it also starts a background loop that pings a configured path whenever no request
 * has been made for the configured timeout. The last-activity tick and the API context are shared
 * between callers and that loop, and Dispose cancels the loop.
 */
using System;
using System.IO;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Rest.Client.Services.Authentication;

namespace Obbenix.Fa.Rest.Client.Services;

internal class RestApiClient : IDisposable
{
    /// <summary>
    /// Statuses that trigger the re-login in SendRequestAsync: 203 as well as 401.
    /// </summary>
    static private System.Net.HttpStatusCode[] _unauthorizedCodes = [System.Net.HttpStatusCode.NonAuthoritativeInformation, System.Net.HttpStatusCode.Unauthorized];
    static private string LANGUAGE_HEADER = "Accept-Language";
    static private string TENANT_HEADER = "Tenant-Id";

    /// <summary>
    /// An empty path turns keep-alive off, because KeepAlive returns at once until WithKeepAlive
    /// sets a path.
    /// </summary>
    private string _keepAlivePath = string.Empty;
    private TimeSpan _keepAliveTimeout = TimeSpan.MaxValue;
    //init to tick now
    private long _lastActivity = Environment.TickCount64;

    private readonly System.Net.Http.HttpClient _httpClient;
    private ApiContext _apiContext;
    private CancellationToken _cancellationToken;
    /// <summary>
    /// Stops a second loop from starting while one runs: it is set before the loop task starts and
    /// cleared when the loop ends.
    /// </summary>
    private bool _isKeepAliveActive = false;
    private readonly CancellationTokenSource _internalCancellationTokenSource;
    private bool _disposed=false;

    internal RestApiClient(System.Net.Http.HttpClient httpClient, ApiContext apiContext, CancellationToken cancellationToken)
    {
        _httpClient = httpClient;
        _apiContext = apiContext;

        // Linked to the caller's token, so cancelling that token or calling Dispose stops the
        // keep-alive loop. The per-request tokens given to the verb methods are separate and do
        // not touch the loop.
        _internalCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        _cancellationToken = _internalCancellationTokenSource.Token;
    }

    /// <summary>
    /// Nothing starts here: the loop begins from the KeepAlive(true) call after the next response
    /// in SendRequestAsync.
    /// </summary>
    public void WithKeepAlive(string path, TimeSpan timeout)
    {
        _keepAlivePath = path;
        _keepAliveTimeout = timeout;
    }

    /// <summary>
    /// With isDefferedRun true, starts the idle-watch loop; with false, sends a single keep-alive
    /// GET. It returns at once if a loop is already flagged as running or no path is set.
    /// </summary>
    internal async void KeepAlive(bool isDefferedRun)
    {
        if (_isKeepAliveActive || string.IsNullOrEmpty(_keepAlivePath))
            return;

        if (isDefferedRun)
        {
            _isKeepAliveActive = true;
            _ = Task.Run(async () => {
                try
                {
                    while (!_cancellationToken.IsCancellationRequested)
                    {
                        var timeoutMs = _keepAliveTimeout.TotalMilliseconds;
                        // Read with Interlocked because SendRequestAsync writes this 64-bit value
                        // from other threads.
                        var lastActivity = Interlocked.Read(in _lastActivity);
                        // Example: with a 30 s timeout and the last request 12 000 ms ago, diffMs
                        // is 12 000, so the loop waits 18 000 ms and checks again. The keep-alive
                        // GET itself goes through SendRequestAsync, so it refreshes _lastActivity
                        // too.
                        int diffMs = (int)(Environment.TickCount64 - lastActivity);
                        if (diffMs > timeoutMs)
                        {
                            // A failed ping ends the loop; the next completed request starts it
                            // again through SendRequestAsync.
                            if (!await KeepAlive(_cancellationToken))
                                break;

                            continue;
                        }
                        await Task.Delay(TimeSpan.FromMilliseconds(timeoutMs - diffMs), _cancellationToken);
                    }
                }
                catch
                {
                    //token canceled, no need to handle error
                }
                finally
                {
                    // Cleared on every exit, including cancellation, so a later response can start
                    // a new loop.
                    _isKeepAliveActive = false;
                }
            }, _cancellationToken);
        }
        else
        {
            _ = await KeepAlive(_cancellationToken);
        }
    }

    /// <summary>
    /// Throws when no context is held; the private methods read _apiContext directly instead.
    /// </summary>
    public ApiContext ApiContext => _apiContext ?? throw new Exception("Client not connected");
    public Task<T> GetAsync<T>(string path, CancellationToken ct) =>
        SendAsync<T>(CreateRequest(HttpMethod.Get, path), ct);

    public Task<TResult> GetAsync<TResult, TValue>(string path, TValue value, CancellationToken ct) =>
        SendAsync<TResult>(CreateJsonRequest(HttpMethod.Get, path, value), ct);

    public Task<Stream> GetStreamAsync(string path, CancellationToken ct) =>
        SendAndGetStreamAsync(CreateRequest(HttpMethod.Get, path), "application/json", ct);

    public Task<Stream> GetStreamAsync(string path, string acceptMediaType, CancellationToken ct) =>
        SendAndGetStreamAsync(CreateRequest(HttpMethod.Get, path), acceptMediaType, ct);

    public Task PatchAsync<T>(string path, T value, CancellationToken ct) =>
        SendAsync(CreateJsonRequest(HttpMethod.Patch, path, value), ct);

    public Task DeleteAsync(string path, CancellationToken ct) =>
        SendAsync(CreateRequest(HttpMethod.Delete, path), ct);

    internal Task PostContentAsync<T>(string path, HttpContent content, CancellationToken ct) =>
        SendAsync(CreateContentRequest(HttpMethod.Post, path, content), ct);

    internal Task PostContentAsync(string path, HttpContent content, CancellationToken ct) =>
        SendAsync(CreateContentRequest(HttpMethod.Post, path, content), ct);

    internal Task<TResult> PostContentWithResultAsync<TResult>(string path, HttpContent content, CancellationToken ct) =>
        SendAsync<TResult>(CreateContentRequest(HttpMethod.Post, path, content), ct);

    internal Task<Stream> PostWithStreamAsync<T>(string path, T value, string acceptMediaType, CancellationToken ct) =>
        SendAndGetStreamAsync(CreateJsonRequest(HttpMethod.Post, path, value), acceptMediaType, ct);

    public Task PostAsync(string path, CancellationToken ct) =>
        SendAsync(CreateRequest(HttpMethod.Post, path), ct);

    public Task PostAsync<T>(string path, T value, CancellationToken ct) =>
        SendAsync(CreateJsonRequest(HttpMethod.Post, path, value), ct);

    public Task<TResult> PostWithResultAsync<T, TResult>(string path, T value, CancellationToken ct) =>
        SendAsync<TResult>(CreateJsonRequest(HttpMethod.Post, path, value), ct);

    public Task<TResult> PostWithResultAsync<TResult>(string path, CancellationToken ct) =>
        SendAsync<TResult>(CreateRequest(HttpMethod.Post, path), ct);

    public Task PutAsync<T>(string path, T value, CancellationToken ct) =>
        SendAsync(CreateJsonRequest(HttpMethod.Put, path, value), ct);

    public Task<TResult> PutWithResultAsync<T, TResult>(string path, T value, CancellationToken ct) =>
        SendAsync<TResult>(CreateJsonRequest(HttpMethod.Put, path, value), ct);

    internal Task PutContentAsync(string path, HttpContent content, CancellationToken ct) =>
        SendAsync(CreateContentRequest(HttpMethod.Put, path, content), ct);

    /// <summary>
    /// Asks for JSON, sends, and deserialises the body. String results are read raw, so a
    /// plain-text body can be returned as is. A body that deserialises to null raises
    /// NullReferenceException instead of returning null.
    /// </summary>
    private async Task<T> SendAsync<T>(HttpRequestMessage request, CancellationToken ct)
    {
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        using var response = await SendRequestAsync(request, ct);
        T? result;
        if (typeof(T) == typeof(string))
            result = (T)(object)await response.Content.ReadAsStringAsync(ct);
        else
            result = await response.Content.ReadFromJsonAsync<T>(ct);
        if (result == null)
            throw new NullReferenceException("Empty result");
        return result;
    }

    /// <summary>
    /// The response is not disposed here, because disposing it would also dispose the content
    /// stream that is returned.
    /// </summary>
    private async Task<Stream> SendAndGetStreamAsync(HttpRequestMessage request, string acceptMediaType, CancellationToken ct)
    {
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptMediaType));
        var response = await SendRequestAsync(request, ct);
        return await response.Content.ReadAsStreamAsync(ct);
    }

    /// <summary>
    /// Discards the body; failures throw from the status check in SendRequestAsync.
    /// </summary>
    private async Task SendAsync(HttpRequestMessage request, CancellationToken ct)
    {
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        using var response = await SendRequestAsync(request, ct);
    }

    private async Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request, CancellationToken ct)
    {
        // An empty or whitespace token means no Authorization header is sent, as before the first
        // login.
        if (!string.IsNullOrWhiteSpace(_apiContext.AccessToken))
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _apiContext.AccessToken);

        HttpResponseMessage response = await _httpClient.SendAsync(request, ct);
        // Recorded before the status is checked, so failed requests also count as activity for the
        // keep-alive timer.
        _ = Interlocked.Exchange(ref _lastActivity, Environment.TickCount64);

        // Re-login happens only when the status is 401 or 203, a login name and a non-null
        // password are set, and the request is not the token request itself.
        if (Array.Exists(_unauthorizedCodes, code => code == response.StatusCode) && !string.IsNullOrWhiteSpace(_apiContext.Login) && _apiContext.Password != null
            && request.RequestUri != GetRequestUri("connect/token"))
        {
            // Recursive call through SendRequestAsync. If connect/token itself answers 401 or 203,
            // no further login is tried and the error is raised.
            var tokenInfo = await PostWithResultAsync<UserLoginDto, System.Text.Json.JsonElement>("connect/token", new UserLoginDto(_apiContext.Login, _apiContext.Password), ct);
            // Reads access_token from the token response; if the property is missing,
            // JsonElement.GetProperty throws KeyNotFoundException.
            var newToken = tokenInfo.GetProperty("access_token").GetString();
            // The context record is replaced rather than changed in place, so later requests on
            // this client carry the new token.
            _apiContext = _apiContext with { AccessToken = newToken };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _apiContext.AccessToken);
            // HttpClient will not send a request message a second time, so a copy carrying the new
            // Authorization header is sent. This retried response is not checked for 401 again.
            response = await _httpClient.SendAsync(await CloneAsync(request, ct), ct);
        }
        // Runs after every response and returns at once when a loop is running or no path is set.
        KeepAlive(true);
        await HandleResponseAsync(response);
        return response;
    }

    /// <summary>
    /// Any exception, cancellation included, becomes false so the loop can stop quietly.
    /// </summary>
    private async Task<bool> KeepAlive(CancellationToken cancellationToken)
    {
        try
        {
            await SendAsync(CreateRequest(HttpMethod.Get, _keepAlivePath), cancellationToken);
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Only 200 skips the error path. Other statuses read the body; for 400, 403 or 500 with a
    /// body, HttpError may throw with Title and Detail. Otherwise EnsureSuccessStatusCode throws
    /// only for non-2xx, so 201 or 204 pass and 404 throws a plain HttpRequestException.
    /// </summary>
    private async Task HandleResponseAsync(HttpResponseMessage responseMessage)
    {
        if (responseMessage == null)
            throw new NullReferenceException("Empty response");

        if (responseMessage.StatusCode != System.Net.HttpStatusCode.OK)
        {
            var bodyContent = await responseMessage.Content.ReadAsStringAsync();

            if (!string.IsNullOrEmpty(bodyContent))
                switch (responseMessage.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:
                    case System.Net.HttpStatusCode.Forbidden:
                    case System.Net.HttpStatusCode.InternalServerError:
                        {
                            var httpError = HttpError.FromContent(responseMessage.StatusCode, bodyContent);
                            //at this point, an exception has not been thrown, because it's client not normal response.
                            //So the Detail and Title must be explicitly passed down... but there is not much more that can be done
                            httpError?.ThrowHttpRequestExceptionIfNeeded(responseMessage.StatusCode);
                            break;
                        }
                }
            //if we couldn't get better information, use this in-built generic error
            responseMessage.EnsureSuccessStatusCode();
        }
        else if (responseMessage.Content == null)
        {
            throw new NullReferenceException("Content is empty");
        }
    }

    private HttpRequestMessage CreateJsonRequest<T>(HttpMethod method, string path, T value)
    {
        var request = CreateRequest(method, path);

        // The value is serialised with System.Net.Http.Json defaults and typed as
        // application/json.
        request.Content = JsonContent.Create(value);
        return request;
    }

    private HttpRequestMessage CreateContentRequest(HttpMethod method, string path, HttpContent content)
    {
        var request = CreateRequest(method, path);

        request.Content = content;
        return request;
    }

    private HttpRequestMessage CreateRequest(HttpMethod method, string path)
    {
        HttpRequestMessage request = new HttpRequestMessage(method, GetRequestUri(path));

        // The language header goes on every request; the tenant header is added only when a tenant
        // is selected.
        request.Headers.Add(LANGUAGE_HEADER, _apiContext.GetCurrentLanguageCode());
        Guid? tenantId = _apiContext.GetCurrentTenantId();
        if (tenantId.HasValue)
            request.Headers.Add(TENANT_HEADER, tenantId.Value.ToString());
        return request;
    }

    private Uri GetRequestUri(string path)
    {
        if (_apiContext?.BaseAddress == null)
            throw new ArgumentNullException("Server url is not asigned");

        ArgumentNullException.ThrowIfNull(path);
        return new Uri(_apiContext.BaseAddress, path);
    }

    /// <summary>
    /// Copies the method, URI, version, options and headers, including Authorization; the content
    /// is copied by the overload below.
    /// </summary>
    private async Task<HttpRequestMessage> CloneAsync(HttpRequestMessage request, CancellationToken ct)
    {
        var clone = new HttpRequestMessage(request.Method, request.RequestUri)
        {
            Content = await CloneAsync(request.Content, ct),
            Version = request.Version
        };

        foreach (KeyValuePair<string, object?> option in request.Options)
        {
            clone.Options.TryAdd(option.Key, option.Value);
        }

        foreach (KeyValuePair<string, System.Collections.Generic.IEnumerable<string>> header in request.Headers)
        {
            clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
        }
        return clone;
    }

    private async Task<HttpContent?> CloneAsync(HttpContent? content, CancellationToken ct)
    {
        if (content == null)
            return null;

        // Buffers the whole body in memory and rewinds it, so the new StreamContent reads from the
        // first byte. Content headers such as Content-Type are copied over.
        var ms = new MemoryStream();
        await content.CopyToAsync(ms, ct).ConfigureAwait(false);
        ms.Position = 0;

        var clone = new StreamContent(ms);
        foreach (var header in content.Headers)
            clone.Headers.Add(header.Key, header.Value);

        return clone;
    }

    /// <summary>
    /// A second call does nothing. The token source is cancelled before it is disposed, so the
    /// loop's pending Task.Delay ends. The HttpClient passed in is not disposed here.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;
        _internalCancellationTokenSource.Cancel();
        _internalCancellationTokenSource.Dispose();
    }
}
