/*
 * Builds the three commands behind a VAT report's transaction actions: creating a compound
 * transaction from the report, creating a payable invoice from it, and deleting the linked
 * transaction. The owner passes in observables and callbacks. The latest transaction id is cached
 * through a subscription, while the report id and the export flag are read from callbacks each
 * time a command runs. Both create commands check these guards and then the emptiness flag. They
 * either show a notice or ask the service for a draft, map it and hand it to the manage service.
 * Delete asks for confirmation before calling the service.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.LegacyServices.Customs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Transactions;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;

public class VatReportTransactionViewModel : ViewModelBase
{
    /// <summary>
    /// Read once per command run through IsEmptyAsync. The run waits until this source yields a
    /// value.
    /// </summary>
    private readonly IObservable<bool> _isEmpty;

    private ITransactionService TransactionService => this.GetRequiredService<ITransactionService>();
    private ITransactionManageService TransactionManageService => this.GetRequiredService<ITransactionManageService>();
    private IDialogService DialogService => this.GetRequiredService<IDialogService>();

    public ReactiveCommand<Unit, Unit> CreateCompoundTransactionCommand { get; }
    public ReactiveCommand<Unit, Unit> CreatePayableInvoiceCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteTransactionCommand { get; }

    public VatReportTransactionViewModel(IObservable<bool> canCreateTransaction,
                                         IObservable<bool> canDelete,
                                         IObservable<bool> isEmpty,
                                         Func<Guid?> getVatReportId,
                                         Func<bool> getCanExport,
                                         IObservable<Guid?> transactionId)
    {
        _isEmpty = isEmpty;
        // Captured by the subscription below and by the delete command. It holds the last id
        // pushed and stays null until the first one arrives.
        Guid? currentTransactionId = null;

        transactionId.Subscribe(id => currentTransactionId = id).DisposeWith(_disposables);

        // Delete is enabled only while the latest canDelete value is true and the latest id is
        // non-null.
        var canDeleteAndHasId = canDelete.CombineLatest(transactionId.Select(id => id.HasValue), (delete, hasId) => delete && hasId);

        CreateCompoundTransactionCommand = ReactiveCommand.CreateFromTask(async (cancellationToken) =>
        {
            // Missing export permission or a null report id ends the run silently, with no message
            // and no server call.
            if (!getCanExport() || getVatReportId() is not Guid vatReportId)
                return;

            // Example: if the emptiness source yields true, the user sees the notice and no
            // request reaches the transaction service.
            if (await IsEmptyAsync())
            {
                ShowMessageBox();
                return;
            }

            var draft = await TransactionService.CreateCompoundTransactionByVatReport(vatReportId, cancellationToken);

            TransactionManageService.OpenCompoundTransactionDraft(MapDraft(draft));
        }, canCreateTransaction).HandleExceptions(this, true, true);

        CreatePayableInvoiceCommand = ReactiveCommand.CreateFromTask(async (cancellationToken) =>
        {
            if (!getCanExport() || getVatReportId() is not Guid vatReportId)
                return;

            if (await IsEmptyAsync())
            {
                ShowMessageBox();
                return;
            }

            var draft = await TransactionService.CreatePayableInvoiceByVatReport(vatReportId, cancellationToken);

            TransactionManageService.OpenPayableInvoiceDraft(MapDraft(draft));
        }, canCreateTransaction).HandleExceptions(this, true, true);

        DeleteTransactionCommand = ReactiveCommand.CreateFromTask(async (cancellationToken) =>
        {
            // Show returns false unless Delete is chosen, and then the run stops before the id is
            // even checked.
            var modal = new CustomDialogViewModel(DialogService);

            if (!modal.Show(string.Empty, VatLocalization.VatReport_DeleteTransaction_Message, VatLocalization.VatReport_DeleteTransaction_Description, VatLocalization.Delete, VatLocalization.Cancel, string.Empty, false, false, 420))
                return;

            // The id is read after the dialog closes, so the id current at confirmation is the one
            // deleted. A null id exits silently.
            if (currentTransactionId is not Guid currentId)
                return;

            await TransactionService.DeleteTransaction(currentId, cancellationToken);
        }, canDeleteAndHasId).HandleExceptions(this, true, true);
    }

    /// <summary>
    /// Tells the user the report has no VAT postings, so no transaction is needed. Only a close
    /// button is offered and the result is ignored.
    /// </summary>
    private void ShowMessageBox()
    {
        var modal = new CustomDialogViewModel(DialogService);

        modal.Show(string.Empty, VatLocalization.VatReport_NoTransactionRequired, VatLocalization.VatReport_NoVatPostings, string.Empty, VatLocalization.VatReport_Ok, string.Empty, onlyCloseButton: true);
    }

    /// <summary>
    /// FirstAsync takes the next value and completes. If the source completes without a value,
    /// FirstAsync throws.
    /// </summary>
    private async Task<bool> IsEmptyAsync() => await _isEmpty.FirstAsync();

    /// <summary>
    /// Copies the result DTO field by field into a draft model. Postings keep their order in a new
    /// list, and must not be null, since Select on null throws.
    /// </summary>
    private static TransactionDraftModel MapDraft(CreateTransactionByVatReportResultDto draft) => new()
    {
        ReportId = draft.ReportId,
        Id = draft.Id,
        DocumentDate = draft.DocumentDate,
        DocumentNumber = draft.DocumentNumber,
        DocumentGroup = draft.DocumentGroup,
        Postings = draft.Postings
            .Select(posting => new TransactionDraftPostingModel
            {
                Id = posting.Id,
                AccountFid = posting.AccountFid,
                AccountCode = posting.AccountCode,
                Debit = posting.Debit,
                Amount = posting.Amount,
                Text = posting.Text
            })
            .ToList()
    };
}
