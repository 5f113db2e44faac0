/*
 * Holds the options for the receivables open-invoices report by due date and uses reactive
 * subscriptions to keep dependent options consistent. The constructor fills the option dictionary
 * with defaults and picks the party-number ordering from a tenant setting. It then wires
 * subscriptions that keep open status and payment-run inclusion in step, keep a new page per party
 * apart from invoice-date ordering, and resolve the current account from the account id. An init
 * command loads receivables accounts asynchronously, and their arrival sets the current account if
 * none was chosen. A report-date hot option is added after the inherited hot options.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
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

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables
{
    public class ReceivablesOpenInvoicesDueDateViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;

        /// <summary>
        /// Ordering choices offered for the invoice order option, built in the constructor from
        /// party name plus one party-number variant.
        /// </summary>
        public ICollection<InvoiceReportOrder> AllInvoiceReportOrderValues { get; }

        /// <summary>
        /// Both services are resolved through GetRequiredService on every access, because these are
        /// expression-bodied properties rather than stored fields.
        /// </summary>
        private IAccountService _accountService => this.GetRequiredService<IAccountService>();
        internal IPartyService _partyService => this.GetRequiredService<IPartyService>();

        /// <summary>
        /// Starts as an empty array so the account subscriptions filter everything out until
        /// RefreshAccounts assigns the loaded receivables accounts.
        /// </summary>
        [Reactive] public Account[] Accounts { get; private set; }
        /// <summary>
        /// Account matching the accountFID option, or the first loaded account when no id matches.
        /// </summary>
        [Reactive] private Account CurrentAccount { get; set; }
        public PartiesSelectionViewModel PartiesSelectionViewModel { get; }

        private ReactiveCommand<Unit, Unit> RefreshAccountsCommand { get; }

        public ReceivablesOpenInvoicesDueDateViewModel()
        {
            // Party name always comes first, and the tenant setting below adds one number
            // ordering; a tenant using free numbers gets [PartyName, PartyFreeNum].
            AllInvoiceReportOrderValues = new List<InvoiceReportOrder>([InvoiceReportOrder.PartyName]);
            Accounts = [];

            if (Context.CurrentTenant.ReportOptions.UseDebtorPartyFreeNumber)
            {
                AllInvoiceReportOrderValues.Add(InvoiceReportOrder.PartyFreeNum);
            }
            else
            {
                AllInvoiceReportOrderValues.Add(InvoiceReportOrder.PartyNum);
            }

            // With -1, no loaded account matches, so the account subscriptions fall back to the
            // first account.
            Options[ReportOptionName.accountFID] = -1;
            Options[ReportOptionName.additionalTitle] = string.Empty;
            Options[ReportOptionName.openStatus] = InvoiceSelectEnum.ConfirmedOpen.Id;
            Options[ReportOptionName.reportDate] = DateTime.Now;
            Options[ReportOptionName.sinceFirstLimit] = 30;
            Options[ReportOptionName.sinceSecondLimit] = 15;
            Options[ReportOptionName.afterFirstLimit] = 15;
            Options[ReportOptionName.afterSecondLimit] = 30;
            Options[ReportOptionName.invoiceOrder] = InvoiceReportOrder.PartyName.Id;
            Options[ReportOptionName.newPagePerParty] = false;
            // Starts with all parties included and an empty explicit list of party numbers.
            Options[ReportOptionName.allParties] = true;
            Options[ReportOptionName.partyNumbers] = Array.Empty<int>();
            PartiesSelectionViewModel = this.CreateViewModel<PartiesSelectionViewModel>(() => new PartiesSelectionViewModel(this, PersonRole.Debtor));

            // Errors thrown while loading accounts go through HandleExceptions with this view
            // model.
            RefreshAccountsCommand = ReactiveCommand.CreateFromTask(RefreshAccounts)
                .HandleExceptions(this);

            // When the account id changes, it is resolved against the loaded accounts. The Where
            // skips this while the list is empty, and an unknown id such as -1 gives the first
            // account.
            Options.WhenAnyValue<int>(ReportOptionName.accountFID)
                .Where(_ => Accounts != null && Accounts.Any())
                .Select(id => Accounts.SingleOrDefault(x => x.Id == id) ?? Accounts.FirstOrDefault())
                .Subscribe(x => CurrentAccount = x)
                .DisposeWith(_disposables);

            // Derives the payment-run flag from the open status: it is true only for
            // ConfirmedOpen, and any other status id gives false.
            Options.WhenAnyValue<int>(ReportOptionName.openStatus, true).Subscribe(x =>
            {
                Options[ReportOptionName.inclInvoiceInPaymentRun] = (x == InvoiceSelectEnum.ConfirmedOpen.Id);
            }).DisposeWith(_disposables);

            // A new page per party cannot be combined with invoice-date ordering, so turning it on
            // while ordering by invoice date switches the order to party name.
            Options.WhenAnyValue<bool>(ReportOptionName.newPagePerParty).Subscribe(x =>
            {
                if (x && (int)Options[ReportOptionName.invoiceOrder] == InvoiceReportOrder.InvoiceDate.Id)
                {
                    Options[ReportOptionName.invoiceOrder] = InvoiceReportOrder.PartyName.Id;
                }
            }).DisposeWith(_disposables);

            // The other direction of the same rule: choosing invoice-date ordering while a new
            // page per party is on turns the new page off.
            Options.WhenAnyValue<int>(ReportOptionName.invoiceOrder).Subscribe(x =>
            {
                if (x == InvoiceReportOrder.InvoiceDate.Id && (bool)Options[ReportOptionName.newPagePerParty])
                {
                    Options[ReportOptionName.newPagePerParty] = false;
                }
            }).DisposeWith(_disposables);

            // Writes the open status back from the payment-run flag: true gives ConfirmedOpen and
            // false gives NotConfirmedOpen. Together with the openStatus subscription, this keeps
            // the two options mirrored.
            Options.WhenAnyValue<bool>(ReportOptionName.inclInvoiceInPaymentRun).Subscribe(x =>
            {
                Options[ReportOptionName.openStatus] = x ?
                    InvoiceSelectEnum.ConfirmedOpen.Id : InvoiceSelectEnum.NotConfirmedOpen.Id;
            }).DisposeWith(_disposables);

            // Once a non-empty account list arrives, sets the current account only if none was
            // chosen yet. It uses the same id-or-first rule as the accountFID subscription.
            this.WhenAnyValue(x => x.Accounts)
            .WhereNotNull()
            .Where(x => x.Any())
            .Subscribe(x =>
            {
                if (CurrentAccount == null)
                {
                    var account = x.SingleOrDefault(a => a.Id == (int)Options[ReportOptionName.accountFID]) ?? x.FirstOrDefault();
                    CurrentAccount = account;
                }
            })
            .DisposeWith(_disposables);

            // Runs the account load at initialisation; the subscription is disposed together with
            // the view model.
            this.ExecInitCommand(RefreshAccountsCommand)
                .DisposeWith(_disposables);
        }

        /// <summary>
        /// Adds three options, each passed false, after the inherited common options.
        /// </summary>
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Concat(
            [
                SetCommonOption(CommonOption.inclInvoiceInPaymentRun, false),
                SetCommonOption(CommonOption.newPagePerParty, false),
                SetCommonOption(CommonOption.showRecap, false),
            ]);
        }

        /// <summary>
        /// Assigning Accounts raises the Accounts subscription in the constructor, which then picks
        /// the current account.
        /// </summary>
        private async Task RefreshAccounts()
        {
            var data = await _accountService.GetAll(CancellationToken);
            // Keeps only accounts flagged as receivables accounts.
            Accounts = data.Where(a => a.IsReceivablesAccount).ToArray();
        }

        /// <summary>
        /// Copies the base hot options into an array one slot longer and puts the report-date
        /// option last. For example, two base options give three entries with the date at index 2,
        /// and no base options give just the date option.
        /// </summary>
        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            var baseHotOptions = base.OnCreateStaticHotOptions();
            int i = 0;
            BaseHotOptionViewModel[] specifcHotOptions = new BaseHotOptionViewModel[1 + baseHotOptions.Count];
            foreach (var baseHotOption in baseHotOptions)
            {
                specifcHotOptions[i] = baseHotOption;
                i++;
            }
            specifcHotOptions[i] = new DateHotOptionViewModel(this, ReportOptionName.reportDate);
            return specifcHotOptions;
        }
    }
}
