/*
 * Bundles the server address, credentials, token, and callbacks that yield the current language
 * and tenant.
 */
namespace Obbenix.Fa.Rest.Client.Services;

internal record ApiContext(
    Uri BaseAddress, 
    string Login,
    string Password,
    string AccessToken,
    Func<string> GetCurrentLanguageCode,
    Func<Guid?> GetCurrentTenantId);
