using PelriDor;
using IxtaVik;

namespace TelbeNix.Controls
{
    partial class DBManagementControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mi_RefreshInstances != null)
                {
                    mi_RefreshInstances.Click -= RefreshInstances_Click;
                    mi_RefreshInstances.Dispose();
                    mi_RefreshInstances = null;
                }
                if (mi_RefreshDatabases != null)
                {
                    mi_RefreshDatabases.Click -= RefreshDatabases_Click;
                    mi_RefreshDatabases.Dispose();
                    mi_RefreshDatabases = null;
                }
                if (mi_CreateDatabase != null)
                {
                    mi_CreateDatabase.Click -= CreateDatabase_Click;
                    mi_CreateDatabase.Dispose();
                    mi_CreateDatabase = null;
                }
                if (mi_DeleteDatabase != null)
                {
                    mi_DeleteDatabase.Click -= DeleteDatabase_Click;
                    mi_DeleteDatabase.Dispose();
                    mi_DeleteDatabase = null;
                }
                if (mi_BackupDatabase != null)
                {
                    mi_BackupDatabase.Click -= BackupDatabase_Click;
                    mi_BackupDatabase.Dispose();
                    mi_BackupDatabase = null;
                }
                if (mi_RestoreDatabase != null)
                {
                    mi_RestoreDatabase.Click -= RestoreDatabase_Click;
                    mi_RestoreDatabase.Dispose();
                    mi_RestoreDatabase = null;
                }
                if (mi_CheckDatabase != null)
                {
                    mi_CheckDatabase.Click -= CheckDatabase_Click;
                    mi_CheckDatabase.Dispose();
                    mi_CheckDatabase = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lineSQLConnectionSettings = new PelriDor.Line();
            lbl_Instance = new PelriDor.TzLabel();
            lbl_DB = new PelriDor.TzLabel();
            cb_Databases = new System.Windows.Forms.ComboBox();
            cb_Instances = new System.Windows.Forms.ComboBox();
            panel1 = new System.Windows.Forms.Panel();
            btn_Database = new PelriDor.TzPopupButton();
            btn_Credentials = new PelriDor.TzPopupButton();
            panelCredentials = new System.Windows.Forms.Panel();
            chb_UseSSPI = new PelriDor.TzCheckBox();
            lbl_SqlLogin = new PelriDor.TzLabel();
            tb_SqlLogin = new PelriDor.TzTextBox();
            lbl_SqlPassword = new PelriDor.TzLabel();
            tb_SqlPassword = new PelriDor.TzTextBox();
            panel1.SuspendLayout();
            panelCredentials.SuspendLayout();
            SuspendLayout();
            // 
            // lineSQLConnectionSettings
            // 
            lineSQLConnectionSettings.Caption = "SQL Connection Settings";
            lineSQLConnectionSettings.Dock = System.Windows.Forms.DockStyle.Top;
            lineSQLConnectionSettings.ForeColor = System.Drawing.Color.Blue;
            lineSQLConnectionSettings.LineColor = System.Drawing.Color.Gray;
            lineSQLConnectionSettings.LineOrientation = PelriDor.LineOrientation.Horizontal;
            lineSQLConnectionSettings.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            lineSQLConnectionSettings.LineWidth = 1;
            lineSQLConnectionSettings.Location = new System.Drawing.Point(0, 0);
            lineSQLConnectionSettings.Name = "lineSQLConnectionSettings";
            lineSQLConnectionSettings.Size = new System.Drawing.Size(343, 16);
            lineSQLConnectionSettings.Text = "SQL Connection Settings";
            lineSQLConnectionSettings.TextID = 0;
            lineSQLConnectionSettings.UseMargin = false;
            // 
            // lbl_Instance
            // 
            lbl_Instance.AutoEllipsis = true;
            lbl_Instance.Location = new System.Drawing.Point(13, 3);
            lbl_Instance.Name = "lbl_Instance";
            lbl_Instance.Size = new System.Drawing.Size(96, 16);
            lbl_Instance.TabIndex = 30;
            lbl_Instance.Text = "Instance";
            lbl_Instance.TextID = 0;
            lbl_Instance.TooltipText = "";
            // 
            // lbl_DB
            // 
            lbl_DB.AutoEllipsis = true;
            lbl_DB.Location = new System.Drawing.Point(13, 24);
            lbl_DB.Name = "lbl_DB";
            lbl_DB.Size = new System.Drawing.Size(96, 16);
            lbl_DB.TabIndex = 33;
            lbl_DB.Text = "Database";
            lbl_DB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_DB.TextID = 0;
            lbl_DB.TooltipText = "";
            // 
            // cb_Databases
            // 
            cb_Databases.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cb_Databases.Location = new System.Drawing.Point(116, 24);
            cb_Databases.Name = "cb_Databases";
            cb_Databases.Size = new System.Drawing.Size(186, 21);
            cb_Databases.TabIndex = 34;
            cb_Databases.TextChanged += cb_Databases_TextChanged;
            cb_Databases.Enter += cb_Databases_Enter;
            // 
            // cb_Instances
            // 
            cb_Instances.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cb_Instances.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_Instances.FormattingEnabled = true;
            cb_Instances.Location = new System.Drawing.Point(116, 1);
            cb_Instances.Name = "cb_Instances";
            cb_Instances.Size = new System.Drawing.Size(186, 21);
            cb_Instances.TabIndex = 31;
            cb_Instances.SelectedIndexChanged += cb_Instances_SelectedIndexChanged;
            cb_Instances.TextChanged += cb_Instances_TextChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(btn_Credentials);
            panel1.Controls.Add(btn_Database);
            panel1.Controls.Add(lbl_Instance);
            panel1.Controls.Add(cb_Instances);
            panel1.Controls.Add(cb_Databases);
            panel1.Controls.Add(lbl_DB);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 16);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(343, 52);
            panel1.TabIndex = 58;
            // 
            // btn_Database
            // 
            btn_Database.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_Database.BackColor = System.Drawing.SystemColors.Control;
            btn_Database.Enabled = false;
            btn_Database.Location = new System.Drawing.Point(306, 24);
            btn_Database.Name = "btn_Database";
            btn_Database.Size = new System.Drawing.Size(20, 20);
            btn_Database.TabIndex = 42;
            btn_Database.TextID = 0;
            btn_Database.TooltipText = "";
            btn_Database.UseVisualStyleBackColor = false;
            // 
            // btn_Credentials
            // 
            btn_Credentials.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_Credentials.Location = new System.Drawing.Point(306, 1);
            btn_Credentials.Name = "btn_Credentials";
            btn_Credentials.Padding = new System.Windows.Forms.Padding(0);
            btn_Credentials.Size = new System.Drawing.Size(20, 20);
            btn_Credentials.TabIndex = 32;
            btn_Credentials.TabStop = false;
            btn_Credentials.Text = "";
            btn_Credentials.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btn_Credentials.TextID = 0;
            btn_Credentials.UseVisualStyleBackColor = true;
            btn_Credentials.Visible = false;
            // 
            // panelCredentials
            // 
            panelCredentials.Controls.Add(chb_UseSSPI);
            panelCredentials.Controls.Add(lbl_SqlLogin);
            panelCredentials.Controls.Add(tb_SqlLogin);
            panelCredentials.Controls.Add(lbl_SqlPassword);
            panelCredentials.Controls.Add(tb_SqlPassword);
            panelCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            panelCredentials.Location = new System.Drawing.Point(0, 68);
            panelCredentials.Name = "panelCredentials";
            panelCredentials.Size = new System.Drawing.Size(343, 70);
            panelCredentials.TabIndex = 59;
            panelCredentials.Visible = false;
            // 
            // chb_UseSSPI
            // 
            chb_UseSSPI.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chb_UseSSPI.Checked = true;
            chb_UseSSPI.CheckState = System.Windows.Forms.CheckState.Checked;
            chb_UseSSPI.Location = new System.Drawing.Point(16, 1);
            chb_UseSSPI.Name = "chb_UseSSPI";
            chb_UseSSPI.Size = new System.Drawing.Size(310, 20);
            chb_UseSSPI.TabIndex = 36;
            chb_UseSSPI.TabStop = false;
            chb_UseSSPI.Text = "Windows Authentication";
            chb_UseSSPI.TextID = 0;
            chb_UseSSPI.CheckedChanged += chb_UseSSPI_CheckedChanged;
            // 
            // lbl_SqlLogin
            // 
            lbl_SqlLogin.AutoEllipsis = true;
            lbl_SqlLogin.Location = new System.Drawing.Point(13, 25);
            lbl_SqlLogin.Name = "lbl_SqlLogin";
            lbl_SqlLogin.Size = new System.Drawing.Size(96, 16);
            lbl_SqlLogin.TabIndex = 37;
            lbl_SqlLogin.Text = "Login";
            lbl_SqlLogin.TextID = 0;
            lbl_SqlLogin.TooltipText = "";
            // 
            // tb_SqlLogin
            // 
            tb_SqlLogin.AllowPaste = true;
            tb_SqlLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_SqlLogin.Enabled = false;
            tb_SqlLogin.Location = new System.Drawing.Point(116, 23);
            tb_SqlLogin.MaxLength = 4000;
            tb_SqlLogin.Name = "tb_SqlLogin";
            tb_SqlLogin.Size = new System.Drawing.Size(186, 20);
            tb_SqlLogin.TabIndex = 38;
            tb_SqlLogin.WithTooltip = true;
            tb_SqlLogin.TextChanged += tb_SqlLogin_TextChanged;
            // 
            // lbl_SqlPassword
            // 
            lbl_SqlPassword.AutoEllipsis = true;
            lbl_SqlPassword.Location = new System.Drawing.Point(13, 47);
            lbl_SqlPassword.Name = "lbl_SqlPassword";
            lbl_SqlPassword.Size = new System.Drawing.Size(96, 16);
            lbl_SqlPassword.TabIndex = 39;
            lbl_SqlPassword.Text = "Password";
            lbl_SqlPassword.TextID = 0;
            lbl_SqlPassword.TooltipText = "";
            // 
            // tb_SqlPassword
            // 
            tb_SqlPassword.AllowPaste = true;
            tb_SqlPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_SqlPassword.Enabled = false;
            tb_SqlPassword.Location = new System.Drawing.Point(116, 45);
            tb_SqlPassword.MaxLength = 4000;
            tb_SqlPassword.Name = "tb_SqlPassword";
            tb_SqlPassword.PasswordChar = '*';
            tb_SqlPassword.Size = new System.Drawing.Size(186, 20);
            tb_SqlPassword.TabIndex = 40;
            tb_SqlPassword.WithTooltip = true;
            tb_SqlPassword.TextChanged += tb_SqlPassword_TextChanged;
            // 
            // DBManagementControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelCredentials);
            Controls.Add(panel1);
            Controls.Add(lineSQLConnectionSettings);
            MinimumSize = new System.Drawing.Size(343, 0);
            Name = "DBManagementControl";
            Size = new System.Drawing.Size(343, 70);
            panel1.ResumeLayout(false);
            panelCredentials.ResumeLayout(false);
            panelCredentials.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private PelriDor.Line lineSQLConnectionSettings;
        private TzLabel lbl_Instance;
        private TzLabel lbl_DB;
        private System.Windows.Forms.ComboBox cb_Databases;
        private System.Windows.Forms.ComboBox cb_Instances;
        private System.Windows.Forms.Panel panel1;
        private TzPopupButton btn_Database;
        private TzPopupButton btn_Credentials;
        private System.Windows.Forms.Panel panelCredentials;
        private TzCheckBox chb_UseSSPI;
        private TzLabel lbl_SqlLogin;
        private TzTextBox tb_SqlLogin;
        private TzLabel lbl_SqlPassword;
        private TzTextBox tb_SqlPassword;
    }
}
