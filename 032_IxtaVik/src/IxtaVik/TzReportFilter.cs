/*
 * Describes the Report table. It has a Guid key that ReportBody and ReportTransaction rows join
 * to, and client, fiscal year and report type keys. The client and fiscal year joins use the Auto
 * remove constraint, while the report type join uses Ignore.
 */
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
      reportType,
       /// <summary>
       /// From All onward, most names take explicit values 4 to 25, past reportType (3). ClientFID,
       /// Guid, ReportID, ReportType and Tag repeat existing values, so Tag equals reportType and
       /// Guid equals GUID (14).
       /// </summary>
       All = 4,
       Client = 5,
       ClientFID = clientFID,
       ClientNo = 6,
       Customer = 7,
       DatabaseNo = 8,
       Empty = 9,
       Enabled = 10,
       FiscalYear = 11,
       FK_Client = 12,
       FK_FYear = 13,
       GUID = 14,
       Guid = GUID,
       ID = 15,
       ReportFilter = 16,
       reportFilter_0 = 17,
       ReportGUID = 18,
       ReportID = reportID,
       ReportType = reportType,
       ReportTypeNr = 19,
       Rguid = 20,
       rlReportTypeFID = 21,
       Size = 22,
       Supplier = 23,
       Tag = reportType,
       /// <summary>
       /// Type is set explicitly to 25. Because Tag in between reuses 3, no member of this enum has
       /// the value 24.
       /// </summary>
       Type = 25,
   }
}
