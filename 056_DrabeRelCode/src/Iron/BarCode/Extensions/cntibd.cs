/*
 * Checks a key against a remote HTTP endpoint and caches the outcome in a record that expires
 * seven days after it is written. lunycg first calls NeedsRevalidation, which may fill the shared
 * static licenseInfo and cachedRecord fields. If a check is due, it tries a GET status query and,
 * only when that fails, a POST challenge. Either path stores a fresh cntibg record and calls
 * brlvah on it. The endpoint comes from an environment variable when set, otherwise a built-in
 * default, and all progress is logged in dark yellow.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal static partial class cntibd
{
    private static readonly string EndpointVariable = cntiij.hvdwhf(63225);

    private static readonly string DefaultEndpoint = cntiij.hvdwhf(63192);

    private static cntibg cachedRecord;

    private static cntics licenseInfo;

    private static readonly int ValidityDays = 7;

    /// <summary>
    /// A single static client is reused for every request; its timeout in seconds comes from
    /// cntiik.hvdwhl(19).
    /// </summary>
    private static readonly HttpClient Client = new HttpClient
    {
        Timeout = TimeSpan.FromSeconds(cntiik.hvdwhl(19))
    };

    public static async Task lunycg(string licenseKey, cnthrf settings)
    {
        if (NeedsRevalidation(licenseKey, settings))
        {
            var (failed, text) = await QueryStatusAsync().ConfigureAwait(false);
            if (!failed)
            {
                // A successful status query always yields a record whose flag is true, carrying
                // the parsed response text.
                cachedRecord = new cntibg(licenseInfo ?? cntics.fjrdxe(licenseKey, settings), true, settings.vxmbmq, DateTime.UtcNow.AddDays(ValidityDays), text);
                cachedRecord.brlvah();
                return;
            }
            // Reached only when the status query failed; the challenge's success flag becomes the
            // record's flag.
            var (result, resp) = await SendChallengeAsync(licenseKey, settings).ConfigureAwait(false);
            // A failed challenge is still cached, with a false flag and null response, for the
            // full validity period.
            cachedRecord = new cntibg(licenseInfo ?? cntics.fjrdxe(licenseKey, settings), result, settings.vxmbmq, DateTime.UtcNow.AddDays(ValidityDays), resp);
            cachedRecord.brlvah();
            if (!result)
            {
                Logger.Log(cntiij.hvdwhf(2359), ConsoleColor.DarkYellow);
            }
        }
    }

    private static bool NeedsRevalidation(string licenseKey, cnthrf settings)
    {
        // When lunyci returns false, no check runs at all and lunycg returns without touching the
        // cached record.
        if (!lunyci())
        {
            Logger.Log(cntiij.hvdwhf(63390), ConsoleColor.DarkYellow);
            return false;
        }
        licenseInfo = licenseInfo ?? cntics.fjrdxe(licenseKey, settings);
        // A record is loaded through pabfvc only on the first call; an absent vxmbmq is passed as
        // an empty string.
        cachedRecord = cachedRecord ?? cntibg.pabfvc(settings.vxmbmq ?? "", licenseInfo);
        // The cached record is reused only when vqneax is true and vqneay is false; then a check
        // is needed only if the key changed, e.g. cached obtpgf "A" with licenseKey "B" gives
        // true.
        if (cachedRecord != null && cachedRecord.vqneax && !cachedRecord.vqneay)
        {
            return cachedRecord.obtpgf != licenseKey;
        }
        return true;
    }

    private static async Task<(bool failed, string resp)> QueryStatusAsync()
    {
        try
        {
            Logger.Log(cntiij.hvdwhf(2050), ConsoleColor.DarkYellow);
            string text = Environment.GetEnvironmentVariable(EndpointVariable) ?? DefaultEndpoint;
            // Each of the three licenseInfo fields is URI-escaped, and a null field or null
            // licenseInfo becomes an empty value.
            string arg = string.Concat(cntibv.bkvpyq(text), cntiij.hvdwhf(2291), Uri.EscapeDataString(licenseInfo?.wtghqb ?? ""), cntiij.hvdwhf(2303), Uri.EscapeDataString(licenseInfo?.tflstw ?? ""), cntiij.hvdwhf(2260), Uri.EscapeDataString(licenseInfo?.tflsty ?? ""));
            HttpRequestMessage request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri($"{text}{arg}")
            };
            HttpResponseMessage value = await Client.SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
            if (!value.IsSuccessStatusCode)
            {
                Logger.Log(cntiij.hvdwhf(2223), ConsoleColor.DarkYellow);
                return (failed: true, resp: null);
            }
            string text2 = await value.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            // An empty body or one equal to a fixed marker string counts as failure, so the caller
            // falls through to the challenge.
            if (string.IsNullOrEmpty(text2) || text2 == cntiij.hvdwhf(2900))
            {
                Logger.Log(cntiij.hvdwhf(2853), ConsoleColor.DarkYellow);
                return (failed: true, resp: null);
            }
            Logger.Log(cntiij.hvdwhf(2826), ConsoleColor.DarkYellow);
            return (failed: false, resp: JsonConvert.DeserializeObject<cntibw>(text2)?.dwrvbl);
        }
        catch (Exception ex)
        {
            // The exception message is passed through bkvpyp with a one-entry map keyed on the
            // default endpoint before it is logged.
            string msg = cntibv.bkvpyp(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, cntiij.hvdwhf(3063) } });
            Logger.Log(cntiij.hvdwhf(3018) + msg + cntiij.hvdwhf(2952), ConsoleColor.DarkYellow);
            return (failed: true, resp: null);
        }
    }

    private static async Task<(bool result, string resp)> SendChallengeAsync(string licenseKey, cnthrf settings)
    {
        licenseInfo = licenseInfo ?? cntics.fjrdxe(licenseKey, settings);
        try
        {
            Logger.Log(cntiij.hvdwhf(3374), ConsoleColor.DarkYellow);
            // The request body is licenseInfo.qsjdnv(false), sent as UTF-8 with a fixed media
            // type.
            StringContent content = new StringContent(licenseInfo.qsjdnv(false), Encoding.UTF8, cntiij.hvdwhf(3353));
            string uriString = Environment.GetEnvironmentVariable(EndpointVariable) ?? DefaultEndpoint;
            HttpRequestMessage request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(uriString),
                Content = content
            };
            HttpResponseMessage value = await Client.SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
            Logger.Log(cntiij.hvdwhf(3524) + string.Format(cntiij.hvdwhf(3468), value.StatusCode), ConsoleColor.DarkYellow);
            if (!value.IsSuccessStatusCode)
            {
                Logger.Log(cntiij.hvdwhf(3149), ConsoleColor.DarkYellow);
                return (result: false, resp: null);
            }
            string text = await value.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            // Any success status gives true, even when the body does not deserialize; resp is then
            // null.
            return (result: true, resp: JsonConvert.DeserializeObject<cntibw>(text)?.dwrvbl);
        }
        catch (Exception ex)
        {
            string msg = cntibv.bkvpyp(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, cntiij.hvdwhf(3100) } });
            Logger.Log(cntiij.hvdwhf(3315) + msg + cntiij.hvdwhf(3945), ConsoleColor.DarkYellow);
            return (result: false, resp: null);
        }
    }
}
