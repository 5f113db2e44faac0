// Ids the server core (022) compares stored values with and that nothing else declares; each
// enum holds only the members the core names.
namespace IxtaVik
{
    /// <summary>A transaction's currency id: INV is none (an invalid id, like every unset FID).</summary>
    public enum TzCurrency { INV = -1 }

    /// <summary>Where a transaction came from: INDICATED is one entered directly.</summary>
    public enum TzTransactionSourceType { INDICATED = 1 }

    /// <summary>A recurrent posting's VAT code: NotTaxable postings stay out of the balance check; an unset code (0) is taxable.</summary>
    public enum TzVATCode_Koord { NotTaxable = 1 }

    /// <summary>The approval state of an invoice: None is not submitted for approval.</summary>
    public enum TzInvoiceApprovalStatus { None = 0 }

    /// <summary>The budget period kind of a client's defaults: Cont is one continuous period.</summary>
    public enum TzBudgetPeriod { Cont = 0 }

    /// <summary>The application that made a posting (a posting's applicationFID).</summary>
    public enum ApplicationMode { Transactions = 1, Invoice = 2 }

    /// <summary>The front office modules, by the access area that guards each.</summary>
    public enum TzModulesFrontOffice { MODFRONT_INVOICE_OUT = (int)TzAccessArea.SALES_INVOICES }

    /// <summary>The back office modules, by the access area that guards each.</summary>
    public enum TzModulesBackOffice { MODBACK_INVOICE = (int)TzAccessArea.PURCHASE_INVOICES }
}
