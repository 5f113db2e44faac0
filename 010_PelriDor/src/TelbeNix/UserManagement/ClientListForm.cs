/*
 * Opens a modal dialog to edit which clients a set of user logins can access. ShowForm loads the
 * existing links for those logins, fills the embedded ClientListControl with them and shows the
 * dialog. Pressing Save calls SetClients, and the optional callback runs only when the dialog
 * closes with OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;


namespace TelbeNix.UserManagement
{
    public class ClientListForm : TzForm
    {
        private IContainer components;
        private ClientListControl clientListControl;
        private TzButton btn_Close;
        private TzButton btn_Ok;
        private TzPanel pn_Bottom;

        public static async void ShowForm(Control owner, TzBaseClientManager manager, List<string> users, System.Action callback = null)
        {
            using (var q = new TzQuery(TzCommand.UserClientSelect))
            {
                // Sends one row per login in a single-column table named UserClient.
                var dt = q.DS.Tables.Add("UserClient");
                dt.Columns.Add("login", typeof(string));
                foreach (var user in users)
                {
                    dt.Rows.Add(new object[] { user });
                }

                using (var res = await manager.TaskQuery(q))
                {
                    // Stops quietly on a failed query or when the owner was disposed during the
                    // await; the same owner check is repeated after filling.
                    if (res.Result != TzCommandError.None || owner.IsDisposed)
                    {
                        return;
                    }

                    var res_dt_UserClient = new TzDataTable(TzTable.UserClient, res.DS);

                    using (var frm = new ClientListForm())
                    {
                        await frm.ClientListControl.FillClients(manager, users, res_dt_UserClient);

                        if (owner.IsDisposed)
                        {
                            return;
                        }

                        if (frm.ShowDialog(owner) == DialogResult.OK)
                        {
                            callback?.Invoke();
                        }
                    }
                }
            }
        }

        public ClientListControl ClientListControl => clientListControl;

        public ClientListForm()
        {
            InitializeComponent();
        }

        protected override void Localization()
        {
            base.Localization();

            TextID = 284381;
            btn_Ok.TextID = TzLocStrings.BTN_OK;
            btn_Close.TextID = 520130;
        }

        private void btn_Ok_Click(object sender, System.EventArgs e)
        {
            // On a failed save, resetting DialogResult to None keeps the dialog open, since
            // btn_Ok's DialogResult would otherwise close it with OK.
            if (clientListControl.SetClients() != TzCommandError.None)
            {
                DialogResult = DialogResult.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            clientListControl = new ClientListControl();
            btn_Close = new TzButton();
            btn_Ok = new TzButton();
            pn_Bottom = new TzPanel();
            pn_Bottom.SuspendLayout();
            SuspendLayout();

            clientListControl.BackColor = SystemColors.Control;
            clientListControl.BorderStyle = BorderStyle.FixedSingle;
            clientListControl.Dock = DockStyle.Fill;
            clientListControl.Location = new Point(4, 4);
            clientListControl.Name = "clientListControl";
            clientListControl.Size = new Size(789, 577);
            clientListControl.TabIndex = 0;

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
            btn_Ok.Click += new System.EventHandler(btn_Ok_Click);

            pn_Bottom.Controls.Add(btn_Close);
            pn_Bottom.Controls.Add(btn_Ok);
            pn_Bottom.Dock = DockStyle.Bottom;
            pn_Bottom.Location = new Point(4, 581);
            pn_Bottom.Name = "pn_Bottom";
            pn_Bottom.Size = new Size(789, 42);
            pn_Bottom.TabIndex = 2;

            AcceptButton = btn_Ok;
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Close;
            ClientSize = new Size(797, 627);
            Controls.Add(clientListControl);
            Controls.Add(pn_Bottom);
            Name = "ClientListForm";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Clients";
            pn_Bottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
