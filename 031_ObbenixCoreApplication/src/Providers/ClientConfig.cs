/*
 * Holds one client setting, AutoresolveVat, a nullable flag that is fixed at construction and kept
 * exactly as given.
 */
namespace Obbenix.Core.Application.Providers;

public class ClientConfig
{
    #region Prop
    public bool? AutoresolveVat { get; }
    #endregion

    #region Constr
    public ClientConfig(bool? autoresolveVat)
    {
        AutoresolveVat = autoresolveVat;
    }
    #endregion
}
