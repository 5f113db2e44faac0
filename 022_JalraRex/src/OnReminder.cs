using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>Invoice reminders with their details (the reminded invoices) and the reminder messages per language.</summary>
    internal static class OnReminder
    {
        /// <summary>GetInvoiceReminders: the reminders of the client, by number.</summary>
        internal static TzCommandError GetList(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) =>
            TzTableCommands.Get(TZ_CI, TzTable.Reminder, dbm => dbm.Order.Add(TzReminderFilter.reminderID));

        /// <summary>GetInvoiceReminder: the reminders the request names, with their details.</summary>
        internal static TzCommandError Get(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzTableCommands.Select(TZ_CI, TzTable.Reminder, out DataTable reminders);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(reminders);
            // The details are limited to the IDs of the reminders just selected, so they always
            // belong to the reminders that are returned.
            object[] ids = reminders.Rows.Cast<DataRow>().Select(r => r[TzAttributProvider.GetName(TzReminderFilter.reminderID)]).ToArray();
            // With no reminders there is nothing to match, so the detail query is skipped and only
            // the empty reminder table is returned.
            if (ids.Length == 0)
                return TzCommandError.NoError;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.ReminderDetail);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzReminderDetailFilter.ReminderFID, TzSQLOperator.TSO_IN, ids);
            err = dbm.dbSelect(out DataTable details);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(details);
            return TzCommandError.NoError;
        }

        /// <summary>SaveInvoiceReminder: the reminders of the request, then their details if given.</summary>
        internal static TzCommandError SaveReminder(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzTableCommands.Save(TZ_CI, TzTable.Reminder);
            // Details are optional: with no detail table in the request, the result of the
            // reminder save is returned as it is. A failed reminder save never reaches the
            // details.
            if (err != TzCommandError.NoError || TZ_CI.GetDataTableIn(TzTable.ReminderDetail) == null)
                return err;
            return TzTableCommands.Save(TZ_CI, TzTable.ReminderDetail);
        }

        internal static TzCommandError DeleteReminder(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Reminder);

        /// <summary>SetReminderPrinted: marks the reminders of the request as printed (confirmed).</summary>
        internal static TzCommandError SetIsPrinted(TzNetClient TZ_CI)
        {
            DataTable input = TZ_CI.GetDataTableIn(TzTable.Reminder);
            string key = TzAttributProvider.GetName(TzReminderFilter.reminderID);
            // A missing table, a missing ID column or an empty table all give InvalidArguments
            // before anything is written.
            if (input == null || !input.Columns.Contains(key) || input.Rows.Count == 0)
                return TzCommandError.InvalidArguments;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Reminder);
            dbm.DataRow[TzReminderFilter.Confirmed].Value = true;
            // Only Confirmed is written. The other columns of the matching rows stay as they are.
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzReminderFilter.Confirmed;
            dbm.Criteria.Add(TzReminderFilter.reminderID, TzSQLOperator.TSO_IN, input.Rows.Cast<DataRow>().Select(r => r[key]).ToArray());
            return dbm.dbUpdate();
        }

        /// <summary>GetInvoiceReminderMessages: the reminder messages (of the languages the request names, else all).</summary>
        internal static TzCommandError GetMessages(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.ReminderMessage);

        internal static TzCommandError SaveMessage(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.ReminderMessage);

        /// <summary>CopyInvoiceRemindeMessage: copies the messages of one language ("Settings": fromLanguageFID) to another (toLanguageFID).</summary>
        internal static TzCommandError CopyMessage(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "fromLanguageFID", "toLanguageFID");
            if (err != TzCommandError.NoError)
                return err;
            // This relies on the check above having found the Settings table with both columns.
            DataRow settings = TZ_CI.ds_in.Tables["Settings"].Rows[0];
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.ReminderMessage);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzReminderMessageFilter.languageFID, TzSQLOperator.Equal, settings["fromLanguageFID"], true);
            err = dbm.dbSelect(out TzDataTable messages);
            if (err != TzCommandError.NoError)
                return err;
            TzDataManager dataManager = new TzDataManager(TZ_CI, true);
            foreach (TzDataRow message in messages.Rows)
            {
                // Clearing the ID makes the import create a new message instead of writing over
                // the source row.
                message[TzReminderMessageFilter.reminderMessageID].Value = System.DBNull.Value;
                message[TzReminderMessageFilter.languageFID].Value = settings["toLanguageFID"];
                // The loop stops at the first failed import and returns its error.
                err = dataManager.ImportLocalRow(message);
                if (err != TzCommandError.NoError)
                    return err;
            }
            return TzCommandError.NoError;
        }
    }
}
