/*
 * Placeholder tokens $1 to $7, each with a TzFieldJoker numeric id, label and source.
 * numberOfPostings and invoiceText name their source as a string and, having no explicit value,
 * become 4 and 7.
 */
using TzCommon;
namespace IxtaVik
{
    public enum TzPaymentRunJokers
    {
        [TzFieldJoker(530200, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        [TzFieldJoker(530201, "$2", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum = 2,
        [TzFieldJoker(530004, "$3", "Free#", TzInvoiceFilter.freeInvoiceNum)]
        invoiceFreeNum = 3,
        [TzFieldJoker(530006, "$4", "Count of invoices", "postingNumber")]
        numberOfPostings,
        [TzFieldJoker(530202, "$5", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName = 5,
        [TzFieldJoker(530008, "$6", "Doc-No", TzInvoiceFrnFilter.docNum)]
        docNum = 6,
        [TzFieldJoker(46507, "$7", "Invoice Text", "invoiceText")]
        invoiceText,
    }
}
