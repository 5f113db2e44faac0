/*
 * Holds the options for an open-invoices report for debtors or creditors in the shared Options
 * dictionary. The constructor writes defaults, builds the sort orders the tenant allows, and wires
 * subscriptions that keep the account, open status, payment-run flag, sort order and
 * page-per-party flag consistent with each other. It then loads the role's accounts through an
 * init command. Once a non-empty list arrives, CurrentAccount is resolved from the stored
 * accountFID, falling back to the first account. Subclasses supply PersonRole and
 * RefreshPartiesAsync, and may turn off invoice-date ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Dates;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices
{
    public abstract class OpenInvoicesViewModel : BaseReportOptionsViewModel
    {
        /// <summary>
        /// Read during construction to choose the sort orders, the party selection and the account
        /// filter, so an override must return its value without relying on state set in a derived
        /// constructor body.
        /// </summary>
        protected abstract PersonRole PersonRole { get; }

        internal IPartyService _partyService => this.GetRequiredService<IPartyService>();
        public PartiesSelectionViewModel PartiesSelectionViewModel { get; }

        private IAccountService _accountService => this.GetRequiredService<IAccountService>();

        /// <summary>
        /// Starts empty and is replaced as a whole by RefreshAccounts; the Accounts subscription
        /// reacts only to a reassignment, not to an in-place change.
        /// </summary>
        [Reactive] public Account[] Accounts { get; private set; }

        [Reactive] private Account? CurrentAccount { get; set; }

        private ReactiveCommand<Unit, Unit> RefreshAccountsCommand { get; }

        [Reactive] public bool InclInvoiceInPaymentRun { get; set; }

        public IReadOnlyList<InvoiceReportOrder> AllInvoiceReportOrderValues { get; }

        /// <summary>
        /// Read in the constructor; when false, InvoiceDate is left out of
        /// AllInvoiceReportOrderValues and a stored invoiceDate order is reset to PartyName.
        /// </summary>
        protected virtual bool OrderByInvoiceDate => true;

        public OpenInvoicesViewModel()
        {
            Accounts = [];

            Options["additionalTitle"] = string.Empty;

            Options["accountFID"] = -1;

            Options["openStatus"] = InvoiceSelectEnum.ConfirmedOpen.Id;

            Options["reportDate"] = DateTime.Now;

            Options["sinceFirstLimit"] = 30;
            Options["sinceSecondLimit"] = 15;

            Options["afterFirstLimit"] = 15;
            Options["afterSecondLimit"] = 30;

            Options["invoiceOrder"] = InvoiceReportOrder.PartyName.Id;

            Options["allParties"] = true;
            Options["partyNumbers"] = Array.Empty<int>();

            Options["newPagePerParty"] = false;


            // PartyName always comes first, then the free number or the plain number depending on
            // the role's tenant setting, then InvoiceDate if allowed. Example: a debtor report
            // with UseDebtorPartyFreeNumber on and OrderByInvoiceDate true gives PartyName,
            // PartyFreeNum, InvoiceDate.
            var l = new List<InvoiceReportOrder> { InvoiceReportOrder.PartyName };

            if (PersonRole == PersonRole.Debtor)
            {
                if (Context.CurrentTenant.ReportOptions.UseDebtorPartyFreeNumber)
                {
                    l.Add(InvoiceReportOrder.PartyFreeNum);
                }
                else
                {
                    l.Add(InvoiceReportOrder.PartyNum);
                }
            }
            else
            {
                if (Context.CurrentTenant.ReportOptions.UseCreditorPartyFreeNumber)
                {
                    l.Add(InvoiceReportOrder.PartyFreeNum);
                }
                else
                {
                    l.Add(InvoiceReportOrder.PartyNum);
                }
            }

            if (OrderByInvoiceDate)
            {
                l.Add(InvoiceReportOrder.InvoiceDate);
            }

            AllInvoiceReportOrderValues = l;

            PartiesSelectionViewModel = CreateViewModel(() => new PartiesSelectionViewModel(this, PersonRole));

            RefreshAccountsCommand = ReactiveCommand.CreateFromTask(RefreshAccounts).HandleExceptions(this);

            // Ignored while Accounts is empty. After loading, an id with no matching account falls
            // back to the first account, so the default of -1 selects the first one unless an
            // account has that id. SingleOrDefault throws if two accounts share the id.
            Options.WhenAnyValue<int>("accountFID", false)
                .Where(_ => Accounts?.Any() == true)
                .Select(id =>
                    Accounts.SingleOrDefault(x => x.Id == id) ??
                    Accounts.FirstOrDefault())
                .Subscribe(x =>
                {
                    Logger.LogInformation("WhenAnyValue.accountFID {0}", $"accountFID: {x}");

                    CurrentAccount = x;
                })
                .DisposeWith(_disposables);

            // Covers an accountFID set before the accounts loaded: the first non-empty list
            // resolves CurrentAccount the same way, while a later reload keeps an existing
            // selection.
            this.WhenAnyValue(x => x.Accounts)
                .WhereNotNull()
                .Where(x => x.Any())
                .Subscribe(x =>
                {
                    Logger.LogInformation("WhenAnyValue.Accounts {0}", $"Accounts: {x.Count()}");

                    if (CurrentAccount == null)
                    {
                        CurrentAccount = Accounts.SingleOrDefault(a => a.Id == (int)Options["accountFID"]) ??
                                         Accounts.FirstOrDefault();
                    }
                })
                .DisposeWith(_disposables);

            // openStatus and inclInvoiceInPaymentRun drive each other; the loop stops because
            // writing the same value does not raise a change again. Only ConfirmedOpen maps to
            // true; clearing the flag moves only ConfirmedOpen to NotConfirmedOpen, and any other
            // status is kept.
            Options.WhenAnyValue<int>("openStatus", true)
                .Subscribe(x =>
                {
                    Logger.LogInformation("WhenAnyValue.openStatus {0}", $"openStatus: {x}");

                    Options["inclInvoiceInPaymentRun"] = x == InvoiceSelectEnum.ConfirmedOpen.Id;
                })
                .DisposeWith(_disposables);

            Options.WhenAnyValue<bool>("inclInvoiceInPaymentRun", false)
                .Subscribe(x =>
                {
                    Logger.LogInformation("WhenAnyValue.inclInvoiceInPaymentRun {0}",
                        $"inclInvoiceInPaymentRun: {x}");

                    if (x || (int)Options["openStatus"] == InvoiceSelectEnum.ConfirmedOpen.Id)
                    {
                        Options["openStatus"] = x ? InvoiceSelectEnum.ConfirmedOpen.Id : InvoiceSelectEnum.NotConfirmedOpen.Id;
                    }
                })
                .DisposeWith(_disposables);


            // Resets a sort order that the current role and settings do not offer back to
            // PartyName, for example invoiceDate when OrderByInvoiceDate is false.
            Options.WhenAnyValue<int>("invoiceOrder", false)
                .Subscribe(x =>
                {
                    if (!AllInvoiceReportOrderValues.Select(a => a.Id).Contains(x))
                    {
                        Options["invoiceOrder"] = InvoiceReportOrder.PartyName.Id;
                    }
                })
                .DisposeWith(_disposables);


            // This and the next subscription keep newPagePerParty and invoice-date ordering
            // mutually exclusive: turning the page flag on switches an invoiceDate order to
            // PartyName, and choosing invoiceDate turns the page flag off.
            Options.WhenAnyValue<bool>("newPagePerParty", false)
                .Subscribe(x =>
                {
                    if (x && (int)Options["invoiceOrder"] == InvoiceReportOrder.InvoiceDate.Id)
                    {
                        Options["invoiceOrder"] = InvoiceReportOrder.PartyName.Id;
                    }
                })
                .DisposeWith(_disposables);


            Options.WhenAnyValue<int>("invoiceOrder", false)
                .Subscribe(x =>
                {
                    if (x == InvoiceReportOrder.InvoiceDate.Id && (bool)Options["newPagePerParty"])
                    {
                        Options["newPagePerParty"] = false;
                    }
                })
                .DisposeWith(_disposables);

            // Runs the account load only after every subscription above exists, so the change to
            // Accounts is observed.
            this.ExecInitCommand(RefreshAccountsCommand)
                .DisposeWith(_disposables);
        }

        /// <summary>
        /// Appends the payment-run, page-per-party and recap common options after those of the base
        /// class.
        /// </summary>
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions()
                .Concat([
                    SetCommonOption(CommonOption.inclInvoiceInPaymentRun, false),
                    SetCommonOption(CommonOption.newPagePerParty, false),
                    SetCommonOption(CommonOption.showRecap, false)
                ]);
        }

        public abstract Task<IReadOnlyList<FCA.Party>> RefreshPartiesAsync();

        /// <summary>
        /// Keeps receivables accounts for debtors and payables accounts for any other role. An
        /// empty result leaves CurrentAccount unresolved, because the Accounts subscription skips
        /// empty lists.
        /// </summary>
        private async Task RefreshAccounts()
        {
            var accounts = await _accountService.GetAll(CancellationToken);

            Accounts = accounts
                .Where(a => PersonRole == PersonRole.Debtor ? a.IsReceivablesAccount : a.IsPayablesAccount).ToArray();
        }

        /// <summary>
        /// Copies the inherited hot options in order and appends a date hot option bound to
        /// reportDate as the last entry. With two inherited options the result has three, with the
        /// date option at index 2.
        /// </summary>
        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            var parentHotOptions = base.OnCreateStaticHotOptions();

            var hotOptions = new BaseHotOptionViewModel[1 + parentHotOptions.Count];

            var index = 0;

            foreach (var baseHotOptionViewModel in parentHotOptions)
            {
                hotOptions[index] = baseHotOptionViewModel;

                index++;
            }

            hotOptions[index] = new DateHotOptionViewModel(this, "reportDate");

            return [.. hotOptions];
        }
    }
}
