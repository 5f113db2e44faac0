/*
 * Holds the state and commands for one VAT report period tile. It is built either from a
 * VatReportItem DTO or as a copy of another tile, and both constructors end in InitializeCommands.
 * Locking saves a report through IVatReportService and unlocking removes it after a dialog
 * confirmation. Both push the new state through _lockChangedSubject, whose subscription keeps
 * CanExport, CanLock and CanUnlock in step. Transaction commands are forwarded to a child
 * VatReportTransactionViewModel that watches this tile's reactive properties.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using Microsoft.Extensions.DependencyInjection.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Shared.Utilities;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport
{
    public class VatReportTileItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Copies the current values of the source's state, reactive ones included, then builds its
        /// own commands, subscriptions and subject. The copy is therefore not tied to the source's
        /// LockChanged stream.
        /// </summary>
        protected VatReportTileItemViewModel(VatReportTileItemViewModel source)
        {
            FrameVm = source.FrameVm;

            Name = source.Name;
            DateFrom = source.DateFrom;
            DateUntil = source.DateUntil;
            IsLocked = source.IsLocked;

            VatReportId = source.VatReportId;
            IsReconciliation = source.IsReconciliation;
            IsCustom = source.IsCustom;
            IsSimplified = source.IsSimplified;
            IsActive = source.IsActive;
            SubtractPreviousVatReports = source.SubtractPreviousVatReports;

            Quater = source.Quater;
            Year = source.Year;

            Title = source.Title;
            ReconciliationTitle = source.ReconciliationTitle;
            Description = source.Description;
            Subtitle = source.Subtitle;
            GroupName = source.GroupName;
            DeleteMessage = source.DeleteMessage;
            CanExport = source.CanExport;
            CanLock = source.CanLock;
            CanUnlock = source.CanUnlock;
            CanDelete = source.CanDelete;
            TransactionId = source.TransactionId;
            ShowCreateTransaction = source.ShowCreateTransaction;
            IsEmpty = source.IsEmpty;

            InitializeCommands();
        }

        /// <summary>
        /// ShowCommand uses this so the report page works on its own instance rather than on the
        /// tile shown in the list.
        /// </summary>
        public VatReportTileItemViewModel Clone()
        {
            return new VatReportTileItemViewModel(this);
        }

        public VatReportTileItemViewModel(NavigationFrameViewModel frameVm, VatReportItem vatReportItemDto)
        {
            FrameVm = frameVm;
            
            Name = vatReportItemDto.Name;
            DateFrom = vatReportItemDto.DateFrom;
            DateUntil = vatReportItemDto.DateUntil;
            IsLocked = vatReportItemDto.IsLocked;

            VatReportId = vatReportItemDto.VatReportId;
            IsReconciliation = vatReportItemDto.IsReconciliation;
            IsCustom = vatReportItemDto.IsCustom;
            IsSimplified = vatReportItemDto.IsSimplified;
            IsActive = vatReportItemDto.IsActive;
            // Starts as null and is passed unchanged to SaveVatReport unless set before locking.
            SubtractPreviousVatReports = null;

            Quater = vatReportItemDto.Quater;
            Year = vatReportItemDto.Year;

            // ShortName goes to exactly one of Title and ReconciliationTitle, and the other is
            // left empty.
            Title = IsReconciliation ? string.Empty : vatReportItemDto.ShortName;
            ReconciliationTitle = IsReconciliation ? vatReportItemDto.ShortName : string.Empty;
            Description = vatReportItemDto.Description;
            Subtitle = vatReportItemDto.Subtitle;
            // For a non-custom period in 2024 this gives the group label followed by " 2024".
            // Custom periods all share one label with no year.
            GroupName = IsCustom ? VatLocalization.VatControl_Periods_CustomPeriods : $"{VatLocalization.VatReport_Group_Name} {Year}";
            DeleteMessage = vatReportItemDto.DeleteMessage;

            // The export right comes from the lock state, not from the DTO.
            CanExport = IsLocked;
            CanLock = vatReportItemDto.CanLock;
            CanUnlock = vatReportItemDto.CanUnlock;
            CanDelete = vatReportItemDto.CanDelete;

            TransactionId = vatReportItemDto.TransactionId;
            // This is only the starting value. The subscription in InitializeCommands recomputes
            // it whenever TransactionId changes.
            ShowCreateTransaction = !vatReportItemDto.IsSimplified && !vatReportItemDto.TransactionId.HasValue;

            IsEmpty = vatReportItemDto.IsEmpty;

            InitializeCommands();
        }

        private void InitializeCommands()
        {
            ShowCommand = ReactiveCommand.Create(delegate
            {
                // The clone is linked to this tile as its parent and is disposed together with the
                // new page's Disposables.
                var vatReportItem = Clone();
                vatReportItem.ConfigureParent(this);

                VatReportViewModel viewModel = new VatReportViewModel(FrameVm, vatReportItem);
                vatReportItem.DisposeWith(viewModel.Disposables);
                FrameVm.NavigateTo(viewModel);
            }).HandleExceptions(this);

            MoreCommand = ReactiveCommand.Create(delegate
            {
            }).HandleExceptions(this);

            // true gives CanExport true, CanLock false and CanUnlock true, and false gives the
            // reverse. The subscription lives until this view model is disposed.
            LockChanged.Subscribe(delegate(bool x)
            {
                CanExport = x;
                CanLock = !x;
                CanUnlock = x;
            }).DisposeWith(_disposables);

            // Example: a locked, non-simplified report with an id and no TransactionId yields
            // true. Once a transaction id is set, it yields false.
            var canCreateTransaction = this.WhenAnyValue(x => x.CanExport, x => x.VatReportId, x => x.TransactionId, x => x.IsSimplified,
                (canExport, vatReportId, transactionId, isSimplified) => canExport && vatReportId.HasValue && !transactionId.HasValue && !isSimplified);

            // WhenAnyValue emits the current TransactionId at once, so this also overwrites the
            // constructor's value. IsSimplified is get-only and is read directly.
            this.WhenAnyValue(x => x.TransactionId)
                .Select(transactionId => !IsSimplified && !transactionId.HasValue)
                .Subscribe(show => ShowCreateTransaction = show)
                .DisposeWith(_disposables);

            // Runs only while the "vat.report.lock" permission observable allows it, and only for
            // an unlocked tile with CanLock set. If SaveVatReport throws, nothing here changes and
            // HandleExceptions receives the error.
            LockCommand = ReactiveCommand.CreateFromTask(async delegate(CancellationToken cancellationToken)
            {
                if (!IsLocked && CanLock)
                {
                    Guid guid = await VatReportService.SaveVatReport(DateFrom, DateUntil, SubtractPreviousVatReports, cancellationToken);
                    // The id returned by the service identifies the saved report for export,
                    // unlock and the transaction view model.
                    VatReportId = guid;
                    IsLocked = true;
                    // This is emitted last, after the id and lock flag are set, so subscribers see
                    // a complete state.
                    _lockChangedSubject.OnNext(true);
                }
            }, ObservableHasPermissionFor("vat.report.lock")).HandleExceptions(this);

            UnlockCommand = ReactiveCommand.CreateFromTask(async delegate(CancellationToken cancellationToken)
            {
                // Needs a locked tile, CanUnlock and a stored VatReportId. Otherwise the command
                // does nothing.
                if (IsLocked && CanUnlock)
                {
                    Guid? vatReportId = VatReportId;
                    if (vatReportId.HasValue)
                    {
                        var customDialogVm = new CustomDialogViewModel(DialogService);
                        Guid id;
                        if (IsCustom)
                        {
                            // Custom periods get a delete confirmation, and cancelling returns
                            // with nothing changed.
                            if (!customDialogVm.Show(string.Empty, VatLocalization.VatReport_Delete_Vat_Return, string.Empty, VatLocalization.Delete,
                                    VatLocalization.Cancel, string.Empty, false, false, 400, 160))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // When the report is locked but cannot be deleted, the dialog only
                            // explains that it cannot be unlocked. The "|| isRedonly" makes the
                            // command return even when that dialog returns true.
                            bool isRedonly = (IsLocked && !CanDelete);
                            if (!customDialogVm.Show(string.Empty, isRedonly ? VatLocalization.VatReport_CanNotUnlock : VatLocalization.Unlock_period, DeleteMessage,
                                    VatLocalization.Unlock, isRedonly ? VatLocalization.VatReport_Unlock_Close : VatLocalization.Cancel, VatLocalization.VatReport_Unlock_Confirmation, isRedonly, !isRedonly) || isRedonly)
                            {
                                return;
                            }
                        }

                        // The id is cleared before awaiting the removal, so canCreateTransaction
                        // turns false at once. IsLocked and LockChanged change only after
                        // RemoveVatReport completes.
                        id = VatReportId.Value;
                        VatReportId = null;
                        await VatReportService.RemoveVatReport(id, cancellationToken);
                        IsLocked = false;
                        _lockChangedSubject.OnNext(false);
                    }
                }
            }, ObservableHasPermissionFor("vat.report.unlock")).HandleExceptions(this);

            // The file dialog service comes in as the command parameter. Unlike lock and unlock,
            // this command has no permission observable, and it exports only when CanExport is set
            // and an id exists.
            ExportCommand = ReactiveCommand.CreateFromTask(async delegate(IFileDialogService dialog, CancellationToken cancellationToken)
            {
                if (CanExport && VatReportId.HasValue)
                {
                    await VatReportExportHelper.ExportXml(this, VatReportId.Value, DateUntil, dialog, cancellationToken);
                }
            }).HandleExceptions(this);

            IObservable<bool> canDelete = this.WhenAnyValue(x => x.CanDelete);

            // The lambdas for VatReportId and CanExport are read when the child needs them, so it
            // sees values set after this point. The observables push later changes.
            TransactionViewModel = this.CreateViewModel(() => new VatReportTransactionViewModel(canCreateTransaction, canDelete, this.WhenAnyValue(x => x.IsEmpty),
                    () => VatReportId, () => CanExport, this.WhenAnyValue(x => x.TransactionId)));
        }

        public string Id { get; set; }
        public string Name { get; }


        /// <summary>
        /// Null until a report is saved by LockCommand or supplied by the DTO, and set back to null
        /// at the start of an unlock.
        /// </summary>
        [Reactive]
        public Guid? VatReportId { get; private set; }


        public bool IsReconciliation { get; }
        public bool IsCustom { get; }
        public bool IsSimplified { get; }
        public bool IsSubmitted { get; }
        public bool IsActive { get; }
        public int Quater { get; }
        public int Year { get; }
        public string GroupName { get; }
        public DateOnly DateFrom { get; }
        public DateOnly DateUntil { get; }
        public string Title { get; }
        public string ReconciliationTitle { get; }
        public string Subtitle { get; }
        public string Description { get; }

        [Reactive]
        public Guid? TransactionId { get; set; }


        [Reactive]
        public bool ShowCreateTransaction { get; private set; }


        public string DeleteMessage { get; }

        [Reactive]
        public bool IsLocked { get; set; }


        [Reactive]
        public bool? SubtractPreviousVatReports { get; set; }


        [Reactive]
        public bool CanLock { get; set; }


        [Reactive]
        public bool CanUnlock { get; set; }

        [Reactive]
        public bool CanExport { get; set; }


        [Reactive]
        public bool CanDelete { get; set; }


        [Reactive]
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Emits true after a successful lock and false after a successful unlock, and completes
        /// when this view model is disposed.
        /// </summary>
        public IObservable<bool> LockChanged
        {
            get
            {
                return _lockChangedSubject;
            }
        }

        private readonly Subject<bool> _lockChangedSubject = new Subject<bool>();

        private NavigationFrameViewModel FrameVm { get; }

        public ReactiveCommand<Unit, Unit> ShowCommand { get; private set; }

        public ReactiveCommand<Unit, Unit> MoreCommand { get; private set; }

        public ReactiveCommand<Unit, Unit> LockCommand { get; private set; }

        public ReactiveCommand<Unit, Unit> UnlockCommand { get; private set; }

        public ReactiveCommand<IFileDialogService, Unit> ExportCommand { get; private set; }

        public VatReportTransactionViewModel TransactionViewModel { get; private set; }

        /// <summary>
        /// This and the next two forwarders read TransactionViewModel, which is only set once
        /// InitializeCommands has run.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CreateCompoundTransactionCommand => TransactionViewModel.CreateCompoundTransactionCommand;

        public ReactiveCommand<Unit, Unit> CreatePayableInvoiceCommand => TransactionViewModel.CreatePayableInvoiceCommand;

        public ReactiveCommand<Unit, Unit> DeleteTransactionCommand => TransactionViewModel.DeleteTransactionCommand;

        /// <summary>
        /// Each access resolves the service again through GetRequiredService rather than caching
        /// it.
        /// </summary>
        private IDialogService DialogService => this.GetRequiredService<IDialogService>();

        private IVatReportService VatReportService => this.GetRequiredService<IVatReportService>();

        protected override void OnWhenDisposed()
        {
            // Completing the subject ends every LockChanged subscriber, including the copy's own
            // subscription, before base disposal runs.
            _lockChangedSubject.OnCompleted();
            base.OnWhenDisposed();
        }
    }
}
