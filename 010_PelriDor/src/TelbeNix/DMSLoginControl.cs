/*
 * Base WinForms control that sends a DMS profile's settings to the server as a login and keeps
 * what the server returns. Subclasses move values between their UI and the DMSProfileSettings
 * through OnSetSettings and OnGetSettings, and wrap each attempt with OnBeforeLogin and
 * OnAfterLogin. Relogin raises OnBeforeRelogin, runs the login in RefreshSettings and then raises
 * OnRelogin. A successful login sets Logined, replaces the general settings with the server's
 * copy, keeps it for change detection and reloads the file-settings list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using RenvaVex;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix
{
    public class DMSLoginControl : UserControl
    {
        private DMSProfileSettings _settings;
        /// <summary>
        /// General settings from the last successful login; together with Logined it lets a
        /// non-forced Relogin skip the server call when nothing changed.
        /// </summary>
        private IDMSGeneralSettings _lastSettings;

        /// <summary>
        /// File settings from the last successful login, one per row of the response's FileSettings
        /// table; cleared and refilled on each success.
        /// </summary>
        protected List<IDMSFileSettings> _fileSettings = new List<IDMSFileSettings>();

        /// <summary>
        /// Leaves QueryManager null, so a login on an instance built this way throws
        /// ArgumentNullException in RefreshSettings.
        /// </summary>
        protected DMSLoginControl()
        {
            InitializeComponent();
        }

        public DMSLoginControl(IQueryManager queryManager, DMSProfileSettings? settings = null)
        {
            this.QueryManager = queryManager;
            this.Logined = false;
            this._settings = settings;
            InitializeComponent();
        }

        public IQueryManager QueryManager { get; }

        public virtual string? ListTitle
        {
            get
            {
                return null;
            }
        }

        public bool Logined { get; private set; }

        protected virtual void OnSetSettings(DMSProfileSettings settings)
        {
        }

        protected virtual void OnGetSettings(DMSProfileSettings settings)
        {
        }

        protected virtual void OnBeforeLogin()
        {
        }

        protected virtual void OnAfterLogin()
        {
        }

        /// <summary>
        /// Every read calls OnGetSettings first so a subclass can copy its current UI values into
        /// the object before it is returned; every write calls OnSetSettings so the UI shows the
        /// new object. RefreshSettings reads this property several times, so the hook runs on each
        /// read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DMSProfileSettings Settings
        {
            get
            {
                this.OnGetSettings(this._settings);
                return this._settings;
            }
            set
            {
                this._settings = value;
                this.OnSetSettings(this._settings);

            }
        }

        public void LoginReset()
        {
            this.Logined = false;
        }

        public event EventHandler? OnBeforeRelogin;

        public event EventHandler? OnRelogin;

        /// <summary>
        /// OnRelogin is raised in the finally block, so listeners get it after an early return or
        /// an exception as well as after success.
        /// </summary>
        public void Relogin(bool force = false)
        {
            this.OnBeforeRelogin?.Invoke(this, EventArgs.Empty);

            try
            {
                this.RefreshSettings(force);
            }
            finally
            {

                this.OnRelogin?.Invoke(this, EventArgs.Empty);

            }
        }


        private void RefreshSettings(bool force = false)
        {
            if (this.QueryManager == null)
                throw new ArgumentNullException(nameof(this.QueryManager));

            try
            {
                this.OnBeforeLogin();

                if (!force)
                {
                    // Unless forced, the attempt ends here when a previous login succeeded and its
                    // returned general settings match the current ones by AreSame; OnAfterLogin
                    // still runs through the finally.
                    if ((this._lastSettings != null) &&
                        this.Logined &&
                        this._lastSettings.AreSame(this.Settings.GeneralSettings))
                    {
                        Debug.Print("DMS OCTemplate - Settings NOT CHANGED");
                        return;
                    }

                    Debug.Print("DMS OCTemplate - Settings changed");
                }

                // From here the control counts as logged out; settings that fail IsCorrect end the
                // attempt without a server call and leave Logined false.
                this.LoginReset();

                if (!this.Settings.GeneralSettings.IsCorrect)
                {
                    return;
                }

                // The whole profile is serialized into one row of a Settings table with a single
                // string column, dmsSettings, and sent as the GetDMSSettings command.
                using (var query = new TzQuery(TzCommand.GetDMSSettings))
                {
                    var dataTable = query.DS.Tables.Add("Settings");
                    dataTable.Columns.Add("dmsSettings", typeof(string));

                    var dataTableRow = dataTable.NewRow();
                    dataTableRow["dmsSettings"] = RenvaVex.Settings.Serialize(this.Settings);
                    dataTable.Rows.Add(dataTableRow);

                    using (var result = this.QueryManager.ProcessQuery(query))
                    {
                        if (result.Result != TzCommandError.None)
                        {
                            // On a command error the message is shown against the containing form
                            // and Logined stays false.
                            TzQueryWindowsHelper.ShowMessage(result, this.FindForm());
                            return;
                        }

                        // Logined is set before the response is parsed, so it stays true if a
                        // later deserialization step throws.
                        this.Logined = true;

                        // The server's general settings replace the local ones, and the same
                        // string is deserialized again for _lastSettings, the value the next
                        // AreSame check compares against; OnSetSettings then pushes the server's
                        // version into the UI.
                        this.Settings.GeneralSettings = RenvaVex.Settings.Deserialize<IDMSGeneralSettings>(result.DS.Tables["Settings"]!.Rows[0]["dmsSettings"].ToString()!);
                        this._lastSettings = RenvaVex.Settings.Deserialize<IDMSGeneralSettings>(result.DS.Tables["Settings"]!.Rows[0]["dmsSettings"].ToString()!);

                        this.OnSetSettings(this.Settings);

                        this._fileSettings.Clear();
                        foreach (DataRow row in result.DS.Tables["FileSettings"]!.Rows)
                        {
                            var fileSettings = RenvaVex.Settings.Deserialize<IDMSFileSettings>(row["fileSettings"].ToString()!);
                            this._fileSettings.Add(fileSettings);
                        }
                    }

                }
            }
            finally
            {
                this.OnAfterLogin();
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

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DMSLoginControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DMSLoginControl";
            this.Size = new System.Drawing.Size(390, 61);

            this.ResumeLayout(false);

        }

        #endregion
    }
}
