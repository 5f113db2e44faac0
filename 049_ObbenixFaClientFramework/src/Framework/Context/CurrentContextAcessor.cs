/*
 * Holds one ApplicationContext for the accessor's lifetime, exposes it through the interface, and
 * disposes it along with the accessor.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public class CurrentContextAcessor : ICurrentContextAcessor, IDisposable
{
    public ApplicationContext AppContext { get; } = new ApplicationContext();
    IApplicationContext ICurrentContextAcessor.AppContext => AppContext;

    public void Dispose()
    {
        AppContext.Dispose();
    }
}
