/*
 * Range filter over accounts. When the view activates it loads the account list from
 * IAccountsService and exposes it as Accounts for selection, and it marks itself Initialized once
 * a load succeeds.
 */
using System.Reactive;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Rest.Client.Services.Accounts;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class AccountFilterValueViewModel : RangeFilterValueViewModel
{
    private readonly ObservableAsPropertyHelper<IReadOnlyList<AccountDto>> _accounts;

    public IReadOnlyList<AccountDto> Accounts => _accounts.Value;

    private ReactiveCommand<Unit, IReadOnlyList<AccountDto>> GetAccounts { get; }

    public AccountFilterValueViewModel(DataViewField field)
        : base(field)
    {
        // The wrapping selector runs only after GetAll completes, so a failed fetch leaves
        // Initialized as it was.
        GetAccounts = ReactiveCommand.CreateFromTask(async ct =>
            GetAccountsSetInitialized(await this.GetRequiredService<IAccountsService>().GetAll(ct)));
        // Accounts starts as an empty array rather than null before the first load finishes.
        _accounts = GetAccounts.ToProperty(this, x => x.Accounts, Array.Empty<AccountDto>());
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        this.ExecInitCommand(GetAccounts)
            .DisposeWith(disposables);

        base.OnWhenActivated(disposables);
    }

    private IReadOnlyList<AccountDto> GetAccountsSetInitialized(IReadOnlyList<AccountDto> accounts)
    {
        Initialized = true;

        return accounts;
    }
}
