/*
 * Shows the user groups in a grid whose rows each keep their group data in Tag. RefreshData stores
 * the manager, runs GetUserGroups and rebuilds the rows through FillGird. It must be called before
 * any handler, since they all use the stored manager. Editing a description saves it through
 * SaveUserGroup. Groups can be deleted from the grid's own delete or from the toolbar, which
 * deletes the checked rows. The Rights button opens the rights dialog for the selected group, and
 * Create passes every loaded group and SaveUserGroup to a group form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using PelriDor;
using IxtaVik;

using PelvaTor;

namespace TelbeNix.UserManagement
{
	public partial class UserGroupsListControl : UserControl
	{
        /// <summary>
        /// Set only by RefreshData and used by every server call in this control.
        /// </summary>
        TzBaseClientManager _manager;

		public UserGroupsListControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            #region Configure Grid

            // Columns are added inside BeginUpdate/EndUpdate so the grid redraws once.
            gridGroups.BeginUpdate();
            gridGroups.CanAddNewRow = false;

            //Colonna di Check di Selezione
            TzColumn tzcolCheckSelection;

            TzGridCheckBoxControl tzgcbcGridCheckBox = new TzGridCheckBoxControl();
            // A check column with an empty caption. It is the grid's select-all column, and
            // tsb_Delete reads it by the name "colChecked".
            tzcolCheckSelection = new TzColumn("colChecked", "");
            tzcolCheckSelection.Width = 20;
            tzcolCheckSelection.AllowEdit = true;
            tzcolCheckSelection.AllowResize = true;
            tzcolCheckSelection.EditControl = tzgcbcGridCheckBox;
            tzcolCheckSelection.CaptionID = 200026;
            this.gridGroups.Columns.Add(tzcolCheckSelection);
            // Disables the check column in the search row, so it is not used for filtering.
            this.gridGroups.RowSearch[tzcolCheckSelection.Name].Editable = false;
            this.gridGroups.SelectAllColumn = tzcolCheckSelection;

            TzColumn tzcolName = new TzColumn("name", "Name");
            tzcolName.CaptionID = 284376; // Name
            tzcolName.Width = 120;
            tzcolName.AllowEdit = true;
            this.gridGroups.Columns.Add(tzcolName);

            TzColumn tzcolDescription = new TzColumn("description", "Description");
            tzcolDescription.CaptionID = 284377; // Description
            tzcolDescription.Width = 420;
            tzcolDescription.AllowEdit = true;
            this.gridGroups.Columns.Add(tzcolDescription);

            // The "..." button in the Rights column raises rightsButton_Click, which acts on the
            // grid's selected row.
            TzGridButton tzgcbOpenSar = new TzGridButton();
            tzgcbOpenSar.Text = "...";
            tzgcbOpenSar.Click += new EventHandler(rightsButton_Click);

            TzColumn tzcolRights = new TzColumn("rights", "Rights");
            tzcolRights.CaptionID = 284378; // Rights
            tzcolRights.Width = 40;
            tzcolRights.AllowEdit = true;
            tzcolRights.EditControl = tzgcbOpenSar;
            this.gridGroups.Columns.Add(tzcolRights);

            gridGroups.EndUpdate(TzGridRedrawObjectType.None);

            #endregion

            tsbRefresh.TextID = 284379; // Refresh
            tsbCreate.TextID = 284380;  // Create User Group
            tsb_Delete.TextID = 520167; // Delete User Group
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (gridGroups != null)
            {
                // The grid's layout configuration is saved when the control is removed from its
                // parent and loaded again when it is attached.
                if (Parent == null)
                {
                    gridGroups.SaveConfig(false);
                }
                else
                {
                    gridGroups.LoadConfig(false);
                }
            }
        }

        public void RefreshData(TzBaseClientManager manager)
        {
            // The manager is stored first, so even a failed query leaves later handlers a manager
            // to use.
            _manager = manager;

            using (TzQuery tzQuery = new TzQuery(TzCommand.GetUserGroups))
            {
                using (TzQuery tzResult = _manager.ProcessQuery(tzQuery))
                {
                    // On error the grid keeps its previous rows.
                    if (tzResult.Result != TzCommandError.NoError)
                    {
                        return;
                    }

                    //Fill Tables
                    TzDataTable dt_UserGruop = new TzDataTable(TzTable.UserGroup, tzResult.DS);

                    //Fill Grid
                    this.FillGird(dt_UserGruop);
                }
            }
        }

        /// <summary>
        /// Clears the grid and adds one row per group, and the finally block makes sure EndUpdate
        /// runs even if filling throws.
        /// </summary>
        private void FillGird(TzDataTable dt_UserGruop)
        {
            try
            {
                this.gridGroups.BeginUpdate();
                this.gridGroups.ClearRows();

                List<TzRow> lst_rows = new List<TzRow>();

                foreach (TzDataRow dr in dt_UserGruop.Rows)
                {
                    TzUserGroupDataRow dr_UserGroupData = new TzUserGroupDataRow();
                    dr_UserGroupData.Import(dr);

                    TzRow row = this.gridGroups.NewRow();

                    // Chooses where the description comes from. When BelongsToFrn is true, it is
                    // read from Description_FRN and its cell is read-only. When it is false, it
                    // comes from Description_PRM and can be edited. Name is never editable.
                    bool belongsToFrn = dr[TzUserGroupFilter.BelongsToFrn].BooleanValue;

                    row.Tag = dr_UserGroupData;
                    row["name"].Value = dr[TzUserGroupFilter.Name].StringValue;
                    row["description"].Value = belongsToFrn ? dr[TzUserGroupFrnFilter.Description_FRN].StringValue : dr[TzUserGroupFilter.Description_PRM].StringValue;

                    row["name"].Editable = false;
                    row["description"].Editable = !belongsToFrn;

                    lst_rows.Add(row);
                }

                // All rows are added in one AddRange call.
                gridGroups.Rows.AddRange(lst_rows);
            }
            finally
            {
                this.gridGroups.EndUpdate();
            }
        }

        private void GetSaR(string groupName)
        {
            TzFormRights.ShowSar(this.FindForm(), _manager, groupName);
        }

        /// <summary>
        /// Sends a UserGroup table with one row of ID, trimmed name, description and template group
        /// name, and returns the server result. On success it also reloads the grid. It is passed
        /// as a delegate to TzUserGroupForm, so that form can save through it.
        /// </summary>
        private TzCommandError SaveUserGroup(TzUserGroupDataRow userGroupInfo)
        {
            TzCommandError tzcResult = TzCommandError.NoError;

            using (TzQuery tzQuery = new TzQuery(this, TzCommand.SaveUserGroup))
            {
                DataTable dt_UserGroup = tzQuery.DS.Tables.Add("UserGroup");

                dt_UserGroup.Columns.Add("userGroupID", typeof(int));
                dt_UserGroup.Columns.Add("name", typeof(string));
                dt_UserGroup.Columns.Add("description", typeof(string));
                dt_UserGroup.Columns.Add("templateGroupName", typeof(string));

                DataRow dr = dt_UserGroup.NewRow();

                dr["userGroupID"] = userGroupInfo["userGroupID"].IntValue;
                dr["name"] = userGroupInfo["name"].StringTrimValue;
                dr["description"] = userGroupInfo["description"].StringTrimValue;
                dr["templateGroupName"] = userGroupInfo["templateGroupName"].StringTrimValue;

                dt_UserGroup.Rows.Add(dr);

                using (TzQuery tzResult = _manager.ProcessQuery(tzQuery))
                {
                    tzcResult = tzResult.Result;
                    if (tzcResult != TzCommandError.NoError)
                    {
                        return tzcResult;
                    }

                    this.RefreshData(_manager);
                }
            }

            return tzcResult;
        }

        private TzCommandError DeleteUserGroup(TzUserGroupDataRow userGroupInfo)
        {
            using (TzQuery tzQuery = new TzQuery(this, TzCommand.DeleteUserGroup))
            {
                // The request table is exported from the group row with a filter made of
                // EmptyFilter and Name.
                tzQuery.DS.Tables.Add(userGroupInfo.ExportToDataTable(TzFilter.EmptyFilter | TzUserGroupFilter.Name));

                using (TzQuery tzResult = _manager.ProcessQuery(tzQuery))
                {
                    return tzResult.Result;
                }
            }
        }

        #region Event handlers

        private void rightsButton_Click(object sender, EventArgs e)
        {
            if (gridGroups.SelectedRow != null)
            {
                // Tag holds the group data set in FillGird, and its trimmed name chooses the
                // rights to show.
                TzDataRow dr = gridGroups.SelectedRow.Tag as TzDataRow;
                GetSaR(dr[TzUserGroupFilter.Name].StringTrimValue);
            }
        }

        private void gridGroups_BeforeRowsDeleted(GridRowsEventArgs args, TzRow[] rows)
        {
            // Every selected row is deleted on the server; any failure cancels removal from the
            // grid and, if some rows were deleted, reloads the grid so it matches the server.
            bool allDeleted = true;
            bool anyDeleted = false;
            foreach (TzRow row in rows)
            {
                if (DeleteUserGroup(row.Tag as TzUserGroupDataRow) == TzCommandError.NoError)
                {
                    anyDeleted = true;
                }
                else
                {
                    allDeleted = false;
                }
            }

            if (allDeleted)
            {
                return;
            }

            // Example: three rows where two deletes succeed and one fails. allDeleted becomes
            // false and anyDeleted true, so the grid's delete is cancelled and RefreshData reloads
            // it, which removes the two deleted groups.
            args.Cancel = true;
            if (anyDeleted)
            {
                RefreshData(_manager);
            }
        }

        private void gridGroups_BeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
        {
            // Only description edits are sent to the server; other columns pass through untouched.
            if (columnName == "description")
            {
                // The save uses a new TzUserGroupDataRow imported from the row's Tag, with the
                // cell's new text written into Description_PRM.
                TzUserGroupDataRow userGroupInfo = new TzUserGroupDataRow();
                userGroupInfo.Import(row.Tag as TzUserGroupDataRow);

                userGroupInfo[TzUserGroupFilter.Description_PRM].Value = row["description"].Value;

                if (SaveUserGroup(userGroupInfo) == TzCommandError.NoError)
                {
                    RefreshData(_manager);
                    return;
                }

                // When the save fails, the edit is cancelled.
                args.Cancel = true;
            }
        }

        private void tsbCreate_Click(object sender, EventArgs e)
        {
            // One entry per grid row, each imported from the row's Tag, is handed to the create
            // form.
            TzUserGroupDataRow[] userGroupInfoArray = new TzUserGroupDataRow[gridGroups.RowsCount];

            for (int i = 0; i < gridGroups.Rows.Count; i++)
            {
                TzUserGroupDataRow userGroupInfo = new TzUserGroupDataRow();
                userGroupInfo.Import(gridGroups.Rows[i].Tag as TzDataRow);

                userGroupInfoArray[i] = userGroupInfo;
            }

            using (TzUserGroupForm form = new TzUserGroupForm(SaveUserGroup))
            {
                form.FillData(userGroupInfoArray);
                form.ShowDialog(this);
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RefreshData(_manager);
        }

        private void tsb_Delete_Click(object sender, EventArgs e)
        {
            List<TzUserGroupDataRow> lst_dr_UserGroup = new List<TzUserGroupDataRow>();

            foreach (TzRow row in gridGroups.Rows)
            {
                // Only rows whose check column is ticked are deleted, whatever rows are selected.
                if (row["colChecked"].BoolValue)
                {
                    lst_dr_UserGroup.Add(row.Tag as TzUserGroupDataRow);
                }
            }

            if (lst_dr_UserGroup.Count == 0)
            {
                MessageBox.Show(this,
                                TzLocalization.CreateToolTipText(510189, "Please select user groups first"),
                                TzLocalization.CreateText(510189, "Delete user group(s)"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool refresh = false;

            // Each group is deleted on its own, and failures are skipped without a message.
            // Example: three checked groups with one success set refresh to true, so the grid
            // reloads once and the two failed groups stay listed.
            foreach (TzUserGroupDataRow dr_userGroupData in lst_dr_UserGroup)
            {
                if (DeleteUserGroup(dr_userGroupData) == TzCommandError.NoError)
                {
                    refresh = true;
                }
            }

            if (refresh)
            {
                RefreshData(_manager);
            }
        }

        #endregion
    }
}
