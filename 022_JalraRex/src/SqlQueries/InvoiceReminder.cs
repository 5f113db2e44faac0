/*
 * Builds ad-hoc SQL that computes reminder levels, one query per invoice list and one per
 * reminder-detail list, and fills the caller's DataTable through TzDBManager.dbFill. Both methods
 * turn the given Guids into a quoted, comma-separated list placed inside an IN clause. Both force
 * the level to 0 when the invoice total is negative. Both cap the level at the debtor's
 * maxReminderLevel when that value is not 0. The methods differ in how they count. The first takes
 * the highest earlier reminder level before a date. The second counts qualifying reminders up to
 * the current one.
 */
using System;
using System.Collections;
using System.Data;
using IxtaVik;

namespace JalraRex.SqlQueries
{
    internal class InvoiceReminder
    {
        internal static TzCommandError dbGetInvoiceLevelByDate(IDBInfo dbInfo, IList invoiceIDs, DateTime date, ref DataTable dtInvoice)
        {
            TzDBManager dbManager = new TzDBManager(dbInfo, false, null);
            string valueString = string.Empty;
            // Each item is cast to Guid by the foreach, so a non-Guid element throws
            // InvalidCastException. Two IDs give a list of the form 'id1','id2'.
            foreach (Guid invoiceID in invoiceIDs)
            {
                valueString += (valueString == string.Empty ? string.Empty : ",") + "'" + invoiceID.ToString() + "'";
            }

            // The level is the highest ReminderDetail level whose reminder valueDate is strictly
            // before @reminderDate. When no such row exists, IsNull falls back to the invoice's
            // own reminderLevel. Example: earlier details at levels 1 and 2 with maxReminderLevel
            // 0 give 2. With maxReminderLevel 1 they give 1. With a total of -10 they give 0.
            dbManager.CommandText = "SELECT invoiceID as invoiceFID,((SELECT CASE\r\n               WHEN [Invoice].totalAmount < 0 THEN 0 \r\n\t\t\t   WHEN [InvRemLevel].maxReminderLevel != 0 AND [InvRemLevel].remLevel > [InvRemLevel].maxReminderLevel THEN [InvRemLevel].maxReminderLevel \r\n\t\t\t   ELSE [InvRemLevel].remLevel END\r\n\t\t        FROM\r\n\t\t\t\t(SELECT IsNull(MAX([RemDet].reminderLevel),[Invoice].reminderLevel) as remLevel, MIN([DebReminder].maxReminderLevel) as maxReminderLevel\r\n\t             FROM [ReminderDetail] [RemDet] \r\n\t             LEFT JOIN [Reminder] [Rem] ON RemDet.reminderFID = [Rem].reminderID \r\n\t\t\t\t LEFT JOIN [Debtor] [DebReminder] ON [DebReminder].partyFID = [Invoice].partyFID\r\n\t             WHERE\t[RemDet].invoiceFID = [Invoice].invoiceID AND [Rem].valueDate < @reminderDate)AS [InvRemLevel]) ) as reminderLevel \r\n\t\t\t\t\t\r\n                 FROM [Invoice]\r\n                        WHERE invoiceID IN ( " + valueString + " )";

            dbManager.CommandParameters.AddWithValue("@reminderDate", date);

            // The filled table carries the columns invoiceFID and reminderLevel, one row per
            // matched invoice.
            return dbManager.dbFill(nameof(TzTable.Invoice), out dtInvoice);
        }

        internal static TzCommandError dbCalcDetailLevel(IDBInfo dbInfo, IList reminderDetailIDs, ref DataTable dtReminderDetail)
        {
            TzDBManager dbManager = new TzDBManager(dbInfo, false, null);

            string valueString = string.Empty;
            foreach (Guid reminderDetailID in reminderDetailIDs)
            {
                valueString += (valueString == string.Empty ? string.Empty : ",") + "'" + reminderDetailID.ToString() + "'";
            }

            // The level is the invoice's reminderLevel plus the count of its details whose
            // reminder level is at most the current reminder's level and which are due. A detail
            // is due when the latest lower-level reminder date, or the invoice dueDate if there is
            // none, plus the ReminderFee days for that level falls on or before the end of the
            // reminder's valueDate day (plus 1439 minutes). A missing fee row makes DATEADD NULL,
            // so that detail is not counted. Example: base 0 with two due details gives 2.
            dbManager.CommandText = "SELECT (SELECT CASE\r\n               WHEN [Invoice].totalAmount < 0 THEN 0 \r\n\t\t\t   WHEN [InvRemLevel].maxReminderLevel != 0 AND [InvRemLevel].remLevel > [InvRemLevel].maxReminderLevel THEN [InvRemLevel].maxReminderLevel \r\n\t\t\t   ELSE [InvRemLevel].remLevel END\r\n\t\tFROM\r\n\t\t\t\t(SELECT COUNT(*) + [Invoice].reminderLevel as remLevel,MIN([DebReminder].maxReminderLevel) as maxReminderLevel  \r\n\t             FROM [ReminderDetail] [RemDet] \r\n\t             LEFT JOIN [Reminder] [Rem] ON RemDet.reminderFID = [Rem].reminderID \r\n\t\t\t\t LEFT JOIN [Debtor] [DebReminder] ON [DebReminder].partyFID = [Invoice].partyFID\r\n\t             LEFT JOIN [ReminderFee] [RemFee] ON [RemFee].dayOrder = [Rem].reminderLevel AND [RemFee].clientFID = [Invoice].clientFID\t\t\r\n\t             WHERE\t[RemDet].invoiceFID = [Invoice].invoiceID AND [Rem].reminderLevel <= CurrentReminder.reminderLevel AND\r\n\t\t\t                DATEADD(d,[RemFee].days,IsNull((\r\n                                    SELECT Max(R.valueDate) \r\n\t\t                            FROM ReminderDetail RD \r\n\t\t                            LEFT JOIN Reminder R ON R.reminderID = RD.reminderFID\r\n\t\t                            WHERE R.reminderLevel < [Rem].reminderLevel AND RD.invoiceFID = [RemDet].invoiceFID ), [Invoice].dueDate))\r\n                                    <= DATEADD(minute, 60 * 24 - 1,[Rem].valueDate )) AS [InvRemLevel])as currentLevel, reminderDetailID\r\n                        FROM ReminderDetail\r\n                        LEFT JOIN Reminder AS CurrentReminder ON reminderID = reminderFID\r\n                        LEFT JOIN Invoice ON invoiceID = invoiceFID\r\n                        WHERE reminderDetailID IN ( " + valueString + " )";


            // The filled table carries currentLevel and reminderDetailID for each requested
            // detail.
            return dbManager.dbFill(nameof(TzTable.ReminderDetail), out dtReminderDetail);
        }
    }
}
