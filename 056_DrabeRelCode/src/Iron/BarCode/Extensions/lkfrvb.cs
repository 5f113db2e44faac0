/*
 * Decides whether to contact a remote endpoint, then either fetches a message with a GET request
 * carrying values from the payload, or posts the serialized payload instead, and stores the
 * outcome in a cache object with an expiry some days ahead. Two pieces of static state are shared:
 * payload, built once from version and info, and cache, which is either loaded through
 * lkfrve.ocepje or replaced after each attempt. The endpoint comes from an environment variable
 * when it is set, otherwise from a default value. The variable name, the default endpoint and the
 * day count are fixed in the static constructor, and all log output goes through
 * IronSoftware.Logger.Log.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using static IronSoftware.Logger;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;

    internal static partial class lkfrvb
    {
        /// <summary>
        /// Name of the environment variable that is read on every request; when it is unset,
        /// defaultEndpoint is used instead.
        /// </summary>
        private static readonly string endpointVariable;
        private static readonly string defaultEndpoint;
        /// <summary>
        /// Holds the last result; it is replaced as a whole after each attempt and then persisted
        /// through mxfcol.
        /// </summary>
        private static lkfrve cache;
        /// <summary>
        /// Built lazily with ??=, so later calls reuse the version and info from the first call
        /// that built it.
        /// </summary>
        private static lkfrwq payload;
        private static readonly int cacheDays;

        /// <summary>
        /// One HttpClient is shared by both requests, and its timeout in seconds comes from a
        /// lkfscc value.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(lkfscc.gvpatk(19)) };

        /// <summary>
        /// Returns early when ShouldSend says so. If the first element returned by
        /// DownloadMessageAsync is false, the downloaded message is cached and no POST follows.
        /// Otherwise SendRequestAsync runs, its result is cached, and a line is logged when success
        /// is false.
        /// </summary>
        public static async Task ilywwh(string version, lkfrld info)
        {
            if (!ShouldSend(version, info)) return;

            var (failed, message) = await DownloadMessageAsync().ConfigureAwait(lkfscc.gvpath(1) != 0);

            if (!failed)
            {
                // The payload is rebuilt only if it is null. The expiry is the current UTC time
                // plus cacheDays, so if cacheDays were 7 the entry would expire a week from now.
                cache = new lkfrve(payload ?? lkfrwq.cnyutd(version, info), lkfscc.gvpath(0) != 0, info.ypdsko, DateTime.UtcNow.AddDays(cacheDays), message);
                cache.mxfcol();
                return;
            }

            var (success, response) = await SendRequestAsync(version, info).ConfigureAwait(lkfscc.gvpath(1) != 0);

            cache = new lkfrve(payload ?? lkfrwq.cnyutd(version, info), success, info.ypdsko, DateTime.UtcNow.AddDays(cacheDays), response);
            cache.mxfcol();

            if (!success) Log(lkfscb.gvpate(9584), (ConsoleColor)lkfscc.gvpath(72));
        }

        /// <summary>
        /// Returns a flag early when ilywwj fails. Otherwise it makes sure payload and cache exist.
        /// When the cache has ognkek set and ognkel clear, the result is whether the cached version
        /// ognkeb differs from the current version; every other path returns a fixed lkfscc flag.
        /// </summary>
        private static bool ShouldSend(string version, lkfrld info)
        {
            if (!ilywwj())
            {
                Log(lkfscb.gvpate(9050), (ConsoleColor)lkfscc.gvpath(72));
                return lkfscc.gvpath(1) != 0;
            }

            payload ??= lkfrwq.cnyutd(version, info);

            if (cache is null)
            {
                // A null product name becomes empty before the cache lookup.
                var product = info.ypdsko ?? "";
                cache = lkfrve.ocepje(product, payload);
            }

            // Guards against ocepje having returned null.
            if (cache != null)
            {
                if (cache.ognkek)
                {
                    // For example, cached "1.0" against current "1.1" yields true, so a new
                    // version triggers another attempt.
                    if (!cache.ognkel) return cache.ognkeb != version;
                }
            }

            return lkfscc.gvpath(0) != 0;
        }

        /// <summary>
        /// Downloads the version message from the remote endpoint.
        /// </summary>
        private static async Task<(bool failed, string message)> DownloadMessageAsync()
        {
            try
            {
                Log(lkfscb.gvpate(10100), (ConsoleColor)lkfscc.gvpath(72));

                // Read on each call, so a change to the environment variable takes effect without
                // restarting.
                var endpoint = Environment.GetEnvironmentVariable(endpointVariable) ?? defaultEndpoint;
                // Each payload value is URL-escaped, and a null payload or field gives an empty
                // value. The whole concatenation is appended after the endpoint itself.
                var parts = new[]
                {
                    lkfrvt.pyfcsf(endpoint),
                    lkfscb.gvpate(10135),
                    Uri.EscapeDataString(payload?.wswbyb ?? ""),
                    lkfscb.gvpate(10147),
                    Uri.EscapeDataString(payload?.mxnoyd ?? ""),
                    lkfscb.gvpate(10159),
                    Uri.EscapeDataString(payload?.mxnoyf ?? "")
                };

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(endpoint + string.Concat(parts))
                };

                var response = await httpClient.SendAsync(request).ConfigureAwait(lkfscc.gvpath(1) != 0);
                // A non-success status returns the same flag as the error paths, with a null
                // message.
                if (!response.IsSuccessStatusCode)
                {
                    Log(lkfscb.gvpate(10171), (ConsoleColor)lkfscc.gvpath(72));
                    return (lkfscc.gvpath(0) != 0, null);
                }

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(lkfscc.gvpath(1) != 0);

                // Content that is empty or equal to a specific lkfscb string counts as no message.
                if (!string.IsNullOrEmpty(content) && content != lkfscb.gvpate(9728))
                {
                    Log(lkfscb.gvpate(9786), (ConsoleColor)lkfscc.gvpath(72));
                    var result = JsonConvert.DeserializeObject<lkfrvu>(content);
                    // If the JSON deserializes to null, result?.cxnbjx yields a null message.
                    return (lkfscc.gvpath(1) != 0, result?.cxnbjx);
                }

                Log(lkfscb.gvpate(9747), (ConsoleColor)lkfscc.gvpath(72));
                return (lkfscc.gvpath(0) != 0, null);
            }
            catch (Exception ex)
            {
                // The exception message passes through pyfcse with a map keyed on the default
                // endpoint before it is logged.
                var reason = lkfrvt.pyfcse(ex.Message, new Dictionary<string, string> { { defaultEndpoint, lkfscb.gvpate(9825) } });
                Log(string.Concat(lkfscb.gvpate(9850), reason, lkfscb.gvpate(9908)), (ConsoleColor)lkfscc.gvpath(72));
                return (lkfscc.gvpath(0) != 0, null);
            }
        }

        private static async Task<(bool success, string message)> SendRequestAsync(string version, lkfrld info)
        {
            // Repeats the lazy build so this method still has a payload if it is reached without
            // ShouldSend.
            payload ??= lkfrwq.cnyutd(version, info);

            try
            {
                Log(lkfscb.gvpate(9297), (ConsoleColor)lkfscc.gvpath(72));

                // etsflj serializes the payload, which is sent as UTF-8 with a media type taken
                // from lkfscb.
                var body = new StringContent(payload.etsflj(lkfscc.gvpath(1) != 0), Encoding.UTF8, lkfscb.gvpate(9336));
                var endpoint = Environment.GetEnvironmentVariable(endpointVariable) ?? defaultEndpoint;
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(endpoint),
                    Content = body
                };

                var response = await httpClient.SendAsync(request).ConfigureAwait(lkfscc.gvpath(1) != 0);
                // Logs the HTTP status code for every response, whether or not it succeeded.
                Log(string.Concat(lkfscb.gvpate(9353), string.Format(lkfscb.gvpate(9401), response.StatusCode)), (ConsoleColor)lkfscc.gvpath(72));

                if (!response.IsSuccessStatusCode)
                {
                    Log(lkfscb.gvpate(9427), (ConsoleColor)lkfscc.gvpath(72));
                    return (lkfscc.gvpath(1) != 0, null);
                }

                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(lkfscc.gvpath(1) != 0);
                // The body is deserialized only after a success status; a null result gives a null
                // message.
                var result = JsonConvert.DeserializeObject<lkfrvu>(content);
                return (lkfscc.gvpath(0) != 0, result?.cxnbjx);
            }
            catch (Exception ex)
            {
                var reason = lkfrvt.pyfcse(ex.Message, new Dictionary<string, string> { { defaultEndpoint, lkfscb.gvpate(10008) } });
                Log(string.Concat(lkfscb.gvpate(10029), reason, lkfscb.gvpate(10102)), (ConsoleColor)lkfscc.gvpath(72));

                return (lkfscc.gvpath(1) != 0, null);
            }
        }

        /// <summary>
        /// Fills the readonly fields from the lkfscb and lkfscc tables before any other member of
        /// the class runs.
        /// </summary>
        static lkfrvb()
        {
            endpointVariable = lkfscb.gvpate(8913);
            defaultEndpoint = lkfscb.gvpate(9472);
            cacheDays = lkfscc.gvpath(55);
        }
    }
}
