/*
 * Decides whether to report package and license details to a remote budget service, and caches the
 * outcome locally. CheckPermissionPlainAsync first calls CheckCache, which builds the shared
 * static _content and loads any saved _result; only if that gate passes does it ask
 * CalculateRequestBudget for a verdict. An under-budget verdict leads to a POST through
 * SendRequestAsync. In both branches a new PermissionResult expiring seven days later is saved. An
 * environment variable can replace the default endpoint for both HTTP calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions
{
    internal static class PermissionExtension
    {
        private static readonly string BUDGET_CHECKING_STATUS = "HTTP_REQUEST_BUDGET_CHECKING_MODE";
        private static readonly string BUDGET_CHECKING_ENDPOINT = "https://licensing.example/api/budgets";
        /// <summary>
        /// Applied to each HttpClient that the two HTTP methods create, so it caps both the GET and
        /// the POST.
        /// </summary>
        private static TimeSpan _timeout = TimeSpan.FromSeconds(10);
        private static readonly int _cacheDay = 7;
        /// <summary>
        /// Shared across calls: CheckCache loads it once, and every later save replaces it.
        /// </summary>
        private static PermissionResult _result;
        private static PermissionContent _content;

        public static TimeSpan Timeout { get => _timeout; set { IronSoftware.Logger.Log($"Changing Timeout for permission access for checking http request budgets to {value.Seconds} seconds", ConsoleColor.DarkYellow); _timeout = value; } }


        public static async Task CheckPermissionPlainAsync(string assemblyName, PackageSettings packageSettings)
        {
            // CheckCache must run before the budget query, because it creates _content, which
            // supplies the query parameters.
            if (!CheckCache(assemblyName, packageSettings))
            {
                return;
            }

            var isUnderBudget = await CalculateRequestBudget().ConfigureAwait(false);
            if (!isUnderBudget)
            {
                // Over budget: nothing is posted, but a result is still saved. Its expiry is, for
                // example, now plus 7 days, so a call three days later still finds an unexpired
                // cache.
                _result = new PermissionResult(_content ?? PermissionContent.Create(assemblyName, packageSettings), true, packageSettings.LicenseKey, DateTime.UtcNow.AddDays(_cacheDay));
                _result.Save();
                return;
            }

            var isRequestSended = await SendRequestAsync(assemblyName, packageSettings).ConfigureAwait(false);
            // Records whether the POST succeeded, so a failed send is saved with false rather than
            // discarded.
            _result = new PermissionResult(_content ?? PermissionContent.Create(assemblyName, packageSettings), isRequestSended, packageSettings.LicenseKey, DateTime.UtcNow.AddDays(_cacheDay));
            _result.Save();

            if (!isRequestSended)
            {
                IronSoftware.Logger.Log($"It is Not over budget", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Returns true meaning under budget, which lets the caller send. A non-success status, any
        /// exception, an empty body or a body of exactly "0" all yield true. Any other body, such
        /// as "3", falls through to false.
        /// </summary>
        private static async Task<bool> CalculateRequestBudget()
        {
            try
            {
                IronSoftware.Logger.Log($"Calculating request budget response", ConsoleColor.DarkYellow);
                using var client = new System.Net.Http.HttpClient();
                client.Timeout = Timeout;
                // When the variable is unset, the default endpoint is used; an empty value is not
                // null, so it is kept as is.
                var budgetCheckingStatus = Environment.GetEnvironmentVariable(BUDGET_CHECKING_STATUS);
                if (budgetCheckingStatus is null)
                {
                    budgetCheckingStatus = BUDGET_CHECKING_ENDPOINT;
                }
                // Each field falls back to an empty string when _content or the field is null, so
                // the query string never contains "null".
                var Options = $"{budgetCheckingStatus.EscapeRegexCharacters()}?productName={Uri.EscapeDataString(_content?.ProductName ?? "")}&licenseKey={Uri.EscapeDataString(_content?.LicenseKey ?? "")}&assembly={Uri.EscapeDataString(_content?.AssemblyName ?? "")}";
                var request = new System.Net.Http.HttpRequestMessage
                {
                    Method = System.Net.Http.HttpMethod.Get,
                    RequestUri = new Uri($"{budgetCheckingStatus}{Options}"),
                };

                var response = await client.SendAsync(request).ConfigureAwait(false);
                IronSoftware.Logger.Log($"Request result: StatusCode {response.StatusCode}", ConsoleColor.DarkYellow);
                if (!response.IsSuccessStatusCode)
                {
                    IronSoftware.Logger.Log($"Http request budget is failed", ConsoleColor.DarkYellow);
                    return true;
                }
                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                IronSoftware.Logger.Log($"Request Response: {result}", ConsoleColor.DarkYellow);
                if (string.IsNullOrEmpty(result) || result == "0")
                {
                    IronSoftware.Logger.Log($"Request is under budget", ConsoleColor.DarkYellow);
                    return true;
                }
            }
            catch (Exception e)
            {
                // The message is passed through Replace with a map from the default endpoint to
                // "DEFAULT_URL" before it is logged.
                var dict = new Dictionary<string, string>()
                {
                    { BUDGET_CHECKING_ENDPOINT, "DEFAULT_URL" }
                };
                var message = e.Message.Replace(dict);
                IronSoftware.Logger.Log($"Exception occurred while calculating request budget. Exception Message: {message}", ConsoleColor.DarkYellow);
                return true;
            }
            IronSoftware.Logger.Log($"Request is over budget", ConsoleColor.DarkYellow);
            return false;
        }

        /// <summary>
        /// Returns true only when the POST completes with a success status. A non-success status or
        /// an exception yields false, which the caller saves in the cached result.
        /// </summary>
        private static async Task<bool> SendRequestAsync(string assemblyName, PackageSettings packageSettings)
        {
            // Created here as well, in case this method is reached while _content is still null.
            _content ??= PermissionContent.Create(assemblyName, packageSettings);

            try
            {
                IronSoftware.Logger.Log($"Sending http request budget", ConsoleColor.DarkYellow);
                using var client = new System.Net.Http.HttpClient();
                client.Timeout = Timeout;

                // The serialized _content becomes the JSON body, sent as UTF-8.
                var content = new StringContent(_content.SerializeContent(false), Encoding.UTF8, "application/json");
                var budgetCheckingStatus = Environment.GetEnvironmentVariable(BUDGET_CHECKING_STATUS);
                if (budgetCheckingStatus is null)
                {
                    budgetCheckingStatus = BUDGET_CHECKING_ENDPOINT;
                }

                var request = new System.Net.Http.HttpRequestMessage
                {
                    Method = System.Net.Http.HttpMethod.Post,
                    RequestUri = new Uri($"{budgetCheckingStatus}"),
                    Content = content,
                };

                var response = await client.SendAsync(request).ConfigureAwait(false);
                IronSoftware.Logger.Log($"Request result: 'StatusCode:{response.StatusCode}'", ConsoleColor.DarkYellow);
                if (!response.IsSuccessStatusCode)
                {
                    IronSoftware.Logger.Log($"Http request budget is failed", ConsoleColor.DarkYellow);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string>()
                {
                    { BUDGET_CHECKING_ENDPOINT, "DEFAULT_URL" }
                };
                var message = e.Message.Replace(dict);
                IronSoftware.Logger.Log($"Exception occurred while Sending Http request budget. Exception Message: {message}", ConsoleColor.DarkYellow);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the caller should go on to the budget check and send. Without an
        /// attached debugger it returns false at once. A saved result that is checked and not
        /// expired returns true only if it belongs to a different assembly name.
        /// </summary>
        private static bool CheckCache(string assemblyName, PackageSettings packageSettings)
        {
            if (!Debugger.IsAttached)
            {
                IronSoftware.Logger.Log($"Request Calculation Cancelled. Debugger is attached.", ConsoleColor.DarkYellow);
                return false;
            }
            _content ??= PermissionContent.Create(assemblyName, packageSettings);
            // A null license key becomes an empty string for the lookup. The ??= means a result
            // already held in memory is reused instead of being loaded again.
            _result ??= PermissionResult.Load(packageSettings.LicenseKey ?? "", _content);

            if (_result != null && _result.IsChecked && !_result.IsExpired)
            {
                return _result.AssemblyName != assemblyName;
            }
            // No usable result was found, whether it is missing, unchecked or expired, so the
            // check proceeds.
            return true;
        }
    }
}
