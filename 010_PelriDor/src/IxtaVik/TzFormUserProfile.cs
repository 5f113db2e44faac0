/*
 * A modal profile dialog that loads one user account from the server through a client manager,
 * shows its fields in text boxes and sends edits back. FillData must run before Save, since it
 * stores the manager and the account in fields that Save reuses. FillData sends a
 * SearchUserAccounts query keyed by ID and login and imports the reply into the account before
 * filling the boxes. Save copies the trimmed box texts and the password fields into the account
 * and sends them as ModifyUserAccountProfile. It closes with OK only on NoError. The
 * change-password checkbox shows or hides the password table, and ResizeForm sets a fixed height
 * to match.
 */
using System;
using System.Data;
using PelvaTor;
using System.Windows.Forms;
using DradaVel;
using PelriDor;

#pragma warning disable CA1416

namespace IxtaVik
{
    public partial class TzFormUserProfile : TzForm
    { 
        public TzFormUserProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base runs first, then every caption gets its TextID number; the OK and Cancel
        /// buttons use shared IDs from TzLocStrings.
        /// </summary>
        protected override void Localization()
        {
            base.Localization();

            TextID = 212000;
            lbl_Login.TextID = 212001;
            lbl_Name.TextID = 212002;
            lbl_Password.TextID = 212003;
            chb_ChangePassword.TextID = 212004;
            lbl_newPassword.TextID = 212005;
            lbl_VerifyNewPassword.TextID = 212006;
            lbl_Street.TextID = 212008;
            lbl_City.TextID = 212009;
            lbl_Country.TextID = 212010;
            lbl_ZipCode.TextID = 212011;
            lbl_BusinessEmail.TextID = 212012;
            lbl_BusinessEmail2.TextID = 212013;
            lbl_PrivateEmail.TextID = 212014;
            lbl_BusinessPhone.TextID = 212015;
            lbl_MobilePhone.TextID = 212016;
            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
        }

        /// <summary>
        /// Returning true marks Escape as handled, so it is not passed on after the form closes.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnShown(EventArgs e)
        {
            // The password table is hidden on each show, whatever the checkbox state, so
            // ResizeForm picks the shorter height.
            tlp_Passwords.Visible = false;
            ResizeForm();
            base.OnShown(e);
        }

        public void FillData(TzBaseClientManager manager, UserAccount userAccount)
        {
            // Both are kept for Save, which uses them without checking for null.
            this.manager = manager;
            this.userAccount = userAccount;

            // The boxes are cleared first, so a failed query leaves empty fields rather than
            // values from an earlier call.
            tb_Login.Text = string.Empty;
            tb_Login.ReadOnly = true;

            tb_Name.Text = string.Empty;
            tb_OldPassword.Text = string.Empty;
            
            tb_Street.Text = string.Empty;
            tb_City.Text = string.Empty;
            tb_Country.Text = string.Empty;
            tb_ZipCode.Text = string.Empty;

            tb_BusinessEmail.Text = string.Empty;
            tb_BusinessEmail2.Text = string.Empty;
            tb_PrivateEmail.Text = string.Empty;
            tb_BusinessPhone.Text = string.Empty;
            tb_MobilePhone.Text = string.Empty;

            using (TzQuery query = new(this, TzCommand.SearchUserAccounts))
            {
                // The request carries a single UserAccount row whose ID and login act as the
                // search keys.
                DataTable dataTable = query.DS.Tables.Add("UserAccount");
                dataTable.Columns.Add("userID", typeof(System.Int32));
                dataTable.Columns.Add("login", typeof(System.String));
                DataRow dataRow = dataTable.NewRow();
                dataRow["userID"] = userAccount.ID;
                dataRow["login"] = userAccount.Login;
                dataTable.Rows.Add(dataRow);
                using (TzQuery resultQuery = manager.ProcessQuery(query))
                {
                    if (resultQuery.Result == TzCommandError.NoError)
                    {
                        // Only the first row of the returned UserAccount table is imported into
                        // the account.
                        dataTable = resultQuery.DS.Tables["UserAccount"];
                        userAccount.Import(dataTable.Rows[0], false);

                        tb_Login.Text = userAccount.Login;
                        tb_Name.Text = userAccount.Name;
                        
                        tb_Street.Text = userAccount.Street;
                        tb_City.Text = userAccount.City;
                        tb_Country.Text = userAccount.Country;
                        tb_ZipCode.Text = userAccount.ZipCode;

                        tb_BusinessEmail.Text = userAccount.BusinessEMail;
                        tb_BusinessEmail2.Text = userAccount.BusinessEMail2;
                        tb_PrivateEmail.Text = userAccount.PrivateEMail;
                        tb_BusinessPhone.Text = userAccount.BusinessPhone;
                        tb_MobilePhone.Text = userAccount.MobilePhone;
                    }
                }
            }
        }

        public void Save()
        {
            // tb_Login is read-only, so this writes back the login loaded by FillData.
            userAccount.Login = tb_Login.Text.Trim();
            userAccount.Name = tb_Name.Text.Trim();
            
            userAccount.Street = tb_Street.Text.Trim();
            userAccount.Country = tb_Country.Text.Trim();
            userAccount.City = tb_City.Text.Trim();
            userAccount.ZipCode = tb_ZipCode.Text.Trim();

            userAccount.BusinessEMail = tb_BusinessEmail.Text.Trim();
            userAccount.BusinessEMail2 = tb_BusinessEmail2.Text.Trim();
            userAccount.PrivateEMail = tb_PrivateEmail.Text.Trim();
            userAccount.BusinessPhone = tb_BusinessPhone.Text.Trim();
            userAccount.MobilePhone = tb_MobilePhone.Text.Trim();

            // All four password values are sent even when the checkbox is off; the ChangePassword
            // flag travels with them.
            userAccount[TzUserAccountFrnFilter.Password].Value = tb_OldPassword.Text.Trim();
            userAccount[TzUserAccountFrnFilter.NewPassword].Value = tb_newPassword.Text.Trim();
            userAccount[TzUserAccountFrnFilter.VerifyNewPassword].Value = tb_VerifyNewPassword.Text.Trim();
            userAccount[TzUserAccountFrnFilter.ChangePassword].Value = chb_ChangePassword.Checked;

            using (TzQuery query = new(this, TzCommand.ModifyUserAccountProfile))
            {
                // The filter flags are OR-ed together and select which fields are exported: the
                // table's primary fields plus the four password fields.
                DataTable dataTable = userAccount.ExportToDataTable(TzFilter.EmptyFilter | userAccount.TableInfo.FilterPrimary | TzUserAccountFrnFilter.Password | TzUserAccountFrnFilter.NewPassword | TzUserAccountFrnFilter.VerifyNewPassword | TzUserAccountFrnFilter.ChangePassword);
    			query.DS.Tables.Add(dataTable);
                using (TzQuery resultQuery = manager.ProcessQuery(query))
                {
                    TzCommandError resultVerification = resultQuery.Result;
                    if (resultVerification == TzCommandError.NoError)
                    {
                        dataTable = resultQuery.DS.Tables["UserAccount"];
                        userAccount.Import(dataTable.Rows[0], false);
                        // The account is refreshed from the server reply before the dialog closes
                        // with OK.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // None keeps the modal dialog open so the user can correct the input.
                        DialogResult = DialogResult.None;
                        // Only the two password errors move the focus; any other error leaves it
                        // where it was.
                        if (resultVerification == TzCommandError.WrongDbPassword)
                        {
                            tb_OldPassword.Focus();
                        }
                        else if (resultVerification == TzCommandError.WrongDbNewPassword)
                        {
                            tb_newPassword.Focus();
                        }
                    }
                }
            }
        }

        private void ResizeForm()
        {
            // Width is always 640. Height is 391 + 41 = 432 with passwords shown, or 391 - 25 =
            // 366 without. Setting Size, MinimumSize and MaximumSize to the same value prevents
            // manual resizing.
            Size = MinimumSize = MaximumSize = new(640, tlp_Passwords.Visible ? 391 + 41 : 391 - 25);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// btn_Cancel has DialogResult.Cancel, so the caller sees Cancel after this close.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void chb_ChangePassword_CheckedChanged(object sender, EventArgs e)
        {
            tlp_Passwords.Visible = chb_ChangePassword.Checked;
            ResizeForm();
        }

        /// <summary>
        /// All four top-level parts dock to the top. WinForms docks the last-added control first,
        /// so adding them in reverse puts the properties table at the top, followed by the
        /// checkbox, the password table and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            tb_Name = new TzTextBox();
            lbl_Name = new TzLabel();
            btn_OK = new TzButton();
            btn_Cancel = new TzButton();
            tb_OldPassword = new TzTextBox();
            lbl_Password = new TzLabel();
            chb_ChangePassword = new TzCheckBox();
            tb_VerifyNewPassword = new TzTextBox();
            tb_newPassword = new TzTextBox();
            lbl_VerifyNewPassword = new TzLabel();
            lbl_newPassword = new TzLabel();
            tlp_Passwords = new TableLayoutPanel();
            tlp_Properties = new TableLayoutPanel();
            lbl_Login = new TzLabel();
            tb_Login = new TzTextBox();
            tb_Country = new TzTextBox();
            lbl_Country = new TzLabel();
            lbl_City = new TzLabel();
            tb_City = new TzTextBox();
            lbl_ZipCode = new TzLabel();
            tb_ZipCode = new TzTextBox();
            lbl_Street = new TzLabel();
            tb_Street = new TzTextBox();
            lbl_BusinessEmail = new TzLabel();
            tb_BusinessEmail = new TzTextBox();
            lbl_BusinessEmail2 = new TzLabel();
            tb_BusinessEmail2 = new TzTextBox();
            lbl_PrivateEmail = new TzLabel();
            tb_PrivateEmail = new TzTextBox();
            lbl_BusinessPhone = new TzLabel();
            tb_BusinessPhone = new TzTextBox();
            lbl_MobilePhone = new TzLabel();
            tb_MobilePhone = new TzTextBox();
            panelButtons = new Panel();
            tlp_Passwords.SuspendLayout();
            tlp_Properties.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tb_Name
            // 
            tb_Name.AllowPaste = true;
            tb_Name.Dock = DockStyle.Fill;
            tb_Name.Location = new System.Drawing.Point(214, 23);
            tb_Name.Margin = new Padding(1);
            tb_Name.MaxLength = 30;
            tb_Name.Name = "tb_Name";
            tb_Name.Size = new System.Drawing.Size(353, 20);
            tb_Name.TabIndex = 3;
            // 
            // lbl_Name
            // 
            lbl_Name.AutoEllipsis = true;
            lbl_Name.Dock = DockStyle.Fill;
            lbl_Name.Location = new System.Drawing.Point(3, 22);
            lbl_Name.Name = "lbl_Name";
            lbl_Name.Size = new System.Drawing.Size(207, 22);
            lbl_Name.TabIndex = 2;
            lbl_Name.Text = "Name";
            lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Name.TextID = 0;
            lbl_Name.TooltipText = "";
            // 
            // btn_OK
            // 
            btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_OK.BackColor = System.Drawing.SystemColors.Control;
            btn_OK.Location = new System.Drawing.Point(349, 14);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new System.Drawing.Size(100, 23);
            btn_OK.TabIndex = 3;
            btn_OK.Text = "OK";
            btn_OK.TextID = 0;
            btn_OK.TooltipText = "";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += btn_OK_Click;
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new System.Drawing.Point(455, 14);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(100, 23);
            btn_Cancel.TabIndex = 4;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.TextID = 0;
            btn_Cancel.TooltipText = "";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += btn_Cancel_Click;
            // 
            // tb_OldPassword
            // 
            tb_OldPassword.AllowPaste = true;
            tb_OldPassword.Dock = DockStyle.Fill;
            tb_OldPassword.Location = new System.Drawing.Point(216, 1);
            tb_OldPassword.Margin = new Padding(1);
            tb_OldPassword.MaxLength = 64;
            tb_OldPassword.Name = "tb_OldPassword";
            tb_OldPassword.PasswordChar = '*';
            tb_OldPassword.Size = new System.Drawing.Size(351, 20);
            tb_OldPassword.TabIndex = 1;
            // 
            // lbl_Password
            // 
            lbl_Password.AutoEllipsis = true;
            lbl_Password.Dock = DockStyle.Fill;
            lbl_Password.Location = new System.Drawing.Point(3, 0);
            lbl_Password.Name = "lbl_Password";
            lbl_Password.Size = new System.Drawing.Size(209, 22);
            lbl_Password.TabIndex = 0;
            lbl_Password.Text = "Password";
            lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Password.TextID = 0;
            lbl_Password.TooltipText = "";
            // 
            // chb_ChangePassword
            // 
            chb_ChangePassword.Dock = DockStyle.Top;
            chb_ChangePassword.FlatStyle = FlatStyle.System;
            chb_ChangePassword.Location = new System.Drawing.Point(8, 250);
            chb_ChangePassword.Name = "chb_ChangePassword";
            chb_ChangePassword.Size = new System.Drawing.Size(568, 28);
            chb_ChangePassword.TabIndex = 1;
            chb_ChangePassword.TabStop = false;
            chb_ChangePassword.Text = "Change password";
            chb_ChangePassword.TextID = 0;
            chb_ChangePassword.UseVisualStyleBackColor = true;
            chb_ChangePassword.CheckedChanged += chb_ChangePassword_CheckedChanged;
            // 
            // tb_VerifyNewPassword
            // 
            tb_VerifyNewPassword.AllowPaste = true;
            tb_VerifyNewPassword.Dock = DockStyle.Fill;
            tb_VerifyNewPassword.Location = new System.Drawing.Point(216, 45);
            tb_VerifyNewPassword.Margin = new Padding(1);
            tb_VerifyNewPassword.Name = "tb_VerifyNewPassword";
            tb_VerifyNewPassword.PasswordChar = '*';
            tb_VerifyNewPassword.Size = new System.Drawing.Size(351, 20);
            tb_VerifyNewPassword.TabIndex = 5;
            // 
            // tb_newPassword
            // 
            tb_newPassword.AllowPaste = true;
            tb_newPassword.Dock = DockStyle.Fill;
            tb_newPassword.Location = new System.Drawing.Point(216, 23);
            tb_newPassword.Margin = new Padding(1);
            tb_newPassword.Name = "tb_newPassword";
            tb_newPassword.PasswordChar = '*';
            tb_newPassword.Size = new System.Drawing.Size(351, 20);
            tb_newPassword.TabIndex = 3;
            // 
            // lbl_VerifyNewPassword
            // 
            lbl_VerifyNewPassword.AutoEllipsis = true;
            lbl_VerifyNewPassword.Dock = DockStyle.Fill;
            lbl_VerifyNewPassword.Location = new System.Drawing.Point(3, 44);
            lbl_VerifyNewPassword.Name = "lbl_VerifyNewPassword";
            lbl_VerifyNewPassword.Size = new System.Drawing.Size(209, 22);
            lbl_VerifyNewPassword.TabIndex = 4;
            lbl_VerifyNewPassword.Text = "Verify new password";
            lbl_VerifyNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_VerifyNewPassword.TextID = 0;
            lbl_VerifyNewPassword.TooltipText = "";
            // 
            // lbl_newPassword
            // 
            lbl_newPassword.AutoEllipsis = true;
            lbl_newPassword.Dock = DockStyle.Fill;
            lbl_newPassword.Location = new System.Drawing.Point(3, 22);
            lbl_newPassword.Name = "lbl_newPassword";
            lbl_newPassword.Size = new System.Drawing.Size(209, 22);
            lbl_newPassword.TabIndex = 2;
            lbl_newPassword.Text = "New password";
            lbl_newPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_newPassword.TextID = 0;
            lbl_newPassword.TooltipText = "";
            // 
            // tlp_Passwords
            // 
            tlp_Passwords.ColumnCount = 2;
            tlp_Passwords.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 215F));
            tlp_Passwords.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_Passwords.Controls.Add(lbl_VerifyNewPassword, 0, 2);
            tlp_Passwords.Controls.Add(tb_VerifyNewPassword, 1, 2);
            tlp_Passwords.Controls.Add(tb_newPassword, 1, 1);
            tlp_Passwords.Controls.Add(lbl_newPassword, 0, 1);
            tlp_Passwords.Controls.Add(lbl_Password, 0, 0);
            tlp_Passwords.Controls.Add(tb_OldPassword, 1, 0);
            tlp_Passwords.Dock = DockStyle.Top;
            tlp_Passwords.Location = new System.Drawing.Point(8, 278);
            tlp_Passwords.Name = "tlp_Passwords";
            tlp_Passwords.RowCount = 3;
            tlp_Passwords.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Passwords.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlp_Passwords.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Passwords.Size = new System.Drawing.Size(568, 66);
            tlp_Passwords.TabIndex = 2;
            // 
            // tlp_Properties
            // 
            tlp_Properties.ColumnCount = 2;
            tlp_Properties.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 213F));
            tlp_Properties.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_Properties.Controls.Add(lbl_Login, 0, 0);
            tlp_Properties.Controls.Add(tb_Login, 1, 0);
            tlp_Properties.Controls.Add(lbl_Name, 0, 1);
            tlp_Properties.Controls.Add(tb_Name, 1, 1);
            tlp_Properties.Controls.Add(tb_Country, 1, 2);
            tlp_Properties.Controls.Add(lbl_Country, 0, 2);
            tlp_Properties.Controls.Add(lbl_City, 0, 3);
            tlp_Properties.Controls.Add(tb_City, 1, 3);
            tlp_Properties.Controls.Add(lbl_ZipCode, 0, 4);
            tlp_Properties.Controls.Add(tb_ZipCode, 1, 4);
            tlp_Properties.Controls.Add(lbl_Street, 0, 5);
            tlp_Properties.Controls.Add(tb_Street, 1, 5);
            tlp_Properties.Controls.Add(lbl_BusinessEmail, 0, 6);
            tlp_Properties.Controls.Add(tb_BusinessEmail, 1, 6);
            tlp_Properties.Controls.Add(lbl_BusinessEmail2, 0, 7);
            tlp_Properties.Controls.Add(tb_BusinessEmail2, 1, 7);
            tlp_Properties.Controls.Add(lbl_PrivateEmail, 0, 8);
            tlp_Properties.Controls.Add(tb_PrivateEmail, 1, 8);
            tlp_Properties.Controls.Add(lbl_BusinessPhone, 0, 9);
            tlp_Properties.Controls.Add(tb_BusinessPhone, 1, 9);
            tlp_Properties.Controls.Add(lbl_MobilePhone, 0, 10);
            tlp_Properties.Controls.Add(tb_MobilePhone, 1, 10);
            tlp_Properties.Dock = DockStyle.Top;
            tlp_Properties.Location = new System.Drawing.Point(8, 8);
            tlp_Properties.Name = "tlp_Properties";
            tlp_Properties.RowCount = 11;
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlp_Properties.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlp_Properties.Size = new System.Drawing.Size(568, 242);
            tlp_Properties.TabIndex = 0;
            // 
            // lbl_Login
            // 
            lbl_Login.AutoEllipsis = true;
            lbl_Login.Dock = DockStyle.Fill;
            lbl_Login.Location = new System.Drawing.Point(3, 0);
            lbl_Login.Name = "lbl_Login";
            lbl_Login.Size = new System.Drawing.Size(207, 22);
            lbl_Login.TabIndex = 0;
            lbl_Login.Text = "Login";
            lbl_Login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Login.TextID = 0;
            lbl_Login.TooltipText = "";
            // 
            // tb_Login
            // 
            tb_Login.AllowPaste = true;
            tb_Login.Dock = DockStyle.Fill;
            tb_Login.Location = new System.Drawing.Point(214, 1);
            tb_Login.Margin = new Padding(1);
            tb_Login.MaxLength = 30;
            tb_Login.Name = "tb_Login";
            tb_Login.Size = new System.Drawing.Size(353, 20);
            tb_Login.TabIndex = 1;
            // 
            // tb_Country
            // 
            tb_Country.AllowPaste = true;
            tb_Country.Dock = DockStyle.Fill;
            tb_Country.Location = new System.Drawing.Point(214, 45);
            tb_Country.Margin = new Padding(1);
            tb_Country.MaxLength = 30;
            tb_Country.Name = "tb_Country";
            tb_Country.Size = new System.Drawing.Size(353, 20);
            tb_Country.TabIndex = 5;
            // 
            // lbl_Country
            // 
            lbl_Country.AutoEllipsis = true;
            lbl_Country.Dock = DockStyle.Fill;
            lbl_Country.Location = new System.Drawing.Point(3, 44);
            lbl_Country.Name = "lbl_Country";
            lbl_Country.Size = new System.Drawing.Size(207, 22);
            lbl_Country.TabIndex = 4;
            lbl_Country.Text = "Country";
            lbl_Country.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Country.TextID = 0;
            lbl_Country.TooltipText = "";
            // 
            // lbl_City
            // 
            lbl_City.AutoEllipsis = true;
            lbl_City.Dock = DockStyle.Fill;
            lbl_City.Location = new System.Drawing.Point(3, 66);
            lbl_City.Name = "lbl_City";
            lbl_City.Size = new System.Drawing.Size(207, 22);
            lbl_City.TabIndex = 6;
            lbl_City.Text = "City";
            lbl_City.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_City.TextID = 0;
            lbl_City.TooltipText = "";
            // 
            // tb_City
            // 
            tb_City.AllowPaste = true;
            tb_City.Dock = DockStyle.Fill;
            tb_City.Location = new System.Drawing.Point(214, 67);
            tb_City.Margin = new Padding(1);
            tb_City.MaxLength = 22;
            tb_City.Name = "tb_City";
            tb_City.Size = new System.Drawing.Size(353, 20);
            tb_City.TabIndex = 7;
            // 
            // lbl_ZipCode
            // 
            lbl_ZipCode.AutoEllipsis = true;
            lbl_ZipCode.Dock = DockStyle.Fill;
            lbl_ZipCode.Location = new System.Drawing.Point(3, 88);
            lbl_ZipCode.Name = "lbl_ZipCode";
            lbl_ZipCode.Size = new System.Drawing.Size(207, 22);
            lbl_ZipCode.TabIndex = 8;
            lbl_ZipCode.Text = "ZipCode";
            lbl_ZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_ZipCode.TextID = 0;
            lbl_ZipCode.TooltipText = "";
            // 
            // tb_ZipCode
            // 
            tb_ZipCode.AllowPaste = true;
            tb_ZipCode.Dock = DockStyle.Fill;
            tb_ZipCode.Location = new System.Drawing.Point(214, 89);
            tb_ZipCode.Margin = new Padding(1);
            tb_ZipCode.MaxLength = 22;
            tb_ZipCode.Name = "tb_ZipCode";
            tb_ZipCode.Size = new System.Drawing.Size(353, 20);
            tb_ZipCode.TabIndex = 9;
            // 
            // lbl_Street
            // 
            lbl_Street.AutoEllipsis = true;
            lbl_Street.Dock = DockStyle.Fill;
            lbl_Street.Location = new System.Drawing.Point(3, 110);
            lbl_Street.Name = "lbl_Street";
            lbl_Street.Size = new System.Drawing.Size(207, 22);
            lbl_Street.TabIndex = 10;
            lbl_Street.Text = "Street";
            lbl_Street.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Street.TextID = 0;
            lbl_Street.TooltipText = "";
            // 
            // tb_Street
            // 
            tb_Street.AllowPaste = true;
            tb_Street.Dock = DockStyle.Fill;
            tb_Street.Location = new System.Drawing.Point(214, 111);
            tb_Street.Margin = new Padding(1);
            tb_Street.MaxLength = 36;
            tb_Street.Name = "tb_Street";
            tb_Street.Size = new System.Drawing.Size(353, 20);
            tb_Street.TabIndex = 11;
            // 
            // lbl_BusinessEmail
            // 
            lbl_BusinessEmail.AutoEllipsis = true;
            lbl_BusinessEmail.Dock = DockStyle.Fill;
            lbl_BusinessEmail.Location = new System.Drawing.Point(3, 132);
            lbl_BusinessEmail.Name = "lbl_BusinessEmail";
            lbl_BusinessEmail.Size = new System.Drawing.Size(207, 22);
            lbl_BusinessEmail.TabIndex = 12;
            lbl_BusinessEmail.Text = "Business email";
            lbl_BusinessEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_BusinessEmail.TextID = 0;
            lbl_BusinessEmail.TooltipText = "";
            // 
            // tb_BusinessEmail
            // 
            tb_BusinessEmail.AllowPaste = true;
            tb_BusinessEmail.Dock = DockStyle.Fill;
            tb_BusinessEmail.Location = new System.Drawing.Point(214, 133);
            tb_BusinessEmail.Margin = new Padding(1);
            tb_BusinessEmail.MaxLength = 60;
            tb_BusinessEmail.Name = "tb_BusinessEmail";
            tb_BusinessEmail.Size = new System.Drawing.Size(353, 20);
            tb_BusinessEmail.TabIndex = 13;
            // 
            // lbl_BusinessEmail2
            // 
            lbl_BusinessEmail2.AutoEllipsis = true;
            lbl_BusinessEmail2.Dock = DockStyle.Fill;
            lbl_BusinessEmail2.Location = new System.Drawing.Point(3, 154);
            lbl_BusinessEmail2.Name = "lbl_BusinessEmail2";
            lbl_BusinessEmail2.Size = new System.Drawing.Size(207, 22);
            lbl_BusinessEmail2.TabIndex = 14;
            lbl_BusinessEmail2.Text = "Business email 2";
            lbl_BusinessEmail2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_BusinessEmail2.TextID = 0;
            lbl_BusinessEmail2.TooltipText = "";
            // 
            // tb_BusinessEmail2
            // 
            tb_BusinessEmail2.AllowPaste = true;
            tb_BusinessEmail2.Dock = DockStyle.Fill;
            tb_BusinessEmail2.Location = new System.Drawing.Point(214, 155);
            tb_BusinessEmail2.Margin = new Padding(1);
            tb_BusinessEmail2.MaxLength = 60;
            tb_BusinessEmail2.Name = "tb_BusinessEmail2";
            tb_BusinessEmail2.Size = new System.Drawing.Size(353, 20);
            tb_BusinessEmail2.TabIndex = 15;
            // 
            // lbl_PrivateEmail
            // 
            lbl_PrivateEmail.AutoEllipsis = true;
            lbl_PrivateEmail.Dock = DockStyle.Fill;
            lbl_PrivateEmail.Location = new System.Drawing.Point(3, 176);
            lbl_PrivateEmail.Name = "lbl_PrivateEmail";
            lbl_PrivateEmail.Size = new System.Drawing.Size(207, 22);
            lbl_PrivateEmail.TabIndex = 16;
            lbl_PrivateEmail.Text = "Private email";
            lbl_PrivateEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_PrivateEmail.TextID = 0;
            lbl_PrivateEmail.TooltipText = "";
            // 
            // tb_PrivateEmail
            // 
            tb_PrivateEmail.AllowPaste = true;
            tb_PrivateEmail.Dock = DockStyle.Fill;
            tb_PrivateEmail.Location = new System.Drawing.Point(214, 177);
            tb_PrivateEmail.Margin = new Padding(1);
            tb_PrivateEmail.MaxLength = 60;
            tb_PrivateEmail.Name = "tb_PrivateEmail";
            tb_PrivateEmail.Size = new System.Drawing.Size(353, 20);
            tb_PrivateEmail.TabIndex = 17;
            // 
            // lbl_BusinessPhone
            // 
            lbl_BusinessPhone.AutoEllipsis = true;
            lbl_BusinessPhone.Dock = DockStyle.Fill;
            lbl_BusinessPhone.Location = new System.Drawing.Point(3, 198);
            lbl_BusinessPhone.Name = "lbl_BusinessPhone";
            lbl_BusinessPhone.Size = new System.Drawing.Size(207, 22);
            lbl_BusinessPhone.TabIndex = 18;
            lbl_BusinessPhone.Text = "Business phone";
            lbl_BusinessPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_BusinessPhone.TextID = 0;
            lbl_BusinessPhone.TooltipText = "";
            // 
            // tb_BusinessPhone
            // 
            tb_BusinessPhone.AllowPaste = true;
            tb_BusinessPhone.Dock = DockStyle.Fill;
            tb_BusinessPhone.Location = new System.Drawing.Point(214, 199);
            tb_BusinessPhone.Margin = new Padding(1);
            tb_BusinessPhone.MaxLength = 24;
            tb_BusinessPhone.Name = "tb_BusinessPhone";
            tb_BusinessPhone.Size = new System.Drawing.Size(353, 20);
            tb_BusinessPhone.TabIndex = 19;
            // 
            // lbl_MobilePhone
            // 
            lbl_MobilePhone.AutoEllipsis = true;
            lbl_MobilePhone.Dock = DockStyle.Fill;
            lbl_MobilePhone.Location = new System.Drawing.Point(3, 220);
            lbl_MobilePhone.Name = "lbl_MobilePhone";
            lbl_MobilePhone.Size = new System.Drawing.Size(207, 22);
            lbl_MobilePhone.TabIndex = 20;
            lbl_MobilePhone.Text = "Mobile phone";
            lbl_MobilePhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_MobilePhone.TextID = 0;
            lbl_MobilePhone.TooltipText = "";
            // 
            // tb_MobilePhone
            // 
            tb_MobilePhone.AllowPaste = true;
            tb_MobilePhone.Dock = DockStyle.Fill;
            tb_MobilePhone.Location = new System.Drawing.Point(214, 221);
            tb_MobilePhone.Margin = new Padding(1);
            tb_MobilePhone.MaxLength = 24;
            tb_MobilePhone.Name = "tb_MobilePhone";
            tb_MobilePhone.Size = new System.Drawing.Size(353, 20);
            tb_MobilePhone.TabIndex = 21;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btn_Cancel);
            panelButtons.Controls.Add(btn_OK);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Location = new System.Drawing.Point(8, 344);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(568, 50);
            panelButtons.TabIndex = 5;
            // 
            // TzFormUserProfile
            // 
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
            ClientSize = new System.Drawing.Size(584, 398);
            Controls.Add(panelButtons);
            Controls.Add(tlp_Passwords);
            Controls.Add(chb_ChangePassword);
            Controls.Add(tlp_Properties);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MinimumSize = new System.Drawing.Size(600, 432);
            Name = "TzFormUserProfile";
            Padding = new Padding(8);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "User profile";
            tlp_Passwords.ResumeLayout(false);
            tlp_Passwords.PerformLayout();
            tlp_Properties.ResumeLayout(false);
            tlp_Properties.PerformLayout();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);

        }
        /// <summary>
        /// Set by FillData and overwritten in place by Import after each successful query.
        /// </summary>
        private UserAccount userAccount;
    }
}
#pragma warning restore CA1416
