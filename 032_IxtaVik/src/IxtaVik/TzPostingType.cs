namespace IxtaVik
{
    /// <summary>
    /// A posting kind, where None is the default value 0 of the enum. Stored or compared values
    /// depend on this declaration order, so new kinds belong at the end.
    /// </summary>
    public enum TzPostingType
    {
        None, Compound, Invoice, Payment, WriteOff, Discount, Fee, Difference, SubPosting,
        ClearingCycleAdjustment = 9,
        Credit = 10,
        Debit = 11,
        Fees = 12,
        FgnCurrencyAmount = 13,
        FixedReminderFee = 14,
        Installment = 15,
        Normal = 16,
        Payment_Contact = 17,
        Payment_Difference = 18,
        Payment_Discount = 19,
        Payment_Header = 20,
        Payment_InvoiceHeader = 21,
        Payment_WriteOff = 22,
        PaymentInIncVat = 23,
        PaymentInVat = 24,
        postingType_closingBalance = 25,
        PurchaseDebitorDetail = 26,
        RecurrentBookings = 27,
        Regular = 28,
        Reminder = 29,
        SaleCreditorDetail = 30,
        StandingOrder = 31,
        TransferInvNetPosition = 32,
        VATor = 33,
        // The VAT posting that the system books beside a posting with VAT (its amount also stands
        // in the vatAccountFID/vatAcquisitionAccountFID of the carrying posting); the report code
        // spells it both ways.
        SystemVAT = 34,
        IVA = SystemVAT,
    }
}
