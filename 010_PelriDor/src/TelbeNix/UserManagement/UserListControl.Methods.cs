/*
 * Helpers shared by the event handlers. They write the seat counts to the status label, record
 * ticked logins in dictUsers for a later SetUsers call, open the settings and client dialogs with
 * a callback that reloads the list, and send one delete command per user through _manager.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    public partial class UserListControl
    {
        /// <summary>
        /// Shows used/licensed seats per user type, e.g. "(3/10 - Obbenix Users)". RefreshData
        /// calls this first with all zeros so stale counts are cleared while loading.
        /// </summary>
        private void SetUsersCount(int userCount, int totalUsersCount, int webUserCount, int totalWebUsersCount,
            int apiUsersCount, int totalApiUserCount)
        {
            tslInfo.Text = TzLocalization.CreateText(284372, "Status") + $":" + // Status
                           // Obbenix users
                           $" ({userCount}/{totalUsersCount} - {TzLocalization.CreateText(284373, "Obbenix Users")})" +
                           // Web users
                           $" ({webUserCount}/{totalWebUsersCount} - {TzLocalization.CreateText(284374, "Web Users")})" +
                           // API users
                           $" ({apiUsersCount}/{totalApiUserCount} - {TzLocalization.CreateText(284375, "API Users")})";
        }

        /// <summary>
        /// Inserts or updates one entry per trimmed login, so toggling the same user repeatedly
        /// keeps only the last state. The cast assumes that each row's Tag holds the TzDataRow set
        /// by RefreshData.
        /// </summary>
        private void SetClient(bool isChecked, TzRow[] rows)
        {
            foreach (TzRow row in rows)
            {
                var userRow = (TzDataRow)row.Tag;
                string login = userRow[TzUserAccountFilter.Login].StringTrimValue;

                if (dictUsers.ContainsKey(login))
                {
                    dictUsers[login] = isChecked;
                }
                else
                {
                    dictUsers.Add(login, isChecked);
                }
            }
        }

        private void SelectClients(List<string> users)
        {
            // The callback passes usedUsers as null, so after the dialog reloads the list, the
            // control is no longer in checkbox-recording mode.
            ClientListForm.ShowForm(this, _manager, users, async () => { await RefreshData(_manager, null); });
        }

        private void Settings()
        {
            // Returns without opening the form when no row is selected or the row has no data
            // attached.
            if (dg_Users.SelectedRow == null || dg_Users.SelectedRow.Tag == null)
            {
                return;
            }

            var userRow = dg_Users.SelectedRow.Tag as TzDataRow;
            string login = userRow[TzUserAccountFilter.Login].StringTrimValue;

            UserSettingsForm.ShowForm(this, _manager, login, async () => { await RefreshData(_manager, null); });
        }

        /// <summary>
        /// Builds a one-row UserAccount table holding only the trimmed login and runs DELETE_USER
        /// synchronously. It returns the manager's error code, with NONE meaning success. The using
        /// declaration disposes the query when the method exits.
        /// </summary>
        private TzCommandError DeleteUser(TzDataRow userRow)
        {
            using var query = new TzQuery(this, TzCommand.DELETE_USER);
            DataTable dt = query.DS.Tables.Add("UserAccount");
            dt.Columns.Add("login", typeof(string));
            DataRow user = dt.NewRow();
            user["login"] = userRow["login"].StringTrimValue;
            dt.Rows.Add(user);

            return _manager.Query(query);
        }
    }
}
