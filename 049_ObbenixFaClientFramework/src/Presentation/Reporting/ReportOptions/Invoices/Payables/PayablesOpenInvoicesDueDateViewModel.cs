/*
 * Holds the options for a report of open payables invoices by due date. The constructor fills the
 * Options dictionary with defaults, builds a creditor party selector and starts an init command
 * that loads the payables accounts. Reactive subscriptions keep related options consistent:
 * openStatus and inclInvoiceInPaymentRun mirror each other, and a new page per party cannot be
 * combined with ordering by invoice date. Once Accounts has items, accountFID is resolved to
 * CurrentAccount. Every subscription is disposed with _disposables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Dates;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

public class PayablesOpenInvoicesDueDateViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.PayablesInvoice;

    /// <summary>
    /// Resolved again on each access through GetRequiredService, so no service instance is stored
    /// in a field.
    /// </summary>
    private IAccountService _accountService => this.GetRequiredService<IAccountService>();
    internal IPartyService _partyService => this.GetRequiredService<IPartyService>();

    public PartiesSelectionViewModel PartiesSelectionViewModel { get; }

    public ICollection<InvoiceReportOrder> AllInvoiceReportOrderValues { get; }

    [Reactive]
    public Account[] Accounts { get; private set; }

    [Reactive]
    private Account CurrentAccount { get; set; }

    private ReactiveCommand<Unit, Unit> RefreshAccountsCommand { get; }

    public PayablesOpenInvoicesDueDateViewModel()
    {
        // PartyName is always the first entry. Exactly one party-number order is added after it,
        // chosen by the tenant setting, so the list always holds two entries.
        AllInvoiceReportOrderValues = new List<InvoiceReportOrder> { InvoiceReportOrder.PartyName };
        Accounts = [];

        if (Context.CurrentTenant.ReportOptions.UseCreditorPartyFreeNumber)
        {
            AllInvoiceReportOrderValues.Add(InvoiceReportOrder.PartyFreeNum);
        }
        else
        {
            AllInvoiceReportOrderValues.Add(InvoiceReportOrder.PartyNum);
        }

        Options["additionalTitle"] = string.Empty;
        // -1 is the "no account chosen" default. Unless an account has that id, it resolves to the
        // first loaded account.
        Options["accountFID"] = -1;
        // inclInvoiceInPaymentRun is not seeded here. Only the openStatus subscription below
        // writes it.
        Options["openStatus"] = InvoiceSelectEnum.ConfirmedOpen.Id;
        Options["reportDate"] = DateTime.Now;
        Options["sinceFirstLimit"] = 30;
        Options["sinceSecondLimit"] = 15;
        Options["afterFirstLimit"] = 15;
        Options["afterSecondLimit"] = 30;
        Options["invoiceOrder"] = InvoiceReportOrder.PartyName.Id;
        Options["newPagePerParty"] = false;
        Options["allParties"] = true;
        Options["partyNumbers"] = new int[0];

        PartiesSelectionViewModel = this.CreateViewModel(() =>
            new PartiesSelectionViewModel(this, PersonRole.Creditor));

        RefreshAccountsCommand = ReactiveCommand.CreateFromTask(RefreshAccounts).HandleExceptions(this);

        // Changes to accountFID are ignored until accounts are loaded. An id with no match falls
        // back to the first account, so -1 with accounts [5, 7] selects account 5.
        Options.WhenAnyValue<int>("accountFID")
            .Where(_ => Accounts is not null && Accounts.Any())
            .Select(id => Accounts.SingleOrDefault(x => x.Id == id) ?? Accounts.FirstOrDefault())
            .Subscribe(x => CurrentAccount = x)
            .DisposeWith(_disposables);

        // The flag is true only for ConfirmedOpen. Together with the subscription further down,
        // any other status becomes NotConfirmedOpen: a third status sets the flag to false, and
        // the flag then writes NotConfirmedOpen back.
        Options.WhenAnyValue<int>("openStatus", true)
            .Subscribe(x => Options["inclInvoiceInPaymentRun"] = x == InvoiceSelectEnum.ConfirmedOpen.Id)
            .DisposeWith(_disposables);

        Options.WhenAnyValue<bool>("newPagePerParty")
            .Subscribe(x =>
            {
                // Turning on a new page per party while ordering by invoice date switches the
                // order to PartyName. The subscription below handles the opposite direction.
                if (x && (int)Options["invoiceOrder"] == InvoiceReportOrder.InvoiceDate.Id)
                {
                    Options["invoiceOrder"] = InvoiceReportOrder.PartyName.Id;
                }
            })
            .DisposeWith(_disposables);

        Options.WhenAnyValue<int>("invoiceOrder")
            .Subscribe(x =>
            {
                // Choosing invoice-date order turns off the new page per party, so the two
                // settings are never both active.
                if (x == InvoiceReportOrder.InvoiceDate.Id && (bool)Options["newPagePerParty"])
                {
                    Options["newPagePerParty"] = false;
                }
            })
            .DisposeWith(_disposables);

        Options.WhenAnyValue<bool>("inclInvoiceInPaymentRun")
            .Subscribe(x => Options["openStatus"] =
                x ? InvoiceSelectEnum.ConfirmedOpen.Id : InvoiceSelectEnum.NotConfirmedOpen.Id)
            .DisposeWith(_disposables);

        // Sets the initial account when the list first loads with items. It is skipped if the
        // accountFID subscription has already set CurrentAccount.
        this.WhenAnyValue(x => x.Accounts)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                if (CurrentAccount is null)
                {
                    CurrentAccount = Accounts.SingleOrDefault(a => a.Id == (int)Options["accountFID"]) ??
                                     Accounts.FirstOrDefault();
                }
            })
            .DisposeWith(_disposables);

        // Runs RefreshAccounts. Its assignment to Accounts is what fires the subscription above.
        this.ExecInitCommand(RefreshAccountsCommand)
            .DisposeWith(_disposables);
    }

    /// <summary>
    /// Adds four common options, each set to false, after those of the base class.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        return base.BuildCommonOptions().Concat(new[]
        {
            SetCommonOption(CommonOption.inclInvoiceInPaymentRun, false),
            SetCommonOption(CommonOption.newPagePerParty, false),
            SetCommonOption(CommonOption.inclNotAuthorized, false),
            SetCommonOption(CommonOption.showRecap, false)
        });
    }

    private async Task RefreshAccounts()
    {
        var accounts = await _accountService.GetAll(CancellationToken);
        // Only payables accounts are kept. Assigning the [Reactive] property raises the change
        // that the constructor subscriptions react to.
        Accounts = accounts.Where(a => a.IsPayablesAccount).ToArray();
    }

    protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
    {
        var baseTypes = base.OnCreateStaticHotOptions();

        // Adds a date hot option bound to the reportDate key after the base hot options.
        return [.. baseTypes, new DateHotOptionViewModel(this, "reportDate")];
    }
}
