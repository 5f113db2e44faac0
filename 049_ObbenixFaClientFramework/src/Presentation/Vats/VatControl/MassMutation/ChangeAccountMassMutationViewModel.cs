/*
 * Lets the user pick a target account for a batch of postings. On construction it loads all
 * accounts through the account service and exposes them as AllVats. Mutate then sends NewAccount
 * together with the posting ids to the mass-change service. CurrentAccount and NewAccount both
 * start as empty strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Transactions;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public class ChangeAccountMassMutationViewModel
    : ViewModelBase,
        IMassMutationViewModel,
        IActivatableViewModel
{
    private readonly ObservableAsPropertyHelper<Account[]> _allAccounts;

    private IAccountService AccountService => this.GetRequiredService<IAccountService>();

    public ReactiveCommand<Unit, IReadOnlyList<Account>> RefreshAccounts { get; }
    public Account[] AllVats => _allAccounts.Value;

    [Reactive]
    public string CurrentAccount { get; set; }

    [Reactive]
    public string NewAccount { get; set; }

    public ChangeAccountMassMutationViewModel()
    {
        CurrentAccount = string.Empty;
        NewAccount = string.Empty;

        // GetAll is passed as a method group, so the AccountService getter is evaluated once, when
        // this delegate is created, and not on each run of the command.
        RefreshAccounts = ReactiveCommand.CreateFromTask(AccountService.GetAll);
        // Each result list is copied into an array for AllVats. Until the first load completes,
        // AllVats holds the default value, which is null for an array.
        _allAccounts = RefreshAccounts
            .Select(x => x.ToArray())
            .ToProperty(this, x => x.AllVats);

        // Starts the first load at once from the constructor. The subscription is added to
        // _disposables.
        RefreshAccounts.Execute().Subscribe().DisposeWith(_disposables);
    }

    public async Task Mutate(System.Guid[] postingIds, CancellationToken cancellationToken)
    {
        // The mass-change service is resolved on every call. NewAccount is sent exactly as it
        // stands, so it is an empty string if the user entered nothing.
        var massChange = this.GetRequiredService<IMassChangeService>();
        await massChange.ChangeAccount(postingIds, NewAccount, cancellationToken);
    }
}
