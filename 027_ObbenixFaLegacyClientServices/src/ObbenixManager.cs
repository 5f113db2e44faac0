using DradaVel;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using FiscalYear = Obbenix.Fa.Client.Framework.Framework.Context.FiscalYear;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>
/// The client framework's legacy manager over the legacy client manager (PelvaTor.TzClientManager):
/// its clients as tenants, the current client and fiscal year, the login and the server's info
/// properties, and the queries the legacy services send.
/// </summary>
public class ObbenixManager : ILegacyManager
{
    private readonly IClientQueryManager _queryManager;

    public ObbenixManager(IClientQueryManager queryManager)
    {
        _queryManager = queryManager;
        _queryManager.GlobalDataRefreshed += _ =>
        {
            FillInfoProperties();
            GlobalDataRefreshed?.Invoke(this);
        };
    }

    public IClientQueryManager QueryManager => _queryManager;

    public event Action<ILegacyManager>? GlobalDataRefreshed;

    /// <summary>
    /// What the server sent at the login (access_token, hasReportLicense, Permissions, ...) and the
    /// modules server's address (modulesApiUrl), with this client's debug mode and language.
    /// </summary>
    public Dictionary<string, object> InfoProperties => _queryManager.InfoProperties;

    public IReadOnlyList<Tenant> Tenants => _queryManager.Clients.Select(ToTenant).ToList();

    public Tenant Tenant => _queryManager.Client.GUID == Guid.Empty ? Tenant.None : ToTenant(_queryManager.Client);

    public FiscalYear FiscalYear => _queryManager.Client.FiscalYear is { } fiscalYear ? ToFiscalYear(fiscalYear) : FiscalYear.None;

    public int SetGlobalClient(Guid clientId) => (int)_queryManager.SetGlobalClient(clientId);

    public int SetGlobalFiscalYear(int fiscalYearId) => (int)_queryManager.SetGlobalFiscalYear(fiscalYearId);

    /// <summary>A manager that is logged in already stays so; otherwise the login window asks.</summary>
    public bool Login()
    {
        var isLogined = _queryManager.IsLogined || _queryManager.LoginWindow();
        if (isLogined)
            FillInfoProperties();
        return isLogined;
    }

    public void Logout() => _queryManager.Logout();

    /// <summary>Sends the query; cancelling the token aborts it on the server.</summary>
    public Task<TzQuery> TaskQuery(TzQuery sendQuery, CancellationToken cancellationToken)
    {
        var options = TzQueryExecuteOptions.Default;
        options.cancellationToken = cancellationToken;
        return _queryManager.TaskQuery(sendQuery, options);
    }

    private void FillInfoProperties()
    {
        InfoProperties["isDebugMode"] = TzTypesSettings.isDebugMode;
        InfoProperties["localizationCode"] = TzTypesSettings.Language;
    }

    private static Tenant ToTenant(DradaVel.Client client) => new(
        client.GUID,
        client.Code,
        client.Name,
        client.FiscalYears.Select(ToFiscalYear).ToArray(),
        client[TzClientFilter.VATRequired].BooleanValue,
        client[TzClientFilter.VatSimplefied].BooleanValue,
        client[TzClientFilter.VATPaymentBased].BooleanValue,
        new ClientReportOptions(
            client[TzClientFrnFilter.UseDebtorFreePartyNumber].BooleanValue,
            client[TzClientFrnFilter.UseCreditorFreePartyNumber].BooleanValue,
            client[TzClientFrnFilter.UseDebtorFreeInvoiceNumber].BooleanValue,
            client[TzClientFrnFilter.UseCreditorFreeInvoiceNumber].BooleanValue));

    private static FiscalYear ToFiscalYear(DradaVel.FiscalYear fiscalYear) => new(
        fiscalYear.ID,
        fiscalYear.Name,
        fiscalYear.DateFrom,
        fiscalYear.DateUntil,
        fiscalYear["defBudgetFID"].IsNull ? -1 : fiscalYear["defBudgetFID"].IntValue);
}
