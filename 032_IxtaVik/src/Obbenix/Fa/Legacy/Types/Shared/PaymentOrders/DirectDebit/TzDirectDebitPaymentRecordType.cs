/*
 * Direct debit record kinds: head record 0, postal record 47, total record 97.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
    public enum TzDirectDebitPaymentRecordType
    {
        HeadRecord = 0,
        PostalRecord = 47,
        TotalRecord = 97
    }
}
