namespace IxtaVik
{
   /// <summary>
   /// ReportString foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportString, true)]
   public enum TzReportStringFrnFilter
   {
      /// <summary>
      /// ClientFID in report table
      /// </summary>
      [TzReference("reportClientFID", TzReportStringFilter.reportFID, TzReportFilter.clientFID)]
      reportClientFID,
       ClientFID = 1,
   }
}
