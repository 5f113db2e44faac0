/*
 * Signs a user in interactively against the public Azure cloud with an embedded browser, and
 * returns the serialized token cache rather than the access token itself.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Desktop;
using IxtaVik.Shared.Types.ClientCommands;

namespace TelbeNix.Authorization.Interactive
{
    public class InteractiveTokenHelper
    {
        public static async Task<byte[]> GetAccessToken(InteractiveRequest request, CancellationToken cancellationToken)
        {
            var application = PublicClientApplicationBuilder
                .Create(request.ClientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, request.TenantId)
                .WithRedirectUri("https://login.microsoftonline.com/common/oauth2/nativeclient")
                .WithWindowsEmbeddedBrowserSupport()
                .Build();

            byte[] token = null;
            // The after-access hook captures the cache as MSAL v3 bytes whenever it is touched; if
            // it never fires, null is returned.
            application.UserTokenCache.SetAfterAccess(args => token = args.TokenCache.SerializeMsalV3());

            var result = await application.AcquireTokenInteractive(request.Scopes).ExecuteAsync(cancellationToken);
            return token;
        }
    }
}
