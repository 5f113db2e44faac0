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
        CustomOpen = 4,
        BalanceOpen = 5,
        Custom = 6,
        Open = 7,
        TIS_ALL = 8,
        TIS_HALFOPEN = 9,
        TIS_UNPAID = 10,
        TIS_UNPOSTED = 11,
    }

    /// <summary>The open status of the payables open-invoice reports: a choice of TzInvoiceSelectEnum.</summary>
    public enum TzOpenStatus
    {
        OpenInvoice = TzInvoiceSelectEnum.ConfirmedOpen,
    }

    /// <summary>The open status of the receivables open-invoice report: a choice of TzInvoiceSelectEnum.</summary>
    public enum TzOpenInvoiceStatus
    {
        All = TzInvoiceSelectEnum.All,
        OpenAndBookedInvoices = TzInvoiceSelectEnum.ConfirmedOpen,
    }
}
