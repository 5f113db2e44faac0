/*
 * Adds a demo mode, on by default, to the receivables reminders report. With no reminder IDs, it
 * loads the client's most recently modified reminder and expands it into one reminder per fee row,
 * each at a rising level with its own copied details. A demo language, when positive, replaces
 * each reminder's message language.
 */
using System;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
  internal class TzReceivablesRemindersReport : TzReceivablesRemindersBaseReport
  {
    internal override TzReportType Type => TzReportType.receivablesReminders;

    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      // The base call runs first because the values below are written into its first filter row.
      base.CreateFilter(TZ_CI);

      m_reportFilter.Columns.Add("demoMode", typeof(bool));
      m_reportFilter.Rows[0]["demoMode"] = true;

      m_reportFilter.Columns.Add("demoLanguageFID", typeof(int));
      m_reportFilter.Rows[0]["demoLanguageFID"] = 0;

      return TzCommandError.Ok;
    }

    private bool DemoMode => m_reportFilter.Columns.Contains("demoMode")
      && !m_reportFilter.Rows[0].IsNull("demoMode")
      && (bool)m_reportFilter.Rows[0]["demoMode"];

    protected override void OnFillReminderDbm(TzNetClient TZ_CI, TzDBManager dbm, Guid[] reminderIDs)
    {
      // Only the non-demo call with no IDs keeps the base selection; every other call rebuilds the
      // criteria for this client.
      if (reminderIDs.Length == 0 && !DemoMode)
      {
        base.OnFillReminderDbm(TZ_CI, dbm, reminderIDs);
        return;
      }

      dbm.Criteria.Reset();
      dbm.Criteria.Add(TzReminderFrnFilter.client_Reminder_CLI_ID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
      if (reminderIDs.Length == 0)
      {
        dbm.Order.Reset();
        dbm.Order.Add(TzReminderFilter.modifiedWhen, SortOrder.Descending);
        // In demo mode with no IDs, only the newest reminder is loaded, and AdjustReminders uses
        // it as a template.
        dbm.TopValue = 1;
      }
      else dbm.Criteria.Add(TzReminderFilter.reminderID, TzSQLOperator.Contains, reminderIDs);
    }

    protected override int GetMessageLanguageFID(DataRow drReminder)
    {
      // A demo language of zero counts as unset, so the reminder's own language applies.
      if (DemoMode && DemoLanguageFID > 0) return DemoLanguageFID;
      return base.GetMessageLanguageFID(drReminder);
    }

    private int DemoLanguageFID
      => !m_reportFilter.Columns.Contains("demoLanguageFID") || m_reportFilter.Rows[0].IsNull("demoLanguageFID") ? 0
         : Convert.ToInt32(m_reportFilter.Rows[0]["demoLanguageFID"]);

    protected override void AdjustReminders(Guid[] reminderIDs, DataTable dtReminder, TzDataTable dtRemiderDetails,
      DataTable dtReminderFee)
    {
      if (DemoMode && reminderIDs.Length == 0 && dtReminder.Rows.Count == 1)
      {
        // Negative-reminder removal is turned off for the generated rows.
        RemoveNegativeReminders = false;

        // The row is taken from a copy so that it survives the clear below and can be imported
        // again on each pass.
        var masterRow = dtReminder.Copy().Rows[0];
        dtReminder.Rows.Clear();
        var details = dtRemiderDetails.Rows.ToList();
        dtRemiderDetails.Rows.Clear();

        for (var i = 0; i < dtReminderFee.Rows.Count; i++)
        {
          var reminderId = Guid.NewGuid();

          masterRow["reminderID"] = reminderId;
          masterRow["reminderLevel"] = i + 1;
          dtReminder.ImportRow(masterRow);

          foreach (var detail in details)
          {
            // Each detail is pointed at the new reminder ID before it is copied, so three fee rows
            // yield reminders at levels 1 to 3, each with every detail.
            detail[TzReminderDetailFilter.reminder_RED_rem_ID].Value = reminderId;
            var detailCopy = dtRemiderDetails.NewRow();
            detailCopy.Import(detail);
            dtRemiderDetails.Rows.Add(detailCopy);
          }
        }
      }
    }
  }
}
