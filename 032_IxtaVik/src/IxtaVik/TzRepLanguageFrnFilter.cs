/*
 * Adds a dbID string field to RepLanguage queries, which is also reachable under the alias
 * Database.
 */
using System;

namespace IxtaVik
{
   /// <summary>
   /// RepLanguage foreign filter
   /// </summary>
   [TzSetupTable(TzTable.RepLanguage, true)]
   public enum TzRepLanguageFrnFilter
   {
      [TzField("dbID", TzFieldType.String, false)]
      dbID,
       Database = dbID,
   }
}
