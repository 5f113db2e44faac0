using System;

namespace IxtaVik
{
   /// <summary>
   /// RepLanguage filter
   /// </summary>
   [TzSetupTable(TzTable.RepLanguage)]
   public enum TzRepLanguageFilter
   {
      /// <summary>
      /// REpLanguge unique identifier
      /// </summary>
      [TzField("repLanguageID", TzFieldType.Integer1m)]
      repLanguageID = 0,

      /// <summary>
      /// Language code
      /// </summary>
      [TzField("code", TzFieldType.String, 1, 10)]
      [TzCoincedenceField]
      code,

      /// <summary>
      /// Language name
      /// </summary>
      [TzField("name", TzFieldType.String, 1, 32)]
      [TzCoincedenceField]
      name,

      /// <summary>
      /// System flag
      /// </summary>
      [TzField("isSystem", TzFieldType.False)]
      isSystem,

      /// <summary>
      /// Excel report tree
      /// </summary>
      [TzField("reportTreeConfig", TzFieldType.String)]
      reportTreeConfig,

      /// <summary>
      /// ReportTreeConfig file version
      /// </summary>
      [TzField("version", TzFieldType.Version, 1, 128)]
      version,
       Active = 6,
       All = 7,
       Code = code,
       Def = 8,
       DefCult = 9,
       Description = 10,
       ID = 11,
       id = ID,
       LFormat = 12,
       lName = 13,
       Name = name,
       rep_code = 14,
       rep_langname = 15,
       rep_name = 16,
       RepLanguageID = repLanguageID,
       ReportTreeConfig = reportTreeConfig,
       Value = 17,
       Version = version,
   }
}
