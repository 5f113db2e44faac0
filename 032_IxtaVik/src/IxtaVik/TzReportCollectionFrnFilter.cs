namespace IxtaVik
{
   /// <summary>
   /// ReportCollection foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportCollection, true)]
   public enum TzReportCollectionFrnFilter
   {
      /// <summary>
      /// ClientGUID
      /// </summary>
      [TzReference("clientGUID", TzReportCollectionFilter.clientFID, TzClientFilter.GUID)]
      clientGUID,
       ClientId = clientGUID,
       Empty = 2,
   }
}
