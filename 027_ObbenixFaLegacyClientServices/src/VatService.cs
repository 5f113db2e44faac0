using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>Reads the VAT codes of the current client and VAT period (GetVat) from the VAT table.</summary>
internal class VatService : IVatService
{
    private readonly ObbenixManager _manager;

    internal VatService(ObbenixManager manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// Any failed response is thrown as an ApplicationException carrying the server's message.
    /// </summary>
    public async Task<IReadOnlyList<Vat>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.GetVat);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // vatID and code are cast directly and throw on DBNull. The defaults given to GetSafeValue
        // are an empty description and a rate and quote of 0.
        return
            response.DS.Tables["VAT"].AsEnumerable()
                .Select(dr => new Vat((int)dr["vatID"],
                                      (string)dr["code"],
                                      DataRowHelper.GetSafeValue(dr, "description", string.Empty),
                                      DataRowHelper.GetSafeValue(dr, "rate", 0m),
                                      DataRowHelper.GetSafeValue(dr, "quote", 0m)))
                .ToList();
    }
}
