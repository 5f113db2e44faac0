namespace IxtaVik
{
   /// <summary>
   /// ReportFilterBody foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportFilterBody, true)]
   public enum TzReportFilterBodyFrnFilter
   {
      /// <summary>
      /// ClientFID from fiscalYear
      /// </summary>
      [TzReference("clientFID", TzReportFilterBodyFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
      clientFID,

      /// <summary>
      /// ClientGUID from fiscalYear
      /// </summary>
      [TzReference("clientGUID", TzReportFilterBodyFilter.fiscalYearFID, TzFiscalYearFrnFilter.clientGUID)]
      clientGUID,

      /// <summary>
      /// Fiscal year datefrom
      /// </summary>
      [TzReference("fiscalYearDateFrom", TzReportFilterBodyFilter.fiscalYearFID, TzFiscalYearFilter.dateFrom)]
      fiscalYearDateFrom,

      /// <summary>
      /// Fiscal year dateuntil
      /// </summary>
      [TzReference("fiscalYearDateUntil", TzReportFilterBodyFilter.fiscalYearFID, TzFiscalYearFilter.dateUntil)]
      fiscalYearDateUntil,

      /// <summary>
      /// ReportFID
      /// </summary>
      [TzReference("reportFID", TzReportFilterBodyFilter.reportFilterFID, TzReportFilterFilter.reportFID)]
      reportFID,

      /// <summary>
      /// ReportType
      /// </summary>
      [TzReference("reportType", "IsNull(<?>, 0)", TzReportFilterBodyFilter.reportFilterFID, TzReportFilterFrnFilter.reportType)]
      reportType,

      /// <summary>
      /// RepLanguageFID
      /// </summary>
      [TzReference("repLanguageFID", TzReportFilterBodyFilter.reportFilterFID, TzReportFilterFrnFilter.repLanguageFID)]
      repLanguageFID,
       ClientId = clientGUID,
       DateModif = 8,
       Empty = 9,
       FRN_Client = 10,
       FRN_ReportLanguage = 11,
       FRN_ReportType = 12,
       ReportId = reportType,
       Timestamp = 14,
   }
}
