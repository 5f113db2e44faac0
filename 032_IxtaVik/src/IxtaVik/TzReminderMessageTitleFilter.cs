using System;

namespace IxtaVik
{
   /// <summary>
   /// ReminderMessageTitle filter
   /// </summary>
   [TzSetupTable(TzTable.ReminderMessageTitle)]
   public enum TzReminderMessageTitleFilter
   {
      /// <summary>
      /// ReminderMessageTitle unique identifier
      /// </summary>
      [TzDescription("ReminderMessageTitle unique identifier", TzRequieredState.requiered)]
      [TzField("reminderMessageTitleID", TzFieldType.Guid)]
      reminderMessageTitleID,

      /// <summary>
      /// LanguageFID
      /// </summary>
      [TzDescription("Link to language titles are written in", TzRequieredState.requiered)]
      [TzField("languageFID", TzFieldType.Integer1m)]
      [TzJoin(TzLanguageFilter.languageID, TzRemoveConstraint.Auto)]
      [TzDefaultField]
      [TzCoincedenceField]
      languageFID,

      /// <summary>
      /// Title for invoice number column in reminder reports
      /// </summary>
      [TzDescription("Title for invoice number column in reminder reports", TzRequieredState.optional)]
      [TzField("invoiceNum", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      invoiceNum,

      /// <summary>
      /// Title for invoice date column in reminder reports
      /// </summary>
      [TzDescription("Title for invoice date column in reminder reports", TzRequieredState.optional)]
      [TzField("invoiceDate", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      invoiceDate,

      /// <summary>
      /// Title for due date column in reminder reports
      /// </summary>
      [TzDescription("Title for due date column in reminder reports", TzRequieredState.optional)]
      [TzField("dueDate", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      dueDate,

      /// <summary>
      /// Title for text column in reminder reports
      /// </summary>
      [TzDescription("Title for text column in reminder reports", TzRequieredState.optional)]
      [TzField("text", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      text,

      /// <summary>
      /// Title for currency column in reminder reports
      /// </summary>
      [TzDescription("Title for currency column in reminder reports", TzRequieredState.optional)]
      [TzField("currency", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      currency,

      /// <summary>
      /// Title for invoice total amount column in reminder reports
      /// </summary>
      [TzDescription("Title for invoice total amount column in reminder reports", TzRequieredState.optional)]
      [TzField("totalAmount", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      totalAmount,

      /// <summary>
      /// Title for invoice open balance column in reminder reports
      /// </summary>
      [TzDescription("Title for invoice open balance column in reminder reports", TzRequieredState.optional)]
      [TzField("balance", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      balance,

      /// <summary>
      /// Title for current invoice reminder level column in reminder reports
      /// </summary>
      [TzDescription("Title for current invoice reminder level column in reminder reports", TzRequieredState.optional)]
      [TzField("currentReminderLevel", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      currentReminderLevel,

      /// <summary>
      /// Title for invoice total line field in reminder reports
      /// </summary>
      [TzDescription("Title for total line field in reminder reports", TzRequieredState.optional)]
      [TzField("totalLine", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      totalLine,

      /// <summary>
      /// Title for customer number field in reminder reports
      /// </summary>
      [TzDescription("Title for customer number field in reminder reports", TzRequieredState.optional)]
      [TzField("customerNum", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      customerNum,

      /// <summary>
      /// Title for invoice free umber field in reminder reports
      /// </summary>
      [TzDescription("Title for invoice free umber field in reminder reports", TzRequieredState.optional)]
      [TzField("invoiceFreeNum", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      invoiceFreeNum,

      /// <summary>
      /// Title for consider payment until field in reminder reports
      /// </summary>
      [TzDescription("Title for payment considered until field in reminder reports", TzRequieredState.optional)]
      [TzField("paymentConsUntil", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      paymentConsUntil,

      /// <summary>
      /// Title for reminder fee field in reminder reports
      /// </summary>
      [TzDescription("Title for reminder fee field in reminder reports", TzRequieredState.optional)]
      [TzField("reminderFee", TzFieldType.String, 0, 64)]
      [TzDefaultField]
      reminderFee,
   }
}
