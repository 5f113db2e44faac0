/*
 * Payment transaction kinds as integer codes. None is -1, All through PaymentRun take the implicit
 * values 0 to 3, and ALLOCATION continues explicitly at 4.
 */
namespace IxtaVik
{
    public enum TzPaymentTransactionType
    {
        None = -1,
        All,
        Manual,
        ESR,
        PaymentRun,
        ALLOCATION = 4,
        Automatic = 5,
        Bank = 6,
        BankAccount = 7,
        BankAccounWithBanktFile = 8,
        CashAccount = 9,
        Clearing = 10,
        COMMONTRANSACTION = 11,
        CustomCombo = 12,
        DirectPayment = 13,
        InvoicePayablePayment = 14,
        Multiple = 15,
        Normal = 16,
        ONACCOUNT = 17,
        Open = 18,
        Payment = 19,
        /// <summary>
        /// PAYMENT and PAYMENT_RUN alias 19 and 3, so a switch cannot list both an alias and its
        /// target.
        /// </summary>
        PAYMENT = Payment,
        Payment_Combine = 20,
        PAYMENT_RUN = PaymentRun,
        PaymentBalance = 21,
        PaymentChange = 22,
        pttFeeCollection = 23,
        pttFeePayment = 24,
        pttNone = 25,
        pttPONRequest = 26,
        pttUnknown = 27,
        Single = 28,
        TzPaymentDefault = 29,
    };
}
