/*
 * Lists the columns a ReminderMessage query can read from other tables. Each TzReference gives the
 * output column name, the local key of TzReminderMessageFilter it goes through and the column read
 * on the far side. clientFID and languageCode come from the language row, and reminderLevel comes
 * from the linked fee's dayorder. The remaining members read the report column titles of the
 * TzReminderMessageTitleFilter row that shares the message's languageFID.
 */
namespace IxtaVik
{
   /// <summary>
   /// ReminderMessage foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReminderMessage, true)]
   public enum TzReminderMessageFrnFilter
   {
      /// <summary>
      /// ClientFID
      /// </summary>
      [TzReference("clientFID", TzReminderMessageFilter.languageFID, TzLanguageFilter.clientFID)]
      clientFID,

      /// <summary>
      /// ReminderLevel
      /// </summary>
      [TzDescription("Level of linked fee", TzRequieredState.optional)]
      [TzReference("reminderLevel", TzReminderMessageFilter.reminderFeeFID, TzReminderFeeFilter.dayorder)]
      [TzDefaultField]
      [TzValidationField]
      reminderLevel,

      /// <summary>
      /// LanguageCode
      /// </summary>
      [TzDescription("Code of linked language", TzRequieredState.optional)]
      [TzReference("languageCode", TzReminderMessageFilter.languageFID, TzLanguageFilter.code)]
      [TzDefaultField]
      [TzValidationField]
      languageCode,

      /// <summary>
      /// InvoiceNum
      /// </summary>
      [TzReference("invoiceNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceNum)]
      invoiceNum,

      /// <summary>
      /// InvoiceDate
      /// </summary>
      [TzReference("invoiceDate", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceDate)]
      invoiceDate,

      /// <summary>
      /// DueDate
      /// </summary>
      [TzReference("dueDate", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.dueDate)]
      dueDate,

      /// <summary>
      /// Text
      /// </summary>
      [TzReference("text", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.text)]
      text,

      /// <summary>
      /// Currency
      /// </summary>
      [TzReference("currency", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.currency)]
      currency,
      
      /// <summary>
      /// TotalAmount
      /// </summary>
      [TzReference("totalAmount", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.totalAmount)]
      totalAmount,

      /// <summary>
      /// Balance
      /// </summary>
      [TzReference("balance", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.balance)]
      balance,

      /// <summary>
      /// Like the titles above, currentReminderLevel through reminderFee read the same-named title
      /// column through languageFID. The SQL IsNull template, with &lt;?&gt; standing for that
      /// column, turns a null title into an empty string.
      /// </summary>
      [TzReference("currentReminderLevel", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.currentReminderLevel)]
      currentReminderLevel,

      [TzReference("customerNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.customerNum)]
      customerNum,

      [TzReference("totalLine", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.totalLine)]
      totalLine,

      [TzReference("invoiceFreeNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceFreeNum)]
      invoiceFreeNum,

      [TzReference("paymentConsUntil", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.paymentConsUntil)]
      paymentConsUntil,

      [TzReference("reminderFee", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.reminderFee)]
      reminderFee,
      // The other spellings the server code uses for these members.
      ClientFID = clientFID,
       /// <summary>
       /// This member is set to 16 explicitly, the next value after reminderFee (15). Left
       /// implicit, it would follow ClientFID (0) and become 1, the same value as reminderLevel.
       /// </summary>
       ReminderMessageMandatorFID = 16,
   }
}
