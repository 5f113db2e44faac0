/*
 * Holds the session: login and logout, selecting the client and fiscal year, the tenant list, info
 * properties, and an event raised with the manager after global data is refreshed.
 */
using Obbenix.Fa.Client.Framework.Framework.Context;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface ILegacyManager
{
    event Action<ILegacyManager> GlobalDataRefreshed;

    Dictionary<string, object> InfoProperties { get; }

    IReadOnlyList<Tenant> Tenants { get; }

    Tenant Tenant { get; }

    FiscalYear FiscalYear { get; }

    int SetGlobalClient(Guid clientId);

    int SetGlobalFiscalYear(int fiscalYearId);

    bool Login();

    void Logout();
}
