/*
 * Settings interfaces for files kept in a DMS, one per kind of storage. Client files add a mandate
 * flag, transaction files add a fiscal year and document number, and invoice files add a person
 * role and invoice number. Every kind carries ClientName. A separate handler interface takes a
 * data row.
 */
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using RenvaVex;

namespace TelbeNix
{
    /// <summary>
    /// Not part of the file settings family; its single member takes a TzDataRow.
    /// </summary>
    public interface IDMSClientSideDMSSettings
    {
        void Handle(IxtaVik.TzDataRow dr);
    }

    public interface IDMSClientFileSettings: IDMSFileSettings
    {
        string ClientName { get; set; }

        bool IsMandate { get; set; }
    }

    //------------------------------------------------------------------

    public interface IDMSTransactionFileSettings: IDMSFileSettings
    {
        string ClientName { get; set; }
        string          FiscalYearName { get; set; }

        int         DocNum {get;set;}
    }
    //------------------------------------------------------------------

    public interface IDMSReportFileSettings: IDMSFileSettings
    {
        string              ClientName { get; set; }
    }

    //------------------------------------------------------------------

    public interface IDMSInvoiceFileSettings: IDMSFileSettings
    {
        string      ClientName { get; set; }
        IxtaVik.TzPersonRole PersonRole { get; set; }

        int         InvoiceNum { get; set; }
    }
}
