/*
 * Lists three placeholders, $1 to $3, each tied by TzFieldJoker to an invoice party or document
 * field.
 */
namespace IxtaVik
{
    public enum TzPrePaymentJokers
    {
        [TzFieldJoker(530001, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        [TzFieldJoker(530002, "$2", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName = 2,
        [TzFieldJoker(530008, "$3", "Doc-No", TzInvoiceFrnFilter.docNum)]
        docNum = 3,
    }
}
