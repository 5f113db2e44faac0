/*
 * Describes the columns of the ReportCollection table: an integer key, the owning client and the
 * report language, both joined with the Auto remove constraint. It also holds a bounded name with
 * localized caption 94505 and an optional description.
 */
using System;

namespace IxtaVik
{
   /// <summary>
   /// ReportCollection filter
   /// </summary>
   [TzSetupTable(TzTable.ReportCollection)]
   public enum TzReportCollectionFilter
   {
      /// <summary>
      /// ReportCollection unique identifier
      /// </summary>
      [TzField("reportCollectionID", TzFieldType.Integer1m)]
      reportCollectionID = 0,

      /// <summary>
      /// ClientFID
      /// </summary>
      [TzField("clientFID", TzFieldType.Integer1m)]
      [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
      clientFID,

      /// <summary>
      /// ReportLanguageFID
      /// </summary>
      [TzField("reportLanguageFID", TzFieldType.Integer1m)]
      [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Auto)]
      reportLanguageFID,

      /// <summary>
      /// Collection name
      /// </summary>
      [TzField("name", TzFieldType.String, 1, 50)]
      [TzLocalization(94505, "name", null)]
      name,

      /// <summary>
      /// Collection description
      /// </summary>
      [TzField("description", TzFieldType.String, 0, 256)]
      description,
       /// <summary>
       /// The names below add no columns, because each one equals an existing member. ID,
       /// CollectionID, REPORT_COLLECTION_ID, ReportCollectionID and rpcl_id all equal
       /// reportCollectionID (0). Enum.ToString on such a value may return any of the names that
       /// share it.
       /// </summary>
       ClientID = clientFID,
       CollectionID = reportCollectionID,
       ID = reportCollectionID,
       Name = name,
       RepLanguageID = reportLanguageFID,
       REPORT_COLLECTION_ID = reportCollectionID,
       ReportCollectionID = reportCollectionID,
       rpcl_caption = name,
       rpcl_id = reportCollectionID,
   }
}
