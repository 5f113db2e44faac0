/*
 * Resolves a service from the client's DI scope; the client must be a TzNetClient, because any
 * other type makes the cast yield null and the call throw.
 */
using Microsoft.Extensions.DependencyInjection;
using IxtaVik;

namespace JalraRex
{
    public static class INetClientExtensions
    {
        public static TService ResolveService<TService>(this INetClient netclient) 
        {
            // go deeper from public api to internal
            var tzNetClient = netclient as TzNetClient;

            return tzNetClient.GetServiceScope().ServiceProvider.GetService<TService>();
        }
    }
}
