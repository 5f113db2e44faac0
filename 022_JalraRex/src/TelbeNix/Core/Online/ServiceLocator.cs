// The Obbenix online services that the server reaches through the API gateway: the system info
// post (licence, SQL Server versions, machine) that an instance sends when it is allowed to.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using IxtaVik;

namespace TelbeNix.Core.Online
{
    public static partial class ServiceLocator
    {
        /// <summary>Set by InitializeObbenixOnline; null before.</summary>
        public static SystemInfoService SystemInfoService { get; private set; }

        /// <summary>
        /// Points the online services at the instance's API gateway (identityUrl: where its access
        /// tokens come from; the token given is sent along, none when empty).
        /// </summary>
        public static void InitializeObbenixOnline(string accessToken, Uri apiGatewayUrl, Uri identityUrl, TzLicenseInstance license, List<string> sqlVersions)
        {
            SystemInfoService = new SystemInfoService(accessToken, apiGatewayUrl, license, sqlVersions);
        }
    }

    /// <summary>Posts the instance's system info to the API gateway ("systeminfo").</summary>
    public class SystemInfoService
    {
        private readonly string accessToken;
        private readonly Uri apiGatewayUrl;
        private readonly TzLicenseInstance license;
        private readonly List<string> sqlVersions;

        public SystemInfoService(string accessToken, Uri apiGatewayUrl, TzLicenseInstance license, List<string> sqlVersions)
        {
            this.accessToken = accessToken;
            this.apiGatewayUrl = apiGatewayUrl;
            this.license = license;
            this.sqlVersions = sqlVersions;
        }

        /// <summary>Throws when the gateway cannot be reached or refuses the post.</summary>
        public async Task PostSystemInfo(CancellationToken cancellationToken)
        {
            using var client = new HttpClient { BaseAddress = apiGatewayUrl };
            if (!string.IsNullOrEmpty(accessToken))
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var info = new
            {
                licenseCode = license.LicenseCode,
                installCode = license.InstallCode,
                productVersion = TzTypesSettings.FullProductVersion,
                machineName = Environment.MachineName,
                osVersion = Environment.OSVersion.ToString(),
                sqlVersions,
            };
            using HttpResponseMessage response = await client.PostAsJsonAsync("systeminfo", info, cancellationToken);
            response.EnsureSuccessStatusCode();
        }
    }
}
