/*
 * Routes the grid and toolbar events of the user list to the helpers in the other parts of the
 * class. Ticking a checkbox or clicking select-all stores choices in dictUsers through SetClient,
 * but only while _usedUsers is non-null, which needs a RefreshData call that passed a usedUsers
 * list. Delete and Assign clients act on the rows whose colChecked cell is ticked, not on the
 * selected row, and a successful delete reloads the whole list through RefreshData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    public partial class UserListControl
    {
        /// <summary>
        /// Does nothing when _usedUsers is null. Among edits, only colChecked changes reach
        /// dictUsers; the other columns are ignored.
        /// </summary>
        private void gridUsers_BeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
        {
            if (_usedUsers == null)
            {
                return;
            }

            if (columnName == "colChecked")
            {
                SetClient(row["colChecked"].BoolValue, new[] { row });
            }
        }

        private void gridUsers_DoubleClick(object sender, EventArgs e)
        {
            Settings();
        }

        /// <summary>
        /// DeleteUser runs synchronously, so args.Cancel is set before the first await and the grid
        /// sees it before this async void handler returns. Only rows[0] is sent to DeleteUser; the
        /// designer turns AllowMultiSelect off.
        /// </summary>
        private async void gridUsers_BeforeRowsDeleted(GridRowsEventArgs args, TzRow[] rows)
        {
            if (DeleteUser(rows[0].Tag as TzDataRow) != TzCommandError.NONE)
            {
                args.Cancel = true;
            }
            else
            {
                await RefreshData(_manager);
            }
        }

        /// <summary>
        /// Writes the select-all state for every row currently in the grid into dictUsers.
        /// </summary>
        private void dg_Users_SelectAllClicked(bool selectAll)
        {
            if (_usedUsers == null)
            {
                return;
            }

            SetClient(selectAll, dg_Users.Rows.ToArray());
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            Settings();
        }

        /// <summary>
        /// Opens the client dialog for the selected row's login alone, while the toolbar button
        /// collects all ticked rows.
        /// </summary>
        private void clientButton_Click(object sender, EventArgs e)
        {
            if (dg_Users.SelectedRow == null)
            {
                return;
            }

            var userRow = dg_Users.SelectedRow.Tag as TzDataRow;

            var users = new List<string>();
            users.Add(userRow[TzUserAccountFilter.Login].StringTrimValue);

            SelectClients(users);
        }

        private void tsb_Create_Click(object sender, EventArgs e)
        {
            // Passes an empty login where Settings passes the selected one. The callback reloads
            // the list once the form calls it.
            UserSettingsForm.ShowForm(this, _manager, string.Empty, async () => { await RefreshData(_manager); });
        }

        /// <summary>
        /// usedUsers defaults to null here, so this reload also clears _usedUsers, and later
        /// checkbox edits are no longer recorded.
        /// </summary>
        private async void tsbRefresh_Click(object sender, EventArgs e)
        {
            await RefreshData(_manager);
        }

        private void tsbAssingClients_Click(object sender, EventArgs e)
        {
            var users = new List<string>();

            foreach (TzRow row in dg_Users.Rows)
            {
                if (row["colChecked"].BoolValue)
                {
                    users.Add(row["login"].StringTrimValue);
                }
            }

            if (users.Count == 0)
            {
                // Text and caption share localization ID 510187.
                MessageBox.Show(this, TzLocalization.CreateToolTipText(510187, "Please select users first"),
                                TzLocalization.CreateText(510187, "Assign clients"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            SelectClients(users);
        }

        private async void tsb_Delete_Click(object sender, EventArgs e)
        {
            List<TzDataRow> selectedUsers = new List<TzDataRow>();

            foreach (TzRow row in dg_Users.Rows)
            {
                if (row["colChecked"].BoolValue)
                {
                    selectedUsers.Add(row.Tag as TzDataRow);
                }
            }

            if (selectedUsers.Count == 0)
            {
                MessageBox.Show(this, TzLocalization.CreateToolTipText(510188, "Please select users first"),
                                TzLocalization.CreateText(510188, "Delete user(s)"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            bool userDeleted = false;
            
            // Each ticked user is sent in its own DELETE_USER command, and a failure does not stop
            // the loop. For example, with 3 users ticked and 1 failing, 2 users are deleted and
            // the grid reloads once.
            foreach (TzDataRow row in selectedUsers)
            {
                if (DeleteUser(row) == TzCommandError.NONE)
                {
                    userDeleted = true;
                }
            }

            if (userDeleted)
            {
                await RefreshData(_manager);
            }
        }
    }
}
