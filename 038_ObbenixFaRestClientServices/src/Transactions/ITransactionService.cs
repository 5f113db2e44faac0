namespace Obbenix.Fa.Rest.Client.Services.Transactions;

public interface ITransactionService
{
    /// <summary>
    /// Creates a simple two-line transaction with specified debit and credit accounts
    /// </summary>
    /// <param name="docDate">Document date</param>
    /// <param name="text">Transaction text/description</param>
    /// <param name="debitAccount">Debit account number</param>
    /// <param name="creditAccount">Credit account number</param>
    /// <param name="amount">Transaction amount</param>
    /// <param name="reportId">Optional report ID</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Created transaction ID</returns>
    Task<Guid> CreateSimpleTransaction(DateOnly docDate, string text, string debitAccount, string creditAccount, decimal amount, Guid? reportId = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Both VAT-report methods return the same result type.
    /// </summary>
    Task<CreateTransactionByVatReportResultDto> CreateCompoundTransactionByVatReport(Guid reportId, CancellationToken cancellationToken = default);

    Task<CreateTransactionByVatReportResultDto> CreatePayableInvoiceByVatReport(Guid reportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Reads a transaction back using the id returned by a create method.
    /// </summary>
    Task<TransactionDto> GetTransaction(Guid transactionId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Uses the same id type as GetTransaction.
    /// </summary>
    Task DeleteTransaction(Guid transactionId, CancellationToken cancellationToken = default);
}
