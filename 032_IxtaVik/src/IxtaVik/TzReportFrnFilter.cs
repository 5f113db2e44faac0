using System.Linq;

namespace IxtaVik
{
   /// <summary>
   /// Report foreign filter
   /// </summary>
   [TzSetupTable(TzTable.Report, true)]
   public enum TzReportFrnFilter
   {
      /// <summary>
      /// Name in report body table
      /// </summary>
      [TzReference("name", TzReportFilter.reportID, TzReportBodyFilter.name)]
      name,

      /// <summary>
      /// RepLanguageFID in report body table
      /// </summary>
      [TzReference("repLanguageFID", TzReportFilter.reportID, TzReportBodyFilter.repLanguageFID)]
      repLanguageFID,

      /// <summary>
      /// Body FID from report body table
      /// </summary>
      [TzReference("reportBodyFID", TzReportFilter.reportID, TzReportBodyFilter.reportBodyID)]
      reportBodyFID,

      /// <summary>
      /// Report body
      /// </summary>
      [TzReference("reportBody", TzReportFilter.reportID, TzReportBodyFilter.reportBody)]
      reportBody,

      /// <summary>
      /// IsWithoutFrames
      /// </summary>
      [TzReference("isWithoutFrames", TzReportFilter.reportID, TzReportBodyFilter.isWithoutFrames)]
      isWithoutFrames,

      /// <summary>
      /// IsShowProperties
      /// </summary>
      [TzReference("isShowProperties", TzReportFilter.reportID, TzReportBodyFilter.isShowProperties)]
      isShowProperties,

      /// <summary>
      /// dateUntil field in FiscalYear table
      /// </summary>
      [TzReference("fiscalYearDateUntil", TzReportFilter.fiscalYearFID, TzFiscalYearFilter.dateUntil)]
      fiscalYearDateUntil,

      /// <summary>
      /// dateFrom field in FiscalYear table
      /// </summary>
      [TzReference("fiscalYearDateFrom", TzReportFilter.fiscalYearFID, TzFiscalYearFilter.dateFrom)]
      fiscalYearDateFrom,

      /// <summary>
      /// ReportTransactionFID FID from report transaction table
      /// </summary>
      [TzReference("reportTransactionFID", TzReportFilter.reportID, TzReportTransactionFilter.transactionFID)]
      reportTransactionFID,

      /// <summary>
      /// Read from the report body row that joins on reportID; several bodies under one report may
      /// give several values.
      /// </summary>
      [TzReference("bodyHash", TzReportFilter.reportID, TzReportBodyFilter.bodyHash)]
      bodyHash,

      /// <summary>
      /// Resolved through the report's own clientFID rather than through the fiscal year, unlike
      /// the ReportFilter clientGUID.
      /// </summary>
      [TzReference("clientGUID", TzReportFilter.clientFID, TzClientFilter.GUID)]
      clientGUID,

      /// <summary>
      /// Declared as a field with false as its extra argument, not as a reference, so it comes from
      /// no joined table; its default is false.
      /// </summary>
      [TzField("isFavorite", TzFieldType.False, false)]
      isFavorite,
       ClientId = clientGUID,
       DateModif = 13,
       DESCR = 14,
       EBENE = 15,
       EmailFile = 16,
       Empty = 17,
       FaxFile = 18,
       FileName = 19,
       FilePath = 20,
       FilterBody = 21,
       FRN_ReportLanguage = 22,
       IsFavorite = isFavorite,
       isShowDesignProperties = 23,
       Name = name,
       PlatformTenantId_Old = 24,
       RepLanguageFID = repLanguageFID,
       RepLanguageId = 25,
       ReportBodyFID = reportBodyFID,
       reportFrnFilter_1 = 26,
       ReportName = 27,
       rlfLanguageFID = 28,
       rlfReportFlows = 29,
       Rname = 30,
       TemplateBody = 31,
       TenantGuid = 32,
       WithoutFrame = 33,
   }
}
