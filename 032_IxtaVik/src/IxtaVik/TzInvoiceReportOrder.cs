/*
 * Invoice report sort orders: None to InvoiceDate are 0–4, then FreeNumber 5, PartyNumber 6.
 */
namespace IxtaVik
{
    public enum TzInvoiceReportOrder
    {
        None,
        PartyNum,
        PartyName,
        PartyFreeNum,
        InvoiceDate,
        FreeNumber = 5,
        PartyNumber = 6,
    }
}
