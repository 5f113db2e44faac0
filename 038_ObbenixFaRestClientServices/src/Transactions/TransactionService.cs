/*
 * Wraps general-ledger transaction calls over the shared RestApiClient: reading one transaction by
 * id, creating a simple two-account posting, producing transactions from a stored VAT report, and
 * deleting one. Every method builds its route from ObbenixRoutes.Legacy.Gl and hands back the
 * client's task without awaiting it, so request errors surface only when the caller awaits.
 */
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Transactions;

public class TransactionService : ITransactionService
{
    private readonly RestApiClient _restClient;

    internal TransactionService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<TransactionDto> GetTransaction(Guid transactionId, CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<TransactionDto>(ObbenixRoutes.Legacy.Gl.Transaction.Client(transactionId), cancellationToken);
    }

    public Task<Guid> CreateSimpleTransaction(DateOnly docDate, string text, string debitAccount, string creditAccount, decimal amount, Guid? reportId = default, CancellationToken cancellationToken = default)
    {
        // The positional arguments follow the command's constructor order. reportId stays null
        // unless the caller links the posting to a report.
        var command = new SimpleTransaction(
            docDate,
            text,
            debitAccount,
            creditAccount,
            amount,
            reportId
        );

        // The type arguments name the request and response types, and the Guid the server returns
        // becomes the task's result.
        return _restClient.PostWithResultAsync<SimpleTransaction, Guid>(
            ObbenixRoutes.Legacy.Gl.SimpleTransaction.Client(), 
            command, 
            cancellationToken 
        );
    }

    public Task<CreateTransactionByVatReportResultDto> CreateCompoundTransactionByVatReport(Guid reportId, CancellationToken cancellationToken = default)
    {
        // This method and the next issue GET requests keyed only by reportId, with no body.
        return _restClient.GetAsync<CreateTransactionByVatReportResultDto>(ObbenixRoutes.Legacy.Gl.VatReportCompound.Client(reportId), cancellationToken);
    }

    public Task<CreateTransactionByVatReportResultDto> CreatePayableInvoiceByVatReport(Guid reportId, CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<CreateTransactionByVatReportResultDto>(ObbenixRoutes.Legacy.Gl.VatReportPayable.Client(reportId), cancellationToken);
    }

    public Task DeleteTransaction(Guid transactionId, CancellationToken cancellationToken = default)
    {
        return _restClient.DeleteAsync(ObbenixRoutes.Legacy.Gl.DeleteVatTransaction.Client(transactionId), cancellationToken);
    }
}
