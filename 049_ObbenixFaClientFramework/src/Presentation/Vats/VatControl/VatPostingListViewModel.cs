/*
 * Loads the VAT control postings for one VAT code and account, or the difference postings of
 * closed periods, and shows them as selectable row view models. Each constructor stores a fetch
 * delegate and calls Init, which builds a refresh command whose latest result becomes the Postings
 * array. Activation re-runs that command on VAT notifications, on check selection changes, and on
 * tenant or fiscal year changes. When a new array replaces the old one, the old rows are disposed.
 * Each row reports changes to its Checked flag back to the list, which passes the checked posting
 * ids to the mass mutation model.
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
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.LegacyServices.Customs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    /// <summary>
    /// A navigation page that lists VAT postings and lets the user open a posting's transaction or
    /// linked document, or pick postings for a mass mutation.
    /// </summary>
    public class VatPostingListViewModel : NavigationFramePageViewModel
    {
        /// <summary>
        /// Set once by a constructor. Every refresh calls it, so both kinds of list share the same
        /// refresh, dispose and selection logic.
        /// </summary>
        private readonly Func<CancellationToken, Task<IReadOnlyList<VatPosting>>> _getPostings;

        private INotificationClient<VatUpdatedNotification> NotificationService => this.GetRequiredService<INotificationClient<VatUpdatedNotification>>();

        private IVatControlService VatService => this.GetRequiredService<IVatControlService>();

        private ITransactionManageService TransactionManageService => this.GetRequiredService<ITransactionManageService>();

        /// <summary>
        /// Holds the last result of RefreshPostingsCommand. Postings falls back to an empty array
        /// while this is still unset, so readers never see null.
        /// </summary>
        private ObservableAsPropertyHelper<VatPostingViewModel[]> _postings;
        public VatPostingViewModel[] Postings => _postings?.Value ?? [];

        public string VatCode { get; set; }
        public bool IsDifference { get; set; }

        [Reactive]
        public bool ShowBookedAndDifferenceColumns { get; private set; }

        public ReactiveCommand<Unit, Unit> CloseCommand { get; private set; }

        /// <summary>
        /// Private, so refreshes are triggered only by this class: on activation, by notifications,
        /// by check changes, by tenant or fiscal year changes, and by Refresh.
        /// </summary>
        private ReactiveCommand<Unit, VatPostingViewModel[]> RefreshPostingsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> OpenTransactionCommand { get; private set; }
        public ReactiveCommand<Unit, Unit> OpenLinkedDocumentCommand { get; private set; }

        public VatMassMutationViewModel VatMassMutationViewModel { get; }

        [Reactive]
        public VatPostingViewModel SelectedPosting { get; set; }

        [Reactive]
        public PillData[] Pills { get; private set; }

        public VatChecksSelectionViewModel VatChecksSelectionViewModel { get; }

        /// <summary>
        /// The postings of one VAT code and account in the period, with the checks the user selected.
        /// </summary>
        public VatPostingListViewModel(NavigationFrameViewModel frameVm, string vatCode, int vatId, int accountId, string accountCode,
            decimal rate, DateOnly dateFrom, DateOnly dateUntil, VatChecksSelectionViewModel vatChecksSelectionViewModel)
            : base(frameVm)
        {
            VatCode = vatCode;
            Title = $"{vatCode} / {accountCode}";
            VatChecksSelectionViewModel = vatChecksSelectionViewModel;
            VatMassMutationViewModel = new VatMassMutationViewModel(vatCode);
            // The selected check messages are read each time the delegate runs, not when it is
            // built, so a later change to the selection filters the next refresh. With no
            // selection model, null is passed as the message array.
            _getPostings = ct => VatService.GetVatControlPostings(dateFrom, dateUntil, vatId, accountId, rate,
                VatChecksSelectionViewModel?.SelectedChecks?.Select(x => x.Message).ToArray(), ct);
            Init();
        }

        /// <summary>
        /// The postings changed in closed periods after they were locked (the difference total).
        /// </summary>
        public VatPostingListViewModel(NavigationFrameViewModel frameVm, string title, DateOnly fiscalYearDateFrom, DateOnly fiscalYearDateUntil,
            DateOnly dateFrom, DateOnly dateUntil)
            : base(frameVm)
        {
            // An empty VatCode and IsDifference set to true mark this list as the difference list.
            // The mass mutation model gets an empty code in the same way.
            VatCode = string.Empty;
            IsDifference = true;
            Title = title;
            VatMassMutationViewModel = new VatMassMutationViewModel(string.Empty);
            _getPostings = async ct => (await VatService.GetVatControlDifferencePostings(fiscalYearDateFrom, fiscalYearDateUntil, dateFrom, dateUntil,
                cancellationToken: ct)).Postings;
            Init();
        }

        private void Init()
        {
            // This sets the starting value at once. The tenant subscription below keeps it up to
            // date afterwards.
            ShowBookedAndDifferenceColumns = !Context.CurrentTenant.VatSimplified;
            // Closing disposes the page, which runs OnDisposing and releases the rows and the mass
            // mutation model.
            CloseCommand = ReactiveCommand.Create(() => Dispose());

            RefreshPostingsCommand = CreateRefreshPostingsCommand();
            // ToProperty must be created before the Buffer subscription, because that subscription
            // observes Postings.
            _postings = RefreshPostingsCommand.ToProperty(this, x => x.Postings).DisposeWith(_disposables);
            // Buffer(2, 1) pairs each Postings value with the one before it. The first emission
            // has only one item, so nothing is disposed until a second array arrives.
            _ = this.WhenAnyValue(x => x.Postings).Buffer(2, 1).Subscribe(buf => 
            {
                // For example, if Postings goes from array A to array B, the buffer holds [A, B],
                // and every row in A is disposed while B stays live.
                var oldValue = buf.Count > 1 ? buf[0] : null; 
                if (oldValue is not null) 
                    foreach (var posting in oldValue) 
                        posting.Dispose(); 
            }).DisposeWith(_disposables);

            // Null tenants are ignored. DistinctUntilChanged sets the flag only when the
            // simplified VAT setting actually flips.
            Context.WhenAnyValue(x => x.CurrentTenant)
                .WhereNotNull()
                .Select(tenant => !tenant.VatSimplified)
                .DistinctUntilChanged()
                .Subscribe(showColumns => ShowBookedAndDifferenceColumns = showColumns)
                .DisposeWith(Disposables);

            // Both open commands share this gate, so they can run only while a row is selected.
            var isNotNull = this.WhenAnyValue(x => x.SelectedPosting).Select(x => x is not null);

            // Guid.Empty is used only if the selection is cleared between the can-execute check
            // and execution. HandleExceptions routes errors to this view model.
            OpenTransactionCommand = ReactiveCommand.Create(() => TransactionManageService.OpenTransaction(SelectedPosting?.TransactionId ?? Guid.Empty), isNotNull).HandleExceptions(this);
            OpenLinkedDocumentCommand = ReactiveCommand.Create(() => TransactionManageService.OpenLinkedDocument(SelectedPosting?.TransactionId ?? Guid.Empty), isNotNull).HandleExceptions(this);
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);
            
            // Whenever the list is replaced, the mass mutation ids are recomputed. New rows start
            // unchecked, so this clears any ids from the old list.
            this.WhenAnyValue(x => x.Postings).Subscribe(_ => OnPostingChecked()).DisposeWith(disposables);
            
            // Each VAT update notification reloads the list. In the statement below, a missing
            // checks model yields a single refresh on activation. Otherwise each SelectedChecks
            // value, including the current one, first rebuilds the pills and then refreshes.
            NotificationService.NotificationsStream
                               .Select(x => Unit.Default)
                               .InvokeCommand(RefreshPostingsCommand)
                               .DisposeWith(disposables);

            (VatChecksSelectionViewModel is null ? Observable.Return(Unit.Default) : VatChecksSelectionViewModel!.WhenAnyValue(x => x.SelectedChecks).Do(_ => AdjustPills()).Select(_ => Unit.Default))
                .InvokeCommand(RefreshPostingsCommand)
                .DisposeWith(disposables);

            SubscribeToFiscalYearChanging(disposables);
            SubscribeToTenantChanging(disposables);
        }

        protected override void OnTenantChanging(Tenant tenant)
        {
            base.OnTenantChanging(tenant);
            // Tenant changes that happen while the page is inactive do not fetch anything.
            // Activation triggers a fresh load anyway.
            if (IsModelActivated)
                RefreshPostingsCommand?.Execute().Subscribe().DisposeWith(Disposables);
        }

        protected override void OnFiscalYearChanging(FiscalYear fiscalYear)
        {
            base.OnFiscalYearChanging(fiscalYear);
            if (IsModelActivated)
                RefreshPostingsCommand?.Execute().Subscribe().DisposeWith(Disposables);
        }

        /// <summary>
        /// Public entry point for the framework to reload the list on demand.
        /// </summary>
        public override void Refresh() => RefreshPostingsCommand?.Execute().Subscribe().DisposeWith(_disposables);

        private ReactiveCommand<Unit, VatPostingViewModel[]> CreateRefreshPostingsCommand()
        {
            return ReactiveCommand.CreateFromTask(async () =>
            {
                // Uses the page's CancellationToken, so the pending fetch is cancelled together
                // with the page.
                return await GetPostings(CancellationToken);
            }).HandleExceptions(this);
        }

        /// <summary>
        /// Only the current array is disposed here. Earlier arrays were already disposed by the
        /// Buffer subscription.
        /// </summary>
        protected override void OnDisposing()
        {
            base.OnDisposing();
            VatMassMutationViewModel.Dispose();

            if (_postings?.Value is not null)
                foreach (var posting in _postings.Value)
                    posting.Dispose();
        }

        /// <summary>
        /// Maps each transfer object to a row that starts unchecked. Its messages are joined with
        /// ". ", so messages "A" and "B" become "A. B".
        /// </summary>
        private async Task<VatPostingViewModel[]> GetPostings(CancellationToken ct) =>
            (await _getPostings.Invoke(ct)).Select(x => new VatPostingViewModel(this, false, x.TransactionId, x.PostingId, x.DocumentNumber, x.DisplayInvoiceNumber, x.ValueDate, x.VatId, x.VatCode, x.VatRate, x.AccountId, x.AccountCode, x.Text, x.DisplayPartyNumber, x.PartyNotes, x.NetAmount, x.VatAmount, x.CalculatedVatAmount, x.VatAmountDifference, x.NetFcAmount, x.VatFcAmount, x.CalculatedVatFcAmount, x.VatFcAmountDifference, string.Join(". ", x.Messages.Select(a => a.Message)), x.ModifyDate, x.HasDocument, x.HasHighlightedErrors,x.HasHighlightedWarnings)).ToArray();

        /// <summary>
        /// Called by each row when its Checked flag changes. It collects the PostingIds of the
        /// checked rows, so with no checked rows the mass mutation model gets an empty array.
        /// </summary>
        internal void OnPostingChecked() => VatMassMutationViewModel.PostingIds = Postings?.Where(x => x.Checked).Select(x => x.PostingId).ToArray() ?? [];

        private void AdjustPills()
        {
            var pills = new List<PillData>();

            // If the checks model is null, the comparison is false, so no checks pill is added and
            // Pills becomes empty.
            if (VatChecksSelectionViewModel?.AvailableChecks.Length > 0)
                pills.Add(new PillData(VatLocalization.VatControl_Pills_Checks_Title, VatLocalization.VatControl_Pills_Checks_Title, VatChecksSelectionViewModel.Subtitle, "Checks"));

            Pills = [.. pills];
        }
    }

    /// <summary>
    /// One row of the posting list. It holds the posting's values and a Checked flag whose changes
    /// are passed on to the owning list.
    /// </summary>
    public class VatPostingViewModel : ViewModelBase
    {
        private readonly VatPostingListViewModel _ownerModel;

        /// <summary>
        /// Takes all values as arguments. Only Checked can change after construction.
        /// </summary>
        public VatPostingViewModel(VatPostingListViewModel ownerModel, bool @checked, Guid transactionId, Guid postingId, int documentNumber, string invoiceNumber, DateOnly date, int vatId, string vatCode, decimal vatRate, int accountId, string accountCode, string text, string partyNumber, string partyNotes, decimal netAmount, decimal vatAmount, decimal calculatedAmount, decimal difference, decimal netFcAmount, decimal vatFcAmount, decimal calculatedFcAmount,decimal differenceFcAmount, string message, DateOnly modifyDate, bool hasLink, bool hasHighlightedErrors, bool hasHighlightedWarnings)
        {
            _ownerModel = ownerModel;
            Checked = @checked;
            TransactionId = transactionId;
            PostingId = postingId;
            DocumentNumber = documentNumber;
            InvoiceNumber = invoiceNumber;
            Date = date;
            VatId = vatId;
            VatCode = vatCode;
            VatRate = vatRate;
            AccountId = accountId;
            AccountCode = accountCode;
            Text = text;
            PartyNumber = partyNumber;
            PartyNotes = partyNotes;
            NetAmount = netAmount;
            VatAmount = vatAmount;
            CalculatedAmount = calculatedAmount;
            Difference = difference;
            NetFcAmount = netFcAmount;
            VatFcAmount = vatFcAmount;
            CalculatedFcAmount = calculatedFcAmount;
            DifferenceFcAmount = differenceFcAmount; 
            Message = message;
            ModifyDate = modifyDate;
            HasLink = hasLink;
            HasHighlightedErrors = hasHighlightedErrors;
            HasHighlightedWarnings = hasHighlightedWarnings;

            // WhenAnyValue also emits the starting value, so the owner is notified once during
            // construction and then again on every toggle.
            this.WhenAnyValue(x => x.Checked).Subscribe(x => _ownerModel.OnPostingChecked()).DisposeWith(_disposables);
        }

        [Reactive]
        public bool Checked { get; set; }
        public Guid TransactionId { get; }
        public Guid PostingId { get; }
        public int DocumentNumber { get; }
        public string InvoiceNumber { get; }
        public DateOnly Date { get; }
        public int VatId { get; }
        public string VatCode { get; }
        public decimal VatRate { get; }
        public int AccountId { get; }
        public string AccountCode { get; }
        public string Text { get; }
        public string PartyNumber { get; }
        public string PartyNotes { get; }
        public decimal NetAmount { get; }
        public decimal VatAmount { get; }
        /// <summary>
        /// Same value as VatAmount, exposed under a second name.
        /// </summary>
        public decimal PostedAmount => VatAmount;
        public decimal CalculatedAmount { get; }
        public decimal Difference { get; }
        public decimal NetFcAmount { get; }
        public decimal VatFcAmount { get; }
        /// <summary>
        /// Same value as VatFcAmount, exposed under a second name.
        /// </summary>
        public decimal PostedFcAmount => VatFcAmount;
        public decimal CalculatedFcAmount { get; }
        public decimal DifferenceFcAmount { get; }
        public string Message { get; }
        public DateOnly ModifyDate { get; }
        public bool HasLink { get; }
        public bool HasHighlightedErrors { get; }
        public bool HasHighlightedWarnings { get; }
    }
}
