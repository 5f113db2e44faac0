using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.LegacyServices.Customs;

/// <summary>
/// Each call takes a transaction id, except the draft calls, which take a draft model.
/// </summary>
public interface ITransactionManageService
{
    /// <summary>
    /// Opens a new compound transaction
    /// </summary>
    void OpenTransaction(Guid transactionId);

    /// <summary>
    /// Opens a copy of the compound transaction with the provided id
    /// </summary>
    void CloneTransaction(Guid transactionId);

    /// <summary>
    /// Deletes specific compound transaction
    /// </summary>
    void DeleteTransaction(Guid transactionId);

    /// <summary>
    /// Opens a new simple transaction
    /// </summary>
    void OpenSimpleTransaction(Guid transactionId);

    /// <summary>
    /// Opens a linked document as a new transaction and handles linked document state
    /// </summary>
    void OpenLinkedDocument(Guid transactionId);

    /// <summary>
    /// Opens a new compound transaction from the provided draft
    /// </summary>
    void OpenCompoundTransactionDraft(TransactionDraftModel draft);

    /// <summary>
    /// Opens a new payable invoice from the provided draft
    /// </summary>
    void OpenPayableInvoiceDraft(TransactionDraftModel draft);
}
