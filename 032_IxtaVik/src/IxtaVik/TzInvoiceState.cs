/*
 * Invoice processing states; only NotProcessed, Processed and Paid (0–2) carry localized labels.
 */
namespace IxtaVik {
    public enum TzInvoiceState {
        [TzLocalization(537400, "Not Processed")]
        NotProcessed = 0,
        [TzLocalization(537401, "Processed")]
        Processed = 1,
        [TzLocalization(537402, "Paid")]
        Paid = 2,
        COMPLETE = 3,
        INCOMPLETE = 4,
    }

}
