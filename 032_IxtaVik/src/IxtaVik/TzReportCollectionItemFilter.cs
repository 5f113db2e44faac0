/*
 * Describes ReportCollectionItem rows. Each row places one report, with an optional saved report
 * filter, into a collection at position reportOrder. The three FIDs join to the collection, report
 * and report filter tables, all with the Auto remove constraint. The join to the report is given
 * the name RepColectionReport.
 */
using System;

namespace IxtaVik
{
   /// <summary>
   /// ReportCollectionItem filter
   /// </summary>
   [TzSetupTable(TzTable.ReportCollectionItem)]
   public enum TzReportCollectionItemFilter
   {
      /// <summary>
      /// ReportCollectionItem unique identifier
      /// </summary>
      [TzField("reportCollectionItemID", TzFieldType.Integer1m)]
      reportCollectionItemID = 0,

      /// <summary>
      /// ReportCollectionisFID
      /// </summary>
      [TzField("reportCollectionFID", TzFieldType.Integer1m)]
      [TzJoin(TzReportCollectionFilter.reportCollectionID, TzRemoveConstraint.Auto)]
      reportCollectionFID,

      /// <summary>
      /// ReportFID
      /// </summary>
      [TzField("reportFID", TzFieldType.Guid)]
      [TzJoin(TzReportFilter.reportID, "RepColectionReport", TzRemoveConstraint.Auto)]
      reportFID,

      /// <summary>
      /// ReportFilterFID
      /// </summary>
      [TzField("reportFilterFID", TzFieldType.Integer1m)]
      [TzJoin(TzReportFilterFilter.reportFilterID, TzRemoveConstraint.Auto)]
      reportFilterFID,

      /// <summary>
      /// ReportOrder
      /// </summary>
      [TzField("reportOrder", TzFieldType.Integer1m)]
      reportOrder,

      /// <summary>
      /// filePath is a string field given without the length bounds that other string fields carry.
      /// </summary>
      [TzField("filePath", TzFieldType.String)]
      filePath,
       /// <summary>
       /// Empty, LinkToKey and OrderPos take explicit values 6 to 8, continuing after filePath (5)
       /// so that they do not land on a column's value. ReportCollectionFID and ReportFID instead
       /// reuse 1 and 2.
       /// </summary>
       Empty = 6,
       LinkToKey = 7,
       OrderPos = 8,
       /// <summary>
       /// Among the members after filePath, only Parameter carries a TzField, so it is described as
       /// a string field at value 9.
       /// </summary>
       [TzField("Parameter", TzFieldType.String)]
       Parameter = 9,
       ReportCollectionFID = reportCollectionFID,
       ReportCollectionId = 10,
       ReportFID = reportFID,
       ReportFilterId = 11,
       ReportPrinterLocation = 12,
       ReportsType = 13,
   }
}
