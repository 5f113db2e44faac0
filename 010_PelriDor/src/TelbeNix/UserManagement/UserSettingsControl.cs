/*
 * Binds one user view model to the settings controls built by InitializeComponent and opens
 * follow-up dialogs for certificates, assigned clients, password, profile, mobility and directory
 * lookup. FillData has to run before the handlers that use _user and _manager; of the handlers,
 * only chb_IsInactive_CheckedChanged checks _user for null. Two-way bindings with
 * OnPropertyChanged push each edit into the view model as it happens, and many Enabled and Visible
 * states follow view-model flags such as IsNew, IsNotNew, IsActive and UseSSL. Certificate changes
 * go through UserCertificateManager, whose thumbprint result is written back to _user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PelvaTor;
using TelbeNix.UserManagement.ViewModel;
using PelriDor;
using DradaVel;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    public partial class UserSettingsControl : UserControl
    {
        /// <summary>
        /// Set by FillData; every binding and most handlers read from it.
        /// </summary>
        private UserViewModel _user;
        /// <summary>
        /// Set by FillData and handed on to each dialog and certificate manager opened from this
        /// control.
        /// </summary>
        private TzBaseClientManager _manager;

        public UserSettingsControl()
            : base()
        {
            InitializeComponent();

            // The handler checks _user for null, so a change before FillData has run does nothing.
            chb_IsInactive.CheckedChanged += chb_IsInactive_CheckedChanged;
            // The button built into the login box opens the directory user picker in Button_Click.
            tb_Login.Button.TextID = 301003;
            tb_Login.Button.Click += Button_Click;
        }

        /// <summary>
        /// Bindings are added, not replaced, so this expects controls that carry no bindings yet.
        /// The groups and languages lists become data sources directly, while companyLicenses is
        /// copied into a new list behind an extra first entry.
        /// </summary>
        public void FillData(TzBaseClientManager manager, UserViewModel user, IList<UserGroupViewModel> groups, IList<LocLanaguageViewModel> languages, IList<CompanyLicenseViewModel> companyLicenses)
        {
            _user = user;
            _manager = manager;
            // Existing users get a fixed mask instead of their password, and the password box is
            // disabled a few lines below, so only a new user can type one.
            if (!_user.IsNew)
            {
                _user.Password = "********";
            }
            // The picker button shows only while the user is new, and the login box turns
            // read-only once the user is not new.
            tb_Login.Button.DataBindings.Add(nameof(tb_Login.Button.Visible), _user, nameof(_user.IsNew), true, DataSourceUpdateMode.OnPropertyChanged);
            tb_Login.DataBindings.Add(nameof(tb_Login.Text), _user, nameof(_user.Login), true, DataSourceUpdateMode.OnPropertyChanged);
            tb_Login.DataBindings.Add(nameof(tb_Login.ReadOnly), _user, nameof(_user.IsNotNew), true, DataSourceUpdateMode.OnPropertyChanged);
            tb_Name.DataBindings.Add(nameof(tb_Name.Text), _user, nameof(_user.Name), true, DataSourceUpdateMode.OnPropertyChanged, null, "N0");
            tb_Password.DataBindings.Add(nameof(tb_Password.Text), _user, nameof(_user.Password), true, DataSourceUpdateMode.OnPropertyChanged);

            tb_Password.Enabled = _user.IsNew;

            // Both display and value are the group's Name, so UserGoupName holds a group name
            // rather than an id.
            cb_UserGroup.DataSource = groups;
            cb_UserGroup.DisplayMember = "Name";
            cb_UserGroup.ValueMember = "Name";
            cb_UserGroup.DataBindings.Add(nameof(cb_UserGroup.SelectedValue), _user, nameof(_user.UserGoupName), true, DataSourceUpdateMode.OnPropertyChanged);
            cmb_Language.DataSource = languages;
            cmb_Language.DisplayMember = "Name";
            cmb_Language.ValueMember = "LocLanguageID";
            cmb_Language.DataBindings.Add(nameof(cmb_Language.SelectedValue), _user, nameof(_user.CurrLocLanguageFID), true, DataSourceUpdateMode.OnPropertyChanged);
            // A default-constructed CompanyLicenseViewModel comes first, ahead of the passed
            // licenses; with two licenses the box lists three entries.
            List<CompanyLicenseViewModel> list = new List<CompanyLicenseViewModel>();
            list.Add(new CompanyLicenseViewModel());
            list.AddRange(companyLicenses);
            cmb_CompanyLicense.DataSource = list;
            cmb_CompanyLicense.DisplayMember = "DisplayName";
            cmb_CompanyLicense.ValueMember = "LicenseName";
            cmb_CompanyLicense.DataBindings.Add(nameof(cmb_CompanyLicense.SelectedValue), _user, nameof(_user.LicenseName), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_AutoAssign.DataBindings.Add(nameof(chb_AutoAssign.Checked), _user, nameof(_user.IsAutoAssign), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_IsInactive.DataBindings.Add(nameof(chb_IsInactive.Checked), _user, nameof(_user.IsInactive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_isApiUser.DataBindings.Add(nameof(chb_isApiUser.Checked), _user, nameof(_user.IsAPIUser), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_WebUser.DataBindings.Add(nameof(chb_WebUser.Checked), _user, nameof(_user.IsWebUser), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_ObbenixUser.DataBindings.Add(nameof(chb_ObbenixUser.Checked), _user, nameof(_user.IsObbenixUser), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_SSO.DataBindings.Add(nameof(chb_SSO.Checked), _user, nameof(_user.IsSSO), true, DataSourceUpdateMode.OnPropertyChanged);
            // Both certificate buttons are enabled only while UseSSL is true.
            btn_ViewCertificate.DataBindings.Add(nameof(btn_ViewCertificate.Enabled), _user, nameof(_user.UseSSL), true, DataSourceUpdateMode.OnPropertyChanged);
            btn_changeCertificate.DataBindings.Add(nameof(btn_changeCertificate.Enabled), _user, nameof(_user.UseSSL), true, DataSourceUpdateMode.OnPropertyChanged);
            // These links stay disabled while IsNotNew is false, that is, for a new user.
            lnk_Mobility.DataBindings.Add(nameof(lnk_Mobility.Enabled), _user, nameof(_user.IsNotNew), true, DataSourceUpdateMode.OnPropertyChanged);
            lnk_AssignedClients.DataBindings.Add(nameof(lnk_AssignedClients.Enabled), _user, nameof(_user.IsNotNew), true, DataSourceUpdateMode.OnPropertyChanged);
            lnk_ChangePassword.DataBindings.Add(nameof(lnk_ChangePassword.Enabled), _user, nameof(_user.IsNotNew), true, DataSourceUpdateMode.OnPropertyChanged);
            lnk_Profile.DataBindings.Add(nameof(lnk_Profile.Enabled), _user, nameof(_user.IsNotNew), true, DataSourceUpdateMode.OnPropertyChanged);
            // These checkboxes can be changed only while the user is active.
            chb_AutoAssign.DataBindings.Add(nameof(chb_AutoAssign.Enabled), _user, nameof(_user.IsActive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_ObbenixUser.DataBindings.Add(nameof(chb_ObbenixUser.Enabled), _user, nameof(_user.IsActive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_WebUser.DataBindings.Add(nameof(chb_WebUser.Enabled), _user, nameof(_user.IsActive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_isApiUser.DataBindings.Add(nameof(chb_isApiUser.Enabled), _user, nameof(_user.IsActive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_SSO.DataBindings.Add(nameof(chb_SSO.Enabled), _user, nameof(_user.IsActive), true, DataSourceUpdateMode.OnPropertyChanged);
            chb_ssl.DataBindings.Add(nameof(chb_ssl.Checked), _user, nameof(_user.UseSSL), true, DataSourceUpdateMode.OnPropertyChanged);
            // Enabled is set once here rather than bound; chb_IsInactive_CheckedChanged recomputes
            // it when the inactive box changes.
            chb_ssl.Enabled = user.IsActive && user.IsNotNew;
            // Lets the error provider show errors taken from the view model next to the bound
            // controls.
            errorProvider.DataSource = _user;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the TextID values are in place before Load event
            // handlers run.
            Localization();

            base.OnLoad(e);
        }

        /// <summary>
        /// Replaces the zero TextID values set in the designer with fixed ids for each label,
        /// checkbox, button and link.
        /// </summary>
        private void Localization()
        {
            // Base Panel
            lbl_Login.TextID = 200021;
            lbl_Name.TextID = 200022;
            lbl_Group.TextID = 200023;
            lbl_Language.TextID = 200024;
            lbl_Licenses.TextID = 284358;
            line_authentication.TextID = 284359;
            chb_SSO.TextID = 200133;
            chb_IsInactive.TextID = 200135;
            chb_AutoAssign.TextID = 200136;
            chb_isApiUser.TextID = 200157;
            chb_WebUser.TextID = 200167;
            chb_ObbenixUser.TextID = 284360;
            chb_ssl.TextID = 284270;
            btn_ViewCertificate.TextID = 284272;
            btn_changeCertificate.TextID = 284273;
            lnk_AssignedClients.TextID = 284361;
            lnk_ChangePassword.TextID = 200163;
            lnk_Mobility.TextID = 200126;
            lnk_Profile.TextID = 200164;
            lbl_Password.TextID = 212003;
        }

        private bool SetCertificate(bool set)
        {
            // The thumbprint goes in by ref and is written back to _user whatever the call
            // returns; callers ignore the returned bool.
            string thumbprint = _user.CertThumbprint;
            bool retValue = new UserCertificateManager(this, _manager, _user.UserAccount.Clone()).SetCertificate(set, ref thumbprint);
            _user.CertThumbprint = thumbprint;

            return retValue;
        }

        private void btn_ViewCertificate_Click(object sender, EventArgs e)
        {
            // Looks up the certificate by the thumbprint currently held in _user and shows it.
            CertificateManager.ShowCertificate(((ICertificateManager)new UserCertificateManager(this, _manager, _user.UserAccount)).GetCertificate(_user.CertThumbprint));
        }

        private void btn_changeCertificate_Click(object sender, EventArgs e)
        {
            SetCertificate(true);
        }

        /// <summary>
        /// Acts only when the checkbox and the model disagree: checking it while UseSSL is false
        /// asks for a certificate, unchecking it while UseSSL is true clears one. The box is then
        /// reset to UseSSL, so if the change did not take the box flips back; the reset raises this
        /// handler again, but with box and model equal neither branch runs.
        /// </summary>
        private void chb_ssl_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_ssl.Checked && !_user.UseSSL)
            {
                SetCertificate(true);
            }
            else if (!chb_ssl.Checked && _user.UseSSL)
            {
                SetCertificate(false);
            }

            chb_ssl.Checked = _user.UseSSL;
        }

        private void lnk_AssignedClients_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The client list opens for this one login only.
            List<string> logins = new List<string>() { _user.Login };
            ClientListForm.ShowForm(this, _manager, logins, null);
        }

        private void lnk_ChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TzFormUserPassword form = new TzFormUserPassword(_manager))
            {
                form.Name = "FormUserPassword";
                // The password form works on data imported from the user's account.
                form.UserAccount.Import(_user.UserAccount);
                form.ShowDialog(this);
            }
        }

        private void lnk_Profile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TzFormUserProfile form = new TzFormUserProfile())
            {
                // The profile dialog edits a separate UserAccount filled by Import; only Name is
                // copied back, and only when the dialog returns OK.
                UserAccount user = new UserAccount();
                user.Import(_user.UserAccount);
                form.Owner = FindForm();
                form.FillData(_manager, user);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    _user.Name = user.Name;
                }
            }
        }

        private void lnk_Mobility_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (MobilityForm form = new MobilityForm())
            {
                form.FillData(_manager, _user);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Fills login and name from the chosen directory user and marks the user as single
        /// sign-on; if the dialog is cancelled or returns an empty UserName, nothing changes.
        /// Setting Text and Checked here also updates _user through the OnPropertyChanged bindings.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            using (TzFormActiveDirectoryUsers form = new TzFormActiveDirectoryUsers())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(form.UserName))
                    {
                        tb_Login.Text = form.Login;
                        tb_Name.Text = form.UserName;
                        chb_SSO.Checked = true;
                    }
                }
            }
        }

        private void chb_IsInactive_CheckedChanged(object sender, EventArgs e)
        {
            // SSL stays available only for an active user who already exists; this mirrors the
            // check FillData makes at setup.
            if (_user != null)
            {
                // SSL can only be used if user is not inactive and not a new user. 
                chb_ssl.Enabled = !chb_IsInactive.Checked && _user.IsNotNew;
            }
        }
    }
}
