/*
 * Lets a user register or unregister as a mobile user by sending a login, computer name and
 * installation code to the server through the manager. FillData must be called before either
 * button is clicked, because both handlers read the manager and user it stores. On load, a
 * background task lists network computers and fills the combo box on the UI thread, and DoneForm
 * cancels that search through the shared token source. After a successful request, each handler
 * updates the bound user view model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using PelriDor;
using IxtaVik;

using PelvaTor;

namespace TelbeNix.UserManagement
{
    public partial class MobilityForm : TzForm
    {
        TzBaseClientManager _manager;
        TelbeNix.UserManagement.ViewModel.UserViewModel _user;
        /// <summary>
        /// Created by the first call to GetNetworkComputers and never reset, so it also marks that
        /// a search has already started.
        /// </summary>
        CancellationTokenSource cts;

        public MobilityForm()
        {
            InitializeComponent();
        }

        #region Localization

        protected override void Localization()
        {
            base.Localization();
            TextID = 200126; // "Mobility";

            lbl_InstallationCode.TextID = 200128;
            lbl_ComputerName.TextID = 200129;
            btn_RegisterMobility.TextID = 200131; // Register
            btn_UnregisterMobility.TextID = 200130; // Unregister
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The computer search starts here, so it runs even if FillData is never called.
            GetNetworkComputers();
        }

        protected override void DoneForm()
        {
            // Cancels a network search that may still be running when the form is done.
            if (cts != null)
            {
                cts.Cancel();
            }

            base.DoneForm();
        }

        public void FillData(TzBaseClientManager manager, TelbeNix.UserManagement.ViewModel.UserViewModel user)
        {
            _manager = manager;
            _user = user;

            // OnPropertyChanged writes each edit into the user view model at once. The register
            // handler's later assignments go the other way and update these controls.
            tb_InstallationCode.DataBindings.Add("Text", user, "InstallCode", true, DataSourceUpdateMode.OnPropertyChanged);
            cb_ComputerName.DataBindings.Add("Text", user, "ComputerName", true, DataSourceUpdateMode.OnPropertyChanged);
            // The Unregister button is enabled only while the user's IsMobileUser is true.
            btn_UnregisterMobility.DataBindings.Add("Enabled", user, "IsMobileUser", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public void FillComputers(List<string> computers)
        {
            cb_ComputerName.Items.Clear();
            cb_ComputerName.Items.AddRange(computers.ToArray());
        }

        private void GetNetworkComputers()
        {
            // Guard so only one search ever runs per form instance.
            if (cts != null)
            {
                return;
            }

            List<string> lst_Computers = null;
            cb_ComputerName.Items.Clear();
            cts = new CancellationTokenSource();

            // Passing the token lets a cancellation made before the task starts skip the browse
            // entirely.
            System.Threading.Tasks.Task.Run(() =>
            {
                NetworkBrowser net_browser = new NetworkBrowser();
                lst_Computers = net_browser.GetNetworkComputers(cts.Token);
            }, cts.Token).ContinueWith(t =>
            {
                // A canceled search leaves the combo box empty.
                if (t.IsCanceled)
                {
                    return;
                }

                if (t.Exception != null)
                {
                    var ex = t.Exception.GetBaseException();
                    if (!t.IsCanceled)
                    {
                        TzTypesSettings.LogException("TzFormUsers.MobilityForm", ex);
                    }

                    return;
                }

                // The form may have closed while the search ran. The continuation runs on the
                // captured UI context, so this check and FillComputers happen on the UI thread.
                if (IsDisposed)
                {
                    return;
                }

                FillComputers(lst_Computers);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void btn_RegisterMobility_Click(object sender, EventArgs e)
        {
            // A user who is already mobile is not registered again.
            if (_user.IsMobileUser)
            {
                return;
            }

            using (TzQuery tzQuery = new TzQuery(this, TzCommand.SaveLicence))
            {
                // The request carries a single LicenseInfo row with login, computer name and
                // installation code.
                DataTable dt_LicenseInfo = tzQuery.DS.Tables.Add("LicenseInfo");
                dt_LicenseInfo.Columns.Add("login", typeof(string));
                dt_LicenseInfo.Columns.Add("installcode", typeof(string));
                dt_LicenseInfo.Columns.Add("computername", typeof(string));

                DataRow dr = dt_LicenseInfo.NewRow();
                dr["login"] = _user.Login;
                dr["computername"] = cb_ComputerName.Text;
                dr["installcode"] = tb_InstallationCode.Text;
                dt_LicenseInfo.Rows.Add(dr);

                using (TzQuery tzResult = _manager.ProcessQuery(tzQuery))
                {
                    // On any error the view model is left unchanged.
                    if (tzResult.Result != TzCommandError.NoError)
                    {
                        return;
                    }

                    _user.IsMobileUser = true;
                    _user.ComputerName = cb_ComputerName.Text;
                    _user.InstallCode = tb_InstallationCode.Text;
                    // The result dataset of a successful request is passed to
                    // TzLicenseServer.SaveLicenseFile.
                    TzLicenseServer.SaveLicenseFile(tzResult.DS);
                }
            }
        }

        private void btn_UnregisterMobility_Click(object sender, EventArgs e)
        {
            if (!_user.IsMobileUser)
            {
                return;
            }

            // Only the login is sent to remove the licence.
            using (TzQuery tzQuery = new TzQuery(this, TzCommand.RemoveLicence))
            {
                DataTable dt_LicenseInfo = tzQuery.DS.Tables.Add("LicenseInfo");
                dt_LicenseInfo.Columns.Add("login", typeof(string));

                DataRow dr = dt_LicenseInfo.NewRow();
                dr["login"] = _user.Login;
                dt_LicenseInfo.Rows.Add(dr);

                using (TzQuery tzResult = _manager.ProcessQuery(tzQuery))
                {
                    if (tzResult.Result != TzCommandError.NoError)
                    {
                        return;
                    }

                    // Clearing these fields also empties the bound controls, and the Unregister
                    // button's bound Enabled state turns false.
                    _user.IsMobileUser = false;
                    _user.ComputerName = string.Empty;
                    _user.InstallCode = string.Empty;
                }
            }
        }
    }
}
