/*
 * Lists user accounts in a grid, with a status line of used and licensed seats. The constructor
 * builds the grid columns. RefreshData asynchronously reads the accounts and license totals from
 * the server, fills the rows, and counts the seats. Through FillUsers the control switches to
 * client mode: it hides the toolbar and status strip and pre-ticks the logins already in use. Tick
 * changes collect in dictUsers, and SetUsers writes them to the server for the stored client GUID.
 * The grid layout is saved when the control leaves its parent and loaded when it joins one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using PelriDor.Base.Localization;
using IxtaVik;


namespace TelbeNix.UserManagement
{
    public partial class UserListControl : UserControl
    {
        #region -= member variables =-

        /// <summary>
        /// Replaced on every RefreshData call and used by all later server calls; it is null until
        /// the first load.
        /// </summary>
        private TzBaseClientManager _manager;
        /// <summary>
        /// Non-null only when the last RefreshData received a usedUsers list. The edit and
        /// select-all handlers check it before recording ticks.
        /// </summary>
        private IEnumerable<string> _usedUsers;
        /// <summary>
        /// Written into every USERCLIENT row by SetUsers; Guid.Empty until FillUsers sets it.
        /// </summary>
        private Guid _clientGuid = Guid.Empty;

        /// <summary>
        /// Maps a trimmed login to its ticked state and is filled by SetClient. SetUsers sends one
        /// row per entry.
        /// </summary>
        private Dictionary<string, bool> dictUsers = new Dictionary<string, bool>();
        #endregion

        #region -= constructor =-

        public UserListControl()
        {
            InitializeComponent();

            // The designer sees only the controls from InitializeComponent, without the runtime
            // columns below.
            if (DesignMode)
            {
                return;
            }

            // Localized caption IDs for the toolbar buttons, which the designer leaves at -1.
            tsbRefresh.TextID = 284370;
            tsb_Create.TextID = 284371;
            tsbAssingClients.TextID = 284365;
            tsb_Delete.TextID = 520166;
            
            var gridCheckBox = new TzGridCheckBox();

            dg_Users.AllowFiltering = true;
            // Column additions are bracketed by BeginUpdate and EndUpdate.
            dg_Users.BeginUpdate();

            TzColumn col = null;

            // An editable checkbox column with an empty caption that also serves as the grid's
            // select-all column. Its header click raises SelectAllClicked, which is handled in the
            // events part.
            col = new TzColumn("colChecked", "");
            col.Width = 20;
            col.AllowEdit = true;
            col.AllowResize = true;
            col.EditControl = gridCheckBox;
            dg_Users.Columns.Add(col, -1);
            dg_Users.SelectAllColumn = col;
            dg_Users.SelectAllClicked += dg_Users_SelectAllClicked;

            // These column names are the keys that RefreshData and the handlers use, for example
            // row["login"] and row["colChecked"]. A rename has to change them all.
            col = new TzColumn("login", "Login");
            col.CaptionID = 284176;
            col.Width = 80;
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("name", "Name");
            col.CaptionID = 284177;
            col.Width = 120;
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("groupName", "Group");
            col.CaptionID = 284363;
            col.Width = 120;
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("companyName", "Company");
            col.CaptionID = 284364;
            col.Width = 120;
            dg_Users.Columns.Add(col, -1);

            // The button columns need AllowEdit so that their edit controls can be clicked. The
            // button acts on the grid's selected row, not on the row the button belongs to.
            var gridButtonSettings = new TzGridButton();
            gridButtonSettings.Click += settingsButton_Click;
            gridButtonSettings.Text = "...";

            col = new TzColumn("settings", "User settings");
            col.CaptionID = 520168;
            col.Width = 100;
            col.AllowEdit = true;
            col.TextAlign = HorizontalAlignment.Center;
            col.EditControl = gridButtonSettings;
            dg_Users.Columns.Add(col, -1);

            var gridButtonClients = new TzGridButton();
            gridButtonClients.Click += clientButton_Click;
            gridButtonClients.Text = "Clients...";
            gridButtonClients.LocalizationID = 284366;

            col = new TzColumn("clients", "Assign Clients");
            col.CaptionID = 284365;
            col.Width = 100;
            col.AllowEdit = true;
            col.TextAlign = HorizontalAlignment.Center;
            col.EditControl = gridButtonClients;
            dg_Users.Columns.Add(col, -1);

            // These checkbox columns only display flags, because RefreshData marks their cells
            // non-editable.
            col = new TzColumn("isWebUser", "Web User");
            col.CaptionID = 284367;
            col.Width = 70;
            col.EditControl = new TzGridCheckBox();
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("isObbenixUser", "Obbenix User");
            col.CaptionID = 284368;
            col.Width = 70;
            col.EditControl = new TzGridCheckBox();
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("isAPIUser", "API User");
            col.CaptionID = 284369;
            col.Width = 70;
            col.EditControl = new TzGridCheckBox();
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("isInactive", "Is Inactive");
            col.CaptionID = 200135;
            col.Width = 70;
            col.EditControl = new TzGridCheckBox();
            dg_Users.Columns.Add(col, -1);

            col = new TzColumn("SSL", "SSL Thumbprint");
            col.CaptionID = 284245;
            col.Width = 120;
            dg_Users.Columns.Add(col, -1);

            dg_Users.EndUpdate(TzGridRedrawObjectType.None);
        }

        #endregion

        #region -= prevent defaults =-

        /// <summary>
        /// Saving on detach and loading on attach keeps the grid layout across moves between
        /// parents. The dg_Users null check covers calls that arrive before InitializeComponent has
        /// created the grid.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (dg_Users != null)
            {
                if (Parent == null)
                {
                    dg_Users.SaveConfig(false);
                }
                else
                {
                    dg_Users.LoadConfig(false);
                }
            }
        }

        #endregion

        #region -= public methods =-

        /// <summary>
        /// Client-mode entry point. It stores the client GUID for SetUsers, hides the toolbar and
        /// status strip, and loads with usedUsers so that the matching rows are pre-ticked and tick
        /// changes are recorded.
        /// </summary>
        public async Task FillUsers(TzBaseClientManager manager, Guid clientGuid, IEnumerable<string> usedUsers)
        {
            _clientGuid = clientGuid;
            toolStrip.Visible = false;
            statusStrip.Visible = false;

            await RefreshData(manager, usedUsers);
        }

        /// <summary>
        /// Flow: store the manager and usedUsers, show zero counts, clear the grid, await
        /// USERACCOUNT_READ, build one grid row per account while counting seats, add all rows at
        /// once, then show the counts. The grid stays empty if the server returns an error.
        /// </summary>
        public async Task RefreshData(TzBaseClientManager manager, IEnumerable<string> usedUsers = null)
        {
            _manager = manager;
            _usedUsers = usedUsers;

            int userCount = 0;
            int webUsersCount = 0;
            int apiUserCount = 0;
            int totalUserCount = 0;
            int totalWebUsersCount = 0;
            int totalApiUserCount = 0;

            SetUsersCount(userCount, totalUserCount, webUsersCount, totalWebUsersCount, apiUserCount, totalApiUserCount);

            try
            {
                dg_Users.BeginUpdate();
                // Rows are cleared before the await, so the grid is empty while the server call
                // runs.
                dg_Users.ClearRows();

                using (var query = new TzQuery(TzCommand.USERACCOUNT_READ))
                {
                    using (TzQuery result = await _manager.TaskQuery(query))
                    {
                        // The control may have been disposed during the await, so it is checked
                        // before any use. The finally block still runs but skips EndUpdate in that
                        // case.
                        if (result.Result != TzCommandError.NONE || IsDisposed)
                        {
                            return;
                        }

                        // Matching ignores case: "ADMIN" in usedUsers ticks the row whose login is
                        // "admin". The lookup below uses the untrimmed login.
                        var set = _usedUsers == null ? null : new HashSet<string>(_usedUsers, StringComparer.OrdinalIgnoreCase);

                        // The server sends the accounts as its _FRM_UserAccount table (as the user settings
                        // form reads them), in the columns of the user account.
                        var dt = new TzDataTable(TzTable.USERACCOUNTFRN, result.DS.Tables[TzTableProvider.Instance.GetTableName(TzTable._FRM_UserAccount)]);

                        // The totals come from the first LicenseInfo row, and each cell must hold
                        // an int for the cast. With no rows this throws, and the catch rethrows
                        // unless the control is disposed.
                        DataTable licenseInfo = result.DS.Tables["LicenseInfo"];

                        totalUserCount = (int)licenseInfo.Rows[0]["obbenixUsersCount"];
                        totalWebUsersCount = (int)licenseInfo.Rows[0]["webUsersCount"];
                        totalApiUserCount = (int)licenseInfo.Rows[0]["apiUsersCount"];

                        List<TzRow> userRows = new List<TzRow>();
                        foreach (TzDataRow userRow in dt.Rows)
                        {
                            // Checked per row because disposal can happen while a long list is
                            // being built.
                            if (IsDisposed)
                            {
                                return;
                            }

                            var row = dg_Users.NewRow();
                            bool isGuiUser = userRow[TzUserAccountFrnFilter.HASGUIAUTHORIZATION].BooleanValue;
                            // Tag carries the account row, and SetClient, Settings and the delete
                            // paths read the login from it.
                            row.Tag = userRow;

                            // Outside client mode colChecked keeps the grid's default value.
                            if (set != null)
                            {
                                row["colChecked"].Value = set.Contains(userRow[TzUserAccountFilter.Login].StringValue);
                            }

                            row["login"].Value = userRow[TzUserAccountFilter.Login].StringValue;
                            row["name"].Value = userRow[TzUserAccountFilter.Name].StringValue;
                            row["companyName"].Value = userRow[TzUserAccountFilter.COMPANYNAME].StringTrimValue;
                            row["groupName"].Value = userRow[TzUserAccountFrnFilter.GROUPNAME].StringTrimValue;
                            row["isInactive"].Value = userRow[TzUserAccountFilter.ISINACTIVE].BooleanValue;
                            row["SSL"].Value = userRow[TzUserAccountFilter.SSLTHUMBPRINT].StringTrimValue;
                            row["isWebUser"].Value = userRow[TzUserAccountFilter.HASWEBAUTHORIZATION].BooleanValue;
                            row["isObbenixUser"].Value = userRow[TzUserAccountFilter.GUIUSER].BooleanValue;
                            row["isAPIUser"].Value = userRow[TzUserAccountFilter.HasApiAuthorization].BooleanValue;

                            // Only active users with no company name count toward the licensed
                            // seats. An API user counts as an API seat only when it is not also a
                            // Obbenix user, e.g. API+GUI adds 1 to users and 0 to API.
                            if (!userRow[TzUserAccountFilter.ISINACTIVE].BooleanValue && String.IsNullOrWhiteSpace(userRow[TzUserAccountFilter.COMPANYNAME].StringTrimValue))
                            {
                                if (userRow[TzUserAccountFilter.HASWEBAUTHORIZATION].BooleanValue) webUsersCount++;
                                if (userRow[TzUserAccountFilter.GUIUSER].BooleanValue) userCount++;
                                if (userRow[TzUserAccountFilter.HasApiAuthorization].BooleanValue && !userRow[TzUserAccountFilter.GUIUSER].BooleanValue)
                                    apiUserCount++;
                            }

                            // Every data cell is locked, so the only editable cells are colChecked
                            // and the two button columns.
                            row["login"].Editable = false;
                            row["name"].Editable = false;
                            row["companyName"].Editable = false;
                            row["isInactive"].Editable = false;
                            row["groupName"].Editable = false;
                            row["SSL"].Editable = false;
                            row["isWebUser"].Editable = false;
                            row["isObbenixUser"].Editable = false;
                            row["isAPIUser"].Editable = false;

                            userRows.Add(row);
                        }

                        // Rows are added as one batch after the loop.
                        dg_Users.Rows.AddRange(userRows);

                        // Reached only after a successful read. On the early returns above, the
                        // status line keeps the zero counts.
                        SetUsersCount(userCount, totalUserCount, webUsersCount, totalWebUsersCount, apiUserCount, totalApiUserCount);
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are swallowed only when the control was disposed mid-load; any other
                // failure propagates to the caller.
                if (IsDisposed)
                {
                    return;
                }

                throw;
            }
            finally
            {
                if (!IsDisposed)
                {
                    // EndUpdate is skipped on a disposed control, because the grid would no longer
                    // exist to redraw.
                    dg_Users.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Writes one USERCLIENT row per dictUsers entry, with its Selected flag and _clientGuid.
        /// For example, {"a": true, "b": false} gives two rows, assigning a and unassigning b. An
        /// empty dictionary returns NONE without a server call.
        /// </summary>
        public TzCommandError SetUsers()
        {
            var dt = new TzDataTable(TzTable.USERCLIENT);

            foreach (var user in dictUsers.Keys)
            {
                var isSet = dictUsers[user];

                var row = dt.NewRow();
                row[TzUserClientFrnFilter.LOGIN_Name].Value = user;
                row[TzUserClientFrnFilter.Selected].Value = isSet;
                row[TzUserClientFrnFilter.ClientGUID].Value = _clientGuid;
                dt.Rows.Add(row);
            }

            if (dt.Rows.Count == 0)
            {
                return TzCommandError.NONE;
            }

            using var query = new TzQuery(this, TzCommand.WRITE_USERCLIENTS);
            // Only the login, Selected and client GUID columns are exported into the query's data
            // set.
            query.DS.Tables.Add(dt.Export(TzFilter.EmptyFilter | TzUserClientFrnFilter.LOGIN_Name |
                                          TzUserClientFrnFilter.Selected | TzUserClientFrnFilter.ClientGUID));

            // Runs synchronously and returns the manager's error code.
            return _manager.Query(query);
        }
    }
        #endregion
}
