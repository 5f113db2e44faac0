/*
 * Fetches all partners with one LoadPartnerTree query and turns each "Partner" row into a Partner
 * of id, name, description and participation.
 */
using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

public class PartnerService : IPartnerService
{
    private readonly ObbenixManager _manager;

    internal PartnerService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<Partner>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadPartnerTree);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // ToList reads every row before the response is disposed; a DBNull in any cast column
        // throws InvalidCastException.
        return
            response.DS.Tables["Partner"].AsEnumerable()
                .Select(dr => new Partner((int)dr["partnerID"],
                                          (string)dr["name"],
                                          (string)dr["description"],
                                          (decimal)dr["participation"]))
                .ToList();
    }
}
