/*
 * Payment types keyed by integer code. Codes 1 to 11 carry TzLocalization labels, ten of them with
 * ids 532950 to 532959, and five also carry a TzISOPaymentType code. The named codes 12 to 32 and
 * All (-1) and None (0) carry no attributes.
 */
using TzCommon;

namespace IxtaVik
{
    /********************************************************************************
    *
    * TzPaymentType
    *
    * Obbenix class defines payment type
    *
    ***********************************************************************************/

    public enum TzPaymentType
    {

        [TzLocalization(532950, "ISR", null), TzISOPaymentType("CH01")]
        ESR = 1,

        /// <summary>
        /// RoterESBank and RoterESTreuhand both carry ISO code CH03, so that code alone cannot tell
        /// them apart in a reverse lookup.
        /// </summary>
        [TzLocalization(532951, "Red PS Bank", null), TzISOPaymentType("CH03")]
        RoterESBank = 2,
        [TzLocalization(532952, "Red PS Post", null), TzISOPaymentType("CH02")]
        RoterESPost = 3,
        [TzLocalization(532953, "Red PS Trust", null), TzISOPaymentType("CH03")]
        RoterESTreuhand = 4,
        [TzLocalization(532954, "LSV", null)]
        LSV = 5,
        [TzLocalization(532955, "Manual", null)]
        Manual = 6,
        [TzLocalization(532956, "Postal Mandate", null), TzISOPaymentType("CPP")]
        Postmandant = 7,
        [TzLocalization(532957, "Foreign Currency", null)]
        Fremdwauhrung = 8,

        [TzLocalization(532958, "IBAN", null)]
        IBAN = 9,

        [TzLocalization(532959, "SEPA", null)]
        SEPA=10,

        /// <summary>
        /// QR's label uses the four-argument TzLocalization form, with no numeric id.
        /// </summary>
        [TzLocalization("QR", null, null, null)]
        QR = 11,

        All = -1,
        None = 0,
        CASH = 12,
        CH_DIRECT_DEBIT = 13,
        CHECK = 14,
        CONSIGN = 15,
        Credit = 16,
        Customer = 17,
        DIRECT_DEBIT = 18,
        EesVisaDebitCardPaymentWithinSwitzerland = 19,
        ESR_DD = 20,
        FW = 21,
        Iso20022 = 22,
        PaymentSlipQR = 23,
        POST = 24,
        QrBill = 25,
        SepaPaymentWithinSwitzerland = 26,
        SWIFT = 27,
        Swiss = 28,
        TRADELOG = 29,
        Wire = 30,
        WireEurope = 31,
        WOP_UNCERTAIN = 32,
    }
}
