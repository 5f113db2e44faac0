/*
 * Holds one posting as an immutable positional record, compared by value across all fifteen
 * fields.
 */
namespace Obbenix.Fa.Rest.Client.Services.Postings
{
    /// <summary>
    /// The amounts are decimals, so they keep exact base-ten values, and the date is a DateOnly
    /// with no time part.
    /// </summary>
    public record Posting(
        System.Guid TransactionId,
        int DocumentNumber,
        string DocumentGroup,
        string AccountCode,
        string ContraAccountCode,
        string Text,
        decimal Debit,
        decimal Credit,
        decimal DebitDisplayAmount,
        decimal CreditDisplayAmount,
        decimal VatAmount,
        string VatCode,
        System.Guid PostingId,
        System.DateOnly DocumentDate,
        string CostCenterCode);
}
