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

        /// <summary>
        /// ISO payment type codes tag only some members. Red PS Bank and Red PS Trust share "CH03";
        /// members without the attribute carry no code.
        /// </summary>
        [TzLocalization(532950, "ISR", null), TzISOPaymentType("CH01")]
        ESR = 1,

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
        /// Uses a four-argument localization form with no numeric key, unlike the members above.
        /// </summary>
        [TzLocalization("QR", null, null, null)]
        QR = 11,

        /// <summary>
        /// Selection values outside the real types 1 to 11: All -1 and None 0.
        /// </summary>
        All = -1,
        None = 0,
    }
}
