namespace IxtaVik
{
   /// <summary>
   /// ReminderMessageTitle foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReminderMessageTitle, true)]
   public enum TzReminderMessageTitleFrnFilter
   {
      /// <summary>
      /// Language code
      /// </summary>
      [TzReference("languageCode", TzReminderMessageTitleFilter.languageFID, TzLanguageFilter.code)]
      [TzDefaultField]
      [TzLocalization(7000, "language", null)]
      languageCode,

      /// <summary>
      /// Client FID
      /// </summary>
      [TzReference("clientFID", TzReminderMessageTitleFilter.languageFID, TzLanguageFilter.clientFID)]
      clientFID,
      // The other spellings the server code uses for these members.
      ClientFID = clientFID,
   }
}
