/*
 * Gives access to the current application context through one read-only property.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public interface ICurrentContextAcessor
{
    IApplicationContext AppContext { get; }
}
