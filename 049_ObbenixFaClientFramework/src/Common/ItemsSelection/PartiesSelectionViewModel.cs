/*
 * Supplies the party picker to the generic selection view model, storing choices under the
 * party-number and all-parties options. The role passed in chooses which party list the service
 * loads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public class PartiesSelectionViewModel : ItemsSelectionBaseViewModel<PartyItem, int>
{
    protected override string ItemsIdPropertyName => "partyNumbers";
    protected override string AllItemsPropertyName => "allParties";

    public PartiesSelectionViewModel(BaseReportOptionsViewModel parentModel, PersonRole personRole) : base(parentModel, ct => GetItems(personRole, ct))
    {
    }

    private static async Task<IEnumerable<PartyItem>> GetItems(PersonRole personRole, CancellationToken cancellationToken)
    {
        var service = DI.ServiceProviderExtentions.GetRequiredService<IPartyService>();
        // Role id 2 loads debtor parties, 3 loads creditor parties, and any other id, for example
        // 1, loads all parties.
        IReadOnlyList<Party> parties = personRole.Id switch
        {
            2 => await service.GetDebtorParties(cancellationToken),
            3 => await service.GetCreditorParties(cancellationToken),
            _ => await service.GetAllParties(cancellationToken)
        };

        // ToArray materializes the mapped items once, so event handlers and the stored Items refer
        // to the same instances.
        return parties.Select(PartyItem.Map).ToArray();
    }
}
