/*
 * Runs a cached, network-backed license check. hihncs first asks hihnct whether a check is due,
 * then hihncv looks up a license using the identity in wtyytc. Only if that lookup fails or
 * returns nothing does hihncw post the identity for verification. Either path stores an rnfepz
 * record in wtyytb that expires wtyytd days later and calls its cpmgqq. wtyytc and wtyytb are
 * static and lazily filled, so every caller in the process shares them, and each request takes its
 * address from an environment variable with a built-in default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.Versioning;
using System.Text.Json;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal static partial class rnfepx
{
    /// <summary>
    /// Timeout given to each HttpClient built here. It is backed by wtyyta, which starts at 20
    /// seconds, and a change affects only later requests.
    /// </summary>
    public static TimeSpan jcateg
    {
        get
        {
            return wtyyta;
        }

        set
        {
            wtyyta = value;
        }
    }

    public static async Task hihncs(string xrmirj, rnfefz xrmirk)
    {
        if (!hihnct(xrmirj, xrmirk))
        {
            return;
        }
        // hncvfi is true when the lookup produced no license (non-success status, empty or "[]"
        // body, or exception); false means hncvfj came from the service.
        var (hncvfi, hncvfj) = await hihncv().ConfigureAwait(false);
        if (!hncvfi)
        {
            rnferk hncvfp = wtyytc;
            if (hncvfp == null)
            {
                hncvfp = rnferk.btkxye(xrmirj, xrmirk);
            }
            // A successful lookup is recorded with the flag set to true and no POST verification,
            // and it expires wtyytd (7) days from now in UTC.
            wtyytb = new rnfepz(hncvfp, true, xrmirk.lcdaxx, DateTime.UtcNow.AddDays(wtyytd), hncvfj);
            wtyytb.cpmgqq();
            return;
        }
        // Reached only after a failed lookup; hncvfk is true only when the POST gets a success
        // status.
        var (hncvfk, hncvfl) = await hihncw(xrmirj, xrmirk).ConfigureAwait(false);
        rnferk hncvfm = wtyytc;
        if (hncvfm == null)
        {
            hncvfm = rnferk.btkxye(xrmirj, xrmirk);
        }
        // Store the result with the cache expiry
        wtyytb = new rnfepz(hncvfm, hncvfk, xrmirk.lcdaxx, DateTime.UtcNow.AddDays(wtyytd), hncvfl);
        wtyytb.cpmgqq();
        // A false result is still stored, with the same expiry and cpmgqq call as a success.
        if (!hncvfk)
        {
            Logger.Log("[DrabeRelcode.Scope] License validation deferred: verification failed or the service is temporarily unavailable.", ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Returns false to skip the network path in two cases: when hihncu reports no check is due, or
    /// when the cached record has rrochy set, ptuvev clear and ptuvel equal to xrmirj. Along the
    /// way it fills wtyytc, and fills wtyytb from rnfepz.dmiwgp, passing "" when lcdaxx is null.
    /// </summary>
    private static bool hihnct(string xrmirj, rnfefz xrmirk)
    {
        if (!(hihncu() ? true : false))
        {
            Logger.Log("[DrabeRelcode.Scope] License check skipped due to previous license check.", ConsoleColor.DarkYellow);
            return false;
        }
        if (wtyytc == null)
        {
            wtyytc = rnferk.btkxye(xrmirj, xrmirk);
        }
        if (wtyytb == null)
        {
            string cqtjoz = xrmirk.lcdaxx;
            if (cqtjoz == null)
            {
                cqtjoz = "";
            }
            wtyytb = rnfepz.dmiwgp(cqtjoz, wtyytc);
        }
        if (wtyytb != null)
        {
            if (wtyytb.rrochy)
            {
                if (!(wtyytb.ptuvev ? true : false))
                {
                    // Example: a record with rrochy true and ptuvev false for the same xrmirj
                    // gives false and stops; a different xrmirj gives true and forces a fresh
                    // check.
                    return wtyytb.ptuvel != xrmirj;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The first item is true, with a null second item, on a non-success status, an empty or "[]"
    /// body, or any exception. It is false only once a body is parsed as rnfeqo, and the second
    /// item is then its tcqrwo or null.
    /// </summary>
    private static async Task<(bool, string)> hihncv()
    {
        try
        {
            Logger.Log("[DrabeRelcode.Scope] Building HTTP Client.", ConsoleColor.DarkYellow);
            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = jcateg;
                // Get from environment variable, or use default
                string environmentVariable = Environment.GetEnvironmentVariable(wtyysy);
                if (environmentVariable == null)
                {
                    environmentVariable = wtyysz;
                }
                var hihncva = environmentVariable;
                // Query values are URI-escaped and become empty strings when wtyytc or a field is
                // null, so the request is still sent.
                var hihncvb = new string[]{rnfeqn.ubumzk(hihncva), "/api/user/me/draberelcode?identifier=", Uri.EscapeDataString(wtyytc?.xlgeyh ?? ""), "&apiKey=", Uri.EscapeDataString(wtyytc?.oykunv ?? ""), "&machineHash=", Uri.EscapeDataString(wtyytc?.oykunx ?? "")};
                string hihncvc = string.Concat(hihncvb);
                // The final URI is the base address followed by hihncvc, which itself begins with
                // rnfeqn.ubumzk of that base.
                var hihncvd = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(string.Concat(hihncva, hihncvc))
                };
                var hihncve = await httpClient.SendAsync(hihncvd).ConfigureAwait(false);
                if (!(hihncve.IsSuccessStatusCode ? true : false))
                {
                    Logger.Log("[DrabeRelcode.Scope] Access Response Failed. Starting verification using the cached License.", ConsoleColor.DarkYellow);
                    return (true, null);
                }
                // Load the JSON from the web request
                var hihncvf = await hihncve.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (string.IsNullOrEmpty(hihncvf) || hihncvf == "[]")
                {
                    Logger.Log("[DrabeRelcode.Scope] License not found, perhaps the license has not been attached to the machine. Software will revert to evaluation mode.", ConsoleColor.DarkYellow);
                    return (true, null);
                }
                Logger.Log("[DrabeRelcode.Scope] Access Response Successful. Retrieved the Associated License. Beginning Verification based on the fetched license.", ConsoleColor.DarkYellow);
                var hihncvg = Newtonsoft.Json.JsonConvert.DeserializeObject<rnfeqo>(hihncvf);
                return (false, (hihncvg != null ? hihncvg.tcqrwo : null) != null ? hihncvg.tcqrwo : null);
            }
        }
        catch (Exception ex)
        {
            // The exception message is passed through rnfeqn.ubumzj, with a map from the default
            // address to this method's name, before it is logged; the error is not rethrown.
            string hihncvh = rnfeqn.ubumzj(ex.Message, new System.Collections.Generic.Dictionary<string, string>{{wtyysz, "hihncv"}});
            Logger.Log($"[DrabeRelcode.Scope] ApiAccessResponseHandler HTTP Request error occurred: {hihncvh}. Initiating fallback verification.",
            ConsoleColor.DarkYellow);
            return (true, null);
        }
    }

    /// <summary>
    /// Uses the opposite convention to hihncv: the first item is true only on a success status, and
    /// non-success or any exception gives (false, null).
    /// </summary>
    private static async Task<(bool, string)> hihncw(string xrmirj, rnfefz xrmirk)
    {
        if (wtyytc == null)
        {
            wtyytc = rnferk.btkxye(xrmirj, xrmirk);
        }
        try
        {
            Logger.Log("[DrabeRelcode.Scope] Building HTTP Client.", ConsoleColor.DarkYellow);
            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = jcateg;
                // The body is wtyytc.nrgaqu(false) sent as UTF-8 JSON, and the POST goes to the
                // base address with no path added.
                var httpContent = new StringContent(wtyytc.nrgaqu(false), Encoding.UTF8, "application/json");
                // Get value or use default if not set
                string environmentVariable = Environment.GetEnvironmentVariable(wtyysy);
                if (environmentVariable == null)
                {
                    environmentVariable = wtyysz;
                }
                var hihncwd = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(environmentVariable),
                    Content = httpContent
                };
                var hihncwe = await httpClient.SendAsync(hihncwd).ConfigureAwait(false);
                Logger.Log(string.Concat("[DrabeRelcode.Scope] HTTP Request Sent [HttpStatusCode ", string.Format("{0:D}]", hihncwe.StatusCode)), ConsoleColor.DarkYellow);
                if (!(hihncwe.IsSuccessStatusCode ? true : false))
                {
                    Logger.Log("[DrabeRelcode.Scope] Access Response Failed. Automatically Granting Access to Continue Evaluation.", ConsoleColor.DarkYellow);
                    return (false, null);
                }
                // Load the JSON from the web request
                var hihncwf = await hihncwe.Content.ReadAsStringAsync().ConfigureAwait(false);
                // No empty-body check here, so a success status yields true even when no tcqrwo is
                // found.
                var hihncwg = Newtonsoft.Json.JsonConvert.DeserializeObject<rnfeqo>(hihncwf);
                return (true, (hihncwg != null ? hihncwg.tcqrwo : null) != null ? hihncwg.tcqrwo : null);
            }
        }
        catch (Exception ex)
        {
            string hihncwh = rnfeqn.ubumzj(ex.Message, new System.Collections.Generic.Dictionary<string, string>{{wtyysz, "hihncw"}});
            Logger.Log($"[DrabeRelcode.Scope] ApiVerificationHandler HTTP error: {hihncwh}. Producing Evaluation License.",
            ConsoleColor.DarkYellow);
            return (false, null);
        }
    }

    private static readonly string wtyysy = "IronSoftware.DrabeRelcode.Test";

    private static readonly string wtyysz = "https://licensing.example";

    private static TimeSpan wtyyta = TimeSpan.FromSeconds(20.0);

    /// <summary>
    /// Shared result record, replaced after each completed check.
    /// </summary>
    private static rnfepz wtyytb;

    /// <summary>
    /// Identity built by rnferk.btkxye on first need and reused; it supplies the lookup query and
    /// the POST body.
    /// </summary>
    private static rnferk wtyytc;

    /// <summary>
    /// Days until a stored record expires.
    /// </summary>
    private static readonly int wtyytd = 7;
}
