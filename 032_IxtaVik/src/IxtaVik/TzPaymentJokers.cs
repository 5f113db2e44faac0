namespace IxtaVik
{
    /// <summary>
    /// Placeholders for the texts of single payments, filled from the paid invoice's row: the
    /// payment run's tokens, less the count of invoices, which a single payment does not have.
    /// </summary>
    public enum TzPaymentJokers
    {
        [TzFieldJoker(530200, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        [TzFieldJoker(530201, "$2", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum = 2,
        [TzFieldJoker(530004, "$3", "Free#", TzInvoiceFilter.freeInvoiceNum)]
        invoiceFreeNum = 3,
        [TzFieldJoker(530202, "$5", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName = 5,
        [TzFieldJoker(530008, "$6", "Doc-No", TzInvoiceFrnFilter.docNum)]
        docNum = 6,
        [TzFieldJoker(46507, "$7", "Invoice Text", "invoiceText")]
        invoiceText = 7,
    }

    /// <summary>
    /// Placeholders for the texts of payments read from payment slip (ESR) files, filled from the
    /// paid invoice's row like those of single payments.
    /// </summary>
    public enum TzESRJokers
    {
        [TzFieldJoker(530200, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        [TzFieldJoker(530201, "$2", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum = 2,
        [TzFieldJoker(530004, "$3", "Free#", TzInvoiceFilter.freeInvoiceNum)]
        invoiceFreeNum = 3,
        [TzFieldJoker(530202, "$5", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName = 5,
        [TzFieldJoker(530008, "$6", "Doc-No", TzInvoiceFrnFilter.docNum)]
        docNum = 6,
        [TzFieldJoker(46507, "$7", "Invoice Text", "invoiceText")]
        invoiceText = 7,
    }

    /// <summary>
    /// Placeholders for the texts of PAIN.008 direct debits: the tokens of the LSV direct debits,
    /// which the PAIN.008 orders replace.
    /// </summary>
    public enum TzPAIN008Jokers
    {
        [TzFieldJoker(530500, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]
        invoiceDate = 1,
        [TzFieldJoker(530501, "$3", "Invoice Text", TzInvoiceFilter.text)]
        invoiceText,
        [TzFieldJoker(530502, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]
        supplierInvoiceNum,
        [TzFieldJoker(530503, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum,
        [TzFieldJoker(530504, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]
        payslipCode,
        [TzFieldJoker(530505, "$7", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName,
        [TzFieldJoker(530307, "$8", "Remarks", TzInvoiceFilter.remarks)]
        remarks,
    }
}
