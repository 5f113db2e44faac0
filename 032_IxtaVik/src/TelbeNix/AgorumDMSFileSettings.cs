namespace TelbeNix
{
    /// <summary>
    /// A storage of the Agorum DMS: documents are found by a search pattern and matched to the
    /// record through one of its fields (IdFieldName, a table column name).
    /// </summary>
    public abstract class AgorumDMSFileSettings : DMSFileSettings
    {
        public string SearchPattern { get; set; }
        public string IdFieldName { get; set; }

        public override bool IsCorrect => base.IsCorrect && !string.IsNullOrWhiteSpace(SearchPattern) && !string.IsNullOrWhiteSpace(IdFieldName);
    }

    /// <summary>The Agorum storage of transaction documents.</summary>
    public class AgorumTransactionDMSFileSettings : AgorumDMSFileSettings, IDMSTransactionFileSettings
    {
        public string ClientName { get; set; }
        public string FiscalYearName { get; set; }
        public int DocNum { get; set; }
    }

    /// <summary>The Agorum storage of receivable or payable invoices.</summary>
    public class AgorumInvoiceDMSFileSettings : AgorumDMSFileSettings, IDMSInvoiceFileSettings
    {
        public string ClientName { get; set; }
        public IxtaVik.TzPersonRole PersonRole { get; set; }
        public int InvoiceNum { get; set; }
    }
}
