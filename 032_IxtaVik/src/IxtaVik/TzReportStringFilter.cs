using System;
using System.Linq;

namespace IxtaVik
{
   /// <summary>
   /// ReportString filter
   /// </summary>
   [TzSetupTable(TzTable.ReportString)]
   public enum TzReportStringFilter
   {
      /// <summary>
      /// ReportString unique identifier
      /// </summary>
      [TzField("reportStringID", TzFieldType.Integer0)]
      reportStringID = 0,

      /// <summary>
      /// ClientFID from client table
      /// </summary>
      [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
      [TzField("clientFID", TzFieldType.Integer1m)]
      [TzCoincedenceField]
      clientFID,

      /// <summary>
      /// ReportRepLang from RepLanguage table
      /// </summary>
      [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Auto)]
      [TzField("repLanguageID", TzFieldType.Integer1m)]
      [TzCoincedenceField]
      repLanguageID,

      /// <summary>
      /// ReportFID from report table
      /// </summary>
      [TzJoin(TzReportFilter.reportID, TzRemoveConstraint.Auto)]
      [TzField("reportFID", TzFieldType.Guid)]
      [TzCoincedenceField]
      reportFID,

      /// <summary>
      /// String name
      /// </summary>
      [TzField("stringName", TzFieldType.String, 1, 128)]
      [TzCoincedenceField]
      stringName,

      /// <summary>
      /// String value
      /// </summary>
      [TzField("stringValue", TzFieldType.String)]
      stringValue,
      // The other spellings the server code uses for these members.
      ClientFID = clientFID,
      ReportFID = reportFID,
       LanFID = repLanguageID,
       Name = stringName,
       RepLanguageFID = repLanguageID,
       ReportFilter = reportFID,
   }
}
