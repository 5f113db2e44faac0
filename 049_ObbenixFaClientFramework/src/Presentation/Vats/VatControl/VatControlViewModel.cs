/*
 * Loads a VAT control review for the current fiscal year, the chosen period, currency and
 * highlighted checks, and lets the user open postings, preview, print, export or save the report.
 * Every server call takes its arguments from BuildVatControlRequestParameters, and RefreshCommand
 * writes the response back into the ranges, model, available checks and currencies. Two lock flags
 * stop the period and currency subscriptions from starting a second refresh when RefreshCommand
 * itself writes SelectedRange or SelectedCurrency. VatGroups and HighlightedMessages are derived
 * reactively, and the pills are rebuilt whenever the currencies, the period or the selected checks
 * change. Report output goes through a temporary file that print and save delete at once and
 * preview deletes once the viewer process exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Framework.Services;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    /// <summary>
    /// ViewModel for the VAT control review page.
    /// </summary>
    public class VatControlViewModel : NavigationFramePageViewModel
    {
        /// <summary>
        /// RefreshCommand sets this around its own write of SelectedRange, so the SelectedRange
        /// subscription in OnWhenActivated skips it; without the flag every refresh would start
        /// another.
        /// </summary>
        private bool _lockSeletedRange;
        /// <summary>
        /// Does the same job as the range flag, but for SelectedCurrency; the currency subscription
        /// filters on it, and RefreshCommand clears it in a finally block.
        /// </summary>
        private bool _lockSelectedCurrency;
        /// <summary>
        /// Backs VatGroups: the non-null sections followed by the visible totals, rebuilt each time
        /// VatControl changes.
        /// </summary>
        private readonly ObservableAsPropertyHelper<VatGroup[]> _vatGroups;
        /// <summary>
        /// Backs HighlightedMessages with the message values of the checks selected in
        /// VatChecksSelectionViewModel.
        /// </summary>
        public readonly ObservableAsPropertyHelper<VatControlMessageEnum[]> _highlightedMessages;

        private INotificationManager NotificationManager => this.GetRequiredService<INotificationManager>();

        private IVatControlService VatService => this.GetRequiredService<IVatControlService>();

        private INotificationClient<VatUpdatedNotification> NotificationService => this.GetRequiredService<INotificationClient<VatUpdatedNotification>>();

        public VatGroup[] VatGroups => _vatGroups.Value;

        [Reactive]
        public string[] Currencies { get; set; }

        [Reactive]
        public string SelectedCurrency { get; set; }

        [Reactive]
        public VatControlMessageDefinition[] AvailableMessages { get; private set; }

        /// <summary>
        /// Falls back to an empty array, so callers can use the result without a null check.
        /// </summary>
        public VatControlMessageEnum[] HighlightedMessages => _highlightedMessages.Value ?? Array.Empty<VatControlMessageEnum>();

        [Reactive]
        public VatControlData VatControl { get; private set; }

        [Reactive]
        public VatControlItemBase SelectedItem { get; set; }

        [Reactive]
        public VatDateRange[] Ranges { get; private set; }

        [Reactive]
        public VatDateRange SelectedRange { get; set; }

        public override bool CanClose => false;

        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

        public ReactiveCommand<Unit, Unit> SettingsCommand { get; }

        public ReactiveCommand<Unit, Unit> ShowPopupPdfCommand { get; }

        public ReactiveCommand<Unit, Unit> PrintPdfCommand { get; }

        public ReactiveCommand<Unit, Unit> ShowPostingsCommand { get; }

        public ReactiveCommand<Unit, Unit> ShowPostLockChangesCommand { get; }

        public ReactiveCommand<(VatControlExportFormat, IFileDialogService), Unit> ExportCommand { get; }

        public ReactiveCommand<ISaveReportFileDialogService, Unit> SaveCommand { get; }

        [Reactive]
        public VatControlExportFormat SelectedExportFormat { get; set; }

        [Reactive]
        public PillData[] Pills { get; private set; }

        [Reactive]
        public bool ShowBookedAndDifferenceColumns { get; private set; }

        public VatChecksSelectionViewModel VatChecksSelectionViewModel { get; }

        public override string PermissionKey => "vat.control.review";

        protected override bool IsSubscribeToFiscalYearChanging => true;

        protected override bool IsSubscribeToTenantChanging => true;

        /// <summary>
        /// Range chosen by the user as a custom period.
        /// </summary>
        public VatDateRange CustomRange { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VatControlViewModel"/> class.
        /// </summary>
        /// <param name="frameVm">The navigation frame hosting the page.</param>
        public VatControlViewModel(NavigationFrameViewModel frameVm) : base(frameVm)
        {
            GetInitializationMessageFrom(NotificationManager);
            SelectedCurrency = string.Empty;
            Currencies = Array.Empty<string>();
            AvailableMessages = Array.Empty<VatControlMessageDefinition>();
            Ranges = Array.Empty<VatDateRange>();
            Pills = Array.Empty<PillData>();
            // Tenants with simplified VAT do not get the booked and difference columns; the tenant
            // subscription at the end of the constructor keeps this current afterwards.
            ShowBookedAndDifferenceColumns = !Context.CurrentTenant.VatSimplified;

            // Starts with the still-empty AvailableMessages; the AvailableMessages subscription
            // below passes the real definitions on once a refresh fills them.
            VatChecksSelectionViewModel = new VatChecksSelectionViewModel(AvailableMessages, null);
            this.ConfigureParent(VatChecksSelectionViewModel);
            VatChecksSelectionViewModel.DisposeWith(this);

            // A null selection becomes an empty array, so HighlightedMessages never carries null.
            _highlightedMessages = this.WhenAnyValue(x => x.VatChecksSelectionViewModel.SelectedChecks)
                .Select(checks => checks?.Select(x => x.Message).ToArray() ?? Array.Empty<VatControlMessageEnum>())
                .ToProperty(this, x => x.HighlightedMessages)
                .DisposeWith(Disposables);

            this.WhenAnyValue(x => x.AvailableMessages)
                .Subscribe(msgs => VatChecksSelectionViewModel.AvailableChecks = msgs ?? Array.Empty<VatControlMessageDefinition>())
                .DisposeWith(Disposables);

            // Preview, print, export and save are gated on Initialized, and each one clears it
            // while it works, so they cannot overlap.
            var canExecute = this.WhenAnyValue(x => x.Initialized);

            RefreshCommand = ReactiveCommand.CreateFromTask(async cancellationToken =>
            {
                var parameters = BuildVatControlRequestParameters();
                var result = await VatService.GetVatControl(
                    parameters.FiscalYearDateFrom,
                    parameters.FiscalYearDateUntil,
                    parameters.DateFrom,
                    parameters.DateUntil,
                    parameters.CurrencyCode,
                    parameters.Messages,
                    parameters.PeriodType,
                    cancellationToken);

                Ranges = result.AllDateRanges.ToArray();
                // A custom period is kept in CustomRange, so CreatePeriodSelectionViewModel can
                // offer it again later.
                if (result.SelectedPeriod.PeriodType == VatPeriodType.Custom)
                {
                    CustomRange = result.SelectedPeriod;
                }

                _lockSeletedRange = true;
                SelectedRange = result.SelectedPeriod;
                _lockSeletedRange = false;

                VatControl = VatControlModelMapper.ToModel(result);
                AvailableMessages = result.AvailableMessages.ToArray();
                Currencies = result.AvailableCurrencies.ToArray();

                // If the user's currency is missing from the returned list (compared
                // case-insensitively), it switches to the first available one without the lock, so
                // the currency subscription starts a new refresh. Otherwise the server's currency
                // is adopted under the lock. Example: "usd" against ["EUR","CHF"] becomes "EUR"
                // and reloads; an empty selection with response "EUR" becomes "EUR" silently;
                // "usd" against ["USD"] with response "USD" stays unchanged.
                var responseCurrency = result.SelectedCurrency;
                if (!string.IsNullOrWhiteSpace(SelectedCurrency)
                    && !Currencies.Contains(SelectedCurrency, StringComparer.OrdinalIgnoreCase)
                    && Currencies.Length != 0)
                {
                    SelectedCurrency = Currencies[0];
                }
                else if (!string.Equals(SelectedCurrency, responseCurrency, StringComparison.OrdinalIgnoreCase))
                {
                    _lockSelectedCurrency = true;
                    try
                    {
                        SelectedCurrency = responseCurrency;
                    }
                    finally
                    {
                        _lockSelectedCurrency = false;
                    }
                }
            }).HandleExceptions(this, true, true);

            SettingsCommand = ReactiveCommand.CreateFromTask(async cancellationToken =>
            {
                // Initialized is cleared while the report definition and its options load, then
                // set again before the modal opens.
                Initialized = false;
                // A fresh GUID names a message-bus contract for this one options dialog; the
                // finally block removes it whether the dialog succeeds or throws.
                var messageContract = Guid.NewGuid().ToString();
                try
                {
                    var reportDto = await GetVatControlReport(cancellationToken);
                    var report = new ReportItemViewModel(this, reportDto.Id, null, reportDto.Title, reportDto.SubTitle, reportDto.Description,
                        new CategoryItem(reportDto.Category, reportDto.Category), reportDto.ReportType, reportDto.IsDefault, false,
                        reportDto.IsFavorite, reportDto.AutoRefresh);

                    // The options view model is disposed when the lambda exits, which happens only
                    // after the modal settings dialog has closed.
                    using var optionsViewModel = this.CreateViewModel(
                        () => BaseReportOptionsViewModel.CreateFrom(report, Guid.Empty, false, messageContract), true);
                    optionsViewModel.ActivateModel();
                    Initialized = true;

                    using var vm = this.CreateViewModel(() => new ReportOptionsViewModel(report, optionsViewModel), false);
                    await this.ShowModalSettings(vm);
                }
                finally
                {
                    MessageBusContractCleaner.RemoveContract(messageContract);
                }
            }).HandleExceptions(this, true, true);

            ShowPopupPdfCommand = ReactiveCommand.CreateFromTask(async cancellationToken =>
            {
                Initialized = false;
                var pdfFile = await GetReportPdf(cancellationToken);
                // Opens the PDF in an external process. Deleting the file is deferred to the
                // disposal of this view model: at that point it waits for the viewer to exit and
                // then deletes the file, logging any error. If no process is returned, the file
                // stays on disk.
                var process = ProcessHelper.Start(pdfFile, null);
                if (process != null)
                {
                    _disposables.Add(Disposable.Create(async () =>
                    {
                        try
                        {
                            await process.WaitForExitAsync(default);
                            if (process.HasExited)
                            {
                                File.Delete(pdfFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex, "Error occurred while closing the report preview process. PdfFile: {PdfFile}", pdfFile);
                        }
                    }));
                }
                Initialized = true;
            }, canExecute).HandleExceptions(this, true, true);

            PrintPdfCommand = ReactiveCommand.CreateFromTask(async cancellationToken =>
            {
                Initialized = false;
                var pdfFile = await GetReportPdf(cancellationToken);
                // The temporary PDF is deleted as soon as PrintPdf returns; a failed delete is
                // logged rather than thrown.
                this.GetRequiredService<IPrintPdfService>().PrintPdf(pdfFile);
                try
                {
                    File.Delete(pdfFile);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Error occurred while temporary pdf file deleted. PdfFile: {PdfFile}", pdfFile);
                }
                Initialized = true;
            }, canExecute).HandleExceptions(this, true, true);

            // Postings can be opened only when an account row is selected and the page is
            // initialized.
            var canShowPostings = this.WhenAnyValue(x => x.SelectedItem, x => x.Initialized)
                .Select(x => x.Item1 is VatAccountItem && x.Item2);

            ShowPostingsCommand = ReactiveCommand.Create(() =>
            {
                // The type is checked again because the command can also be executed directly,
                // without its canExecute.
                if (SelectedItem is not VatAccountItem selectedItem)
                {
                    return;
                }

                // With no period selected, for example after ResetCustomPeriod, the postings cover
                // the whole current fiscal year.
                var dateFrom = SelectedRange?.DateFrom ?? DateOnly.FromDateTime(Context.CurrentFiscalYear.DateFrom);
                var dateUntil = SelectedRange?.DateUntil ?? DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil);
                var postingList = this.CreateViewModel(() => new VatPostingListViewModel(frameVm, selectedItem.Code, selectedItem.VatId,
                    selectedItem.AccountId, selectedItem.AccountCode, selectedItem.Rate, dateFrom, dateUntil, VatChecksSelectionViewModel), false);
                frameVm.NavigateTo(postingList);
            }, canShowPostings).HandleExceptions(this, true, true);

            // Enabled only when a period is selected and the model has a visible Difference total.
            var canShowPostLockChanges = this.WhenAnyValue(x => x.VatControl, x => x.SelectedRange,
                (vatControl, selectedRange) => selectedRange != null && HasPostLockChanges(vatControl));

            ShowPostLockChangesCommand = ReactiveCommand.Create(() =>
            {
                if (SelectedRange == null)
                {
                    return;
                }

                // The post-lock list receives both the fiscal year bounds and the selected period
                // bounds.
                var fiscalYearDateFrom = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateFrom);
                var fiscalYearDateUntil = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil);
                var postingList = this.CreateViewModel(() => new VatPostingListViewModel(frameVm, VatLocalization.VatControl_PostLockChanges_ViewTitle,
                    fiscalYearDateFrom, fiscalYearDateUntil, SelectedRange.DateFrom, SelectedRange.DateUntil), false);
                frameVm.NavigateTo(postingList);
            }, canShowPostLockChanges).HandleExceptions(this, true, true);

            ExportCommand = ReactiveCommand.CreateFromTask<(VatControlExportFormat, IFileDialogService)>(async parameter =>
            {
                var (format, fileDialogService) = parameter;
                SelectedExportFormat = format;
                // The extension is the lower-cased enum member name; a member named Abc would give
                // "<base>.abc".
                var fileName = BuildExportFileName(format.ToString().ToLowerInvariant());
                var filePath = fileDialogService.SetFilePath(fileName, null);
                // A null path means the user cancelled; the method returns before Initialized is
                // touched.
                if (filePath == null)
                {
                    return;
                }

                Initialized = false;
                NotificationManager.Send(new NotificationMessage("Export Vat Control report file", null, null));
                var parameters = BuildVatControlRequestParameters();
                using var stream = await VatService.ExportVatControl(
                    parameters.FiscalYearDateFrom,
                    parameters.FiscalYearDateUntil,
                    parameters.DateFrom,
                    parameters.DateUntil,
                    format,
                    parameters.CurrencyCode,
                    parameters.Messages,
                    parameters.PeriodType,
                    CancellationToken);
                // File.Create overwrites an existing file at the chosen path with the exported
                // stream.
                using var fileStream = File.Create(filePath);
                await stream.CopyToAsync(fileStream, CancellationToken);
                Initialized = true;
            }, canExecute).HandleExceptions(this, true, true);

            SaveCommand = ReactiveCommand.CreateFromTask<ISaveReportFileDialogService>(async dialog =>
            {
                // The dialog returns the chosen format and path together; null means the user
                // cancelled.
                var saveTarget = dialog.PickSaveFile(BuildExportFileBaseName());
                if (saveTarget == null)
                {
                    return;
                }

                Initialized = false;
                NotificationManager.Send(new NotificationMessage("Save Vat Control report file", null, null));
                // The report is rendered to a temporary file and copied over the target, replacing
                // any existing file. The temporary file is deleted in the finally block even if
                // the copy fails, and delete errors are only logged, so they do not replace the
                // copy exception.
                var reportFile = await GetReportFile(saveTarget.Format, CancellationToken);
                try
                {
                    File.Copy(reportFile, saveTarget.FilePath, true);
                }
                finally
                {
                    try
                    {
                        File.Delete(reportFile);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, "Error occurred while temporary report file deleted. ReportFile: {ReportFile}", reportFile);
                    }
                }
                Initialized = true;
            }, canExecute).HandleExceptions(this, true, true);

            _vatGroups = this.WhenAnyValue(x => x.VatControl)
                .Select(vatControl =>
                {
                    // Before the first refresh there is no model, so the grid gets no groups.
                    if (vatControl == null)
                    {
                        return Array.Empty<VatGroup>();
                    }

                    // The four sections keep this fixed order, and absent sections are dropped.
                    var sections = new[]
                        {
                            vatControl.SalesTaxSection,
                            vatControl.AcquisitionTaxSection,
                            vatControl.InputTaxSection,
                            vatControl.NoVatSection
                        }
                        .Where(section => section != null)
                        .Cast<VatGroup>()
                        .ToArray();

                    // Only totals in the Visible state become rows.
                    var visibleTotals = vatControl.Totals
                        .Where(x => x.State == VatControlVisibilityState.Visible)
                        .ToArray();

                    // Each visible total becomes a group named and titled by its caption, with net
                    // and VAT amounts only and no summaries or subgroups. The next-to-last flag is
                    // true for every total except the grand total, and the last flag is true only
                    // for the grand total.
                    return sections
                        .Concat(visibleTotals.Select(t => new VatGroup(
                            t.Caption,
                            t.Caption,
                            ToVatGroupType(t.Type),
                            ToAmounts(t.Value),
                            Array.Empty<VatSummary>(),
                            Array.Empty<VatSubGroup>(),
                            false,
                            false,
                            t.Type != VatControlTotalType.GrandTotal,
                            t.Type == VatControlTotalType.GrandTotal)))
                        .ToArray();
                })
                .ToProperty(this, x => x.VatGroups)
                .DisposeWith(Disposables);

            // Keeps the column visibility in step with tenant switches; DistinctUntilChanged skips
            // writes when the flag does not change.
            Context.WhenAnyValue(x => x.CurrentTenant)
                .WhereNotNull()
                .Select(tenant => !tenant.VatSimplified)
                .DistinctUntilChanged()
                .Subscribe(showColumns => ShowBookedAndDifferenceColumns = showColumns)
                .DisposeWith(Disposables);
        }

        private Task<string> GetReportPdf(CancellationToken cancellationToken)
        {
            return GetReportFile(ExportTarget.Pdf, cancellationToken);
        }

        /// <summary>
        /// Fetches the default VAT control report and its option data, overwrites the period,
        /// currency and language options with the current selection so the file matches the screen,
        /// then exports it and returns the path of the file.
        /// </summary>
        private async Task<string> GetReportFile(ExportTarget exportTarget, CancellationToken cancellationToken)
        {
            var reportHelperService = this.GetRequiredService<ReportHelperService>();
            var previewService = this.GetRequiredService<IReportPreviewService>();
            var report = await GetVatControlReport(cancellationToken);
            var optionData = await reportHelperService.GetReportOptionData(report.Title, report.Id, null, cancellationToken);
            var parameters = BuildVatControlRequestParameters();

            // These keys are written into the option values that are passed to ExportReport,
            // replacing any stored defaults.
            var values = optionData.ReportOptions.Values;
            values["fiscalYearDateFrom"] = parameters.FiscalYearDateFrom;
            values["fiscalYearDateUntil"] = parameters.FiscalYearDateUntil;
            values["dateFrom"] = parameters.DateFrom;
            values["dateUntil"] = parameters.DateUntil;
            values["selectedPeriodType"] = parameters.PeriodType;
            values["currencyCode"] = parameters.CurrencyCode;
            values["reportLanguage"] = Context.CurrentLocalization.Code;

            return await previewService.ExportReport(NotificationManager, optionData, exportTarget, CurrentCulture, cancellationToken);
        }

        private string BuildExportFileName(string extension)
        {
            return BuildExportFileBaseName() + "." + extension;
        }

        /// <summary>
        /// The suffix depends on the period. No period gives the current local time as
        /// yyyyMMdd_HHmmss. Reconciliation gives the year alone. Custom gives both bounds as
        /// dd.MM.yyyy joined by a hyphen. Any other period gives the short name and year joined by
        /// an underscore, for example "Q1_" followed by the year.
        /// </summary>
        private string BuildExportFileBaseName()
        {
            var prefix = VatLocalization.VatControl_ExportFileName_Prefix;
            var range = SelectedRange;
            var suffix = range switch
            {
                null => DateTime.Now.ToString("yyyyMMdd_HHmmss"),
                { PeriodType: VatPeriodType.Reconciliation } => range.Year.ToString(),
                { PeriodType: VatPeriodType.Custom } => $"{range.DateFrom:dd.MM.yyyy}-{range.DateUntil:dd.MM.yyyy}",
                _ => $"{range.ShortName}_{range.Year}"
            };
            return prefix + "_" + suffix;
        }

        /// <summary>
        /// Throws InvalidOperationException when none of the default reports has the VAT control
        /// report type id.
        /// </summary>
        private async Task<ReportDto> GetVatControlReport(CancellationToken cancellationToken)
        {
            var reports = await this.GetRequiredService<IReportService>().GetDefaultReports(null, null, cancellationToken);
            return reports.FirstOrDefault(x => x.ReportType == ReportType.Gl_Vat_Control.Id)
                ?? throw new InvalidOperationException("Vat Control report not found");
        }

        private VatControlMessageEnum[] ResolveHighlightedMessagesForRequest()
        {
            // With no checks available, for example before the first refresh, null is sent;
            // otherwise the highlighted selection is sent, which may be an empty array.
            if (AvailableMessages.Length == 0)
            {
                return null;
            }
            return HighlightedMessages;
        }

        /// <summary>
        /// This single tuple feeds the refresh, export and report-option paths, so all three always
        /// describe the same selection.
        /// </summary>
        private (DateOnly FiscalYearDateFrom, DateOnly FiscalYearDateUntil, DateOnly? DateFrom, DateOnly? DateUntil, string CurrencyCode, VatControlMessageEnum[] Messages, VatPeriodType? PeriodType) BuildVatControlRequestParameters()
        {
            var fiscalYearDateFrom = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateFrom);
            var fiscalYearDateUntil = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil);
            DateOnly? dateFrom = SelectedRange?.DateFrom;
            DateOnly? dateUntil = SelectedRange?.DateUntil;
            VatPeriodType? periodType = SelectedRange?.PeriodType;

            // If the selected period ends outside the current fiscal year, as can happen after a
            // year switch, the period fields are sent as null and the request carries only the
            // fiscal year bounds. RefreshCommand then adopts the returned SelectedPeriod.
            if (SelectedRange != null && !Context.CurrentFiscalYear.Contains(SelectedRange.DateUntil))
            {
                dateFrom = null;
                dateUntil = null;
                periodType = null;
            }

            return (fiscalYearDateFrom,
                fiscalYearDateUntil,
                dateFrom,
                dateUntil,
                string.IsNullOrWhiteSpace(SelectedCurrency) ? null : SelectedCurrency,
                ResolveHighlightedMessagesForRequest(),
                periodType);
        }

        /// <summary>
        /// Builds the period pill (name plus year, with no year for a custom period) and the checks
        /// pill, which gets its last flag when no checks are available. One pill per currency is
        /// added, with the selectable flag set, only when there is more than one currency.
        /// </summary>
        private void AdjustPills()
        {
            var isCustomRange = SelectedRange?.PeriodType == VatPeriodType.Custom;
            var yearSuffix = isCustomRange ? string.Empty : " " + SelectedRange?.Year.ToString();
            var periodSubtitle = SelectedRange != null ? SelectedRange.Name + yearSuffix : string.Empty;

            var pills = new List<PillData>
            {
                new PillData(VatLocalization.VatControl_Pills_Period_Title, VatLocalization.VatControl_Pills_Period_Title,
                    periodSubtitle, VatLocalization.VatControl_Pills_Period_Id, false, false),
                new PillData(VatLocalization.VatControl_Pills_Checks_Title, VatLocalization.VatControl_Pills_Checks_Title,
                    VatChecksSelectionViewModel.Subtitle, VatLocalization.VatControl_Pills_Checks_Id, false, AvailableMessages.Length == 0)
            };

            // With a single currency no currency pills are added.
            if (Currencies.Length > 1)
            {
                pills.AddRange(Currencies.Select(option => new PillData(option, option, string.Empty, option, true, false)));
            }

            Pills = pills.ToArray();
        }

        /// <summary>
        /// These subscriptions exist only while the page is activated and are disposed with the
        /// activation.
        /// </summary>
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // WhereNotNull comes first, so Skip(1) drops the first non-null period: either the
            // value present at activation or the one set by the first refresh. Null writes from
            // ResetCustomPeriod never trigger a refresh here.
            this.WhenAnyValue(x => x.SelectedRange)
                .WhereNotNull()
                .Skip(1)
                .Subscribe(_ =>
                {
                    if (!_lockSeletedRange)
                    {
                        Refresh();
                    }
                })
                .DisposeWith(disposables);

            // The initial empty string is dropped by Skip(1). After that, each distinct change
            // refreshes unless RefreshCommand made it under the lock. DistinctUntilChanged
            // compares case-sensitively here.
            this.WhenAnyValue(x => x.SelectedCurrency)
                .WhereNotNull()
                .DistinctUntilChanged()
                .Skip(1)
                .Where(_ => !_lockSelectedCurrency)
                .Subscribe(_ => Refresh())
                .DisposeWith(disposables);

            this.WhenAnyValue(x => x.Currencies, x => x.SelectedRange)
                .Subscribe(_ => AdjustPills())
                .DisposeWith(disposables);

            // SelectedChecks emits its current value when subscribed, so activation itself starts
            // the first refresh through this pipeline. InvokeCommand does not execute while
            // RefreshCommand is already running.
            VatChecksSelectionViewModel.WhenAnyValue(x => x.SelectedChecks)
                .Do(_ => AdjustPills())
                .Select(_ => Unit.Default)
                .InvokeCommand(RefreshCommand)
                .DisposeWith(disposables);

            // Each VAT-updated notification from the server reloads the page.
            NotificationService.NotificationsStream
                .Select(_ => Unit.Default)
                .InvokeCommand(RefreshCommand)
                .DisposeWith(disposables);
        }

        protected override void OnTenantChanging(Tenant tenant)
        {
            base.OnTenantChanging(tenant);
            // Clearing the period makes the next request fiscal-year only. The null write does not
            // pass the WhereNotNull range subscription, so the refresh is started explicitly, and
            // only when the page is active.
            ResetCustomPeriod();
            if (IsModelActivated)
            {
                Refresh();
            }
        }

        protected override void OnFiscalYearChanging(FiscalYear fiscalYear)
        {
            base.OnFiscalYearChanging(fiscalYear);
            // Resets the period and refreshes in the same way as a tenant change.
            ResetCustomPeriod();
            if (IsModelActivated)
            {
                Refresh();
            }
        }

        public override void Refresh()
        {
            // Runs the command and returns at once; the subscription is kept in _disposables.
            RefreshCommand.Execute().Subscribe().DisposeWith(_disposables);
        }

        private static VatGroupType ToVatGroupType(VatControlTotalType totalType)
        {
            // Any other type, including GrandTotal and Difference, maps to EmptyVat.
            return totalType switch
            {
                VatControlTotalType.Input => VatGroupType.Input,
                VatControlTotalType.Sales => VatGroupType.Sales,
                _ => VatGroupType.EmptyVat
            };
        }

        private static Amounts ToAmounts(TotalAmounts totalAmounts)
        {
            // Totals carry no calculated VAT or difference, so those two amounts are zero.
            return new Amounts(totalAmounts.NetAmount, totalAmounts.VatAmount, 0m, 0m);
        }

        private static bool HasPostLockChanges(VatControlData vatControl)
        {
            if (vatControl == null)
            {
                return false;
            }
            // Post-lock changes exist only when a Difference total is visible.
            return vatControl.Totals.Any(x => x.Type == VatControlTotalType.Difference && x.State == VatControlVisibilityState.Visible);
        }

        public void SetSelectedItem(VatSummary parentVat, AccountSummary account, VatGroup parentGroup, VatSubGroup parentSubGroup)
        {
            // The row's message text joins the account message values with '.'; the parent
            // subgroup name is null when the account is directly under a group.
            SelectedItem = new VatAccountItem(
                parentVat.Id,
                parentVat.Code,
                account.Rate,
                account.Quote,
                account.id,
                account.Code,
                account.Amounts.NetAmount,
                account.Amounts.VatAmount,
                account.Amounts.CalculatedVatAmount,
                account.Amounts.VatAmountDifference,
                account.Messages.ToArray(),
                string.Join('.', account.Messages.Select(x => x.Message)),
                account.HasHighlightedErrors,
                account.HasHighlightedWarnings,
                parentGroup.Name,
                parentSubGroup?.Name);
        }

        public void SetSelectedItem(VatGroup group)
        {
            // A group is treated as the post-lock difference row only when it is a total group
            // whose name and amounts equal those of the visible Difference total; any other group
            // clears the selection.
            var postLockTotal = VatControl?.Totals
                .FirstOrDefault(x => x.Type == VatControlTotalType.Difference && x.State == VatControlVisibilityState.Visible);

            SelectedItem = postLockTotal != null
                && group.IsTotalGroup
                && group.Name == postLockTotal.Caption
                && group.TotalAmounts == ToAmounts(postLockTotal.Value)
                    ? new VatDifferenceItem(group.Name)
                    : null;
        }

        public void ClearSelectedItem()
        {
            SelectedItem = null;
        }

        public VatPeriodSelectionViewModel CreatePeriodSelectionViewModel()
        {
            // The picker is seeded with the current ranges, selection and custom range. Each
            // non-null pick is written back to SelectedRange, which triggers a refresh; the
            // write-back subscription ends with the picker.
            var periodSelection = this.CreateViewModel<VatPeriodSelectionViewModel>(false);
            periodSelection.SetRanges(Ranges, SelectedRange, CustomRange);
            periodSelection.WhenAnyValue(x => x.SelectedRange)
                .WhereNotNull()
                .Subscribe(range => SelectedRange = range)
                .DisposeWith(periodSelection.Disposables);
            return periodSelection;
        }

        private void ResetCustomPeriod()
        {
            // Called before tenant or fiscal year switches, so the old period is not sent against
            // the new year.
            CustomRange = null;
            SelectedRange = null;
        }
    }
}
