using System.Data;
using System.Windows.Forms;
using DradaVel;
using PelriDor;
using PelvaTor;

namespace IxtaVik
{
    /// <summary>
    /// Sets a new password for the user of UserAccount: the new password twice, sent with the login
    /// as ChangeUserAccountPassword. The dialog closes with OK only when the server took it.
    /// </summary>
    public class TzFormUserPassword : TzForm
    {
        private readonly TzBaseClientManager manager;
        private TzLabel lbl_NewPassword;
        private TzTextBox tb_NewPassword;
        private TzLabel lbl_VerifyPassword;
        private TzTextBox tb_VerifyPassword;
        private TzButton btn_OK;
        private TzButton btn_Cancel;

        public TzFormUserPassword(TzBaseClientManager manager)
        {
            this.manager = manager;
            InitializeComponent();
        }

        /// <summary>The account whose password is set; the caller fills it.</summary>
        public UserAccount UserAccount { get; } = new UserAccount();

        protected override void Localization()
        {
            base.Localization();
            TextID = 200163;
            lbl_NewPassword.TextID = 212003;
            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
        }

        private void Password_TextChanged(object sender, EventArgs e)
        {
            // Both boxes' TextChanged lead here. OK stays disabled while the password is empty or
            // the two entries differ.
            btn_OK.Enabled = tb_NewPassword.Text.Length > 0 && tb_NewPassword.Text == tb_VerifyPassword.Text;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            using (var query = new TzQuery(this, TzCommand.ChangeUserAccountPassword))
            {
                DataTable dt = query.DS.Tables.Add("UserAccount");
                dt.Columns.Add("login", typeof(string));
                dt.Columns.Add("newPassword", typeof(string));
                dt.Columns.Add("verifyPassword", typeof(string));
                // The login comes from UserAccount, which the caller must fill first; both entries
                // are sent, not just the new one.
                dt.Rows.Add(UserAccount.Login, tb_NewPassword.Text, tb_VerifyPassword.Text);
                // On any error DialogResult is left unset, so the dialog stays open for another
                // try.
                if (manager.Query(query) == TzCommandError.None)
                    DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            lbl_NewPassword = new TzLabel { AutoSize = true, Location = new Point(10, 12), Name = "lbl_NewPassword", Text = "New password" };
            tb_NewPassword = new TzTextBox { Location = new Point(130, 9), Name = "tb_NewPassword", Size = new Size(160, 20), UseSystemPasswordChar = true, TabIndex = 0 };
            lbl_VerifyPassword = new TzLabel { AutoSize = true, Location = new Point(10, 38), Name = "lbl_VerifyPassword", Text = "Confirm password" };
            tb_VerifyPassword = new TzTextBox { Location = new Point(130, 35), Name = "tb_VerifyPassword", Size = new Size(160, 20), UseSystemPasswordChar = true, TabIndex = 1 };
            btn_OK = new TzButton { Enabled = false, Location = new Point(94, 70), Name = "btn_OK", Size = new Size(96, 23), Text = "OK", TabIndex = 2 };
            btn_Cancel = new TzButton { DialogResult = DialogResult.Cancel, Location = new Point(194, 70), Name = "btn_Cancel", Size = new Size(96, 23), Text = "Cancel", TabIndex = 3 };
            tb_NewPassword.TextChanged += Password_TextChanged;
            tb_VerifyPassword.TextChanged += Password_TextChanged;
            btn_OK.Click += btn_OK_Click;

            SuspendLayout();
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
            ClientSize = new Size(302, 105);
            Controls.AddRange(new Control[] { lbl_NewPassword, tb_NewPassword, lbl_VerifyPassword, tb_VerifyPassword, btn_OK, btn_Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TzFormUserPassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Change password";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
