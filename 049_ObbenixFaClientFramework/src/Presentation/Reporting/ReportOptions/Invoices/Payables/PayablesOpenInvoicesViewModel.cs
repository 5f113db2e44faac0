/*
 * Extends the open-invoices report options for creditors with an authorizer choice. The
 * constructor sets authorizerFID to -1 and starts an init command that loads users and publishes
 * them as Users. After users arrive, the authorizer id is resolved to CurrentUser, falling back to
 * the first user when no id matches. The class also adds two authorization-related common options
 * and loads creditor parties, logging the start and end of each load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

public class PayablesOpenInvoicesViewModel : OpenInvoicesViewModel
{
    protected override PersonRole PersonRole => PersonRole.Creditor;

    public override DataViewType DataViewType => DataViewType.PayablesInvoice;

    private IClientService _clientService => this.GetRequiredService<IClientService>();

    /// <summary>
    /// Holds the latest result of RefreshUsersCommand. Users stays null until the first run
    /// completes, which is why the subscriptions below check it for null.
    /// </summary>
    private readonly ObservableAsPropertyHelper<IReadOnlyList<User>> _users;

    public IReadOnlyList<User> Users => _users.Value;

    [Reactive]
    private User CurrentUser { get; set; }

    private ReactiveCommand<Unit, IReadOnlyList<User>> RefreshUsersCommand { get; }


    public PayablesOpenInvoicesViewModel()
    {
        Options["authorizerFID"] = -1;

        RefreshUsersCommand = ReactiveCommand.CreateFromTask(RefreshUsers).HandleExceptions(this);

        // Passes each loaded list through unchanged, only logging its count before it becomes
        // Users.
        _users = RefreshUsersCommand
            .Select(x =>
            {
                Logger.LogInformation("Users to property {0}", $"{x.Count()}");
                return x;
            })
            .ToProperty(this, x => x.Users)
            .DisposeWith(_disposables);

        // Ignored until users are loaded. An unmatched id, such as the default -1, selects the
        // first user.
        Options.WhenAnyValue<int>("authorizerFID")
            .Where(_ => Users is not null && Users.Any())
            .Select(id => Users.SingleOrDefault(x => x.UserId == id) ?? Users.FirstOrDefault())
            .Subscribe(x =>
            {
                Logger.LogInformation("WhenAnyValue.authorizerFID {0}", $"authorizerFID: {x}");
                CurrentUser = x;
            })
            .DisposeWith(_disposables);

        // Gives CurrentUser an initial value on the first non-empty load. It does nothing if the
        // authorizerFID subscription has already set it.
        this.WhenAnyValue(x => x.Users)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                if (CurrentUser is null)
                {
                    CurrentUser = Users.SingleOrDefault(a => a.UserId == (int)Options["authorizerFID"]) ??
                                  Users.FirstOrDefault();
                }
            })
            .DisposeWith(_disposables);

        // Runs RefreshUsers once. Its result reaches Users through the _users pipeline.
        this.ExecInitCommand(RefreshUsersCommand)
            .DisposeWith(_disposables);
    }

    /// <summary>
    /// Adds inclNotAuthorized and onlyNotAuthorized, both set to false, to the base common options.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        return base.BuildCommonOptions()
            .Concat([
                SetCommonOption(CommonOption.inclNotAuthorized, false),
                SetCommonOption(CommonOption.onlyNotAuthorized, false)
            ]);
    }

    private async Task<IReadOnlyList<User>> RefreshUsers()
    {
        Logger.LogInformation("RefreshUsers {0}", "Start...");
        // The list is returned as given. Publishing it as Users happens in the command pipeline,
        // not here.
        var users = await _clientService.GetUsers(CancellationToken);
        Logger.LogInformation("RefreshUsers {0}", "End");
        return users;
    }

    public override async Task<IReadOnlyList<FCA.Party>> RefreshPartiesAsync()
    {
        Logger.LogInformation("RefreshParties {0}", "Start...");
        // Restricts the party list to creditors, matching the Creditor PersonRole of this view
        // model.
        var result = await _partyService.GetCreditorParties(CancellationToken);
        Logger.LogInformation("RefreshParties {0}", "End");
        return result;
    }
}
