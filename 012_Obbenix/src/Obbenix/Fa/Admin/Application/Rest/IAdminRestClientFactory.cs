/*
 * Creates ServiceBuilder clients from an optional token or for the current user.
 */
using Obbenix.Fa.Rest.Client;

namespace Obbenix.Fa.Admin.Application.Rest;

public interface IAdminRestClientFactory
{
    ServiceBuilder Create(string? token = null);

    ServiceBuilder ForCurrentUser();
}
