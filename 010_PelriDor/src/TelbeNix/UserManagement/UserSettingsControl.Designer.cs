namespace TelbeNix.UserManagement
{
    partial class UserSettingsControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PelriDor.TzTextBox tb_Name;
        private PelriDor.TzLabel lbl_Name;
        private PelriDor.TzTextBoxButton tb_Login;
        private PelriDor.TzLabel lbl_Login;
        private PelriDor.TzLabel lbl_Group;
        private PelriDor.TzComboBox cb_UserGroup;
        private PelriDor.TzComboBox cmb_Language;
        private PelriDor.TzLabel lbl_Language;
        private PelriDor.TzComboBox cmb_CompanyLicense;
        private PelriDor.TzLabel lbl_Licenses;
        private PelriDor.TzCheckBox2 chb_AutoAssign;
        private PelriDor.TzCheckBox2 chb_IsInactive;
        private PelriDor.TzButton btn_ViewCertificate;
        private PelriDor.TzButton btn_changeCertificate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PelriDor.TzLinkLabel lnk_AssignedClients;
        private PelriDor.TzLinkLabel lnk_Mobility;
        private PelriDor.TzLinkLabel lnk_ChangePassword;
        private PelriDor.TzLinkLabel lnk_Profile;
        private PelriDor.TzCheckBox2 chb_isApiUser;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private PelriDor.TzCheckBox2 chb_ssl;
        private PelriDor.TzCheckBox2 chb_SSO;
        private TzLinePanel line_authentication;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private PelriDor.TzCheckBox2 chb_ObbenixUser;
        private PelriDor.TzCheckBox2 chb_WebUser;
        private PelriDor.TzLabel lbl_Password;
        private PelriDor.TzTextBox tb_Password;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tb_Name = new PelriDor.TzTextBox();
            lbl_Name = new PelriDor.TzLabel();
            tb_Login = new PelriDor.TzTextBoxButton();
            lbl_Login = new PelriDor.TzLabel();
            lbl_Group = new PelriDor.TzLabel();
            cb_UserGroup = new PelriDor.TzComboBox();
            cmb_Language = new PelriDor.TzComboBox();
            lbl_Language = new PelriDor.TzLabel();
            cmb_CompanyLicense = new PelriDor.TzComboBox();
            lbl_Licenses = new PelriDor.TzLabel();
            chb_AutoAssign = new PelriDor.TzCheckBox2();
            chb_IsInactive = new PelriDor.TzCheckBox2();
            btn_ViewCertificate = new PelriDor.TzButton();
            btn_changeCertificate = new PelriDor.TzButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lnk_AssignedClients = new PelriDor.TzLinkLabel();
            lnk_Mobility = new PelriDor.TzLinkLabel();
            lnk_ChangePassword = new PelriDor.TzLinkLabel();
            lnk_Profile = new PelriDor.TzLinkLabel();
            chb_isApiUser = new PelriDor.TzCheckBox2();
            chb_ssl = new PelriDor.TzCheckBox2();
            chb_SSO = new PelriDor.TzCheckBox2();
            line_authentication = new TzLinePanel();
            chb_ObbenixUser = new PelriDor.TzCheckBox2();
            chb_WebUser = new PelriDor.TzCheckBox2();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            tlpTop = new System.Windows.Forms.TableLayoutPanel();
            tb_Password = new PelriDor.TzTextBox();
            lbl_Password = new PelriDor.TzLabel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            tlpTop.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tb_Name
            // 
            tb_Name.AllowPaste = true;
            tb_Name.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Name.Location = new System.Drawing.Point(135, 29);
            tb_Name.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            tb_Name.Name = "tb_Name";
            tb_Name.Size = new System.Drawing.Size(181, 20);
            tb_Name.TabIndex = 3;

            // 
            // lbl_Name
            // 
            lbl_Name.AutoEllipsis = true;
            lbl_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Name.Location = new System.Drawing.Point(3, 26);
            lbl_Name.Name = "lbl_Name";
            lbl_Name.Size = new System.Drawing.Size(126, 26);
            lbl_Name.TabIndex = 2;
            lbl_Name.Text = "Name";
            lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Name.TextID = 0;
            lbl_Name.TooltipText = "";
            // 
            // tb_Login
            // 
            tb_Login.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Login.Location = new System.Drawing.Point(135, 3);
            tb_Login.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            tb_Login.Name = "tb_Login";
            tb_Login.ReadOnly = false;
            tb_Login.Size = new System.Drawing.Size(181, 20);
            tb_Login.TabIndex = 1;

            // 
            // lbl_Login
            // 
            lbl_Login.AutoEllipsis = true;
            lbl_Login.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Login.Location = new System.Drawing.Point(3, 0);
            lbl_Login.Name = "lbl_Login";
            lbl_Login.Size = new System.Drawing.Size(126, 26);
            lbl_Login.TabIndex = 0;
            lbl_Login.Text = "Login";
            lbl_Login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Login.TextID = 0;
            lbl_Login.TooltipText = "";
            // 
            // lbl_Group
            // 
            lbl_Group.AutoEllipsis = true;
            lbl_Group.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Group.Location = new System.Drawing.Point(3, 78);
            lbl_Group.Name = "lbl_Group";
            lbl_Group.Size = new System.Drawing.Size(126, 26);
            lbl_Group.TabIndex = 6;
            lbl_Group.Text = "Member of Group";
            lbl_Group.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Group.TextID = 0;
            lbl_Group.TooltipText = "";
            // 
            // cb_UserGroup
            // 
            cb_UserGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cb_UserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_UserGroup.FormattingEnabled = true;
            cb_UserGroup.IsLocalizableItems = true;
            cb_UserGroup.Location = new System.Drawing.Point(135, 81);
            cb_UserGroup.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            cb_UserGroup.Name = "cb_UserGroup";
            cb_UserGroup.Size = new System.Drawing.Size(181, 21);
            cb_UserGroup.TabIndex = 7;
            // 
            // cmb_Language
            // 
            cmb_Language.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmb_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmb_Language.FormattingEnabled = true;
            cmb_Language.IsLocalizableItems = true;
            cmb_Language.Location = new System.Drawing.Point(135, 107);
            cmb_Language.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            cmb_Language.Name = "cmb_Language";
            cmb_Language.Size = new System.Drawing.Size(181, 21);
            cmb_Language.TabIndex = 9;
            // 
            // lbl_Language
            // 
            lbl_Language.AutoEllipsis = true;
            lbl_Language.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Language.Location = new System.Drawing.Point(3, 104);
            lbl_Language.Name = "lbl_Language";
            lbl_Language.Size = new System.Drawing.Size(126, 26);
            lbl_Language.TabIndex = 8;
            lbl_Language.Text = "Language";
            lbl_Language.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Language.TextID = 0;
            lbl_Language.TooltipText = "";
            // 
            // cmb_CompanyLicense
            // 
            cmb_CompanyLicense.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmb_CompanyLicense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmb_CompanyLicense.FormattingEnabled = true;
            cmb_CompanyLicense.IsLocalizableItems = true;
            cmb_CompanyLicense.Location = new System.Drawing.Point(135, 133);
            cmb_CompanyLicense.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            cmb_CompanyLicense.Name = "cmb_CompanyLicense";
            cmb_CompanyLicense.Size = new System.Drawing.Size(181, 21);
            cmb_CompanyLicense.TabIndex = 11;
            // 
            // lbl_Licenses
            // 
            lbl_Licenses.AutoEllipsis = true;
            lbl_Licenses.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Licenses.Location = new System.Drawing.Point(3, 130);
            lbl_Licenses.Name = "lbl_Licenses";
            lbl_Licenses.Size = new System.Drawing.Size(126, 27);
            lbl_Licenses.TabIndex = 10;
            lbl_Licenses.Text = "Company License";
            lbl_Licenses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Licenses.TextID = 0;
            lbl_Licenses.TooltipText = "";
            // 
            // chb_AutoAssign
            // 
            chb_AutoAssign.AutoSize = true;
            chb_AutoAssign.Location = new System.Drawing.Point(8, 36);
            chb_AutoAssign.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_AutoAssign.Name = "chb_AutoAssign";
            chb_AutoAssign.Size = new System.Drawing.Size(114, 17);
            chb_AutoAssign.TabIndex = 1;
            chb_AutoAssign.Text = "Auto assign clients";
            chb_AutoAssign.TextID = 0;
            chb_AutoAssign.UseVisualStyleBackColor = true;
            // 
            // chb_IsInactive
            // 
            chb_IsInactive.AutoSize = true;
            chb_IsInactive.Location = new System.Drawing.Point(8, 12);
            chb_IsInactive.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_IsInactive.Name = "chb_IsInactive";
            chb_IsInactive.Size = new System.Drawing.Size(75, 17);
            chb_IsInactive.TabIndex = 0;
            chb_IsInactive.Text = "Is Inactive";
            chb_IsInactive.TextID = 0;
            chb_IsInactive.UseVisualStyleBackColor = true;
            // 
            // btn_ViewCertificate
            // 
            btn_ViewCertificate.AutoSize = true;
            btn_ViewCertificate.BackColor = System.Drawing.SystemColors.Control;
            btn_ViewCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            btn_ViewCertificate.Enabled = false;
            btn_ViewCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btn_ViewCertificate.Location = new System.Drawing.Point(12, 3);
            btn_ViewCertificate.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            btn_ViewCertificate.Name = "btn_ViewCertificate";
            btn_ViewCertificate.Size = new System.Drawing.Size(142, 24);
            btn_ViewCertificate.TabIndex = 0;
            btn_ViewCertificate.Text = "View Certificate";
            btn_ViewCertificate.TextID = 0;
            btn_ViewCertificate.TooltipText = "";
            btn_ViewCertificate.UseVisualStyleBackColor = false;
            btn_ViewCertificate.Click += btn_ViewCertificate_Click;
            // 
            // btn_changeCertificate
            // 
            btn_changeCertificate.AutoSize = true;
            btn_changeCertificate.BackColor = System.Drawing.SystemColors.Control;
            btn_changeCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            btn_changeCertificate.Enabled = false;
            btn_changeCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btn_changeCertificate.Location = new System.Drawing.Point(178, 3);
            btn_changeCertificate.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            btn_changeCertificate.Name = "btn_changeCertificate";
            btn_changeCertificate.Size = new System.Drawing.Size(142, 24);
            btn_changeCertificate.TabIndex = 1;
            btn_changeCertificate.Text = "Change Certificate";
            btn_changeCertificate.TextID = 0;
            btn_changeCertificate.TooltipText = "";
            btn_changeCertificate.UseVisualStyleBackColor = false;
            btn_changeCertificate.Click += btn_changeCertificate_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btn_ViewCertificate, 0, 0);
            tableLayoutPanel1.Controls.Add(lnk_AssignedClients, 0, 2);
            tableLayoutPanel1.Controls.Add(btn_changeCertificate, 1, 0);
            tableLayoutPanel1.Controls.Add(lnk_Mobility, 1, 2);
            tableLayoutPanel1.Controls.Add(lnk_ChangePassword, 1, 1);
            tableLayoutPanel1.Controls.Add(lnk_Profile, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(4, 373);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(332, 73);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // lnk_AssignedClients
            // 
            lnk_AssignedClients.AutoSize = true;
            lnk_AssignedClients.Dock = System.Windows.Forms.DockStyle.Fill;
            lnk_AssignedClients.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lnk_AssignedClients.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lnk_AssignedClients.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            lnk_AssignedClients.Location = new System.Drawing.Point(3, 51);
            lnk_AssignedClients.Name = "lnk_AssignedClients";
            lnk_AssignedClients.Size = new System.Drawing.Size(160, 22);
            lnk_AssignedClients.TabIndex = 4;
            lnk_AssignedClients.TabStop = true;
            lnk_AssignedClients.Text = "Assigned Clients";
            lnk_AssignedClients.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnk_AssignedClients.TextID = 0;
            lnk_AssignedClients.LinkClicked += lnk_AssignedClients_LinkClicked;
            // 
            // lnk_Mobility
            // 
            lnk_Mobility.AutoSize = true;
            lnk_Mobility.Dock = System.Windows.Forms.DockStyle.Fill;
            lnk_Mobility.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lnk_Mobility.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lnk_Mobility.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            lnk_Mobility.Location = new System.Drawing.Point(169, 51);
            lnk_Mobility.Name = "lnk_Mobility";
            lnk_Mobility.Size = new System.Drawing.Size(160, 22);
            lnk_Mobility.TabIndex = 5;
            lnk_Mobility.TabStop = true;
            lnk_Mobility.Text = "Mobility";
            lnk_Mobility.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnk_Mobility.TextID = 0;
            lnk_Mobility.LinkClicked += lnk_Mobility_LinkClicked;
            // 
            // lnk_ChangePassword
            // 
            lnk_ChangePassword.AutoSize = true;
            lnk_ChangePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lnk_ChangePassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lnk_ChangePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lnk_ChangePassword.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            lnk_ChangePassword.Location = new System.Drawing.Point(169, 30);
            lnk_ChangePassword.Name = "lnk_ChangePassword";
            lnk_ChangePassword.Size = new System.Drawing.Size(160, 21);
            lnk_ChangePassword.TabIndex = 3;
            lnk_ChangePassword.TabStop = true;
            lnk_ChangePassword.Text = "Reset Password";
            lnk_ChangePassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnk_ChangePassword.TextID = 0;
            lnk_ChangePassword.LinkClicked += lnk_ChangePassword_LinkClicked;
            // 
            // lnk_Profile
            // 
            lnk_Profile.AutoSize = true;
            lnk_Profile.Dock = System.Windows.Forms.DockStyle.Fill;
            lnk_Profile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lnk_Profile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lnk_Profile.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            lnk_Profile.Location = new System.Drawing.Point(3, 30);
            lnk_Profile.Name = "lnk_Profile";
            lnk_Profile.Size = new System.Drawing.Size(160, 21);
            lnk_Profile.TabIndex = 2;
            lnk_Profile.TabStop = true;
            lnk_Profile.Text = "Profile";
            lnk_Profile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnk_Profile.TextID = 0;
            lnk_Profile.LinkClicked += lnk_Profile_LinkClicked;
            // 
            // chb_isApiUser
            // 
            chb_isApiUser.AutoSize = true;
            chb_isApiUser.Location = new System.Drawing.Point(8, 108);
            chb_isApiUser.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_isApiUser.Name = "chb_isApiUser";
            chb_isApiUser.Size = new System.Drawing.Size(68, 17);
            chb_isApiUser.TabIndex = 4;
            chb_isApiUser.Text = "API User";
            chb_isApiUser.TextID = 0;
            chb_isApiUser.UseVisualStyleBackColor = true;
            // 
            // chb_ssl
            // 
            chb_ssl.AutoSize = true;
            chb_ssl.Location = new System.Drawing.Point(8, 180);
            chb_ssl.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_ssl.Name = "chb_ssl";
            chb_ssl.Size = new System.Drawing.Size(154, 17);
            chb_ssl.TabIndex = 7;
            chb_ssl.Text = "SSL for user authentication";
            chb_ssl.TextID = 0;
            chb_ssl.UseVisualStyleBackColor = true;
            chb_ssl.CheckedChanged += chb_ssl_CheckedChanged;
            // 
            // chb_SSO
            // 
            chb_SSO.AutoSize = true;
            chb_SSO.Location = new System.Drawing.Point(8, 156);
            chb_SSO.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_SSO.Name = "chb_SSO";
            chb_SSO.Size = new System.Drawing.Size(119, 17);
            chb_SSO.TabIndex = 6;
            chb_SSO.Text = "Single Sign on User";
            chb_SSO.TextID = 0;
            chb_SSO.UseVisualStyleBackColor = true;
            // 
            // line_authentication
            // 
            line_authentication.Caption = "Authentication";
            line_authentication.ForeColor = System.Drawing.Color.Blue;
            line_authentication.LineColor = System.Drawing.Color.DarkGray;
            line_authentication.LineOrientation = System.Windows.Forms.AnchorStyles.Top;
            line_authentication.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            line_authentication.LineWidth = 1;
            line_authentication.Location = new System.Drawing.Point(3, 132);
            line_authentication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            line_authentication.Name = "line_authentication";
            line_authentication.Size = new System.Drawing.Size(326, 16);
            line_authentication.TabIndex = 5;
            line_authentication.TextID = 0;
            // 
            // chb_ObbenixUser
            // 
            chb_ObbenixUser.AutoSize = true;
            chb_ObbenixUser.Location = new System.Drawing.Point(8, 60);
            chb_ObbenixUser.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_ObbenixUser.Name = "chb_ObbenixUser";
            chb_ObbenixUser.Size = new System.Drawing.Size(78, 17);
            chb_ObbenixUser.TabIndex = 2;
            chb_ObbenixUser.Text = "Obbenix User";
            chb_ObbenixUser.TextID = 0;
            chb_ObbenixUser.UseVisualStyleBackColor = true;
            // 
            // chb_WebUser
            // 
            chb_WebUser.AutoSize = true;
            chb_WebUser.Location = new System.Drawing.Point(8, 84);
            chb_WebUser.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            chb_WebUser.Name = "chb_WebUser";
            chb_WebUser.Size = new System.Drawing.Size(74, 17);
            chb_WebUser.TabIndex = 3;
            chb_WebUser.Text = "Web User";
            chb_WebUser.TextID = 0;
            chb_WebUser.UseVisualStyleBackColor = true;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // tlpTop
            // 
            tlpTop.ColumnCount = 2;
            tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tlpTop.Controls.Add(tb_Login, 1, 0);
            tlpTop.Controls.Add(tb_Name, 1, 1);
            tlpTop.Controls.Add(tb_Password, 1, 2);
            tlpTop.Controls.Add(cb_UserGroup, 1, 3);
            tlpTop.Controls.Add(cmb_Language, 1, 4);
            tlpTop.Controls.Add(cmb_CompanyLicense, 1, 5);
            tlpTop.Controls.Add(lbl_Login, 0, 0);
            tlpTop.Controls.Add(lbl_Name, 0, 1);
            tlpTop.Controls.Add(lbl_Password, 0, 2);
            tlpTop.Controls.Add(lbl_Group, 0, 3);
            tlpTop.Controls.Add(lbl_Language, 0, 4);
            tlpTop.Controls.Add(lbl_Licenses, 0, 5);
            tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            tlpTop.Location = new System.Drawing.Point(4, 4);
            tlpTop.Name = "tlpTop";
            tlpTop.RowCount = 6;
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpTop.Size = new System.Drawing.Size(332, 157);
            tlpTop.TabIndex = 0;
            // 
            // tb_Password
            // 
            tb_Password.AllowPaste = true;
            tb_Password.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Password.Location = new System.Drawing.Point(135, 55);
            tb_Password.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            tb_Password.Name = "tb_Password";
            tb_Password.PasswordChar = '*';
            tb_Password.Size = new System.Drawing.Size(181, 20);
            tb_Password.TabIndex = 5;

            // 
            // lbl_Password
            // 
            lbl_Password.AutoEllipsis = true;
            lbl_Password.AutoSize = true;
            lbl_Password.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Password.Location = new System.Drawing.Point(3, 52);
            lbl_Password.Name = "lbl_Password";
            lbl_Password.Size = new System.Drawing.Size(126, 26);
            lbl_Password.TabIndex = 4;
            lbl_Password.Text = "Password";
            lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Password.TextID = 0;
            lbl_Password.TooltipText = "";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(chb_ssl, 0, 8);
            tableLayoutPanel3.Controls.Add(chb_SSO, 0, 7);
            tableLayoutPanel3.Controls.Add(chb_isApiUser, 0, 5);
            tableLayoutPanel3.Controls.Add(chb_WebUser, 0, 4);
            tableLayoutPanel3.Controls.Add(chb_ObbenixUser, 0, 3);
            tableLayoutPanel3.Controls.Add(chb_AutoAssign, 0, 2);
            tableLayoutPanel3.Controls.Add(line_authentication, 0, 6);
            tableLayoutPanel3.Controls.Add(chb_IsInactive, 0, 1);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel3.Location = new System.Drawing.Point(4, 161);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 10;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel3.Size = new System.Drawing.Size(332, 212);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // UserSettingsControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(tableLayoutPanel3);
            Controls.Add(tlpTop);
            MinimumSize = new System.Drawing.Size(340, 450);
            Name = "UserSettingsControl";
            Padding = new System.Windows.Forms.Padding(4);
            Size = new System.Drawing.Size(340, 450);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            tlpTop.ResumeLayout(false);
            tlpTop.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
