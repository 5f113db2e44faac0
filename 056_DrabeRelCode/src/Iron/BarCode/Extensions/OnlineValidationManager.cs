/*
 * Decides whether a license key needs an online check, performs it over HTTP, and caches the
 * outcome in one persisted OnlineValidationRequest held in a static field. TryOnlineValidation
 * classifies the key with rnfeql helpers, loads the cache once through
 * rnfern<OnlineValidationRequest>.cpmgqo, builds an rnfeqx request, and asks
 * CachedResponseStillValid whether the cache can answer. Otherwise RequestOnlineValidationAsync
 * fetches and parses a response, several response flags become LicensingException, and
 * UpdateOnlineAuthAndSave replaces and saves the cache. _usingConcurrentServer is static and set
 * on each call, so it reflects the key of the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions;

internal static class OnlineValidationManager
{
    private const int NumberOfRetries = 3;

    /// <summary>
    /// Set once in the static constructor; when the environment variable it names is present, its
    /// value replaces DefaultEndpoint.
    /// </summary>
    private static readonly string EndpointVariableName;

    private static readonly string DefaultEndpoint;

    private static readonly string NotAvailableText;

    private static readonly string ConnectionFailedMessage;

    private static OnlineValidationRequest _onlineValidationRequest;

    /// <summary>
    /// Set from the key at the start of each TryOnlineValidation call and read later by the failure
    /// checks and GetConcurrentFailedExceptionMessage.
    /// </summary>
    private static bool _usingConcurrentServer;

    internal static bool TryOnlineValidation(string apiKey, rnfefz licenseContext)
    {
        // Keys recognized by rnfeql.xppipx return at once, before any cache load or network call.
        if (rnfeql.xppipx(apiKey))
        {
            return rnfewk.wpckdb(0) != 0;
        }
        _usingConcurrentServer = rnfeql.xppipw(apiKey);
        bool runOnlineIfStatic = rnfeql.xppipy(apiKey);
        // When rnfeqn.ubumyz does not hold, only concurrent-server keys continue past this point.
        if (!rnfeqn.ubumyz() && !_usingConcurrentServer)
        {
            return rnfewk.wpckdb(0) != 0;
        }
        // The cache is read from storage only on the first call; later calls reuse the in-memory
        // object that UpdateOnlineAuthAndSave replaces.
        if (_onlineValidationRequest == null)
        {
            _onlineValidationRequest = rnfern<OnlineValidationRequest>.cpmgqo(licenseContext.lcdaxx, "");
        }
        // The ?? "" fallbacks keep a null name or key from reaching dmiwgp and btkxye, and ?. lets
        // a null provider pass a null iaxxts into the request.
        rnfepz securedKeyProvider = rnfepz.dmiwgp(licenseContext.lcdaxx ?? "", rnferk.btkxye(apiKey ?? "", licenseContext));
        rnfeqx request = rnfeqx.dsumoh<OnlineValidationRequest>(apiKey, securedKeyProvider?.iaxxts);
        // A usable cache normally returns without a network call; the exception is a static-mode
        // key whose cached Response is not ValidResponse, which is logged and then checked online.
        if (CachedResponseStillValid(request, licenseContext))
        {
            if (runOnlineIfStatic && !CachedResponseIsValid())
            {
                IronSoftware.Logger.Log(string.Concat(rnfewj.wpckcy(57099), licenseContext.lcdaxx, rnfewj.wpckcy(57218)), (ConsoleColor)rnfewk.wpckdb(65));
            }
            else
            {
                return rnfewk.wpckdb(0) != 0;
            }
        }
        IronSoftware.Logger.Log(string.Concat(rnfewj.wpckcy(57216), licenseContext.lcdaxx, rnfewj.wpckcy(57218)), (ConsoleColor)rnfewk.wpckdb(65));
        // .Result blocks the calling thread until the HTTP call finishes;
        // RequestOnlineValidationAsync uses ConfigureAwait(false) on each await, so its
        // continuations do not need the blocked context.
        rnfeqq response = RequestOnlineValidationAsync(request).Result;
        // A null response means the request failed or could not be parsed. Concurrent-server keys
        // throw, static-mode keys throw while the stored failure count is below the given limit,
        // and otherwise the failure is saved to the cache and the same flag as the success path is
        // returned.
        if (response == null)
        {
            if (_usingConcurrentServer)
            {
                throw new IronSoftware.Exceptions.LicensingException(GetConcurrentFailedExceptionMessage(licenseContext));
            }
            if (runOnlineIfStatic && ConnectionsFailedBelow(rnfewk.wpckdb(4)))
            {
                throw new IronSoftware.Exceptions.LicensingException(rnfeqf.sfcelh(licenseContext, null));
            }
            if (rnfeql.xppipz(apiKey))
            {
                string exceptionMessage = licenseContext.lcdayd;
                string connectionFailedMessage = ConnectionFailedMessage;
                // The console color is changed for this one line and reset right after it, so
                // later console output is unaffected.
                Console.ForegroundColor = (ConsoleColor)rnfewk.wpckdb(66);
                Console.WriteLine(rnfeqf.sfcelk(exceptionMessage, connectionFailedMessage));
                Console.ResetColor();
            }
            UpdateOnlineAuthAndSave(apiKey, licenseContext, request, rnfewk.wpckdb(1) != 0);
            return rnfewk.wpckdb(0) != 0;
        }
        // ygjvyk is acted on only when present and false; a missing value passes.
        if (response.ygjvyk.HasValue)
        {
            if (!response.ygjvyk.Value)
            {
                string pendingMessage = rnfeqf.sfcelf(licenseContext, response.ygjvyj);
                throw new IronSoftware.Exceptions.LicensingException(pendingMessage);
            }
        }
        // For the concurrent server ygjvyi must be present and true, and null counts as failure.
        if (_usingConcurrentServer && (!response.ygjvyi.HasValue || !response.ygjvyi.Value))
        {
            string licenseTypeMessage = rnfeqf.sfcelf(licenseContext, response.ygjvyj);
            throw new IronSoftware.Exceptions.LicensingException(licenseTypeMessage);
        }
        // The checks run in this order, so a response that fails ygjvyk and is also flagged here
        // reports the ygjvyk message.
        if (response.ygjvym)
        {
            string blockedMessage = rnfeqf.sfcelg(licenseContext, response.ygjvyj);
            throw new IronSoftware.Exceptions.LicensingException(blockedMessage);
        }
        if (runOnlineIfStatic && response.ygjvyn)
        {
            // When ygjvyo is null, NotAvailableText is used in place of its fkpymx.
            string staticLicenseMessage = rnfeqf.sfceli(licenseContext.lcdaxx, response.ygjvyo?.fkpymx ?? NotAvailableText, response.ygjvyj);
            throw new IronSoftware.Exceptions.LicensingException(staticLicenseMessage);
        }
        // Only a response that passes every check above reaches this save.
        UpdateOnlineAuthAndSave(apiKey, licenseContext, request, rnfewk.wpckdb(0) != 0);
        return rnfewk.wpckdb(0) != 0;
    }

    private static string GetConcurrentFailedExceptionMessage(rnfefz licenseContext)
    {
        // The array size and each slot index come from rnfewk.wpckdb, and string.Concat joins the
        // slots in index order, not in the order they are assigned here.
        string[] parts = new string[rnfewk.wpckdb(52)];
        parts[rnfewk.wpckdb(1)] = rnfewj.wpckcy(57327);
        parts[rnfewk.wpckdb(0)] = _usingConcurrentServer ? rnfewj.wpckcy(57280) : rnfewj.wpckcy(57330);
        parts[rnfewk.wpckdb(2)] = rnfewj.wpckcy(56884);
        parts[rnfewk.wpckdb(4)] = licenseContext.lcdaxx;
        parts[rnfewk.wpckdb(3)] = rnfewj.wpckcy(56855);
        // A null lcdayc is shown as NotAvailableText.
        parts[rnfewk.wpckdb(57)] = licenseContext.lcdayc ?? NotAvailableText;
        parts[rnfewk.wpckdb(65)] = rnfewj.wpckcy(56585);
        return string.Concat(parts);
    }

    /// <summary>
    /// Returns null instead of throwing on any failure, including timeout, a malformed URI, network
    /// errors or unparseable content; TryOnlineValidation treats that as a failed connection.
    /// </summary>
    internal static async Task<rnfeqq> RequestOnlineValidationAsync(rnfeqx request)
    {
        try
        {
            using HttpClient client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(rnfewk.wpckde(16));
            // The URL is the base address, then whatever rnfeqn.ubumzk returns for that base, then
            // the query text from request.dsumoj.
            string environmentVariable = Environment.GetEnvironmentVariable(EndpointVariableName) ?? DefaultEndpoint;
            string endpoint = environmentVariable + rnfeqn.ubumzk(environmentVariable) + request.dsumoj();
            HttpResponseMessage result = await client.SendAsync(new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(endpoint)
            }).ConfigureAwait(continueOnCapturedContext: false);
            HttpResponseMessage response = result;
            // The status code is only logged; a non-success status still has its body read and
            // parsed.
            IronSoftware.Logger.Log(rnfewj.wpckcy(49783) + string.Format(rnfewj.wpckcy(49828), response.StatusCode), (ConsoleColor)rnfewk.wpckdb(65));
            // The body passes through rnfeqn.ubumzi before rnfeqq.trostw parses it, and a null
            // result from trostw is logged and returned unchanged.
            string cipheredString = rnfeqn.ubumzi(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false));
            rnfeqq validationResponse = rnfeqq.trostw(cipheredString);
            if (validationResponse == null)
            {
                IronSoftware.Logger.Log(rnfewj.wpckcy(49855), (ConsoleColor)rnfewk.wpckdb(65));
            }
            return validationResponse;
        }
        catch (Exception ex)
        {
            // The exception text and a one-entry dictionary keyed by DefaultEndpoint go to
            // rnfeqn.ubumzj, and its result is logged between two fixed strings.
            string message = rnfeqn.ubumzj(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, rnfewj.wpckcy(49856) } });
            IronSoftware.Logger.Log(rnfewj.wpckcy(49451) + message + rnfewj.wpckcy(49512), (ConsoleColor)rnfewk.wpckdb(65));
        }
        return null;
    }

    private static void UpdateOnlineAuthAndSave(string apiKey, rnfefz licenseContext, rnfeqx request, bool valid)
    {
        // Builds the log line as GetConcurrentFailedExceptionMessage does: slots filled at wpckdb
        // indexes and joined in index order.
        string[] parts = new string[rnfewk.wpckdb(52)];
        parts[rnfewk.wpckdb(1)] = rnfewj.wpckcy(56672);
        parts[rnfewk.wpckdb(0)] = valid ? rnfewj.wpckcy(56718) : rnfewj.wpckcy(56707);
        parts[rnfewk.wpckdb(2)] = rnfewj.wpckcy(56815);
        parts[rnfewk.wpckdb(4)] = valid ? rnfewj.wpckcy(56320) : rnfewj.wpckcy(56382);
        parts[rnfewk.wpckdb(3)] = rnfewj.wpckcy(56325);
        parts[rnfewk.wpckdb(57)] = licenseContext.lcdaxx;
        parts[rnfewk.wpckdb(65)] = rnfewj.wpckcy(56340);
        IronSoftware.Logger.Log(string.Concat(parts), (ConsoleColor)rnfewk.wpckdb(65));
        // Only concurrent-server keys take a day count from rnfeql.xppiqc; others use wpckdb(0).
        // The count is multiplied by wpckdb(16) before AddDays, and the resulting UTC time becomes
        // the record's ptuven.
        int days = (rnfeql.xppipw(apiKey) ? rnfeql.xppiqc(apiKey) : rnfewk.wpckdb(0));
        DateTime dateTime = DateTime.UtcNow.AddDays(days * rnfewk.wpckdb(16));
        // The cached record is replaced rather than updated, so only the failure count carries
        // over, through GetNumberOfConnectionsFailed; MachineId, ProjectId and Location come from
        // the request so the next CachedResponseStillValid comparison can match.
        _onlineValidationRequest = new OnlineValidationRequest(apiKey, valid, licenseContext.lcdaxx, dateTime, GetNumberOfConnectionsFailed(valid))
        {
            MachineId = request.mfeqqv,
            ProjectId = request.mfeqqw,
            Location = request.mfeqqx
        };
        _onlineValidationRequest.cpmgqq();
    }

    /// <summary>
    /// A missing cache returns at once; every other check runs in a fixed order, and the first
    /// mismatch is logged and returns the wpckdb(1) flag: rrochy, product name, key, machine,
    /// project, location, then ptuvev and ptuvet. Only a record passing all of them returns the
    /// wpckdb(0) flag.
    /// </summary>
    private static bool CachedResponseStillValid(rnfeqx request, rnfefz licenseContext)
    {
        if (_onlineValidationRequest == null)
        {
            return rnfewk.wpckdb(1) != 0;
        }
        if (!_onlineValidationRequest.rrochy)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56346), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.ptuvem != licenseContext.lcdaxx)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56425), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.ptuvel != request.xlgeyh)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56403), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.MachineId != request.mfeqqv)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56502), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.ProjectId != request.mfeqqw)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56474), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.Location != request.mfeqqx)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56574), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.ptuvev)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(56540) + string.Format(rnfewj.wpckcy(49978), _onlineValidationRequest.ptuveo), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        if (_onlineValidationRequest.ptuvet)
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(49939) + string.Format(rnfewj.wpckcy(50027), _onlineValidationRequest.ptuven), (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        IronSoftware.Logger.Log(rnfewj.wpckcy(50044) + string.Format(rnfewj.wpckcy(50027), _onlineValidationRequest.ptuven), (ConsoleColor)rnfewk.wpckdb(65));
        return rnfewk.wpckdb(0) != 0;
    }

    private static bool CachedResponseIsValid()
    {
        // With no cached record the result is the wpckdb(1) flag; otherwise it is true only when
        // the stored Response equals ValidResponse.
        if (_onlineValidationRequest != null)
        {
            return _onlineValidationRequest.Response == OnlineValidationRequest.ValidResponse;
        }
        return rnfewk.wpckdb(1) != 0;
    }

    /// <summary>
    /// A valid outcome returns null, which leaves the new record's count unset; an invalid one adds
    /// wpckdb(0) to the previous count, reading a missing count as zero.
    /// </summary>
    private static int? GetNumberOfConnectionsFailed(bool valid)
    {
        int? num;
        if (valid)
        {
            num = null;
            return num;
        }
        int value;
        if (_onlineValidationRequest != null)
        {
            num = _onlineValidationRequest.NumberOfConnectionsFailed;
            value = num.GetValueOrDefault() + rnfewk.wpckdb(0);
        }
        else
        {
            value = rnfewk.wpckdb(0);
        }
        return value;
    }

    private static bool ConnectionsFailedBelow(int limit)
    {
        // With no record or no stored count the comparison is skipped and the wpckdb(1) flag is
        // returned.
        if (_onlineValidationRequest != null && _onlineValidationRequest.NumberOfConnectionsFailed.HasValue)
        {
            return ((_onlineValidationRequest.NumberOfConnectionsFailed.Value < limit) ? 1 : 0) == rnfewk.wpckdb(1);
        }
        return rnfewk.wpckdb(1) != 0;
    }

    static OnlineValidationManager()
    {
        // The endpoint, variable name and message texts are resolved once, when the class is first
        // used.
        EndpointVariableName = rnfewj.wpckcy(50003);
        DefaultEndpoint = rnfewj.wpckcy(50098);
        NotAvailableText = rnfewj.wpckcy(50112);
        ConnectionFailedMessage = rnfewj.wpckcy(49719);
        _usingConcurrentServer = rnfewk.wpckdb(1) != 0;
    }
}
