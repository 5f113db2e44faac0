using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// A storage of a list based DMS (SharePoint, ELO, Therefore): the list a kind of document is
    /// filed in, and the names of the list's fields that the documents' keys are written to.
    /// TFileSettings is the provider's file settings type that the values are handed on in.
    /// </summary>
    public abstract class BaseListDMSFileSettings<TFileSettings> : BaseListDMSFileSettingsBase
    {
        /// <summary>The list field that holds the client.</summary>
        public string ClientFieldName { get; set; }

        /// <summary>The value the client is filed under: its name.</summary>
        public virtual string GetClientNameValue(string clientName) => clientName;
    }

    /// <summary>The storage of transaction documents: filed by client, fiscal year and document number.</summary>
    public class BaseListTransactionDMSSettings<TFileSettings> : BaseListDMSFileSettings<TFileSettings>, IDMSTransactionFileSettings
    {
        public string ClientName { get; set; }
        public string FiscalYearName { get; set; }
        public int DocNum { get; set; }
        public string FiscalYearFieldName { get; set; }
        public string DocNumFieldName { get; set; }
    }

    /// <summary>
    /// The storage of invoice documents: filed by client and invoice number; creditor invoices
    /// also carry PersonRoleString in the role field.
    /// </summary>
    public class BaseListInvoiceDMSSettings<TFileSettings> : BaseListDMSFileSettings<TFileSettings>, IDMSInvoiceFileSettings
    {
        public string ClientName { get; set; }
        public TzPersonRole PersonRole { get; set; }
        public int InvoiceNum { get; set; }
        public string PersonRoleFieldName { get; set; }
        public string PersonRoleString { get; set; }
        public string InvoiceNumFieldName { get; set; }
    }

    /// <summary>The storage of reports: filed by client.</summary>
    public class BaseListReportDMSSettings<TFileSettings> : BaseListDMSFileSettings<TFileSettings>, IDMSReportFileSettings
    {
        public string ClientName { get; set; }
    }

    /// <summary>The storage of client documents: filed by client, and whether the document is a mandate.</summary>
    public class BaseListDMSClientFileSettings<TFileSettings> : BaseListDMSFileSettings<TFileSettings>, IDMSClientFileSettings
    {
        public string ClientName { get; set; }
        public bool IsMandate { get; set; }
        public string IsMandateFieldName { get; set; }

        /// <summary>The value the mandate field is filed with.</summary>
        public string IsMandateString(bool isMandate) => isMandate.ToString();
    }
}
