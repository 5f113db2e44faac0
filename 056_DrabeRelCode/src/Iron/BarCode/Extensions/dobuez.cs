/*
 * Decides whether a licence key may be used, first from a cached verification record and otherwise
 * by asking a remote licensing server over HTTP. kgnpgr is the entry point: it returns early for
 * keys that dobufs.tfwipp accepts, checks the cache against a freshly built request, and calls
 * kgnpgt only when the cache does not settle the question. Each server reply either throws
 * LicensingException or ends in UpdateCachedState, which replaces the shared cache record. When
 * the server cannot be reached the key is normally still accepted. The unverified record then
 * carries a count from GetRemainingDays, which ShouldLockdown later compares with
 * LockdownThreshold.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class dobuez
    {
        /// <summary>
        /// This is the cached count at which a never-cache key with an unreachable server is
        /// refused. With 3, a count of 2 still passes and 3 or more throws.
        /// </summary>
        private const int LockdownThreshold = 3;

        private static readonly string endpointVariable;
        private static readonly string defaultEndpoint;
        private static readonly string defaultProduct;
        /// <summary>
        /// The record is shared by every method here and kept across calls. ValidateCachedState
        /// treats null as having no usable cache.
        /// </summary>
        private static dobuey cache;
        /// <summary>
        /// It is rewritten at the start of each kgnpgr call from the key, and read later by
        /// RenderVerificationMessage and the response checks.
        /// </summary>
        private static bool requiresMachineToken;

        internal static bool kgnpgr(string qvmrir, dobtvg qvmris)
        {
            // Keys accepted by dobufs.tfwipp skip both the cache and the server.
            if (dobufs.tfwipp(qvmrir))
            {
                return true;
            }

            // prepare machine token requirement
            requiresMachineToken = dobufs.tfwipo(qvmrir);
            // For never-cache keys, even a valid cache is checked again with the server unless the
            // cached record marks a developer licence.
            var never_cache = dobufs.tfwipq(qvmrir);
            // When no machine token is needed and dobufu.mgxoiq is false, no verification is done
            // at all.
            if (!dobufu.mgxoiq() && !requiresMachineToken)
            {
                return true;
            }

            // find existing cache
            cache = cache ?? dobugs<dobuey>.xjkbah(qvmris.rvwqxo, "");

            var headers = dobufg.upohdr(qvmris.rvwqxo ?? "", dobugp.gpjhaj(qvmrir ?? "", qvmris));
            // The request's fields are what ValidateCachedState compares against the cache and
            // what kgnpgt sends to the server.
            var cache_request = dobuge.qvsoqv<dobuey>(qvmrir, headers?.ullkmr);

            if (ValidateCachedState(cache_request, qvmris))
            {
                // On a valid cache, developer licences and keys without the never-cache flag
                // return here. Other never-cache keys log and go on to the server call.
                if (never_cache && !IsDeveloperLicence())
                {
                    IronSoftware.Logger.Log($"Using Demo Licence {qvmris.rvwqxo}", ConsoleColor.DarkCyan);
                } else
                {
                    return true;
                }
            }

            // else, if never cache or invalid cache, or expired cache --> check again

            IronSoftware.Logger.Log($"Communicating with the licensing server {qvmris.rvwqxo}", ConsoleColor.DarkCyan);
            // This blocks on the async call. kgnpgt returns null instead of throwing, so the null
            // branch below covers timeouts, network errors and unparseable replies.
            var response = kgnpgt(cache_request).Result;
            
            // consider complete failure as success to avoid hindering usage of software
            if (response == null)
            {
                // A machine-token key needs positive confirmation from the server, so an
                // unreachable server is an error for it.
                if (requiresMachineToken)
                {
                    throw new LicensingException(RenderVerificationMessage(qvmris));
                }

                // For never-cache keys, failures are tolerated until the cached count reaches
                // LockdownThreshold.
                if (never_cache && ShouldLockdown(LockdownThreshold))
                {
                    throw new LicensingException(dobufm.eqwbiy(qvmris, null));
                }

                // This stores an unverified record. GetRemainingDays(false) passes on the previous
                // count plus one, so repeated failures raise the value that ShouldLockdown reads
                // next time.
                UpdateCachedState(qvmrir, qvmris, cache_request, false);
                return true;
            }

            // A null btaxsu skips this check; only an explicit false throws.
            if (response.btaxsu.HasValue)
            {
                if (!response.btaxsu.Value)
                {
                    string message = dobufm.eqwbiw(qvmris, response.btaxst);
                    throw new LicensingException(message);
                }
            }

            // Unlike btaxsu above, both false and null in btaxss fail for machine-token keys.
            if (requiresMachineToken)
            {
                // a machine token licence must be confirmed by the server
                if ((response.btaxss == false || response.btaxss == null))
                {
                    string message = dobufm.eqwbiw(qvmris, response.btaxst);
                    throw new LicensingException(message);
                }
            }


            if (response.btaxsw)
            {
                string message = dobufm.eqwbix(qvmris, response.btaxst);
                throw new LicensingException(message);
            }

            // btaxsx only matters for never-cache keys. The product name falls back to
            // defaultProduct when the reply has none.
            if (never_cache && response.btaxsx)
            {
                string message = dobufm.eqwbiz(qvmris.rvwqxo, response.btaxsy?.uaqqnj ?? defaultProduct, response.btaxst);
                throw new LicensingException(message);
            }

            // All checks passed, so the record is stored as verified, and GetRemainingDays gives
            // it no count.
            UpdateCachedState(qvmrir, qvmris, cache_request, true);
            return true;
        }

        /// <summary>
        /// The slots are joined in index order, not in the order they are assigned. string.Concat
        /// treats unassigned null slots as empty strings.
        /// </summary>
        private static string RenderVerificationMessage(dobtvg product)
        {
            string[] parts = new string[9];
            parts[0] = "Product Licencing Verification Request\n\n";
            parts[1] = requiresMachineToken ? "Machine Id: " : "Client: ";
            parts[2] = "\n";
            parts[4] = product.rvwqxo;
            parts[3] = "\nProduct: ";
            parts[7] = product.rvwqxt ?? defaultProduct;
            parts[6] = ".";
            return string.Concat(parts);
        }

        /// <summary>
        /// Sends one GET to the licensing server and parses the reply. Any exception, including a
        /// timeout, is logged and gives null, as does a reply that dobufx.rabqwb cannot parse.
        /// </summary>
        internal static async Task<dobufx> kgnpgt(dobuge qvmrir)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // The short timeout bounds the synchronous wait in kgnpgr. A timeout surfaces
                    // as an exception, which is caught below and gives null.
                    client.Timeout = TimeSpan.FromSeconds(3);
                    // The environment variable named by endpointVariable overrides defaultEndpoint
                    // when it is set.
                    var http_endpoint = Environment.GetEnvironmentVariable(endpointVariable) ?? defaultEndpoint;
                    var endpoint = string.Concat(dobufu.mgxojb(http_endpoint), qvmrir.qvsoqx());
                    var req = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri($"{http_endpoint}{endpoint}")
                    };

                    var response = await client.SendAsync(req).ConfigureAwait(false);
                    IronSoftware.Logger.Log("checkResponse " + string.Format("status code: {0}", response.StatusCode), ConsoleColor.DarkCyan);
                    // The body is read whatever the status code, which is only logged.
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // dobufu.mgxoiz derives the text that is both logged and parsed.
                    var nosignature = dobufu.mgxoiz(content);
                    IronSoftware.Logger.Log($"verification response: {nosignature}", ConsoleColor.DarkCyan);

                    var result = dobufx.rabqwb(nosignature);

                    if (result == null)
                    {
                        IronSoftware.Logger.Log("This version of the API no longer supports license keys. Please download latest version from https://www.vendor.example/csharp", ConsoleColor.DarkCyan);
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                var message = dobufu.mgxoja(ex.Message, new Dictionary<string, string> { { defaultEndpoint, "Http Endpoint" } });
                IronSoftware.Logger.Log($"Unable to verify licence. Exception calling external licensing server: {message}", ConsoleColor.DarkCyan);
            }

            return null;

        }

        /// <summary>
        /// Replaces the shared cache with a new record built from the current request, marked
        /// verified or not.
        /// </summary>
        private static void UpdateCachedState(string key, dobtvg product, dobuge request, bool verified)
        {
            IronSoftware.Logger.Log($"{(verified ? "Updating cache" : "License server returned exception")} for license key, {product.rvwqxo}.", ConsoleColor.DarkCyan);

            // Machine-token keys get dobufs.tfwipt(key) years until expiry and others get 1; for
            // example, a tfwipt value of 2 gives 730 days from now in UTC.
            var threshold = dobufs.tfwipo(key) ? dobufs.tfwipt(key) : 1;
            // convert to utc, for use in cache expiry so absolute
            var cache_create = DateTime.UtcNow.AddDays(threshold * 365);

            // The three request fields copied here are the same ones ValidateCachedState compares,
            // so an unchanged request matches on the next call.
            cache = new dobuey(key, verified, product.rvwqxo, cache_create, GetRemainingDays(verified))
            {
                hkbxdp = request.aytayb, // machine token
                hkbxdq = request.aytayc, // token lifetime
                hkbxdr = request.aytayd // version release date
            };
            // xjkbaj is called only after the initializer has set the request fields.
            cache.xjkbaj();
        }

        /// <summary>
        /// Checks run in a fixed order and the first mismatch logs and returns false. True needs
        /// matching namespace, key signature, machine token, token lifetime and release date, and a
        /// record that is neither expired nor invalid.
        /// </summary>
        private static bool ValidateCachedState(dobuge request, dobtvg product)
        {
            if (cache == null)
            {
                return false;
            }

            if (!cache.xheuoa)
            {
                IronSoftware.Logger.Log($"error deserializing cache. invalid cache.", ConsoleColor.DarkCyan);
                return false;
            }

            // namespace
            if (cache.djtcux != product.rvwqxo)
            {
                IronSoftware.Logger.Log($"invalidate cache namespace mismatch.", ConsoleColor.DarkCyan);
                return false;
            }


            // hash
            if (cache.djtcuw != request.ysgfuy)
            {
                IronSoftware.Logger.Log($"invalidate cache key signature mismatch.", ConsoleColor.DarkCyan);
                return false;
            }


            // machine token
            if (cache.hkbxdp != request.aytayb)
            {
                IronSoftware.Logger.Log($"invalidate cache no match for machine token (cache).", ConsoleColor.DarkCyan);
                return false;
            }


            // token lifetime
            if (cache.hkbxdq != request.aytayc)
            {
                IronSoftware.Logger.Log($"invalidate cache no match for token lifetime (cache).", ConsoleColor.DarkCyan);
                return false;
            }


            // version release date
            if (cache.hkbxdr != request.aytayd)
            {
                IronSoftware.Logger.Log($"invalidate cache no match for lifetime days (cache).", ConsoleColor.DarkCyan);
                return false;
            }

            // expired == true
            if (cache.ullkmu)
            {
                IronSoftware.Logger.Log(string.Concat("invalidate cache expired. ", string.Format("cache date: {0}", cache.djtcuz)), ConsoleColor.DarkCyan);
                return false;
            }


            // invalid == true
            if (cache.djtcve)
            {
                IronSoftware.Logger.Log(string.Concat("invalidate cache invalid. ", string.Format("cache date {0}", cache.djtcuy)), ConsoleColor.DarkCyan);
                return false;
            }

            IronSoftware.Logger.Log(string.Concat("using cached licence. ", string.Format("cache date {0}", cache.djtcuy)), ConsoleColor.DarkCyan);
            return true;
        }

        /// <summary>
        /// The result is false when the cache is null, unless dobuey.sepeqw is itself null.
        /// </summary>
        private static bool IsDeveloperLicence()
        {
            return cache?.hkbxdo == dobuey.sepeqw;
        }

        /// <summary>
        /// Verified records get null. Unverified ones get the previous hkbxds plus one, for example
        /// 2 becomes 3. With no cache or a null hkbxds the lifted addition is null, so the result
        /// falls back to 1.
        /// </summary>
        private static int? GetRemainingDays(bool verified)
        {
            if (verified)
            {
                return null;
            }

            var days_forward = cache?.hkbxds + 1;

            // make sure base number of days is 1
            return days_forward ?? 1;
        }

        /// <summary>
        /// There is no lockdown without a cache or without a count. With threshold 3, counts of 3
        /// or more lock.
        /// </summary>
        private static bool ShouldLockdown(int threshold)
        {
            return cache?.hkbxds != null && cache.hkbxds.Value >= threshold;
        }
        /// <summary>
        /// The three strings are resolved once through dobulm.cqlxam, before any method of the
        /// class runs.
        /// </summary>
        static dobuez()
        {
            endpointVariable = dobulm.cqlxam(54707);
            defaultEndpoint = dobulm.cqlxam(54674);
            defaultProduct = dobulm.cqlxam(54308);
            requiresMachineToken = false;
        }
    }
}
