using System.Linq;

namespace IxtaVik
{
   /// <summary>
   /// ReportCollectionItem foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportCollectionItem, true)]
   public enum TzReportCollectionItemFrnFilter
   {
      /// <summary>
      /// ClientFID
      /// </summary>
      [TzReference("clientFID", TzReportCollectionItemFilter.reportCollectionFID, TzReportCollectionFilter.clientFID)]
      clientFID,

      /// <summary>
      /// Reached through the collection, not through the report, so it gives the client that owns
      /// the collection.
      /// </summary>
      [TzReference("clientGUID", TzReportCollectionItemFilter.reportCollectionFID, TzReportCollectionFrnFilter.clientGUID)]
      clientGUID,

      /// <summary>
      /// FiscalYearFID FID from Report table
      /// </summary>
      [TzReference("fiscalYearFID", TzReportCollectionItemFilter.reportFID, TzReportFilter.fiscalYearFID)]
      fiscalYearFID,

      /// <summary>
      /// RepLanguageFID
      /// </summary>
      [TzReference("reportLanguageFID", TzReportCollectionItemFilter.reportCollectionFID, TzReportCollectionFilter.reportLanguageFID)]
      reportLanguageFID,

      /// <summary>
      /// ReportLanguage in Body table
      /// </summary>
      [TzReference("reportBodyReportLanguageFID", TzReportCollectionItemFilter.reportFID, TzReportFrnFilter.repLanguageFID)]
      reportBodyLanguageFID,

      /// <summary>
      /// Report name from table Report, field name from ReportBody table
      /// </summary>
      [TzReference("reportName", TzReportCollectionItemFilter.reportFID, TzReportFrnFilter.name)]
      reportName,

      /// <summary>
      /// Report filter name from table ReportFilter
      /// </summary>
      [TzReference("reportFilterName", TzReportCollectionItemFilter.reportFilterFID, TzReportFilterFilter.name)]
      reportFilterName,

      /// <summary>
      /// ReportType in report table
      /// </summary>
      [TzReference("reportType", "IsNull(<?>, 0)", TzReportCollectionItemFilter.reportFID, TzReportFilter.reportType)]
      reportType,

      //ReportFilterFiscalYearFID
      [TzReference("reportFilterFiscalYearFID", TzReportCollectionItemFilter.reportFilterFID, TzReportFilterFrnFilter.fiscalYearFID)]
      reportFilterFiscalYearFID,

      //ReportFilterClientFID
      [TzReference("reportFilterClientFID", TzReportCollectionItemFilter.reportFilterFID, TzReportFilterFilter.clientFID)]
      reportFilterClientFID,

      /// <summary>
      /// ClientFID from report table
      /// </summary>
      [TzReference("reportClientFID", TzReportCollectionItemFilter.reportFID, TzReportFilter.clientFID)]
      reportClientFID,

      /// <summary>
      /// FiscalYearFID from report table
      /// </summary>
      [TzReference("reportFiscalYearFID", TzReportCollectionItemFilter.reportFID, TzReportFilter.fiscalYearFID)]
      reportFiscalYearFID,

      /// <summary>
      /// IsShowProperties from report filter table
      /// </summary>
      [TzReference("reportFilterIsShowProperties", TzReportCollectionItemFilter.reportFilterFID, TzReportFilterFilter.isShowProperties)]
      reportFilterIsShowProperties,
       ClientID = 13,
       ClientId = clientGUID,
       FiscalYearFID = fiscalYearFID,
       LinkToKeyClientID = 14,
       LinkToKeyFiscalYearID = 15,
       RepLanguageFID = 16,
       ReportDescription = 17,
       ReportName = reportName,
       ReportRepLanguageFID = 18,
       ReportType = reportType,
   }
}
