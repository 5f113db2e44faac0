/*
 * Lists the ReportTransaction columns a query can use, with their stored names, types and joins,
 * and the columns reached through its transaction and report links; members sharing a value name
 * the same column.
 */
using VallaFen.tz;
using static VallaFen.tz.TzAppInfo;
namespace IxtaVik;


// Define las columnas disponibles en la consulta.
[TzSetupTable(TzTable.ReportTransaction)]
public enum TzReportTransactionFilter
{
  [TzDescription("Report transaction unique identifier", TzRequieredState.requiered)]
  [TzField("reportTransactionID", TzFieldType.Guid)]
  reportTransactionID=0
  , [TzDescription("Link to  transaction", TzRequieredState.requiered)]
  [TzField("transactionFID", TzFieldType.Guid)]
  [TzJoin(TzTransactionFilter.transactionID)]
  transactionFID=1
  , [TzDescription("Link to linked transaction", TzRequieredState.requiered)]
  [TzField("reportFID", TzFieldType.Guid)]
  [TzJoin(TzReportFilter.reportID)]
  [TzCoincedenceField]
  reportFID=2,
    /// <summary>
    /// Values 3 to 13 carry no field attributes, unlike the three columns above.
    /// </summary>
    ClientInvoiceID = 3,
    DocumentFID = 4,
    GUID = 5,
    InvoiceID = 6,
    linkedTransactionFID = 7,
    originTransactionFID = 8,
    Report_GUID = 9,
    ReportFID = reportFID,
    Transaction_GUID = 10,
    TransactionFID = transactionFID,
    /// <summary>
    /// transactionGUID resolves to 10, the same value as Transaction_GUID, so at run time the two
    /// names are one member.
    /// </summary>
    transactionGUID = Transaction_GUID,
    transactionReference = 11,
    TZ_RET_RP_GUID = 12,
    TZ_RET_TR_GUID = 13,
}

[TzSetupTable(TzTable.ReportTransaction, true)]
public enum TzReportTransactionFrnFilter
{
  /// <summary>
  /// clientFID is reached by following transactionFID to the transaction's own clientFID;
  /// repLanguageFID below follows reportFID instead.
  /// </summary>
  [TzReference("clientFID", TzReportTransactionFilter.transactionFID, TzTransactionFrnFilter.clientFID)]
  clientFID=0
  , [TzReference("fiscalYearFID", TzReportTransactionFilter.transactionFID, TzTransactionFilter.fiscalYearFID)]
  fiscalYearFID=1
  , [TzReference("docDate", TzReportTransactionFilter.transactionFID, TzTransactionFilter.docDate)]
  docDate=2
  , [TzReference("repLanguageFID", TzReportTransactionFilter.reportFID , TzReportFrnFilter.repLanguageFID)] 
  repLanguageFID =3,
  // The other spellings the server code uses for these members.
  ClientFID = clientFID,
  DocDate = docDate,
      /// <summary>
      /// FYearFID has its own value, 4, so it is not a second name for fiscalYearFID, which is 1.
      /// </summary>
      FYearFID = 4,
      ClientID = ClientFID,
  }
