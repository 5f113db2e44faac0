namespace IxtaVik
{
    /// <summary>
    /// Values follow declaration order from -1: None -1, All 0, Manual 1, ESR 2, PaymentRun 3.
    /// Inserting a member shifts every later value.
    /// </summary>
    public enum TzPaymentTransactionType
    {
        /// <summary>
        /// None is set below All so that All takes 0.
        /// </summary>
        None = -1,
        All,
        Manual,
        ESR,
        PaymentRun
    };
}
