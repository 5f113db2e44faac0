/*
 * Lets the user pick a bulk edit for a set of postings and apply it. Each option pairs a display
 * name with a view model that implements Mutate, and the first option has none, meaning no edit.
 * Apply is enabled only while postings are present and the selected option has a view model, and
 * it passes the current posting ids to that view model. On disposal, every option's view model
 * that is IDisposable is disposed.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public record MutationItem(string Name, IMassMutationViewModel ViewModel);

public class VatMassMutationViewModel : ViewModel
{
    protected override void OnDisposing()
    {
        base.OnDisposing();

        foreach (var mutation in Mutations)
        {
            (mutation.ViewModel as IDisposable)?.Dispose();
        }
    }


    [Reactive]
    public Guid[] PostingIds
    {
        get;
        set;
    }

    [Reactive]
    public MutationItem[] Mutations
    {
        get;
        private set;
    }

    [Reactive]
    public MutationItem SelectedMutation
    {
        get;
        set;
    }

    public ReactiveCommand<Unit, Unit> ApplyCommand
    {
        get;
    }

    public VatMassMutationViewModel(string vatCode)
    {
        PostingIds = Array.Empty<Guid>();

        // The vatCode passed in becomes the CurrentVat of the VAT option.
        Mutations = [
            new MutationItem("None", null),
            new MutationItem("Change Vat", new ChangeVatMassMutationViewModel { CurrentVat = vatCode }),
            new MutationItem("Change Date", new ChangeDateMassMutationViewModel()),
            new MutationItem("Change Doc Group", new ChangeDocGroupMassMutationViewModel()),
            new MutationItem("Change Account", new ChangeAccountMassMutationViewModel()),
            new MutationItem("Change Posting Text", new ChangePostingTextMassMutationViewModel())
        ];

        SelectedMutation = Mutations[0];

        // Re-evaluates whenever either value changes. For example, zero posting ids or the None
        // option give false, which disables Apply.
        var canApply = this.WhenAnyValue(x => x.SelectedMutation, x => x.PostingIds)
            .Select(x => PostingIds.Length != 0 && SelectedMutation?.ViewModel != null);

        ApplyCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // If the selected option has no view model this throws, and HandleExceptions receives
            // failures from the command.
            await (SelectedMutation.ViewModel ?? throw new ApplicationException("ViewModel is null"))
                .Mutate(PostingIds, CancellationToken);
        }, canApply).HandleExceptions(this);
    }
}
