/*
 * Holds a document group string and, in Mutate, passes it with the selected posting ids to the
 * mass-change service, which is resolved at call time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Transactions;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public class ChangeDocGroupMassMutationViewModel : ViewModelBase, IMassMutationViewModel, IActivatableViewModel
{
    [Reactive]
    public string DocGroup { get; set; }

    public async Task Mutate(Guid[] postingIds, CancellationToken cancellationToken)
    {
        var massChange = this.GetRequiredService<IMassChangeService>();
        await massChange.ChangeDocGroup(postingIds, DocGroup, cancellationToken);
    }

    public ChangeDocGroupMassMutationViewModel()
    {
        // Starts as an empty string rather than null, so bindings and Mutate see an empty value
        // until the user types one.
        DocGroup = string.Empty;
    }
}
