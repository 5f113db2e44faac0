namespace IxtaVik
{
    /// <summary>
    /// The kinds of payment order (the file format a stored order is written in). It stands here,
    /// beside the payment-order settings whose OrderType it is. Where the server code spells one
    /// kind several ways, the spellings are aliases of one value: the LSV+ order is also DTA and the
    /// postal direct debit also DTAPostal (the order record builder names them so). The person
    /// role says whose payments an order pays (creditors) or collects (debtors).
    /// </summary>
    public enum TzPaymentOrderType
    {
        CCT = 0,
        DebitTransfer = 1,
        DES = 2,
        EUTransfer = 5,
        ExpressCreditTransfer = 6,
        [TzPersonRole(TzPersonRole.Debitor)]
        otDirectDebit = 7,
        DirectDebit = otDirectDebit,
        DTAPostal = otDirectDebit,
        [TzPersonRole(TzPersonRole.Creditor)]
        otEZAG = 8,
        [TzPersonRole(TzPersonRole.Debitor)]
        otLSVPlus = 9,
        DTA = otLSVPlus,
        [TzPersonRole(TzPersonRole.Creditor)]
        otPain001 = 10,
        Pain001 = otPain001,
        [TzPersonRole(TzPersonRole.Debitor)]
        otPain008 = 11,
        Pain008 = otPain008,
        Sepa = 12,
        SepaCreditTransfer = 13,
    }
}
