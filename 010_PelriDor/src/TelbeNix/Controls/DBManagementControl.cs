/*
 * Lets the user pick a SQL server instance and a database, enter login details, and run create,
 * delete, backup, restore and check actions on the selection through the IDBQueryManager in
 * manager, which every refresh and action uses without a null check. The control has two modes:
 * with dbSettings null, or with manual credentials chosen, the credentials panel is shown and the
 * instance combo holds editable names; otherwise the combo lists the registered ObbenixSQLServer
 * objects and their credentials are used. All on-screen fields are gathered into one shared
 * ObbenixDB by RefreshSettings before a query, and RefreshInstances fills the instances and then
 * calls RefreshDatabases, each query bracketed by StartProcess and EndProcess. The lockControls
 * locker is held around programmatic changes so that the handlers and refresh methods that test it
 * return early. The database menu items only exist after OnLoad, so the permission setters guard
 * against null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;


namespace TelbeNix.Controls
{
    /*! 
    Provides a control for selecting a SQL server instance and database and for managing the selected database
    (create, delete, backup, restore and check).
    */
    [SuppressMessage("Style", "StyleCop.CSharp.ReadabilityRules", Justification = "Reviewed.")]
    [SuppressMessage("Style", "StyleCop.CSharp.OrderingRules", Justification = "Reviewed.")]
    public partial class DBManagementControl : UserControl
    {
        #region Events
        /// <summary>
        /// Eventhandler for changes.
        /// </summary>
        public event NullEventHandler OnValueChanged;

        /// <summary>
        /// Occurs when Database deleted.
        /// </summary>
        public event ObbenixDBEventHandler OnDatabaseDeleted;

        /// <summary>
        /// Eventhandler for changed locked state.
        /// </summary>
        public event Bool2EventHandler OnLockedChanged;

        /// <summary>
        /// Occurs after a database restore.
        /// </summary>
        public event Bool2EventHandler OnDataBaseRestored;

        /// <summary>
        /// Occurs when the selected database changes.
        /// </summary>
        public event Bool2EventHandler OnDataBaseChanged;

        /// <summary>
        /// Occurs before the database is checked.
        /// </summary>
        public event NullEventHandler OnBeforeCheckDB;

        /// <summary>
        /// Is fired when error state of databases ComboBox is changed.
        /// </summary>
        public event System.EventHandler<bool> OnErrorStateChanged;

        /// <summary>
        /// Fired when visibility of credentials panel changes.
        /// </summary>
        public event System.EventHandler OnCredentialsVisibleChanged;
        #endregion Events

        #region Properties
        /// <summary>
        /// Database query manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IDBQueryManager manager { get; set; }

        /// <summary>
        /// Status label for infos.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripStatusLabel label { get; set; }

        /// <summary>
        /// Progress bar when checking connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripProgressBar progressBar { get; set; }

        /// <summary>
        /// Creation of Datanase allowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanCreateDB
        {
            get
            {
                return canCreateDB;
            }

            set
            {
                canCreateDB = value;
                // The menu items are created in OnLoad, so before loading this item is null; the
                // stored flag is then applied by OnLoad when it builds the item.
                if (mi_CreateDatabase != null)
                    mi_CreateDatabase.Visible = value;
            }
        }

        /// <summary>
        /// Deletion of Datanase allowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanDeleteDB
        {
            get
            {
                return canDeleteDB;
            }

            set
            {
                canDeleteDB = value;
                // Same pattern as CanCreateDB: the flag is stored first and OnLoad copies it to
                // the item when the item is built.
                if (mi_DeleteDatabase != null)
                    mi_DeleteDatabase.Visible = value;
            }
        }

        /// <summary>
        /// Checking of Datanase allowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanCheckDB
        {
            get
            {
                return canCheckDB;
            }

            set
            {
                canCheckDB = value;
                // Changes the item only if it already exists, that is once OnLoad has run.
                if (mi_CheckDatabase != null)
                    mi_CheckDatabase.Visible = value;
            }
        }

        /// <summary>
        /// Sets the restores backup db allowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanRestoreBackupDB
        {
            get
            {
                return canRestoreBackupDB;
            }

            set
            {
                canRestoreBackupDB = value;
                // One flag controls both the restore and the backup item, so neither can be
                // offered alone through this property.
                if (mi_RestoreDatabase != null)
                    mi_RestoreDatabase.Visible = value;
                if (mi_BackupDatabase != null)
                    mi_BackupDatabase.Visible = value;
            }
        }

        /// <summary>
        /// Caption of databsae tab panel.
        /// </summary>
        /// <value>The caption.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                // Read in OnLoad: a non-empty caption replaces the localized header text, so it
                // must be set before the control loads to take effect.
                caption = value;
            }
        }

        /// <summary>
        /// Database settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ObbenixDB DB
        {
            get
            {
                // Each read rebuilds the shared db object from the current fields, so the returned
                // object is the same one Settings returns.
                return RefreshSettings();
            }
        }

        /// <summary>
        /// Selected Database.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DataBase
        {
            get
            {
                // This is the combo text, so it can be a name the user typed that is not in the
                // list, an empty string, or the text of the new-database item.
                return cb_Databases.Text;
            }

            set
            {
                // Held for the whole setter so that handlers and refresh methods testing
                // lockControls return early during the change.
                lockControls.Lock();
                // A null or empty value becomes an empty string and is not added; a non-empty
                // unknown name is added to the list first, so setting "Sales" while the list holds
                // only "master" adds "Sales" and shows it.
                if (string.IsNullOrEmpty(value))
                    value = string.Empty;
                else if (!cb_Databases.Items.Contains(value))
                {
                    cb_Databases.Items.Add(value);
                }
                cb_Databases.Text = value;
                // Remembered so that RefreshDatabases can reselect this name, compared without
                // case, after it reloads the list.
                dbName = value;
                lockControls.Unlock();
            }
        }

        /// <summary>
        /// Gets the SQL instance.
        /// </summary>
        /// <value>The SQL instance.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SqlInstance
        {
            // In server mode this is the Name of the selected ObbenixSQLServer; with no server
            // selected it falls back to the combo text.
            get => SelectedServer?.Name ?? cb_Instances.Text;
            set
            {
                lockControls.Lock();
                // A name that dbSettings knows selects that server; otherwise the text is only
                // written while credentials are visible, so in server mode an unknown name leaves
                // the combo as it is but is still stored in sqlInstance.
                var server = dbSettings?.GetServerByName(value);
                if (server != null)
                {
                    SelectServer(server);
                }
                else if (CredentialsVisible)
                {
                    // Without dbSettings the combo holds plain names, so an unknown name is added
                    // to them; with dbSettings in manual mode only the text is written, which
                    // works because the combo is then of DropDown style.
                    if (dbSettings == null && !cb_Instances.Items.Contains(value))
                    {
                        cb_Instances.Items.Add(value);
                    }
                    cb_Instances.Text = value;
                }
                // Kept so that RefreshInstances can reselect this name after it reloads the
                // instance list.
                sqlInstance = value;
                // Picks the first list entry, which after a RefreshDatabases with WithNewDB set is
                // the new-database item.
                if (WithNewDB && cb_Databases.Items.Count > 0)
                    cb_Databases.SelectedIndex = 0;
                lockControls.Unlock();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether system databases are ignored.
        /// </summary>
        /// <value>The hide system databases.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HideSysDatabases { get; set; }

        /// <summary>
        /// Sets a value indicating whether the database selection is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DatabasesVisible
        {
            get
            {
                return isDatabasesVisible;
            }

            set
            {
                // Returns on an unchanged value so the child controls are only touched on a real
                // change.
                if (isDatabasesVisible == value)
                    return;
                isDatabasesVisible = value;
                cb_Databases.Visible = value;
                lbl_DB.Visible = value;
                btn_Database.Visible = value;
                // The instance combo is only enabled while the database selection is visible, so
                // hiding the databases also fixes the chosen instance.
                cb_Instances.Enabled = value;
            }
        }

        /// <summary>
        /// Check for Database is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsDatabaseNew
        {
            get
            {
                // The new-database placeholder always counts as new.
                if (IsGenerateNameNeeded)
                    return true;

                // After a failed instance or database search the list is not reliable, so nothing
                // is reported as new.
                if(!isOK)
                    return false;

                // Membership is tested without case: with items "Sales" and "master", the text
                // "sales" gives false and "Sales2" gives true.
                HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var item in cb_Databases.Items)
                    hs.Add(item.ToString());
                return !hs.Contains(cb_Databases.Text);
            }
        }

        /// <summary>
        /// Indikator for automatic name generation through database server.
        /// </summary>
        /// <value><c>true</c> if this instance is generate name needed; otherwise, <c>false</c>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsGenerateNameNeeded
        {
            get
            {
                // Compares the combo text with the text of a fresh NewDatabaseItem using ordinary,
                // case-sensitive string equality.
                return cb_Databases.Text == new NewDatabaseItem().ToString();
            }
        }

        /// <summary>
        /// List of server instances.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<string> Instances
        {
            get
            {
                // Each entry is the ToString of a combo item, so in server mode these are the
                // texts of the ObbenixSQLServer objects rather than their Name values.
                List<string> cbinstances = new List<string>();
                foreach (var item in cb_Instances.Items)
                    cbinstances.Add(item.ToString());
                return cbinstances;
            }
        }

        /// <summary>
        /// List of all databases of selected server instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<string> Databases
        {
            get
            {
                List<string> cbdatabases = new List<string>();
                // When WithNewDB is set the list also contains the text of the new-database item,
                // since RefreshDatabases adds it as the first entry.
                foreach (var item in cb_Databases.Items)
                    cbdatabases.Add(item.ToString());
                return cbdatabases;
            }
        }

        /// <summary>
        /// Indicates whether database is located local or not.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsLocal
        {
            get
            {
                // An unset value counts as not local.
                return isLocal.HasValue && isLocal.Value;
            }
        }

        string dbPath        = string.Empty;
        /// <summary>
        /// MDF/LDF Data Path for created databases.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DataPath
        {
            get
            {
                return dbPath;
            }
        }

        /// <summary>
        /// Filled by GetDatabasesAsync from the manager result and copied into a server whose own
        /// BackupPath is empty.
        /// </summary>
        string backupPath    = string.Empty;
        /// <summary>
        /// BAK Data Path for created databases.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string BackupPath
        {
            get
            {
                return backupPath;
            }
        }
        /// <summary>
        /// Indicates whether the "New database" item is offered.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool WithNewDB { get; set; }

        private TzDBSettings _dbSettings;
        /// <summary>
        /// True while the user has chosen the Credentials mode item with dbSettings set; it is
        /// cleared whenever dbSettings becomes null.
        /// </summary>
        private bool _manualCredentials;
        /// <summary>
        /// The value of CredentialsVisible last applied by UpdateCredentialsMode, used to raise
        /// OnCredentialsVisibleChanged only when visibility really changes.
        /// </summary>
        private bool _credentialsShown;

        /// <summary>
        /// Gets or sets the database settings. When set, the control switches to
        /// server selection dropdown mode instead of manual credentials.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TzDBSettings dbSettings
        {
            get
            {
                return _dbSettings;
            }

            set
            {
                _dbSettings = value;
                // Dropping the settings also leaves manual mode, so a later non-null value starts
                // again in server selection mode.
                if (value == null)
                    _manualCredentials = false;
                UpdateCredentialsMode();
            }
        }

        /// <summary>
        /// Indicates whether the credentials panel is shown.
        /// </summary>
        private bool CredentialsVisible
        {
            get
            {
                // No settings means the credentials must be typed in; with settings the panel only
                // shows when manual mode was chosen.
                return _dbSettings == null || _manualCredentials;
            }
        }

        /// <summary>
        /// SQL login.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SqlLogin
        {
            get
            {
                return tb_SqlLogin.Text;
            }

            set
            {
                tb_SqlLogin.Text = value;
            }
        }

        /// <summary>
        /// SQL password.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SqlPassword
        {
            get
            {
                return tb_SqlPassword.Text;
            }

            set
            {
                tb_SqlPassword.Text = value;
            }
        }

        /// <summary>
        /// Use Windows authentication.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SqlSSPI
        {
            get
            {
                return chb_UseSSPI.Checked;
            }

            set
            {
                // A change of Checked raises CheckedChanged, whose handler enables the login and
                // password boxes only when Windows authentication is off.
                chb_UseSSPI.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection settings shown by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ObbenixDB Settings
        {
            get
            {
                return RefreshSettings();
            }

            set
            {
                // A null value resets the fields to the defaults of a new ObbenixDB.
                if (value == null)
                    value = new ObbenixDB();
                // Instance is set before Database so that the first-entry selection made by the
                // SqlInstance setter when WithNewDB is set is then replaced by the stored database
                // name.
                lockControls.Lock();
                SqlInstance = value.Instance;
                DataBase = value.Database;
                SqlLogin = value.Login;
                SqlPassword = value.Password;
                SqlSSPI = value.SSPI;
                // The given object itself is kept, so later reads of Settings or DB write the
                // on-screen values back into the caller's object.
                db = value;
                // In server mode the server is resolved from the value's linked server alias, its
                // InstanceAlias or its instance name, and selected only if it is in the list.
                if (dbSettings != null)
                    SelectServer(ResolveServer(value));
                lockControls.Unlock();
            }
        }

        /// <summary>
        /// This and the next six items are built in OnLoad and released in Dispose, which also
        /// unhooks their Click handlers.
        /// </summary>
        private TzMenuItem mi_RefreshInstances;
        private TzMenuItem mi_RefreshDatabases;
        private TzMenuItem mi_CreateDatabase;
        private TzMenuItem mi_DeleteDatabase;
        private TzMenuItem mi_BackupDatabase;
        private TzMenuItem mi_RestoreDatabase;
        private TzMenuItem mi_CheckDatabase;
        /// <summary>
        /// The two mode items are built in the constructor and both route to btn_Credentials_Click.
        /// </summary>
        private TzMenuItem mi_CredentailsMode;
        private TzMenuItem mi_SimpleMode;

        /// <summary>
        /// Set when the last instance or database search returned an error; cb_Databases_Enter uses
        /// it to skip refocusing after a failed refresh.
        /// </summary>
        bool isLastErr;

        #endregion

        /// <summary>
        /// While locked, btn_Credentials_Click, RefreshInstances and the refresh part of
        /// cb_Instances_SelectedIndexChanged return early.
        /// </summary>
        private TzEventLocker lockControls = new TzEventLocker();
        private Nullable<bool> isLocal = null;

        /// <summary>
        /// Name to reselect after the database list is reloaded; written by the DataBase setter,
        /// the public CreateDBAsync and, with WithNewDB, by RefreshDatabases.
        /// </summary>
        string dbName = null;
        string sqlInstance = null;

        string caption = null;

        /// <summary>
        /// Last instance names returned by the manager in plain mode.
        /// </summary>
        List<string> instances = null;
        /// <summary>
        /// Last database names returned by the manager, before system databases are filtered out.
        /// </summary>
        List<string> databases = null;

        bool canCreateDB = true;
        bool canDeleteDB = true;
        bool canRestoreBackupDB = true;
        bool canCheckDB = true;

        /// <summary>
        /// Cleared after a failed search and set again after a successful database refresh;
        /// IsDatabaseNew returns false while it is cleared.
        /// </summary>
        bool isOK = true;
        bool isDatabasesVisible = true;

        /// <summary>
        /// Database lists keyed by instance text without case, filled after each successful
        /// RefreshDatabases and read by DatabasesFrom.
        /// </summary>
        Dictionary<string, List<string>> dictInstanceDBs = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        // For start process display
        Stack<string> processTexts = new Stack<string>();
        /// <summary>
        /// Records whether StartProcess has disabled the control, so the locked notifications are
        /// raised on the change of state.
        /// </summary>
        TzEventLocker lockPanel = new TzEventLocker();

        /// <summary>
        /// Initializes a new instance of the <see cref="DBManagementControl"/> class.
        /// </summary>
        public DBManagementControl()
        {
            // Set before InitializeComponent so the defaults are in place before any
            // designer-created handler can run.
            WithNewDB = false;
            HideSysDatabases = true;

            this.InitializeComponent();
            if (this.DesignMode) return;

            // Both mode items share one handler, which tells them apart by the sender.
            mi_CredentailsMode = new TzMenuItem("Credentials mode");
            TzWindowsLocalizationHelper.Localize(mi_CredentailsMode, "ID_CREDENTIALS_MODE");
            mi_CredentailsMode.Click += btn_Credentials_Click;
            mi_SimpleMode = new TzMenuItem("Simple mode");
            TzWindowsLocalizationHelper.Localize(mi_SimpleMode, "ID_SIMPLE_MODE");
            mi_SimpleMode.Click += btn_Credentials_Click;
            btn_Credentials.Items.AddRange(new ToolStripItem[] { mi_CredentailsMode, mi_SimpleMode });

            DatabasesVisible = true;
            // With dbSettings still null this shows the credentials panel, hides btn_Credentials,
            // makes the instance combo editable and sets the height.
            UpdateCredentialsMode();

            // Setting the password text raises its TextChanged handler when the text changes,
            // which marks the database list for refresh on the next entry.
            tb_SqlLogin.Text = TzTypesSettings.saUser;
            tb_SqlPassword.Text = TzTypesSettings.saPassword;

            // Autocomplete offers the names already in the list while the user types a database
            // name.
            cb_Databases.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cb_Databases.AutoCompleteSource = AutoCompleteSource.ListItems;
            cb_Databases.MaxDropDownItems = 50;
        }

        //===============
        //  OnLoad
        //===============
        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Localization and menu building are skipped inside the designer.
            if (this.DesignMode) return;

            // An empty caption keeps the localized header; any other caption is shown as given.
            if (string.IsNullOrEmpty(caption))
                lineSQLConnectionSettings.TextID = (int)TzLocTextEnum.ID_DBMAN_SQL_CONNECTION_SETTINGS;
            else
                lineSQLConnectionSettings.Text = caption;

            lbl_Instance.TextID = (int)TzLocTextEnum.ID_DBMAN_INSTANCE;
            lbl_DB.TextID = (int)TzLocTextEnum.ID_DATABASE;
            chb_UseSSPI.TextID = (int)TzLocTextEnum.ID_DBMAN_USE_WIN_AUTHENTICATION;
            lbl_SqlLogin.TextID = (int)TzLocTextEnum.ID_DBMAN_SQL_LOGIN;
            lbl_SqlPassword.TextID = (int)TzLocTextEnum.ID_DBMAN_SQL_PASSWORD;

            // Each item gets a fallback text plus a localization id that replaces it.
            this.mi_RefreshInstances = new TzMenuItem("Refresh");
            this.mi_RefreshInstances.TextID = (int)TzLocTextEnum.ID_DBMAN_REFRESH_INSTANCE;
            this.mi_RefreshInstances.Click += RefreshInstances_Click;
            this.mi_RefreshDatabases = new TzMenuItem("Refresh");
            this.mi_RefreshDatabases.TextID = (int)TzLocTextEnum.ID_DBMAN_REFRESH_DATABASES;
            this.mi_RefreshDatabases.Click += RefreshDatabases_Click;

            this.mi_CreateDatabase = new TzMenuItem("Create Database");
            this.mi_CreateDatabase.TextID = (int)TzLocTextEnum.ID_DBMAN_CREATE_DATABASE;
            this.mi_CreateDatabase.Click += CreateDatabase_Click;
            // Applies a CanCreateDB value set before loading, since the setter could not reach the
            // item then.
            this.mi_CreateDatabase.Visible = canCreateDB;

            this.mi_DeleteDatabase = new TzMenuItem("Delete Database");
            this.mi_DeleteDatabase.TextID = (int)TzLocTextEnum.ID_DBMAN_DELETE_DATABASE;
            this.mi_DeleteDatabase.Click += DeleteDatabase_Click;
            this.mi_DeleteDatabase.Visible = canDeleteDB;

            this.mi_BackupDatabase = new TzMenuItem("Backup Database");
            this.mi_BackupDatabase.TextID = (int)TzLocTextEnum.ID_DBMAN_BACKUP_DATABASE;
            this.mi_BackupDatabase.Click += BackupDatabase_Click;
            this.mi_BackupDatabase.Visible = canRestoreBackupDB;

            this.mi_RestoreDatabase = new TzMenuItem("Restore Database");
            this.mi_RestoreDatabase.TextID = (int)TzLocTextEnum.ID_DBMAN_RESTORE_DATABASE;
            this.mi_RestoreDatabase.Click += RestoreDatabase_Click;
            this.mi_RestoreDatabase.Visible = canRestoreBackupDB;

            this.mi_CheckDatabase = new TzMenuItem("Check Database");
            this.mi_CheckDatabase.TextID = (int)TzLocTextEnum.ID_DBMAN_CHECK_DATABASE;
            this.mi_CheckDatabase.Click += CheckDatabase_Click;

            // Refresh comes first, then the create, delete, backup and restore group, then check,
            // split by separators.
            btn_Database.Items.AddRange(new ToolStripItem[]{ this.mi_RefreshDatabases, new ToolStripSeparator(),
                                                            this.mi_CreateDatabase, this.mi_DeleteDatabase, this.mi_BackupDatabase,
                                                            this.mi_RestoreDatabase, new ToolStripSeparator(), this.mi_CheckDatabase
                                                         });

            // The enabled states are worked out each time the menu opens; see MenuStrip_Opened.
            btn_Database.MenuStrip.Opened += MenuStrip_Opened;
        }

        #region Load Controls

        /// <summary>
        /// Calls must be paired with EndProcess; the old status text is pushed so that nested calls
        /// restore their texts in reverse order.
        /// </summary>
        void StartProcess(string text)
        {
            if (label != null)
            {
                processTexts.Push(label.Text);
                label.Text = text;
            }

            // OnLockedChanged(true) is only raised when the panel was unlocked before this call.
            if (lockPanel.Unlocked)
            {
                if (OnLockedChanged != null)
                    OnLockedChanged(true);
                lockPanel.Lock();
            }

            if (lockPanel.Locked)
            {
                Cursor.Current = Cursors.WaitCursor;
                // base.Enabled disables the whole control, so the user cannot start a second
                // action while a query runs.
                base.Enabled = false;
                if (progressBar != null)
                {
                    progressBar.Style = ProgressBarStyle.Marquee;
                    progressBar.Visible = true;
                    progressBar.Value = 0;
                    progressBar.MarqueeAnimationSpeed = 500;
                    progressBar.Maximum = 500;
                    progressBar.Step = 1;
                }
            }
            // Processes pending window messages so the new status text, wait cursor and disabled
            // state show before the awaited query begins.
            Application.DoEvents();
        }

        void EndProcess()
        {
            if (label != null)
            {
                // The count check keeps an EndProcess without a matching push from failing on an
                // empty stack.
                if (processTexts.Count > 0)
                    label.Text = processTexts.Pop();
            }

            if (lockPanel.Locked)
                lockPanel.Unlock();

            // Re-enabling and the OnLockedChanged(false) notice only happen once the panel locker
            // reports unlocked.
            if (lockPanel.Unlocked)
            {
                base.Enabled = true;
                if (progressBar != null)
                    progressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                if (OnLockedChanged != null)
                    OnLockedChanged(false);
            }
        }

        /// <summary>
        /// Runs a query started after StartProcess. If it is cancelled or throws, EndProcess is
        /// called before the exception is passed on.
        /// </summary>
        async Task<T> EndProcessOnFault<T>(Func<Task<T>> query)
        {
            // Covers only the failure path; on success the caller reads the result and calls
            // EndProcess itself, so each StartProcess is matched once on every path.
            try
            {
                return await query();
            }
            catch
            {
                // After disposal the controls touched by EndProcess are gone, so the cleanup is
                // skipped and only the exception is rethrown.
                if (!this.IsDisposed)
                    EndProcess();
                throw;
            }
        }

        ObbenixDB db = new ObbenixDB();
        /// <summary>
        /// RefreshSettings writes into the single shared db instance and returns that same object,
        /// so every caller of Settings or DB gets one mutable reference. Callers that pass it to
        /// long operations wrap it in new ObbenixDB(...) first.
        /// </summary>
        ObbenixDB RefreshSettings()
        {
            // Instance and Database are always refreshed; a server-mode call with no server
            // selected touches nothing else, so the other fields keep their earlier values.
            db.Instance = SqlInstance;
            db.Database = this.DataBase;
            if (CredentialsVisible)
            {
                // In credentials mode the typed values win and any link to a registered server is
                // cleared, so InstanceId becomes 0.
                db.Login = this.SqlLogin;
                db.Password = this.SqlPassword;
                db.SSPI = this.SqlSSPI;
                db.Server = null;
                db.InstanceId = 0;
            }
            else if (SelectedServer != null)
            {
                // In server mode the credentials come from the linked ObbenixSQLServer instead of
                // the text boxes.
                db.LinkTo(SelectedServer);
            }
            return db;
        }

        /// <summary>
        /// Gets the required height of this control depending on a inner logic.
        /// </summary>
        /// <value>The height of the required.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int RequiredHeight
        {
            get
            {
                // With the designer sizes this is 16 + 52 + 70 = 138 pixels in credentials mode
                // and 16 + 52 = 68 pixels in server mode.
                return this.lineSQLConnectionSettings.Height + panel1.Height + (CredentialsVisible ? panelCredentials.Height : 0);
            }
        }

        void UpdateCredentialsMode()
        {
            bool wasShown = _credentialsShown;
            // Captured before FillServers clears the list, so the same server can be reselected
            // afterwards.
            var rememberedServer = SelectedServer;
            _credentialsShown = CredentialsVisible;
            this.panelCredentials.Visible = CredentialsVisible;
            this.btn_Credentials.Visible = _dbSettings != null;

            // The two mode items act as a pair: exactly one is checked, matching
            // _manualCredentials.
            lockControls.Lock();
            if (_manualCredentials)
            {
                mi_SimpleMode.Checked = false;
                mi_CredentailsMode.Checked = true;
            }
            else
            {
                mi_CredentailsMode.Checked = false;
                mi_SimpleMode.Checked = true;
            }
            lockControls.Unlock();

            // Credentials mode lets the user type any instance name; server mode allows only the
            // listed servers.
            this.cb_Instances.DropDownStyle = CredentialsVisible ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            this.Height = RequiredHeight;
            // Server mode refills the list; leaving it removes the ObbenixSQLServer objects so
            // only typed names remain.
            if (_dbSettings != null)
            {
                FillServers(rememberedServer);
            }
            else if (this.cb_Instances.Items.OfType<ObbenixSQLServer>().Any())
            {
                this.cb_Instances.Items.Clear();
            }

            // Raised only when visibility really changed, using the value captured on entry.
            if (wasShown != _credentialsShown)
                OnCredentialsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        void CopyCredentialsFrom(ObbenixSQLServer server)
        {
            // A null server leaves the login, password and authentication fields untouched.
            if (server == null)
                return;
            SqlSSPI = server.SSPI;
            SqlLogin = server.Login;
            SqlPassword = server.Password;
        }

        void btn_Credentials_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a programmatic change holds lockControls.
            if (lockControls.Locked)
                return;
            TzMenuItem opClicked = sender as TzMenuItem;
            if (opClicked != null)
            {
                // Clicking the item that is already checked changes nothing and raises no event.
                if (opClicked.Checked)
                    return; // no value change

                mi_CredentailsMode.Checked = false;
                mi_SimpleMode.Checked = false;
                opClicked.Checked = true;

                // After the exclusive check above, manual mode is on exactly when the Credentials
                // mode item is the checked one.
                _manualCredentials = mi_CredentailsMode.Checked;
            }
            if (_manualCredentials)
            {
                // Switching to manual mode seeds the boxes from the selected server, so the
                // connection stays the same until the user edits it.
                CopyCredentialsFrom(SelectedServer);
            }
            UpdateCredentialsMode();
            OnValueChanged?.Invoke();
        }

        /// <summary>
        /// Null when nothing is selected or when the combo holds plain names, as it does without
        /// dbSettings.
        /// </summary>
        ObbenixSQLServer SelectedServer => cb_Instances.SelectedItem as ObbenixSQLServer;

        void FillServers(ObbenixSQLServer preferred = null)
        {
            // Preference order for the reselection: the given server, then the current selection,
            // then the server resolved from db.
            ObbenixSQLServer rememberedServer = preferred ?? SelectedServer;
            // Held while the list is rebuilt so the selection change does not start a database
            // refresh; dbSettings must not be null here.
            lockControls.Lock();
            try
            {
                cb_Instances.Items.Clear();
                // Servers are listed by alias, sorted without case.
                foreach (var server in dbSettings.Servers.OrderBy(x => x.Alias, StringComparer.OrdinalIgnoreCase))
                {
                    cb_Instances.Items.Add(server);
                }
                SelectServer(rememberedServer ?? ResolveServer(db));
            }
            finally
            {
                lockControls.Unlock();
            }
        }

        void SelectServer(ObbenixSQLServer server)
        {
            // Null and servers not in the list are ignored, leaving the current selection.
            if (server != null && cb_Instances.Items.Contains(server))
            {
                cb_Instances.SelectedItem = server;
            }
        }

        ObbenixSQLServer ResolveServer(ObbenixDB db)
        {
            if (dbSettings == null || db == null)
                return null;

            // Lookup order: the alias of the linked server, then InstanceAlias, then the instance
            // name; the first hit wins, and null comes back if none matches.
            var server = db.Server != null ? dbSettings.GetServerByAlias(db.Server.Alias) : null;
            if (server == null)
                server = dbSettings.GetServerByAlias(db.InstanceAlias) ?? dbSettings.GetServerByName(db.Instance);
            return server;
        }

        ObbenixSQLServer FindRegisteredServer()
        {
            // Falls back to looking the typed instance name up in dbSettings when no server object
            // is selected.
            var server = SelectedServer;
            if (server == null)
                server = dbSettings?.GetServerByName(this.SqlInstance);
            return server;
        }

        async Task<bool> CreateDBAsync(ObbenixDB db, bool withForm = true, bool withMessage = true)
        {
            if (withForm)
            {
                // An empty name is replaced by the default name before the dialog shows, so the
                // dialog starts with a value.
                if (string.IsNullOrEmpty(db.Database))
                    db.Database = TzTypesSettings.DBName;
                using (TzFormCreateDB f = new TzFormCreateDB(this.manager, db, this.dbSettings) { })
                {
                    // Cancelling the dialog creates nothing and returns false.
                    if (f.ShowDialog(this) != DialogResult.OK)
                        return false;
                    // The dialog can also end by choosing an existing database; that counts as
                    // success without creating anything.
                    if (f.DBSelected)
                        return true;
                }
            }
            // Without the dialog the database is created directly under the name already in db.
            var cmdErr = await manager.CreateDBAsync(db);
            if (cmdErr.Error == TzCommandError.None)
            {
                if (withMessage)
                    MessageBox.Show(this, TzLocalization.GetEnumText(TzLocTextEnum.ID_CREATE_DATABASE_SUCCESS), TzLocalization.GetEnumText(TzLocTextEnum.ID_CREATE_DATABASE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return true;
            }

            // Errors are always shown, even when withMessage is false.
            Obbenix.Fa.Legacy.Types.Windows.TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.ID_CREATE_DATABASE_TITLE, cmdErr.Message);
            return false;
        }

        async Task<bool> DeleteDB(ObbenixDB db)
        {
            // Only a Cancel answer stops the deletion; OK goes ahead.
            if (MessageBox.Show(this,
                    TzLocalization.CreateToolTipText(260076, "Do you really want to delete Database: '{0}'?", db.Database), TzLocalization.CreateText(260076, "Delete Database"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                return false;

            var cmdErr = await manager.DeleteDBAsync(db);

            if (cmdErr.Error == TzCommandError.None)
            {
                // Unlike CreateDBAsync, the success message here is always shown.
                MessageBox.Show(this, TzLocalization.GetEnumText(TzLocTextEnum.ID_DELETE_DATABASE_SUCCESS), TzLocalization.GetEnumText(TzLocTextEnum.ID_DELETE_DATABASE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return true;
            }

            Obbenix.Fa.Legacy.Types.Windows.TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.ID_DELETE_DATABASE_TITLE, cmdErr.Message);

            return false;
        }

        /// <summary>
        /// Clears all items from combo boxes database and instance.
        /// </summary>
        public void ClearData()
        {
            // Clears the lists and texts only; the per-instance cache and the remembered names
            // stay.
            cb_Instances.Items.Clear();
            cb_Instances.Text = String.Empty;
            cb_Databases.Items.Clear();
            cb_Databases.Text = String.Empty; ;
        }

        /// <summary>
        /// Refreshes the instances.
        /// </summary>
        /// <param name="useCache">if set to <c>true</c> [use cache].</param>
        /// <param name="fastSearch">if set to <c>true</c> [fast search].</param>
        public async Task RefreshInstances(bool useCache, bool fastSearch, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns at once while lockControls is held, so a refresh that is already running
            // blocks another start.
            if (lockControls.Locked)
                return;

            isLastErr = false;
            lockControls.Lock();
            try
            {
                // Server mode needs no search: the list comes from dbSettings and only the
                // databases are queried.
                if (dbSettings != null)
                {
                    cb_Databases.Items.Clear();
                    FillServers();
                    await this.RefreshDatabases(true, cancellationToken);
                    return;
                }

                cb_Instances.Items.Clear();
                cb_Databases.Items.Clear();

                // Plain mode searches the network or cache for instances, which can take a while,
                // hence the progress display.
                StartProcess(TzLocalization.GetEnumText(TzLocTextEnum.ID_DBMANCONTROL_SEARCHINGINSTANCES));

                InstancesResult cmdErr = await EndProcessOnFault(() => this.manager.GetSqlInstancesAsync(useCache, fastSearch, cancellationToken));
                // The control may have been closed during the await, so nothing more is touched.
                if (this.IsDisposed)
                    return;

                string errorMessage = cmdErr.Message;
                instances = cmdErr.Instances;

                // EndProcess runs after the result is read and before any message box, so the
                // control is enabled again while the error shows.
                EndProcess();

                // On error the combos stay empty and the database refresh is skipped.
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    isLastErr = true;
                    isOK = false;
                    Obbenix.Fa.Legacy.Types.Windows.TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.ID_DBMANCONTROL_SEARCHINGINSTANCES, errorMessage);
                    return;
                }

                bool instanceFound = false;
                foreach (var item in instances)
                {
                    cb_Instances.Items.Add(item);
                    // The remembered instance is reselected without case; if no listed name
                    // matches it is still put into the editable combo text.
                    if (sqlInstance.EqualNoCase(item))
                    {
                        instanceFound = true;
                        cb_Instances.Text = item;
                    }
                }
                if (!instanceFound)
                    cb_Instances.Text = sqlInstance;
                await this.RefreshDatabases(true, cancellationToken);
                if (this.IsDisposed)
                    return;
            }
            finally
            {
                lockControls.Unlock();
            }
        }

        /// <summary>
        /// Refreshes the databases.
        /// </summary>
        public async Task<bool> RefreshDatabases(bool showError, System.Threading.CancellationToken cancellationToken = default)
        {
            // Disabled during the query; the finally block re-enables it on every exit while the
            // control exists, error path included.
            cb_Databases.Enabled = false;
            try
            {
                // Clears the stale mark so entering the combo does not refresh again until the
                // password changes once more.
                isRefreshDBs = false;
                isLastErr = false;
                cb_Databases.Items.Clear();
                cb_Databases.AutoCompleteCustomSource.Clear();

                // Rebuilds the shared db from the fields; in server mode the credentials are then
                // taken from the selected or name-matched registered server.
                RefreshSettings();
                if (!CredentialsVisible)
                    db.GetCredentialsFrom(FindRegisteredServer());

                StartProcess(TzLocalization.GetEnumText(TzLocTextEnum.ID_DBMANCONTROL_SEARCHINGDATABASES));
                var cmdErr = await EndProcessOnFault(() => manager.GetSqlDatabasesAsync(db, true, cancellationToken));
                string errorMessage = cmdErr.Message;
                // Checked after the await because the control may have been closed meanwhile.
                if (this.IsDisposed)
                    return false;

                databases = cmdErr.Databases;
                EndProcess();

                if (String.IsNullOrEmpty(errorMessage))
                {
                    cb_Databases.Enabled = true;
                    // Keeps the current text as the database name after the list was cleared.
                    cb_Databases.Text = DataBase;
                    OnErrorStateChanged?.Invoke(this, false);
                }
                else
                {
                    isLastErr = true;
                    cb_Databases.Enabled = false;
                    cb_Databases.Text = String.Empty;
                    // Listeners learn of the error state before any message box is shown.
                    OnErrorStateChanged?.Invoke(this, true);

                    isOK = false;
                    // showError false, as used by CheckSqlSettings, only reports the failure
                    // through the return value and OnErrorStateChanged.
                    if (showError)
                        Obbenix.Fa.Legacy.Types.Windows.TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.ID_DBMANCONTROL_SEARCHINGDATABASES, cmdErr.Message);
                    return false;
                }

                if (WithNewDB)
                {
                    var newDatabase = new NewDatabaseItem();
                    // The remembered name is replaced by the item's text, so the loop below
                    // reselects a real database only if one has that same text.
                    dbName = (string)newDatabase;

                    cb_Databases.Items.Add(newDatabase);
                }

                foreach (var item in databases)
                {
                    // With HideSysDatabases set, names in TzTypesSettings.SystemDatabases are
                    // neither listed nor offered by autocomplete.
                    if (!HideSysDatabases || !TzTypesSettings.SystemDatabases.Contains(item))
                    {
                        cb_Databases.Items.Add(item);
                        cb_Databases.AutoCompleteCustomSource.Add(item);
                        // Reselects the remembered name without case: a remembered "sales" selects
                        // the listed "Sales".
                        if (dbName.EqualNoCase(item))
                            cb_Databases.Text = item;
                    }
                }

                List<string> dbs = this.Databases;
                // Cached under the instance text, including the new-database item when present.
                dictInstanceDBs[cb_Instances.Text] = dbs;

                isOK = true;

                // Listeners get the new state of IsDatabaseNew for the refreshed list.
                if (OnDataBaseChanged != null)
                    OnDataBaseChanged(IsDatabaseNew);
            }
            finally
            {
                if (!this.IsDisposed)
                    cb_Databases.Enabled = true;
            }

            return true;
        }

        /// <summary>
        /// Sets the SQL settings.
        /// </summary>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="db">The database.</param>
        public async Task SetSqlSettings(string instanceName, ObbenixDB db)
        {
            // Works on a copy of db so the caller's object is not bound to the control.
            Settings = new ObbenixDB(db, false, true);
            await RefreshDatabases(true, System.Threading.CancellationToken.None);

            // Matching is by upper-case substring: "SQLEXPRESS" matches "PC1\SQLEXPRESS" and
            // "pc1\sqlexpress".
            string upperName = instanceName.ToUpper();
            // change instance
            foreach (var item in cb_Instances.Items)
            {
                string itemString = (item as ObbenixSQLServer)?.Name ?? item.ToString();
                if (itemString.ToUpper().Contains(upperName) == true)
                {
                    if (cb_Instances.SelectedItem == item)
                        break;
                    // Changing the selection raises SelectedIndexChanged, which starts another
                    // database refresh unless lockControls is held.
                    cb_Instances.SelectedItem = item;
                    break;
                }
            }

            // if not an SQL Instance then don't do database stuff.
            if (isLocal.HasValue == false)
                return;

            // change database
            foreach (var item in cb_Databases.Items)
            {
                // The first database whose name contains the instance name, without case, is
                // selected and the method ends.
                if ((item as String).ToUpper().Contains(upperName) == true)
                {
                    cb_Databases.SelectedItem = item;
                    return;
                }
            }

            // create database
            DataBase = db.Database = instanceName;

            // The create dialog is shown and a success message follows if creation works.
            if (await CreateDBAsync(db, true, true))
            {
                Settings = new ObbenixDB(db, false, true);
                await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
            }
        }

        public async Task<bool> CheckSqlSettings(ObbenixDB db)
        {
            // Loads a copy of db and refreshes without an error dialog; the result tells whether
            // the database list could be read.
            Settings = new ObbenixDB(db, false, true);

            return await RefreshDatabases(false, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Creates a database.
        /// </summary>
        /// <param name="withMessage">if set to <c>true</c> [with message].</param>
        public async Task<bool> CreateDBAsync(bool withMessage)
        {
            // The placeholder is recognized here without case, unlike in IsGenerateNameNeeded.
            bool isNewDB = new NewDatabaseItem().ToString().EqualNoCase(this.DataBase);
            ObbenixDB db = new ObbenixDB(this.Settings, false, false);
            // The placeholder starts from a fixed name and goes through the create dialog; a typed
            // name is created directly without a dialog.
            if (isNewDB)
            {
                db.Database = "Obbenix";
            }
            if (await CreateDBAsync(db, isNewDB, withMessage))
            {
                db.IsInactive = false;
                // Remembered so the refresh below reselects the new database.
                this.DataBase = dbName = db.Database;
                await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the database.
        /// </summary>
        /// <param name="db">The database to check.</param>
        /// <param name="silent">Do not display messagebox</param>
        /// <returns>error command.</returns>
        public async Task<TzCommandError> CheckDBAsync(ObbenixDB db = null, bool silent = true)
        {
            // Without an argument a copy of the current settings is checked.
            if (db == null)
                db = new ObbenixDB(this.Settings, false, false);

            var cmdErr = await manager.CheckDBAsync(db);
            bool ok = cmdErr.Error == TzCommandError.None;
            // A message only appears for a failed check when silent is false; success stays quiet
            // either way.
            if ((!ok) && (!silent))
            {
                MessageBox.Show(this, cmdErr.Message, TzLocalization.CreateText(260024, "Check Database"),
                                MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
            return cmdErr.Error;
        }

        /// <summary>
        /// Checks the connection to database.
        /// </summary>
        public async Task<bool> CheckConnectionToDBAsync()
        {
            // Uses a copy of the current settings, so the shared db object is not handed to the
            // manager.
            var cmdErr = await manager.CheckConnectionToDB(new ObbenixDB(this.Settings, false, false));
            if (cmdErr.Error != TzCommandError.None)
            {
                MessageBox.Show(this, cmdErr.Message, TzLocalization.GetEnumText(TzLocTextEnum.ID_CHECK_DATABASE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets list of databases according instance, an empty list if instance not found.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public List<string> DatabasesFrom(string instance)
        {
            // Returns the cached list object itself, so changes a caller makes to it also change
            // the cache; unknown or empty names give a new empty list.
            if (String.IsNullOrEmpty(instance) || !dictInstanceDBs.ContainsKey(instance))
                return new List<string>();

            return dictInstanceDBs[instance];
        }

        /// <summary>
        /// Gets the instances list.
        /// </summary>
        /// <returns>installed instance list of Sql Server.</returns>
        public async Task<List<ObbenixSQLServer>> GetInstancesAsync(bool fastSearch, System.Threading.CancellationToken cancellationToken)
        {
            List<ObbenixSQLServer> instances = new List<ObbenixSQLServer>();
            // fastSearch is passed for both leading flags, so a fast search also allows cached
            // results.
            var cmdErr = await this.manager.GetSqlInstancesAsync(fastSearch, fastSearch, cancellationToken);
            // Returns null rather than a list when the control was closed during the search.
            if (this.IsDisposed)
                return null;
            // Errors become exceptions here, unlike RefreshInstances, which shows a message.
            if (!String.IsNullOrEmpty(cmdErr.Message))
                throw new Exception(cmdErr.Message);

            foreach (var name in cmdErr.Instances)
                instances.Add(new ObbenixSQLServer() { Name = name });
            return instances;
        }

        /// <summary>
        /// Gets the list of databases.
        /// </summary>
        /// <param name="server">The server instance for which the database list is returned. The list will be synchrononized with databases known by <see cref="ObbenixSQLServer"/>.</param>
        /// <returns><c>List</c> of the checked databases of the server together with the databases found on the server.</returns>
        public async Task<List<ObbenixDB>> GetDatabasesAsync(ObbenixSQLServer server, CancellationToken cancellationToken)
        {
            // The index only advances when an entry is kept, because RemoveAt shifts the rest: [A
            // checked, B unchecked, C checked] ends as [A, C] with both linked to the server.
            for (int i = 0; i < server.Databases.Count; )
            {
                var checked_ = server.Databases[i].Checked;
                if (!checked_)
                    server.Databases.RemoveAt(i);
                else
                {
                    server.Databases[i].LinkTo(server);
                    i++;
                }
            }

            // The query uses the server's own credentials, not the on-screen fields.
            ObbenixDB db = new ObbenixDB() { Instance = server.Name, Login = server.Login, Password = server.Password, SSPI = server.SSPI };
            var cmdErr = await this.manager.GetSqlDatabasesAsync(db, true, cancellationToken);
            if (!string.IsNullOrEmpty(cmdErr.Message))
                throw new Exception(cmdErr.Message);
            this.backupPath = cmdErr.BackupPath;
            this.databases = cmdErr.Databases;

            // A server without its own backup path takes the one reported by the manager.
            if (string.IsNullOrEmpty(server.BackupPath))
                server.BackupPath = this.backupPath;

            foreach (string database in this.databases)
                if (!HideSysDatabases || !TzTypesSettings.SystemDatabases.Contains(database))
                {
                    db = new ObbenixDB() { Instance = server.Name, Database = database, Login = server.Login, Password = server.Password, SSPI = server.SSPI };
                    // Found databases already in the list, compared without case, are not added
                    // again, so the kept checked entries keep their settings.
                    if (!server.Databases.Any(x => TzIxtaVikHelper.EqualNoCase(x.Database, database)))
                        server.Databases.Add(db);
                }

            // Sorted by Database with string.CompareTo, a culture-sensitive comparison; the
            // server's own list is changed and returned.
            server.Databases.Sort((x, y) => x.Database.CompareTo(y.Database));
            return server.Databases;
        }

        /// <summary>
        /// Backups the current selected Database.
        /// </summary>
        void Backup()
        {
            // Hands over the shared settings object, rebuilt from the current fields.
            TzFormDBBackup.Backup(this, this.manager, this.Settings);
        }

        /// <summary>
        /// Restores the current selected Database with opening a filebrowser dialog.
        /// </summary>
        void Restore()
        {
            bool result = TzFormDBRestore.Restore(this, this.manager, this.Settings);
            // Listeners get the result of the restore dialog whether or not it succeeded.
            OnDataBaseRestored?.Invoke(result);
        }
        #endregion

        #region eventhandlers
        private void cb_Instances_TextChanged(object sender, EventArgs e)
        {
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
        }

        private async void cb_Instances_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OnValueChanged is raised before the lock test, so programmatic selection changes
            // still notify; only the refresh is skipped while locked.
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
            if (lockControls.Locked)
                return;
            // In manual mode the boxes are refilled from the newly selected server before the
            // refresh reads them.
            if (_manualCredentials)
                CopyCredentialsFrom(SelectedServer);
            await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
        }

        private void chb_UseSSPI_CheckedChanged(object sender, EventArgs e)
        {
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
            // Login and password are only editable without Windows authentication.
            tb_SqlPassword.Enabled = tb_SqlLogin.Enabled = !chb_UseSSPI.Checked;
        }

        private async void CheckDatabase_Click(object sender, EventArgs e)
        {
            // Gives the host a chance to act before the check runs.
            if (OnBeforeCheckDB != null)
            {
                OnBeforeCheckDB();
            }
            // Passes the shared settings object and shows a message if the check fails.
            await CheckDBAsync(this.Settings, false);
        }

        private async void CreateDatabase_Click(object sender, EventArgs e)
        {
            await CreateDBAsync(true);
        }

        private async void DeleteDatabase_Click(object sender, EventArgs e)
        {
            // db is the shared object from Settings, so the RefreshSettings call inside
            // RefreshDatabases rewrites it from the fields before OnDatabaseDeleted receives it.
            ObbenixDB db = this.Settings;
            if (await DeleteDB(db))
            {
                // Checked after each await because the control may have closed while the dialog or
                // query ran.
                if (this.IsDisposed)
                    return;
                await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
                if (this.IsDisposed)
                    return;
                // The refresh keeps the current text, which is still the deleted name, so it is
                // cleared afterwards.
                this.cb_Databases.Text = string.Empty;
                if (OnDatabaseDeleted != null)
                    OnDatabaseDeleted(db);
            }
        }

        private void BackupDatabase_Click(object sender, EventArgs e)
        {
            Backup();
        }

        private void RestoreDatabase_Click(object sender, EventArgs e)
        {
            Restore();
        }

        private async void RefreshInstances_Click(object sender, EventArgs e)
        {
            await RefreshInstances(false, false, System.Threading.CancellationToken.None);
        }

        private async void RefreshDatabases_Click(object sender, EventArgs e)
        {
            await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
        }
        /// <summary>
        /// Database changed by ComboBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_Databases_TextChanged(object sender, EventArgs e)
        {
            // Any text change, typed or selected, reports the new value and the new state of
            // IsDatabaseNew.
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
            if (OnDataBaseChanged != null)
            {
                OnDataBaseChanged(IsDatabaseNew);
            }
        }

#pragma warning disable 0414
        /// <summary>
        /// Set by a password change and cleared at the start of RefreshDatabases;
        /// cb_Databases_Enter refreshes only while it is set.
        /// </summary>
        bool isRefreshDBs = false;
#pragma warning restore 0414

        /// <summary>
        /// Databases is an user sensitive control. Necessary information which is required for other database
        /// configurations doesn't exist relyably and doesn't updated relyable. Therefore the databases are refreshed
        /// when the user enters the control after the password was changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_Databases_Enter(object sender, EventArgs e)
        {
            TzForm form = this.FindForm() as TzForm;
            // Refreshes only after a password change and only inside a TzForm, whose ExecuteAction
            // runs the refresh.
            if(isRefreshDBs && form != null)
                form.ExecuteAction(async () =>
                {
                    // The cursor position is taken before the refresh: with a combo 186 pixels
                    // wide the rectangle covers x from 176 to 185, the area of the drop-down
                    // arrow.
                    Point point = cb_Databases.PointToClient(Cursor.Position);
                    Rectangle rectDropDown = new Rectangle(cb_Databases.Width - 10, 0, 10, cb_Databases.Height);
                    bool isDroppedDown = rectDropDown.Contains(point);

                    await this.RefreshDatabases(true, System.Threading.CancellationToken.None);
                    // After a failed refresh the combo is not refocused and its list is not
                    // opened.
                    if (this.IsDisposed || isLastErr)
                        return;
                    cb_Databases.Focus();
                    // A click that entered the combo on its arrow opens the list again once it
                    // holds fresh entries.
                    if (isDroppedDown)
                        cb_Databases.DroppedDown = true;
                });

        }

        private void tb_SqlLogin_TextChanged(object sender, EventArgs e)
        {
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
        }

        private void tb_SqlPassword_TextChanged(object sender, EventArgs e)
        {
            if (OnValueChanged != null)
            {
                OnValueChanged();
            }
            // Only a password change marks the list as stale; a login change does not.
            isRefreshDBs = true;
        }

        private void MenuStrip_Opened(object sender, EventArgs e)
        {
            // The refresh item is always available; the other actions follow whether the database
            // combo is enabled at the moment the menu opens.
            bool enabled = cb_Databases.Enabled;
            this.mi_RefreshDatabases.Enabled = true;
            this.mi_CreateDatabase.Enabled = enabled;
            this.mi_DeleteDatabase.Enabled = enabled;
            this.mi_BackupDatabase.Enabled = enabled;
            this.mi_RestoreDatabase.Enabled = enabled;
            this.mi_CheckDatabase.Enabled = enabled;
        }

        #endregion eventhandlers

    }
}
