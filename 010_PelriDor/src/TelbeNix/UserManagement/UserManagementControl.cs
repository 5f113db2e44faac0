/*
 * Hosts user, group, client, license and connection views as tabs. The connections page is taken
 * out in the constructor, so it is not shown. Refresh stores the manager and help provider, and
 * then loads data for the selected tab only. Switching tabs loads the newly selected page again
 * each time. Until Refresh has supplied a manager, selecting tabs does nothing.
 */
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    public class UserManagementControl : UserControl
    {
        #region Components
        private System.ComponentModel.IContainer components;
        private TzTabControl tabControl;
        private TzTabPage pageUsers;
        private UserListControl userListControl;
        private TzTabPage pageGroups;
        private UserGroupsListControl userGroupsListControl;
        private TzTabPage pageLicenses;
        private LicenseManagementControl licenseManagementControl;
        private TzTabPage pageConnections;
        private ActiveConnectionsControl activeConnectionsControl;
        private TzTabPage pageClients;
        private ClientListControl clientListControl;
        #endregion Components


        #region Members
        /// <summary>
        /// This stays null until Refresh is called, and RefreshCurrentTab uses it as the gate for
        /// any loading.
        /// </summary>
        private TzBaseClientManager? _manager = null;
        private TzHelpProvider? _helpProvider = null;
        #endregion Members





        public UserManagementControl()
        {
            InitializeComponent();

            // The page and its control still exist and still receive a TextID in Localization.
            // Because the page is not in TabPages, it cannot become SelectedTab, so its branch in
            // RefreshCurrentTab does not run.
            tabControl.TabPages.Remove(pageConnections);
        }



        /// <summary>
        /// Calling this again replaces the manager and help provider and reloads the current tab
        /// with them.
        /// </summary>
        public void Refresh(TzBaseClientManager manager, TzHelpProvider? helpProvider = null)
        {
            _manager = manager;
            _helpProvider = helpProvider;

            RefreshCurrentTab();
        }



        public void Localization()
        {
            pageUsers.TextID = 284351;
            pageGroups.TextID = 284352;
            pageLicenses.TextID = 284350;
            pageConnections.TextID = 284354;
            pageClients.TextID = 284353;
        }



        /// <summary>
        /// Only the selected tab is loaded. The users and clients refreshes are awaited, while the
        /// groups, licenses and connections refreshes are called without awaiting.
        /// </summary>
        private async void RefreshCurrentTab()
        {
            if (_manager is null) return;

            HelpProcessing();

            if (tabControl.SelectedTab == pageUsers)
            {
                await userListControl.RefreshData(_manager);
            }
            else if (tabControl.SelectedTab == pageGroups)
            {
                userGroupsListControl.RefreshData(_manager);
            }
            else if (tabControl.SelectedTab == pageLicenses)
            {
                licenseManagementControl.RefreshData(_manager);
            }
            else if (tabControl.SelectedTab == pageConnections)
            {
                activeConnectionsControl.RefreshData(_manager);
            }
            else if (tabControl.SelectedTab == pageClients)
            {
                await clientListControl.RefreshData(_manager);
            }
        }



        /// <summary>
        /// Help keywords are set only for the users, groups and licenses tabs. For other tabs no
        /// branch matches, so the last keyword set stays in effect.
        /// </summary>
        private void HelpProcessing()
        {
            if (_helpProvider is null) return;

            if (tabControl.SelectedTab == pageUsers)
            {
                _helpProvider.SetHelpKeyword(this, TzHelpTopic.PUserManagementControlUsers);
                _helpProvider.SetShowHelp(this, true);
            }
            else if (tabControl.SelectedTab == pageGroups)
            {
                _helpProvider.SetHelpKeyword(this, TzHelpTopic.PUserManagementControlGroups);
                _helpProvider.SetShowHelp(this, true);
            }
            else if (tabControl.SelectedTab == pageLicenses)
            {
                _helpProvider.SetHelpKeyword(this, TzHelpTopic.PUserManagementControlLicenses);
                _helpProvider.SetShowHelp(this, true);
            }
        }



        /// <summary>
        /// Every tab switch triggers a fresh load, so returning to a tab refetches its data.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCurrentTab();
        }





        #region UserControl generated method
        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabControl = new TzTabControl();
            pageUsers = new TzTabPage();
            userListControl = new UserListControl();
            pageGroups = new TzTabPage();
            userGroupsListControl = new UserGroupsListControl();
            pageClients = new TzTabPage();
            pageLicenses = new TzTabPage();
            licenseManagementControl = new LicenseManagementControl();
            pageConnections = new TzTabPage();
            activeConnectionsControl = new ActiveConnectionsControl();
            clientListControl = new ClientListControl();
            tabControl.SuspendLayout();
            pageUsers.SuspendLayout();
            pageGroups.SuspendLayout();
            pageClients.SuspendLayout();
            pageLicenses.SuspendLayout();
            pageConnections.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Controls.Add(pageUsers);
            tabControl.Controls.Add(pageGroups);
            tabControl.Controls.Add(pageClients);
            tabControl.Controls.Add(pageLicenses);
            tabControl.Controls.Add(pageConnections);
            tabControl.Dock = DockStyle.Fill;
            tabControl.ItemSize = new Size(20, 20);
            tabControl.Location = new Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(761, 464);
            tabControl.TabIndex = 3;
            tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            // 
            // pageUsers
            // 
            pageUsers.Controls.Add(userListControl);
            pageUsers.Location = new Point(4, 24);
            pageUsers.Name = "pageUsers";
            pageUsers.Padding = new Padding(3);
            pageUsers.Size = new Size(753, 436);
            pageUsers.TabIndex = 0;
            pageUsers.Text = "Users";
            pageUsers.UseVisualStyleBackColor = true;
            // 
            // userListControl
            // 
            userListControl.Dock = DockStyle.Fill;
            userListControl.Location = new Point(3, 3);
            userListControl.Name = "userListControl";
            userListControl.Size = new Size(747, 430);
            userListControl.TabIndex = 0;
            // 
            // pageGroups
            // 
            pageGroups.Controls.Add(userGroupsListControl);
            pageGroups.Location = new Point(4, 24);
            pageGroups.Name = "pageGroups";
            pageGroups.Padding = new Padding(3);
            pageGroups.Size = new Size(753, 436);
            pageGroups.TabIndex = 1;
            pageGroups.Text = "Groups";
            pageGroups.UseVisualStyleBackColor = true;
            // 
            // userGroupsListControl
            // 
            userGroupsListControl.Dock = DockStyle.Fill;
            userGroupsListControl.Location = new Point(3, 3);
            userGroupsListControl.Name = "userGroupsListControl";
            userGroupsListControl.Size = new Size(747, 430);
            userGroupsListControl.TabIndex = 0;
            // 
            // pageClients
            // 
            pageClients.Controls.Add(clientListControl);
            pageClients.Location = new Point(4, 24);
            pageClients.Name = "pageClients";
            pageClients.Padding = new Padding(3);
            pageClients.Size = new Size(753, 436);
            pageClients.TabIndex = 4;
            pageClients.Text = "Clients";
            pageClients.UseVisualStyleBackColor = true;
            // 
            // pageLicenses
            // 
            pageLicenses.Controls.Add(licenseManagementControl);
            pageLicenses.Location = new Point(4, 24);
            pageLicenses.Name = "pageLicenses";
            pageLicenses.Padding = new Padding(3);
            pageLicenses.Size = new Size(753, 436);
            pageLicenses.TabIndex = 2;
            pageLicenses.Text = "Licenses";
            pageLicenses.UseVisualStyleBackColor = true;
            // 
            // licenseManagementControl
            // 
            licenseManagementControl.Dock = DockStyle.Fill;
            licenseManagementControl.Location = new Point(3, 3);
            licenseManagementControl.Name = "licenseManagementControl";
            licenseManagementControl.Size = new Size(747, 430);
            licenseManagementControl.TabIndex = 0;
            // 
            // pageConnections
            // 
            pageConnections.Controls.Add(activeConnectionsControl);
            pageConnections.Location = new Point(4, 24);
            pageConnections.Name = "pageConnections";
            pageConnections.Padding = new Padding(3);
            pageConnections.Size = new Size(753, 436);
            pageConnections.TabIndex = 3;
            pageConnections.Text = "Active Connections";
            pageConnections.UseVisualStyleBackColor = true;
            // 
            // activeConnectionsControl
            // 
            activeConnectionsControl.Dock = DockStyle.Fill;
            activeConnectionsControl.Location = new Point(3, 3);
            activeConnectionsControl.Name = "activeConnectionsControl";
            activeConnectionsControl.Size = new Size(747, 430);
            activeConnectionsControl.TabIndex = 0;
            // 
            // clientListControl1
            // 
            clientListControl.Dock = DockStyle.Fill;
            clientListControl.Location = new Point(3, 3);
            clientListControl.Name = "clientListControl1";
            clientListControl.Size = new Size(747, 430);
            clientListControl.TabIndex = 0;
            // 
            // UserManagementControl
            // 
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Name = "UserManagementControl";
            Size = new Size(761, 464);
            tabControl.ResumeLayout(false);
            pageUsers.ResumeLayout(false);
            pageGroups.ResumeLayout(false);
            pageClients.ResumeLayout(false);
            pageLicenses.ResumeLayout(false);
            pageConnections.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
