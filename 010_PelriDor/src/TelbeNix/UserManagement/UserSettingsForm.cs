using System.Data;
using DradaVel;
using PelvaTor;
using PelriDor;
using IxtaVik;
using TelbeNix.UserManagement.ViewModel;

namespace TelbeNix.UserManagement
{
    /// <summary>
    /// The settings of one user in a dialog: the user list of the server (GetUserList) gives the
    /// account with the groups, languages and company licences to choose from, and Save sends the
    /// account back (SaveUserAccount).
    /// </summary>
    public class UserSettingsForm : TzForm
    {
        private System.ComponentModel.IContainer components;
        private UserSettingsControl userSettingsControl;
        private TzButton btn_Close;
        private TzButton btn_Ok;
        private TzPanel pn_Bottom;
        private TzBaseClientManager _manager;
        private UserViewModel _user;

        /// <summary>
        /// Loads the user of the login (a new user for an empty login), then shows the dialog. If
        /// the query fails, the login is unknown or the owner was closed meanwhile, no dialog
        /// appears. The callback runs only when the dialog ends with OK.
        /// </summary>
        public static async void ShowForm(Control owner, TzBaseClientManager manager, string login, Action callback)
        {
            using (var query = new TzQuery(TzCommand.GetUserList))
            using (TzQuery result = await manager.TaskQuery(query))
            {
                // The owner is checked after the await because it can close while the query runs.
                if (result.Result != TzCommandError.None || owner.IsDisposed)
                    return;

                var account = new UserAccount();
                // An empty login skips the lookup and edits a new account.
                if (!string.IsNullOrEmpty(login))
                {
                    DataTable users = result.DS.Tables[TzTableProvider.Instance.GetTableName(TzTable._FRM_UserAccount)];
                    // The stored login is trimmed and compared without case; no user table in the
                    // result means no match, so no dialog.
                    DataRow found = users?.Rows.Cast<DataRow>().FirstOrDefault(r => TzIxtaVikHelper.EqualNoCase(Convert.ToString(r["login"]).Trim(), login));
                    if (found == null)
                        return;
                    account.Import(found);
                }

                var groups = new TzDataTable(TzTable.UserGroup, result.DS).Rows
                    .Select(g => new UserGroupViewModel(g[TzUserGroupFilter.name].StringTrimValue)).ToList();
                var languages = new TzDataTable(TzTable.LocLanguage, result.DS).Rows
                    .Select(l => new LocLanaguageViewModel(l[TzLocLanguageFilter.locLanguageID].IntValue, l[TzLocLanguageFilter.Language].StringTrimValue)).ToList();
                var licenses = new List<CompanyLicenseViewModel>();
                // The licence table is optional; without it the licence list stays empty.
                if (result.DS.Tables["CompanyLicense"] is DataTable companyLicenses)
                    foreach (DataRow row in companyLicenses.Rows)
                        licenses.Add(new CompanyLicenseViewModel(Convert.ToString(row["licenseName"]).Trim(), Convert.ToString(row["companyName"]).Trim()));

                // The form is disposed when the dialog ends; the callback runs before the query
                // result is disposed.
                using (var form = new UserSettingsForm())
                {
                    form._manager = manager;
                    form._user = new UserViewModel(account, account[TzUserAccountFrnFilter.userGroupName].StringTrimValue);
                    form.userSettingsControl.FillData(manager, form._user, groups, languages, licenses);
                    if (form.ShowDialog(owner) == DialogResult.OK)
                        callback?.Invoke();
                }
            }
        }

        public UserSettingsForm()
        {
            InitializeComponent();
        }

        protected override void Localization()
        {
            base.Localization();

            TextID = 520168;
            btn_Ok.TextID = TzLocStrings.BTN_OK;
            btn_Close.TextID = 520130;
        }

        /// <summary>Sends the account as SaveUserAccount takes it; a new user (userID -1) with its password.</summary>
        public TzCommandError Save()
        {
            using (var query = new TzQuery(this, TzCommand.SaveUserAccount))
            {
                // Rows.Add below fills these columns by position, so a column added here needs its
                // value at the same place there.
                DataTable dt = query.DS.Tables.Add("UserAccount");
                dt.Columns.Add("userID", typeof(int));
                dt.Columns.Add("login", typeof(string));
                dt.Columns.Add("currLocLanguageFID", typeof(int));
                dt.Columns.Add("name", typeof(string));
                dt.Columns.Add("userGroupID", typeof(int));
                dt.Columns.Add("userGroupName", typeof(string));
                dt.Columns.Add("isObbenixUser", typeof(bool));
                dt.Columns.Add("isWebUser", typeof(bool));
                dt.Columns.Add("isAPIUser", typeof(bool));
                dt.Columns.Add("isAutoAssign", typeof(bool));
                dt.Columns.Add("isInactive", typeof(bool));
                dt.Columns.Add("sspi", typeof(bool));
                dt.Columns.Add("useGroupLicense", typeof(bool));
                dt.Columns.Add("licenseName", typeof(string));
                dt.Columns.Add("newPasswordText", typeof(string));
                // userGroupID is always -1 here and the group goes by name; useGroupLicense is
                // true exactly when a licence name is set, and the password is sent only for a new
                // user.
                dt.Rows.Add(_user.UserAccount[TzUserAccountFilter.userID].IntValue, _user.Login.Trim(), _user.CurrLocLanguageFID, _user.Name.Trim(),
                    -1, _user.UserGoupName ?? string.Empty, _user.IsObbenixUser, _user.IsWebUser, _user.IsAPIUser, _user.IsAutoAssign, _user.IsInactive,
                    _user.IsSSO, !string.IsNullOrEmpty(_user.LicenseName), _user.LicenseName, _user.IsNew ? _user.Password : string.Empty);

                // The query is disposed once Query returns, so its result is only the error code.
                return _manager.Query(query);
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // If saving fails, setting DialogResult to None keeps the dialog open, so ShowForm does
            // not run its callback.
            if (Save() != TzCommandError.None)
                DialogResult = DialogResult.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            userSettingsControl = new UserSettingsControl();
            btn_Close = new TzButton();
            btn_Ok = new TzButton();
            pn_Bottom = new TzPanel();
            pn_Bottom.SuspendLayout();
            SuspendLayout();

            userSettingsControl.Dock = DockStyle.Fill;
            userSettingsControl.Location = new Point(4, 4);
            userSettingsControl.Name = "userSettingsControl";
            userSettingsControl.Size = new Size(340, 450);
            userSettingsControl.TabIndex = 0;

            btn_Close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Close.DialogResult = DialogResult.Cancel;
            btn_Close.Location = new Point(236, 9);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(100, 23);
            btn_Close.TabIndex = 1;
            btn_Close.Text = "Cancel";

            btn_Ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Ok.DialogResult = DialogResult.OK;
            btn_Ok.Location = new Point(132, 9);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new Size(100, 23);
            btn_Ok.TabIndex = 0;
            btn_Ok.Text = "Save";
            btn_Ok.Click += btn_Ok_Click;

            pn_Bottom.Controls.Add(btn_Close);
            pn_Bottom.Controls.Add(btn_Ok);
            pn_Bottom.Dock = DockStyle.Bottom;
            pn_Bottom.Name = "pn_Bottom";
            pn_Bottom.Size = new Size(340, 42);
            pn_Bottom.TabIndex = 2;

            AcceptButton = btn_Ok;
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Close;
            ClientSize = new Size(348, 500);
            Controls.Add(userSettingsControl);
            Controls.Add(pn_Bottom);
            Name = "UserSettingsForm";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterParent;
            Text = "User settings";
            pn_Bottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
