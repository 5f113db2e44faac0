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
   }
}
