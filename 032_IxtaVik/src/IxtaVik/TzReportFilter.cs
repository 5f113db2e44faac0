using System;

namespace IxtaVik
{
   /// <summary>
   /// Report filter
   /// </summary>
   [TzSetupTable(TzTable.Report)]
   public enum TzReportFilter
   {
      /// <summary>
      /// Report unique identifier
      /// </summary>
      [TzField("reportID", TzFieldType.Guid)]
      [TzJoin(TzReportBodyFilter.reportFID, TzReportTransactionFilter.reportFID)]
      [TzXmlReportIDReplaceField(TzReportFilter.reportID)]
      reportID = 0,

      /// <summary>
      /// ClientFID
      /// </summary>
      [TzField("clientFID", TzFieldType.Integer1m)]
      [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
      clientFID,

      /// <summary>
      /// FiscalYearFID
      /// </summary>
      [TzField("fiscalYearFID", TzFieldType.Integer1m)]
      [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
      fiscalYearFID,

      /// <summary>
      /// ReportType
      /// </summary>
      [TzField("reportType", TzFieldType.Integer1m)]
      [TzJoin(TzReportTypeFilter.reportTypeID, TzRemoveConstraint.Ignore)]
      reportType
   }
}
