/*
 * Holds the replacement text for a bulk edit. When Mutate is called, it resolves the mass-change
 * service and sends the given posting ids with that text, without checking either one first.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Services.Transactions;
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public class ChangePostingTextMassMutationViewModel : ViewModelBase, IMassMutationViewModel, IActivatableViewModel
{
    [Reactive]
    public string PostingText
    {
        get;
        set;
    }

    /// <summary>
    /// PostingText is read when the call runs, so whatever the bound field holds at apply time is
    /// sent, even an empty string.
    /// </summary>
    public async Task Mutate(Guid[] postingIds, CancellationToken cancellationToken) 
        => await this.GetRequiredService<IMassChangeService>().ChangeText(postingIds, PostingText, cancellationToken);


    public ChangePostingTextMassMutationViewModel()
    {
        PostingText = string.Empty;
    }
}
