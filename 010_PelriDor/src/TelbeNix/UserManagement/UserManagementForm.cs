/*
 * A form filled entirely by one UserManagementControl. SetManager passes the manager and the
 * form's help provider into the control, which loads the selected tab. Localization sets the
 * form's own title ID and the control's tab IDs before the base localization runs.
 */
using System.ComponentModel;
using PelvaTor;
using IxtaVik;
using PelriDor;

namespace TelbeNix.UserManagement
{
    public class UserManagementForm : TzForm
    {
        private IContainer components = null;
        private UserManagementControl userManagementControl;

        public UserManagementForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calling this again reloads the control's selected tab with the given manager.
        /// </summary>
        public void SetManager(TzBaseClientManager manager)
        {
            userManagementControl.Refresh(manager, helpProvider);
        }

        protected override void Localization()
        {
            TextID = 200000;

            userManagementControl.Localization();

            base.Localization();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            userManagementControl = new UserManagementControl();
            SuspendLayout();
            // 
            // userManagementControl
            // 
            userManagementControl.Dock = DockStyle.Fill;
            userManagementControl.Location = new System.Drawing.Point(0, 0);
            userManagementControl.Name = "userManagementControl";
            userManagementControl.Size = new System.Drawing.Size(1008, 473);
            userManagementControl.TabIndex = 4;
            // 
            // UserManagementForm
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1008, 473);
            Controls.Add(userManagementControl);
            MinimumSize = new System.Drawing.Size(480, 240);
            Name = "UserManagementForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "UserManagementForm";
            ResumeLayout(false);
        }
    }
}
