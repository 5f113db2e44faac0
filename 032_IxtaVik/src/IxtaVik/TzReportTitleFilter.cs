using VallaFen.tz;
using static VallaFen.tz.TzAppInfo;
namespace IxtaVik;

// Define las columnas disponibles en la consulta para Titulos de informes.
[TzSetupTable(TzTable.ReportTitle)]
public enum TzReportTitleFilter
{
  /// <summary>
  /// Values run 0 to 17 without gaps, and each TzField string gives the column name. Keep the
  /// numbers stable when adding columns. languageFID joins to the language table and is the only
  /// field marked TzCoincedenceField here.
  /// </summary>
  [TzField("reportTitleID", TzFieldType.Integer1m)]
  reportTitleID=0
  , [TzField("languageFID", TzFieldType.Integer1m)]
  [TzJoin(TzLanguageFilter.languageID)]
  [TzCoincedenceField]
  languageFID=1
  , [TzField("invoiceTitle", TzFieldType.String, 0, 64)]
  invoiceTitle=2
  , [TzField("creditNoteTitle", TzFieldType.String, 0, 64)]
  creditNoteTitle=3
  , [TzField("body", TzFieldType.String)]
  body=4
  , [TzField("CreditNoteBody", TzFieldType.String)]
  creditNoteBody=5
  , [TzField("footer", TzFieldType.String)]
  footer=6
  , [TzField("bankInfo", TzFieldType.String, 0, 64)]
  bankInfo=7
  , [TzField("remarks", TzFieldType.String)]
  remarks=8
  , [TzField("description", TzFieldType.String, 0, 64)]
  description=9
  , [TzField("amount", TzFieldType.String, 0, 64)]
  amount=10
  , [TzField("customerNum", TzFieldType.String, 0, 64)]
  customerNum=11
  , [TzField("vatNum", TzFieldType.String, 0, 64)]
  vatNum=12
  , [TzField("subtotal", TzFieldType.String, 0, 64)]
  subtotal=13
  , [TzField("vatAmount", TzFieldType.String, 0, 64)]
  vatAmount=14
  , [TzField("totalRow1", TzFieldType.String, 0, 64)]
  totalRow1=15
  , [TzField("totalRow2", TzFieldType.String, 0, 64)]
  totalRow2=16
  , [TzField("paymentConditionRow", TzFieldType.String, 0, 64)]
  paymentConditionRow=17,
  [TzField("ReportFID", TzFieldType.Integer1m)]
    ReportFID = 18,
  // The other spellings the server code uses for these columns: the single-invoice options write
  // the titles under the first names and read them back under the second, in the order of their
  // ReportTitle record.
  LanguageID = languageFID, Tag = languageFID,
  Amount = amount, LpName = amount,
  BankInfo = bankInfo, Text1 = bankInfo,
  Body = body, ExplText = body,
  CreditNoteBody = creditNoteBody, PrinterName = creditNoteBody,
  CreditNoteTitle = creditNoteTitle, Face = creditNoteTitle,
  CustomerNum = customerNum, OrgFilename = customerNum,
  Description = description, ResFilename = description,
  Footer = footer, Title = footer,
  InvoiceTitle = invoiceTitle, Subject = invoiceTitle,
  PaymentConditionRow = paymentConditionRow, ReportType = paymentConditionRow,
  Remarks = remarks, XReportPath = remarks,
  Subtotal = subtotal, Text2 = subtotal,
  TotalRow1 = totalRow1, DataSource = totalRow1,
  TotalRow2 = totalRow2, FileGroup = totalRow2,
  VatAmount = vatAmount, Expression = vatAmount,
  VatNum = vatNum, ReportId = vatNum,
}


/// <summary>
/// Same table as TzReportTitleFilter, passed true. These members are not columns of the title row.
/// </summary>
[TzSetupTable(TzTable.ReportTitle, true)]
public enum TzReportTitleFrnFilter
{
  /// <summary>
  /// The title row holds no client column. Client values are reached by following languageFID into
  /// the language row.
  /// </summary>
  [TzReference("clientFID", TzReportTitleFilter.languageFID, TzLanguageFilter.clientFID)]   clientFID=0
  , [TzReference("clientGUID", TzReportTitleFilter.languageFID, TzLanguageFrnFilter.clientGUID)]  clientGUID=1,
  // The other spellings the server code uses for these members.
  ClientFID = clientFID,
  // The titles belong to the print options of the client their language belongs to.
  clients_ID = clientFID,
  PrintOptionsID = clientFID,
}
