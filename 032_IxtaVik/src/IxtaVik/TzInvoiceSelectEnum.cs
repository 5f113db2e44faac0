namespace IxtaVik
{
    /// <summary>
    /// The values are explicit, so they stay stable if members are reordered or stored as numbers.
    /// </summary>
    public enum TzInvoiceSelectEnum
    {
        All = 0,
        NotConfirmedOpen = 1,
        ConfirmedOpen = 2,
        WholeClient = 3,
        CustomOpen = 4
    }
}
