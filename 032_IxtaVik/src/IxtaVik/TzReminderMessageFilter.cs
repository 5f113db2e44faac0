using System;

namespace IxtaVik
{
   /// <summary>
   /// ReminderMessage/reminderMessage filter
   /// </summary>
   [TzSetupTable(TzTable.ReminderMessage)]
   public enum TzReminderMessageFilter
   {
      /// <summary>
      /// ReminderMessage unique identifier
      /// </summary>
      [TzDescription("ReminderMessage unique identifier", TzRequieredState.requiered)]
      [TzField("reminderMessageID", TzFieldType.Guid)]
      reminderMessageID,

      /// <summary>
      /// LanguageFID
      /// </summary>
      [TzDescription("Link to language message is written in", TzRequieredState.requiered)]
      [TzField("languageFID", TzFieldType.Integer1m)]
      [TzJoin(TzLanguageFilter.languageID, TzReminderMessageTitleFilter.languageFID)]
      [TzDefaultField]
      [TzCoincedenceField]
      languageFID,

      /// <summary>
      /// ReminderFeeFID
      /// </summary>
      [TzDescription("Link to reminderFee", TzRequieredState.requiered)]
      [TzField("reminderFeeFID", TzFieldType.Integer1m)]
      [TzJoin(TzReminderFeeFilter.reminderFeeID, TzRemoveConstraint.Auto)]
      [TzCoincedenceField]
      [TzDefaultField]
      reminderFeeFID,

      /// <summary>
      /// Header
      /// </summary>
      [TzDescription("Reminder header", TzRequieredState.optional)]
      [TzField("header", TzFieldType.StringNoTrim)]
      [TzDefaultField]
      [TzLocalization(510137, "header", null)]
      header,

      /// <summary>
      /// Body
      /// </summary>
      [TzDescription("Reminder body", TzRequieredState.optional)]
      [TzField("body", TzFieldType.StringNoTrim)]
      [TzDefaultField]
      body,

      /// <summary>
      /// Footer
      /// </summary>
      [TzDescription("Reminder footer", TzRequieredState.optional)]
      [TzField("footer", TzFieldType.StringNoTrim)]
      [TzDefaultField]
      footer,

      /// <summary>
      /// Salutation
      /// </summary>
      [TzDescription("Reminder salutation", TzRequieredState.optional)]
      [TzField("salutation", TzFieldType.StringNoTrim)]
      [TzDefaultField]
      salutation,
   }
}
