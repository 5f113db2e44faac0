using System;

namespace IxtaVik
{
   /// <summary>
   /// ReportBody filter
   /// </summary>
   [TzSetupTable(TzTable.ReportBody)]
   public enum TzReportBodyFilter
   {
      /// <summary>
      /// reportBodyID unique identifier
      /// </summary>
      [TzField("reportBodyID", TzFieldType.Integer1m)]
      reportBodyID = 0,

      /// <summary>
      /// reportFID
      /// </summary>
      [TzField("reportFID", TzFieldType.Guid)]
      [TzJoin(TzReportFilter.reportID, TzRemoveConstraint.Auto)]
      [TzXmlReportIDReplaceField(TzReportBodyFilter.reportFID)]
      reportFID,

      /// <summary>
      /// repLanguageFID
      /// </summary>
      [TzField("repLanguageFID", TzFieldType.Integer1m)]
      [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Auto)]
      repLanguageFID,

      /// <summary>
      /// Name
      /// </summary>
      [TzField("name", TzFieldType.String, 1, 255)]
      [TzLocalization(94505, "name", null)]
      name,

      /// <summary>
      /// Report body
      /// </summary>
      [TzField("reportBody", TzFieldType.Array)]
      reportBody,

      /// <summary>
      /// IsWithoutFrames
      /// </summary>
      [TzField("isWithoutFrames", TzFieldType.False)]
      isWithoutFrames,

      /// <summary>
      /// Defaults to true through TzFieldType.True, while isShowProperties on ReportFilter defaults
      /// to false; the two settings are separate columns.
      /// </summary>
      [TzField("isShowProperties", TzFieldType.True)]
      isShowProperties,

      /// <summary>
      /// Stored as a string of 1 to 24 characters; the Report foreign filter exposes it as
      /// Report.bodyHash through the reportID link.
      /// </summary>
      [TzField("bodyHash", TzFieldType.String, 1, 24)]
      bodyHash,
      // The other spellings the server code uses for these members.
      Name = name,
      RepLanguageFID = repLanguageFID,
      ReportBodyID = reportBodyID,
      ReportFID = reportFID,
       All = 8,
       Body = reportBody,
       FRN_ReportLanguage = repLanguageFID,
       HashValue = bodyHash,
       NotSynchronize = 12,
       Report = reportFID,
       reportBodyHashCheckSum = bodyHash,
   }
}
