/*
 * Loads parties for one role: all persons, creditors or debtors. The three public methods all call
 * GetPartiesByRole, which sends a LoadPartyTree query carrying a PartyLoadFilterDTO and maps each
 * returned "Party" row to a Party. The Party's active flag depends on the role that was requested.
 */
using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;
using IxtaVik.Types;
using IxtaVik.Types.DTO;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class PartyService : IPartyService
{
    private readonly ObbenixManager _manager;

    internal PartyService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public Task<IReadOnlyList<Party>> GetAllParties(CancellationToken cancellationToken = default)
    {
        return this.GetPartiesByRole(TzPersonRole.PERSON, cancellationToken);
    }

    public Task<IReadOnlyList<Party>> GetCreditorParties(CancellationToken cancellationToken = default)
    {
        return this.GetPartiesByRole(TzPersonRole.CREDITOR, cancellationToken);
    }

    public Task<IReadOnlyList<Party>> GetDebtorParties(CancellationToken cancellationToken = default)
    {
        return this.GetPartiesByRole(TzPersonRole.DEBTOR, cancellationToken);
    }

    /// <summary>
    /// The role is used twice: it is sent to the server in the filter DTO, and it chooses which
    /// inactivity column sets the active flag.
    /// </summary>
    private async Task<IReadOnlyList<Party>> GetPartiesByRole(TzPersonRole personRole, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadPartyTree);
        
        // Both filters are built by OR-ing flags onto EmptyFilter and converting the result to a
        // string with TzFilter.GetString; SelFilter lists party id, numbers and names, and
        // FrnFilter adds party terms and the inactive debtor/creditor flag.
        sendQuery.AddObject(new PartyLoadFilterDTO
        {
            SelFilter = TzFilter.GetString(TzFilter.EmptyFilter
                                           | TzPartyFilter.PartyID
                                           | TzPartyFilter.PartyNum
                                           | TzPartyFilter.FreePartyNum
                                           | TzPartyFilter.Name
                                           | TzPartyFilter.ShortName),
            FrnFilter = TzFilter.GetString(TzFilter.EmptyFilter
                                           | TzPartyFrnFilter.PartyTerms
                                           | TzPartyFrnFilter.InactivDebtorCreditor),
            PersonRole = personRole
        });
        
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        return
            response.DS.Tables["Party"].AsEnumerable()
                .Select(dr =>
                        {
                            // For DEBTOR, active is the negation of isInactivDebtor, and for
                            // CREDITOR it is the negation of isInactivCreditor; for example, a
                            // debtor row with isInactivDebtor true gives active false. PERSON and
                            // any other role are always active, and their inactivity columns are
                            // not read.
                            var active = personRole switch
                                         {
                                             TzPersonRole.DEBTOR => !(bool)dr["isInactivDebtor"],
                                             TzPersonRole.CREDITOR => !(bool)dr["isInactivCreditor"],
                                             _ => true
                                         };
                            // Every column is cast directly, so a DBNull throws
                            // InvalidCastException.
                            return new Party((int)dr["partyID"],
                                             (int)dr["partyNum"],
                                             (string)dr["freePartyNum"],
                                             (string)dr["name"],
                                             (string)dr["shortName"],
                                             active);
                        })
                .ToList();
    }
}
