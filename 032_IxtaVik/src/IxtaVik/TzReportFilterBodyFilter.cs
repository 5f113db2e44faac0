/*
 * Describes ReportFilterBody rows, which store a report filter's body as an array field per fiscal
 * year. Both FIDs join with the Auto remove constraint, and TzReportFilterFilter joins back to
 * this table through reportFilterFID.
 */
using System;

namespace IxtaVik
{
   /// <summary>
   /// ReportFilterBody filter
   /// </summary>
   [TzSetupTable(TzTable.ReportFilterBody)]
   public enum TzReportFilterBodyFilter
   {
      /// <summary>
      /// ReportFilterBody unique identifier
      /// </summary>
      [TzField("reportFilterBodyID", TzFieldType.Integer1m)]
      reportFilterBodyID = 0,

      /// <summary>
      /// ReportFilterFID
      /// </summary>
      [TzField("reportFilterFID", TzFieldType.Integer1m)]
      [TzJoin(TzReportFilterFilter.reportFilterID, TzRemoveConstraint.Auto)]
      reportFilterFID,

      /// <summary>
      /// FiscalYearFID
      /// </summary>
      [TzField("fiscalYearFID", TzFieldType.Integer1m)]
      [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
      fiscalYearFID,

      /// <summary>
      /// Report body
      /// </summary>
      [TzField("filterBody", TzFieldType.Array)]
      filterBody,
       /// <summary>
       /// Empty through ReportId continue from filterBody (3) with values 4 to 10. FilterBody,
       /// FiscalYearFID and ReportFilterFID reuse the values of the matching columns.
       /// </summary>
       Empty = 4,
       Filter = 5,
       FilterBody = filterBody,
       FilterValueLink = 6,
       FiscalYearFID = fiscalYearFID,
       ForFiscalYearFID = 7,
       FRN_ReportLanguage = 8,
       ReportFilterData = 9,
       ReportFilterFID = reportFilterFID,
       ReportId = 10,
   }
}
