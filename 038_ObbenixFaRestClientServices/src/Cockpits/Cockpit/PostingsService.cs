/*
 * Defines a flat posting record and a static mapper that copies a Posting into it field by field,
 * turning the five monetary amounts into fixed two-decimal strings while passing the other values
 * through unchanged.
 */
using System;
using Obbenix.Fa.Rest.Client.Services.Postings;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit
{
    public record PostingDto(    
        Guid TransactionId,
        int DocumentNumber,
        string DocumentGroup,
        string AccountCode,
        string ContraAccountCode,
        string Text,
        string Debit,
        string Credit,
        string DebitDisplayAmount,
        string CreditDisplayAmount,
        string VatAmount,
        string VatCode,
        Guid PostingId,
        DateOnly DocumentDate,
        string CostCenterCode);

    public static class PostingMapper
    {
        /// <summary>
        /// Arguments are matched to the positional PostingDto constructor by order, so both must
        /// change together; "F2" gives exactly two decimals, for example 1234.5 becomes "1234.50".
        /// </summary>
        public static PostingDto ToDto(Posting posting) => new(
            posting.TransactionId,
            posting.DocumentNumber,
            posting.DocumentGroup,
            posting.AccountCode,
            posting.ContraAccountCode,
            posting.Text,
            posting.Debit.ToString("F2"),
            posting.Credit.ToString("F2"),
            posting.DebitDisplayAmount.ToString("F2"),
            posting.CreditDisplayAmount.ToString("F2"),
            posting.VatAmount.ToString("F2"),
            posting.VatCode,
            posting.PostingId,
            posting.DocumentDate,
            posting.CostCenterCode);
    }
}
