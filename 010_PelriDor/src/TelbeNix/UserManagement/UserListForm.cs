/*
 * Shows a modal dialog that lists users for one client. ShowForm sends a request carrying the
 * client GUID and reads the assigned user names from the reply. It passes those names to the
 * embedded list control and then shows the dialog. The callback runs only when the dialog closes
 * with OK. Clicking OK asks the list control to save, and a failed save keeps the dialog open.
 */
using System.Data;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    public class UserListForm : TzForm
    {
        #region Components
        private System.ComponentModel.IContainer components;
        private UserListControl userListControl;
        private TzButton btn_Close;
        private TzButton btn_Ok;
        private TzPanel pn_Bottom;
        #endregion Components





        #region Form Static Methods
        /// <summary>
        /// Because this is async void, the caller cannot await it. Completion is signalled only
        /// through callback, and only after the user confirms with OK. If the query fails or the
        /// owner has closed, it returns without showing anything.
        /// </summary>
        public static async void ShowForm(Control owner, TzBaseClientManager manager, Guid clientGuid, Action callback)
        {
            using (TzQuery sendQuery = new(TzCommand.Client_Req_Users))
            {
                // The request payload is a single-row "Client" table whose one GUID column holds
                // clientGuid.
                DataTable t = sendQuery.DS.Tables.Add("Client");
                t.Columns.Add("GUID", typeof(Guid));

                DataRow r = t.NewRow();
                r["GUID"] = clientGuid;
                t.Rows.Add(r);

                using (TzQuery readQuery = await manager.TaskQuery(sendQuery))
                {
                    // The owner is checked after the await because it may have been closed while
                    // the server reply was pending.
                    if (readQuery.Result != TzCommandError.None || owner.IsDisposed) return;

                    // Each row's filter value is trimmed, so names with surrounding spaces still
                    // compare against the list control's users.
                    IEnumerable<string> assignedUsers = new TzDataTable
                    (
                        TzTable.UserClients,
                        readQuery.DS
                    ).Rows.Select(ul => ul[TzUserClientFrnFilter.FilterUserLit].StringTrimValue);

                    using (UserListForm frm = new())
                    {
                        await frm.UserListControl.FillUsers(manager, clientGuid, assignedUsers);
                        // FillUsers is awaited, so the owner is checked a second time before the
                        // dialog is attached to it.
                        if (owner.IsDisposed) return;
                        if (frm.ShowDialog(owner) == DialogResult.OK)
                            callback?.Invoke();
                    }
                }
            }
        }
        #endregion Form Static Methods





        #region Public Properties
        public UserListControl UserListControl { get => userListControl; }
        #endregion Public Properties





        public UserListForm()
        {
            InitializeComponent();
        }



        protected override void Localization()
        {
            base.Localization();

            TextID = 284362;
            btn_Ok.TextID = TzLocStrings.BTN_OK;
            btn_Close.TextID = 520130;
        }



        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // btn_Ok carries DialogResult.OK, which would close the form after this handler.
            // Resetting to None when SetUsers fails keeps the dialog open with the user's edits.
            if (userListControl.SetUsers() != TzCommandError.None)
                DialogResult = DialogResult.None;
        }





        #region Form generated code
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
            userListControl = new UserListControl();
            btn_Close = new TzButton();
            btn_Ok = new TzButton();
            pn_Bottom = new TzPanel();

            pn_Bottom.SuspendLayout();
            SuspendLayout();
            // 
            // userListControl
            // 
            userListControl.BackColor = SystemColors.Control;
            userListControl.Dock = DockStyle.Fill;
            userListControl.Location = new Point(4, 4);
            userListControl.Name = "userListControl";
            userListControl.Size = new Size(789, 577);
            userListControl.TabIndex = 0;
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Close.BackColor = SystemColors.Control;
            btn_Close.DialogResult = DialogResult.Cancel;
            btn_Close.Location = new Point(673, 9);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(100, 23);
            btn_Close.TabIndex = 1;
            btn_Close.Text = "Cancel";
            btn_Close.TextID = 0;
            btn_Close.TooltipText = "";
            btn_Close.UseVisualStyleBackColor = false;
            // 
            // btn_Ok
            // 
            btn_Ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Ok.BackColor = SystemColors.Control;
            btn_Ok.DialogResult = DialogResult.OK;
            btn_Ok.Location = new Point(569, 9);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new Size(100, 23);
            btn_Ok.TabIndex = 0;
            btn_Ok.Text = "Save";
            btn_Ok.TextID = 0;
            btn_Ok.TooltipText = "";
            btn_Ok.UseVisualStyleBackColor = false;
            btn_Ok.Click += btn_Ok_Click;
            // 
            // pn_Bottom
            // 
            pn_Bottom.Controls.Add(btn_Close);
            pn_Bottom.Controls.Add(btn_Ok);
            pn_Bottom.Dock = DockStyle.Bottom;
            pn_Bottom.Location = new Point(4, 581);
            pn_Bottom.Name = "pn_Bottom";
            pn_Bottom.Size = new Size(789, 42);
            pn_Bottom.TabIndex = 2;
            // 
            // UserListForm
            // 
            AcceptButton = btn_Ok;
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Close;
            ClientSize = new Size(797, 627);
            Controls.Add(userListControl);
            Controls.Add(pn_Bottom);
            Name = "UserListForm";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Users";
            pn_Bottom.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
