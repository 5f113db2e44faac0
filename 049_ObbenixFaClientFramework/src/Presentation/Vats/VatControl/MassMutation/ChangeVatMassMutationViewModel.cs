/*
 * Offers a bulk change of VAT code on postings. When constructed, it loads the available VAT codes
 * through RefreshVats, and each result of that command feeds AllVats. Mutate sends the posting ids
 * with NewVat to the mass-change service. CurrentVat is only stored here, and Mutate does not use
 * it.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Services.Transactions;
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public class ChangeVatMassMutationViewModel : ViewModelBase, IMassMutationViewModel, IActivatableViewModel
{
    [Reactive]
    public string CurrentVat
    {
        get;
        set;
    }

    [Reactive]
    public string NewVat
    {
        get;
        set;
    }

    public ReactiveCommand<Unit, IReadOnlyList<Vat>> RefreshVats
    {
        get;
    }

    private IVatService VatService => this.GetRequiredService<IVatService>();

    /// <summary>
    /// Backing helper for AllVats, which takes each RefreshVats result converted to an array.
    /// </summary>
    private readonly ObservableAsPropertyHelper<Vat[]> _allVats;

    public Vat[] AllVats => _allVats.Value;

    public ChangeVatMassMutationViewModel()
    {
        this.CurrentVat = string.Empty;
        this.NewVat = string.Empty;
        
        RefreshVats = ReactiveCommand.CreateFromTask(VatService.GetAll);
        
        // This is wired before the first Execute below so that the first loaded list reaches
        // AllVats.
        _allVats = RefreshVats.Select(x => x.ToArray()).ToProperty(this, x => x.AllVats);
        
        // Starts the first load at once, and the subscription is tied to _disposables so it ends
        // with this view model.
        RefreshVats.Execute().Subscribe().DisposeWith(_disposables);
    }

    public async Task Mutate(Guid[] postingIds, CancellationToken cancellationToken) 
        => await this.GetRequiredService<IMassChangeService>().ChangeVat(postingIds, NewVat, cancellationToken);
}
