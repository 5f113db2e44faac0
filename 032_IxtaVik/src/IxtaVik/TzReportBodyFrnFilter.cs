namespace IxtaVik
{
   /// <summary>
   /// ReportBody foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportBody, true)]
   public enum TzReportBodyFrnFilter
   {
      /// <summary>
      /// ReportType in Report table
      /// </summary>
      [TzReference("reportType", TzReportBodyFilter.reportFID, TzReportFilter.reportType)]
      reportType,

      /// <summary>
      /// ClientFID in Report table
      /// </summary>
      [TzReference("clientFID", TzReportBodyFilter.reportFID, TzReportFilter.clientFID)]
      clientFID,

      /// <summary>
      /// ClientGUID in Report table
      /// </summary>
      [TzReference("clientGUID", TzReportBodyFilter.reportFID, TzReportFrnFilter.clientGUID)]
      clientGUID,

      /// <summary>
      /// FiscalYearFID in Report table
      /// </summary>
      [TzReference("fiscalYearFID", TzReportBodyFilter.reportFID, TzReportFilter.fiscalYearFID)]
      fiscalYearFID,

      /// <summary>
      /// FiscalYearDateUntil in Report table
      /// </summary>
      [TzReference("fiscalYearDateUntil", TzReportBodyFilter.reportFID, TzReportFrnFilter.fiscalYearDateUntil)]
      fiscalYearDateUntil,

      /// <summary>
      /// FiscalYearDateFrom in Report table
      /// </summary>
      [TzReference("fiscalYearDateFrom", TzReportBodyFilter.reportFID, TzReportFrnFilter.fiscalYearDateFrom)]
      fiscalYearDateFrom,
       DateModif = 6,
       FRN_Client = clientFID,
       FRN_ReportType = reportType,
       FiscalYear = fiscalYearFID,
       ClientId = clientGUID,
       ReportsRppID = reportType,
   }
}
