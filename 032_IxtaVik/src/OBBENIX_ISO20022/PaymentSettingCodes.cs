namespace OBBENIX_ISO20022
{
    // The ISO 20022 codes that the payment-order and bank-account settings (IxtaVik.PaymentOrder,
    // ObbenixCommon.PaymentOrder) carry. They stand here, with those settings; the payment-file
    // writers (Obbenix.Core.Application) write them.

    /// <summary>The pain.001 version a bank account takes; later versions have higher values.</summary>
    public enum SpecificationVersion
    {
        Pain_001_001_03_ch_02 = 0,
        Pain_001_001_09_ch_03 = 1,
    }

    /// <summary>The pain.008 version a bank account takes for SEPA direct debits.</summary>
    public enum Pain008SpecificationVersion
    {
        Pain_008_001_02 = 0,
        Pain_008_001_08 = 1,
    }

    /// <summary>Who bears the charges of a transfer (ChrgBr), by its ISO code.</summary>
    public enum ChargeBearerTypeCode
    {
        DEBT,
        CRED,
        SHAR,
        SLEV,
    }

    /// <summary>
    /// The local instrument of a direct debit (LclInstrm): the SEPA schemes by code (CORE, B2B),
    /// the Swiss bank and postal schemes by proprietary name (LSV+, BDD); None writes none.
    /// </summary>
    public enum DebtorInstrument
    {
        None,
        Core,
        B2B,
        LsvPlus,
        Bdd,
    }
}
