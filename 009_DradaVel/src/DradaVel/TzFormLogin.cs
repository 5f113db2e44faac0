/*
 * Runs the login window: it fills its boxes from the client manager's settings, keeps them in step
 * as the user edits, and passes the chosen values to the manager when OK is pressed. The locker is
 * locked around programmatic changes so that the change handlers below return early instead of
 * clearing the saved pass key or reloading lists. Login() drives the manager's Connect and Login
 * calls in a loop that repeats on a server redirect or after the user agrees to drop a duplicate
 * session. The LoginViewMode setter swaps between the standard panel and the certificate panel and
 * decides which fields OK requires.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbenix.Fa.Legacy.Types.Windows;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace DradaVel
{
    /// <summary>
    /// Форма входа в систему
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class TzFormLogin : TzForm
    {
        #region Variables

        /// <summary>
        /// Holds the last text returned by manager.Connect or manager.Login through their out
        /// parameter; ShowMessage and the message boxes in Login read it from here.
        /// </summary>
        string message = string.Empty;

        /// <summary>
        /// Shown in the password box in place of the real password when a saved pass key exists, so
        /// the box is not empty.
        /// </summary>
        const string PASSWORD = "PASSWORD";

        /// <summary>
        /// Error codes compared with (int)manager.CmdError in Login: 302 asks whether to drop the
        /// other session, 335 makes the loop connect again, and 348 runs manager.Update.
        /// </summary>
        const int ERROR_DUPLICATE_USER_LOGIN = 302;
        const int ERROR_REDIRECT_CONNECT = 335;
        const int ERROR_NEW_VERSION_OLD_LOGIN_DATA = 348;

        /// <summary>
        /// The single browse entry, always added as the last item of cb_Servers. IsOkEnabled and
        /// cb_Servers_SelectedIndexChanged find it by reference, not by its text.
        /// </summary>
        SpecialItem specItem = new SpecialItem();
        /// <summary>
        /// Its text is copied into lbl_Info by FillVersion, which runs again each time that text
        /// changes.
        /// </summary>
        TzLocalizationVersionString loc_Version;
        /// <summary>
        /// While Locked, the change handlers return at once, so filling the boxes from code does
        /// not count as a user edit.
        /// </summary>
        TzEventLocker locker = new TzEventLocker(true);

        /// <summary>
        /// Assigned once in the constructor and read by nearly every method here; it holds both the
        /// connection state and the stored settings.
        /// </summary>
        TzBaseClientManager manager;
        #endregion //Variables

        #region Authentification Attribute
        /// <summary>
        /// Error kinds that a failed auto-login may hit without leaving auto-login mode. In Login,
        /// a connect failure with such an error keeps isAutoLogin set, and a login failure with
        /// such an error returns without a message and without disconnecting.
        /// </summary>
        System.Collections.Generic.List<TzCommandError> autoLoginAllowErrors = new System.Collections.Generic.List<TzCommandError>();
        #endregion //Authentification Attribute

        #region Properties
        public override bool IsConfigActive
        {
            // The getter returns false whatever the form's state.
            get { return false; }
        }

        /// <summary>
        /// Reset to false at the start of each Login and set from the manager's result.
        /// </summary>
        bool isLogined = false;
        /// <summary>
        /// Признак подключения к серверу
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLogined
        {
            get { return isLogined; }
            set { isLogined = value; }
        }
        #endregion //Properties

        /// <summary>
        /// This form while it is visible and not disposed, otherwise null, so message boxes and
        /// SetForegroundWindow get no parent once the form is hidden or gone.
        /// </summary>
        Form owner => (Visible && !isDisposed) ? this : null;

        #region Constructors
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        protected TzFormLogin()
        {

        }

        /// <summary>
        /// Конструктор формы входа в систему
        /// </summary>
        /// <param name="manager">Менеджер клиента</param>
        public TzFormLogin(TzBaseClientManager manager)
            : base(false, true)
        {
            // The manager must be set before InitForm runs, because InitForm reads its settings.
            this.manager = manager;
            // Builds the controls and fills them from the manager.
            this.InitForm();
        }

        /// <summary>
        /// Builds the window and fills it from the manager: the servers logged in to (the browse
        /// entry last), the server and user to log in as with their saved login, the check boxes
        /// and the version.
        /// </summary>
        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
            loc_Version = new TzLocalizationVersionString();
            loc_Version.TextChanged += loc_Version_TextChanged;

            // Locked so that adding items and setting Text do not fire the server, user and
            // password handlers, which would uncheck save password, reload logins and drop the
            // pass key.
            locker.Lock();
            // Blank server entries are skipped; specItem is then added after them, so it stays the
            // last item.
            cb_Servers.Items.AddRange(manager.Settings.GetServers().Where(s => !string.IsNullOrEmpty(s)).ToArray());
            cb_Servers.Items.Add(specItem);
            cb_Servers.Text = manager.ServerAddress;
            cb_Users.Items.AddRange(manager.Settings.GetLogins(manager.ServerAddress).ToArray());
            cb_Users.Text = manager.LoginName;
            chb_UseSSL.Checked = manager.UseSSL;
            chb_SysLogin.Checked = manager.IsSysLogin;
            chb_ClientSelectionOnLogin.Checked = manager.ClientSelectionOnLogin;
            locker.Unlock();
            // Set after Unlock, so the setter's change to cb_Users runs its handler. If the stored
            // mode is null the setter sees no change, and neither panel is set up.
            LoginViewMode = manager.Settings.LoginViewMode;

            // Loads the saved password state for the server and user now in the boxes.
            SLPProcessing();
            FillCheckboxes();
            FillVersion();
            // OK is enabled only once a real server, and in certificate mode a certificate, is
            // chosen.
            btn_OK.Enabled = IsOkEnabled();
        }

        #endregion //Constructors

        #region Theming

        protected override void Localization()
        {
            base.Localization();
            // The window title puts the login application name into the localized "{0} - Login"
            // text.
            Text = TzLocalization.CreateText(252000, "{0} - Login", manager.Settings.LoginApp);
            this.lbl_Server.TextID = 252001;
            this.lbl_UserName.TextID = 252002;
            this.lbl_Password.TextID = 252003;
            this.chb_Password.TextID = 252004;
            this.btn_OK.TextID = TzLocStrings.BTN_OK;
            this.btn_Cancel.TextID = 520130;
            this.chb_UseSSL.TextID = 252015;
            this.chb_ClientSelectionOnLogin.TextID = 252017;
            this.chb_ClientSelectionOnLogin2.TextID = 252017;
            this.chb_SysLogin.TextID = 281716;

            // This label is localized by a string key instead of a numeric TextID.
            TzWindowsLocalizationHelper.Localize(lbl_Certificate, "ID_LOGIN_LABEL_CERTIFICATE", null, false);
        }

        protected override void ApplySchema()
        {
        }

        protected override void OnShowed(EventArgs e)
        {
            base.OnShowed(e);
            // The logo tooltip joins the application name and the version text shown in lbl_Info.
            this._toolTip.SetToolTip(pictureBox, manager.Settings.LoginApp + " - " + lbl_Info.Text);
            manager.ActiveForm = this;
            this.tb_Password.Focus();
            this.tb_Password.SelectAll();
            // When auto-login is requested, pressing OK from code runs btn_OK_Click and so Login,
            // with no user action.
            if (isAutoLogin)
                btn_OK.PerformClick();
        }

        protected override void OnDebugModeChanged()
        {
            base.OnDebugModeChanged();
            // Applies the check box visibility rules again after the debug mode changes.
            FillCheckboxes();
        }

        #endregion Theming

        #region Events

        /// <summary>
        /// Set true only by btn_Close_Click. When true, OnClosing lets the form close even while
        /// work is running, and Login shows no message boxes.
        /// </summary>
        private bool _silentClosing = false;

        /// <summary>
        /// Each running stage is stopped in turn, and the close is refused unless the closing is
        /// silent. For example, Cancel during a connect calls Disconnect and keeps the form open; a
        /// second Cancel closes it once nothing is running.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // A pending auto-login is turned off first, so the first close attempt only stops
            // auto-login.
            if (isAutoLogin)
            {
                isAutoLogin = false;
                e.Cancel = !_silentClosing;
                if (e.Cancel)
                    return;
            }

            if (manager.IsConnecting)
            {
                manager.Disconnect(false);
                e.Cancel = !_silentClosing;
                if (e.Cancel)
                    return;
            }

            // An operation still running is aborted; the close is refused unless the closing is
            // silent.
            if (manager.IsProcessing)
            {
                manager.Abort(this, false);
                e.Cancel = !_silentClosing;
                return;
            }
        }
        #endregion Events

        #region Functions
        /// <summary>
        /// Выполняет подключение к серверу
        /// </summary>
        public void Login()
        {
            // The finally block clears auto-login and restores the buttons and progress bar on
            // every exit, including the early returns on disposal and after an update.
            try
            {
                // The OK button has DialogResult.OK, and WinForms sets it on the form before the
                // Click handler runs. Without this reset the dialog would close even when login
                // fails; it is set to OK again only on success.
                this.DialogResult = DialogResult.None;
                isLogined = false;
                btn_OK.Enabled = false;
                // Cancel shows a different localized text during the attempt; the finally block
                // puts back 520130.
                btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
                toolStripProgressBar.Visible = true;

                // The setting is in seconds, for example 30 gives 30000 ms, and it is checked
                // against the stopwatch when a connect fails during auto-login.
                int autoLoginTimeout =
                    (int) TimeSpan.FromSeconds(manager.Settings.AutoLoginTimeout).TotalMilliseconds;
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                manager.AllowHandle(btn_OK);
                manager.AllowHandle(btn_Cancel);

                // All form values are copied to the manager before the first connect, with server
                // and user trimmed.
                manager.IsSysLogin = chb_SysLogin.Checked;
                manager.ServerAddress = cb_Servers.Text.Trim();
                manager.LoginName = cb_Users.Text.Trim();

                // The password is taken from the box here only when no saved pass key is used.
                // After a successful connect, it is set again from the box unless a saved pass key is used.
                if (string.IsNullOrEmpty(manager.PassKey) && !chb_Password.Checked)
                    manager.Password = tb_Password.Text.Trim();
                // Cleared on each Login; it is set only after the user agrees to drop a duplicate
                // session.
                manager.IsDropUser = false;
                // Defaults are used exactly when client selection on login is off.
                manager.UseDefaults = !chb_ClientSelectionOnLogin.Checked;
                manager.SavePassword = chb_Password.Checked;
                manager.UseSSL = chb_UseSSL.Checked;
                manager.ClientSelectionOnLogin = chb_ClientSelectionOnLogin.Checked;
                // The manager's own flag is always cleared here, whatever the form's isAutoLogin
                // is.
                manager.IsAutoLogin = false;

                // Stores the current mode in the settings; LoginViewMode must already hold a value
                // here.
                manager.Settings.LoginViewMode = LoginViewMode.Value;

                //Флаг переподключения
                bool reconnect = false;
                // Marks failures already handled by a dialog (duplicate refused, update tried), so
                // the general message box below is skipped.
                bool isSystemFailed = false;
                // Repeats only while reconnect is true, which happens on a redirect or after a
                // duplicate-user drop is accepted.
                do
                {
                    // Checked on every round, because message boxes and manager calls can let the
                    // form or the manager be disposed meanwhile.
                    if (IsDisposed || manager.IsDisposed)
                        return;

                    reconnect = false;
                    manager.OnLogMessage(nameof(TzFormLogin) + ".Login", $"Connect to {manager.ServerAddress} ...");
                    //Подключение
                    if (manager.Connect(out message))
                    {
                        manager.OnLogMessage(nameof(TzFormLogin) + ".Login", "Connection: OK");
                        // A server typed by hand has no selected item; after a successful connect
                        // it is inserted at the top of the list.
                        if (cb_Servers.SelectedItem == null)
                            cb_Servers.Items.Insert(0, manager.ServerAddress);

                        manager.AllowHandle(btn_Cancel);

                        manager.OnLogMessage(nameof(TzFormLogin) + ".Login",
                            string.Format("LoginName: {0}", manager.LoginName));
                        // After connecting, the password is read again from the box unless a saved
                        // pass key is used.
                        if (string.IsNullOrEmpty(manager.PassKey))
                            manager.Password = this.tb_Password.Text.Trim();

                        // For a non-redirect result this value is replaced below by
                        // manager.IsLogined.
                        isLogined = manager.Login(out message);

                        if (IsDisposed || manager.IsDisposed)
                            return;

                        // On a redirect the loop connects again; the log shows the manager's
                        // server address at that point.
                        if ((int)manager.CmdError == ERROR_REDIRECT_CONNECT)
                        {
                            manager.OnLogMessage(nameof(TzFormLogin) + ".Login",
                                $@"Login: Redirect to '{manager.ServerAddress}");
                            reconnect = true;
                        }
                        else
                        {
                            isLogined = manager.IsLogined;
                            manager.OnLogMessage("TzFormLogin.Login", $"Login: {(isLogined ? "OK" : message)}");

                            switch ((int) manager.CmdError)
                            {
                                // Another session uses this login: Yes sets IsDropUser and goes
                                // round again (continue jumps to the while test, which is true);
                                // No marks the failure as handled, so only Disconnect follows.
                                case ERROR_DUPLICATE_USER_LOGIN:
                                    isAutoLogin = false;
                                    if (owner != null)
                                        TzWindowsUtils.SetForegroundWindow(owner);

                                    if (InvisibleForm.ShowMessage(owner, message + Environment.NewLine
                                        + TzLocalization.CreateText(252013, "Drop user ?"), TzLocalization.CreateText(252012, "Login message"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        manager.IsDropUser = true;
                                        reconnect = true;
                                        continue;
                                    }
                                    isSystemFailed = true;
                                    break;
                                // Runs the manager's update; if it succeeds, the client
                                // disconnects and exits, and the finally block still runs.
                                // Otherwise the failure is marked handled.
                                case ERROR_NEW_VERSION_OLD_LOGIN_DATA: //Установлена новая версия, авторизуемся в старой
                                    isAutoLogin = false;
                                    isSystemFailed = true;
                                    manager.OnLogMessage("TzFormLogin.Login", "Update");
                                    if (manager.Update(message))
                                    {
                                        manager.OnLogMessage("TzFormLogin.Login", "Update OK");
                                        manager.Disconnect(false);
                                        manager.Exit();
                                        return;
                                    }
                                    manager.OnLogMessage("TzFormLogin.Login", "Update Cancelled");
                                    break;
                            }

                            // Setting DialogResult to OK closes the modal form with success.
                            if (isLogined)
                            {
                                isAutoLogin = false;
                                DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                // The general message is shown only for an unhandled, non-empty
                                // message when the closing is not silent.
                                if (!isSystemFailed && !string.IsNullOrEmpty(message) && !_silentClosing)
                                {
                                    if (isAutoLogin)
                                    {
                                        // An allowed error during auto-login returns at once: no
                                        // message and no Disconnect, and the finally block ends
                                        // auto-login.
                                        if (autoLoginAllowErrors.Contains(manager.CmdError))
                                            return;

                                        isAutoLogin = false;
                                    }
                                    if (owner != null)
                                        TzWindowsUtils.SetForegroundWindow(owner);
                                    InvisibleForm.ShowMessage(owner, message,
                                        TzLocalization.CreateText(252012, "Login message"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }
                                // Every failed login ends with a disconnect, even when no message
                                // was shown.
                                manager.OnLogMessage(nameof(TzFormLogin) + ".Login", "Disconnect");
                                manager.Disconnect(false);
                            }
                        }
                    }
                    else
                    {
                        manager.OnLogMessage(nameof(TzFormLogin) + ".Login", $"Connection: {message}");

                        // A connect error that is not in the allowed list ends auto-login, so the
                        // message below is shown as for a manual login.
                        if (isAutoLogin && !autoLoginAllowErrors.Contains(manager.CmdError))
                        {
                            isAutoLogin = false;
                        }
                        if (isAutoLogin)
                        {
                            // During auto-login the message waits for the timeout: with 30 s, a
                            // failure after 12 s stays silent, one after 31 s is shown. reconnect
                            // stays false, so the loop ends either way.
                            if (stopwatch.ElapsedMilliseconds > autoLoginTimeout && !string.IsNullOrEmpty(message))
                            {
                                this.ShowMessage();
                            }
                        }
                        else
                        {
                            if (owner != null)
                                TzWindowsUtils.SetForegroundWindow(owner);
                            if (!_silentClosing)
                                this.ShowMessage();
                        }
                    }
                } while (reconnect);
            }
            finally
            {
                // Cleared on every exit, so OnShowed and OnClosing do not repeat auto-login
                // behaviour.
                isAutoLogin = false;
                // The controls are touched only while the form still exists.
                if (!IsDisposed)
                {
                    toolStripProgressBar.Visible = false;
                    btn_OK.Enabled = IsOkEnabled();
                    btn_Cancel.TextID = 520130;
                }
            }
        }

        /// <summary>
        /// Used only for connection failures; it shows the last message with the localized "server
        /// not available" caption.
        /// </summary>
        void ShowMessage()
        {
            InvisibleForm.ShowMessage(owner, message,
                TzLocalization.CreateText(252007, "Obbenix Server not available"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Очищает поля ввода данных
        /// </summary>
        void ClearData()
        {
            // With no pass key, the next Login reads the password from the box.
            manager.PassKey = string.Empty;
            chb_Password.Enabled = true;
        }

        /// <summary>
        /// Проверяет наличие обязательных для заполения полей
        /// </summary>
        /// <returns>Результат проверки</returns>
        bool IsOkEnabled()
        {
            // In both modes the server text, trimmed, must be non-empty and not the browse entry;
            // for example "  " gives false. Certificate mode also needs a selected certificate.
            if (LoginViewMode == LoginViewModeEnum.Certificate)
                return !string.IsNullOrEmpty(cb_Servers.Text.Trim()) && cb_Servers.SelectedItem != specItem
                   && cb_Certificates.SelectedItem != null;

            return !string.IsNullOrEmpty(cb_Servers.Text.Trim()) && cb_Servers.SelectedItem != specItem;
        }

        void FillCheckboxes()
        {
            // The settings kind decides which box shows: client selection for Standard, system
            // login for System, and neither for any other kind.
            this.chb_ClientSelectionOnLogin.Visible = manager.Settings.Type == SettingsKind.Standard;
            this.chb_SysLogin.Visible = manager.Settings.Type == SettingsKind.System;
        }

        /// <summary>
        /// Обработка ситуации, когда есть подключения под SLP
        /// </summary>
        void SLPProcessing()
        {
            // When the settings report saved login data for this server and user, the SSL and
            // system-login boxes are refreshed from the manager.
            if (manager.Settings.UseSLP(cb_Servers.Text, cb_Users.Text))
            {
                chb_UseSSL.Checked = manager.UseSSL;
                chb_SysLogin.Checked = manager.IsSysLogin;
                // Locked so that writing the password box does not fire tb_Password_TextChanged,
                // whose ClearData would wipe the pass key just read.
                locker.Lock();
                if (string.IsNullOrEmpty(manager.PassKey))
                {
                    chb_Password.Checked = false;
                    tb_Password.Text = "";
                }
                else
                {
                    // A saved pass key shows as the PASSWORD placeholder with save password
                    // checked.
                    chb_Password.Checked = true;
                    tb_Password.Text = PASSWORD;
                }
                locker.Unlock();
            }
            else
                tb_Password.Text = "";
        }

        void FillVersion()
        {
            lbl_Info.Text = loc_Version.Text;
        }

        /// <summary>
        /// Заполнение списка сертификатов
        /// </summary>
        void FillCertificates(ClientCertificateManager certManager)
        {
            // The list is rebuilt, and the certificate whose thumbprint matches the manager's
            // becomes selected. If none matches, nothing is selected and OK stays disabled in
            // certificate mode. The ChooseCertificate entry always goes last.
            var certificates = certManager.GetCertificates(true);
            cb_Certificates.Items.Clear();
            foreach (var certificate in certificates)
            {
                cb_Certificates.Items.Add(certificate);
                if (manager.CertThumbprint == certificate.Thumbprint)
                    cb_Certificates.SelectedItem = certificate;
            }
            cb_Certificates.Items.Add(X509Certificate2Data.ChooseCertificate);
        }

        /// <summary>
        /// With the left button, releasing mouse capture and sending WM_NCLBUTTONDOWN with
        /// HTCAPTION makes Windows treat the drag as a drag on a title bar, so the borderless form
        /// can be moved.
        /// </summary>
        const int HTCAPTION = 0x02;
        const int WM_NCLBUTTONDOWN = 0xA1;

        void HandleCapture(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                NativeWindowMethods.ReleaseCapture();
                NativeWindowMethods.SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        #endregion //Functions

        #region Nested Types
        /// <summary>
        /// Специальный объект в выпадающем списке
        /// </summary>
        internal class SpecialItem
        {
            /// <summary>
            /// Преобразование объекта в строку сообщения
            /// </summary>
            /// <returns>Строка сообщения</returns>
            public override string ToString()
            {
                // This localized text is what the combo box shows for the browse entry.
                return TzLocalization.CreateText(252014, "<Browse for more...>");
            }
        }
        #endregion //Nested Types

        /// <summary>
        /// Событие изменения локализации версии
        /// </summary>
        private void loc_Version_TextChanged(object sender, EventArgs e)
        {
            FillVersion();
        }

        /// <summary>
        /// Событие нажатия кнопки ОК
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A login typed by hand is added to the list before logging in.
            var text = cb_Users.Text;
            if (!cb_Users.Items.Contains(text))
                cb_Users.Items.Add(text);

            Login();
        }

        /// <summary>
        /// Событие нажатия кнопки Cancel
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // A non-silent cancel: if work is running, OnClosing stops it and keeps the form open.
            _silentClosing = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Событие изменения свойства "Сохранять пароль"
        /// </summary>
        private void chb_Password_CheckedChanged(object sender, EventArgs e)
        {
            // Only a user uncheck acts: the password box is cleared when the settings hold a pass
            // key, then ClearData drops the manager's pass key.
            if (locker.Locked)
                return;
            if (!chb_Password.Checked)
            {
                if (!string.IsNullOrEmpty(manager.Settings.PassKey))
                {
                    tb_Password.Text = @"";
                }

                ClearData();
            }
        }

        /// <summary>
        /// Событие выбора индекса в выпадающем списке серверов
        /// </summary>
        private void cb_Servers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (locker.Locked)
                return;

            // The browse entry opens the servers dialog. On OK the list becomes the recent servers
            // plus the browse entry, and the text becomes the chosen server. On cancel the
            // selection goes back to the first entry; Count > 1 means a real server exists, since
            // the browse entry is always last.
            if (cb_Servers.SelectedItem == specItem)
            {
                using (var f = new TzFormObbenixServers(manager))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        var recentServers = new System.Collections.Generic.List<string>(f.RecentServers);

                        cb_Servers.Items.Clear();
                        cb_Servers.Items.AddRange(recentServers.ToArray());
                        cb_Servers.Items.Add(specItem);
                        cb_Servers.Text = f.Server;
                    }
                    else
                    {
                        if (cb_Servers.Items.Count > 1)
                            cb_Servers.SelectedIndex = 0;
                        else
                            cb_Servers.SelectedItem = null;
                    }
                }
            }
            else
            {
                // The logins are reloaded under the lock, but the selection is set after Unlock,
                // so the cb_Users handlers run SLPProcessing. The previous user is kept if this
                // server knows it; otherwise the first login is chosen, or -1 when there is none.
                locker.Lock();
                string loginBuf = cb_Users.Text;
                string[] logins = manager.Settings.GetLogins(cb_Servers.Text).ToArray();
                cb_Users.Items.Clear();
                cb_Users.Items.AddRange(logins);
                locker.Unlock();
                if (logins.Contains(loginBuf))
                {
                    cb_Users.SelectedItem = loginBuf;
                }
                else
                {
                    cb_Users.SelectedIndex = logins.Length == 0 ? -1 : 0;
                }
            }
        }

        /// <summary>
        /// Событие смены текста в выпадающем списке серверов
        /// </summary>
        private void cb_Servers_TextChanged(object sender, EventArgs e)
        {
            // Updated before the lock check, so programmatic text changes also refresh OK.
            btn_OK.Enabled = IsOkEnabled();
            if (locker.Locked)
                return;

            // Done outside the lock, so chb_Password_CheckedChanged runs and may drop the pass key
            // before the logins for the new server text are loaded.
            chb_Password.Checked = false;
            locker.Lock();
            string loginBuf = cb_Users.Text;
            string[] logins = manager.Settings.GetLogins(cb_Servers.Text).ToArray();
            cb_Users.Items.Clear();
            cb_Users.Items.AddRange(logins);
            // The same keep-or-first rule as in the selection handler, but applied under the lock,
            // so SLPProcessing below runs only once.
            if (logins.Contains(loginBuf))
            {
                cb_Users.SelectedItem = loginBuf;
            }
            else
            {
                cb_Users.SelectedIndex = logins.Length == 0 ? -1 : 0;
            }
            locker.Unlock();
            SLPProcessing();
        }

        /// <summary>
        /// Событие изменения фокуса ввода в выпадающем списке логинов пользователей
        /// </summary>
        private void cb_Users_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (locker.Locked)
                return;

            // Reacts only to a real selection, not to the list being cleared to -1.
            if (cb_Users.SelectedIndex >= 0)
                SLPProcessing();
        }

        /// <summary>
        /// Событие смены текста в выпадающем списке логинов пользователей
        /// </summary>
        private void cb_Users_TextChanged(object sender, EventArgs e)
        {
            if (locker.Locked)
                return;

            // Typing a user name unchecks save password and loads that user's saved state.
            chb_Password.Checked = false;
            SLPProcessing();
        }

        /// <summary>
        /// Событие смены текста в поле ввода пароля
        /// </summary>
        private void tb_Password_TextChanged(object sender, EventArgs e)
        {
            if (locker.Locked)
                return;

            // Any edit of the password by the user drops the saved pass key.
            ClearData();
        }

        /// <summary>
        /// Событие изменения состояниея галочки "Use SSL"
        /// </summary>
        private void chb_UseSSL_CheckedChanged(object sender, EventArgs e)
        {
            // The SSL certificate button shows only while SSL is checked.
            btn_SSL.Visible = chb_UseSSL.Checked;
        }

        private void tsi_SSL_Click(object sender, EventArgs e)
        {
            // Opens the certificate chooser, which writes the result straight into the settings
            // field through ref; the return value is not used.
            new ClientCertificateManager(this).SetCertificate(true, ref manager.Settings.CertThumbprint);
        }

        /// <summary>
        /// Закрытие формы
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // A silent close: OnClosing does not refuse it, and Login shows no messages.
            _silentClosing = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Установка режима входа по сертификату
        /// </summary>
        private void btn_LoginCertificate_Click(object sender, EventArgs e)
        {
            // The LoginViewMode setter switches the panels and rechecks OK.
            LoginViewMode = LoginViewModeEnum.Certificate;
        }

        /// <summary>
        /// Установка стандартного режима входа
        /// </summary>
        private void btn_LoginStandard_Click(object sender, EventArgs e)
        {
            LoginViewMode = LoginViewModeEnum.Standard;
        }

        /// <summary>
        /// Установленный сертификат изменен
        /// </summary>
        private async void cb_Certificates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 clears the manager's thumbprint; a real certificate is copied to the manager and
            // remembered in Tag; the ChooseCertificate entry opens the chooser.
            if (cb_Certificates.SelectedIndex != -1)
            {
                if (cb_Certificates.SelectedItem == X509Certificate2Data.ChooseCertificate)
                {
                    // Lets the current selection-change event finish before the chooser window
                    // opens.
                    await Task.Yield();

                    if (!IsDisposed)
                    {
                        var certManager = new ClientCertificateManager(this);
                        // If a certificate was picked, the list is rebuilt; otherwise the
                        // selection goes back to the last real certificate kept in Tag, or to none
                        // if there was none.
                        if (certManager.SetCertificate(true, ref manager.Settings.CertThumbprint))
                            FillCertificates(certManager);
                        else
                            cb_Certificates.SelectedItem = cb_Certificates.Tag;
                        btn_OK.Enabled = IsOkEnabled();
                    }
                    return;
                }
                else
                {
                    var selectedCertificate = cb_Certificates.SelectedItem as X509Certificate2Data;
                    manager.CertThumbprint = selectedCertificate.Thumbprint;
                    // Remembered so that a cancelled chooser can restore this selection.
                    cb_Certificates.Tag = selectedCertificate;
                }
            }
            else
            {
                manager.CertThumbprint = null;
            }
            btn_OK.Enabled = IsOkEnabled();
        }

        /// <summary>
        /// Синхронизация галочки выбора клиента при входе
        /// </summary>
        void chb_ClientSelectionOnLogin_CheckedChanged(object sender, EventArgs e)
        {
            // The two client-selection boxes mirror each other; the inequality test stops the two
            // handlers from calling each other without end.
            if (chb_ClientSelectionOnLogin2.Checked != chb_ClientSelectionOnLogin.Checked)
                chb_ClientSelectionOnLogin2.Checked = chb_ClientSelectionOnLogin.Checked;
        }

        /// <summary>
        /// Синхронизация галочки выбора клиента при входе по сертификату
        /// </summary>
        void chb_ClientSelectionOnLogin2_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_ClientSelectionOnLogin2.Checked != chb_ClientSelectionOnLogin.Checked)
                chb_ClientSelectionOnLogin.Checked = chb_ClientSelectionOnLogin2.Checked;
        }

        /// <summary>
        /// Null until a mode is first set; while null, neither panel has been set up.
        /// </summary>
        private Nullable<LoginViewModeEnum> _loginViewModeEnum;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Nullable<LoginViewModeEnum> LoginViewMode
        {
            get { return _loginViewModeEnum; }
            set
            {
                // Setting the current mode again does nothing.
                if (_loginViewModeEnum != value)
                {
                    // Standard mode docks the standard panel over the whole area and takes the
                    // client-selection state from the certificate panel's box.
                    if (value == LoginViewModeEnum.Standard)
                    {
                        panelLoginCertificate.Visible = false;
                        panelLoginCertificate.Dock = DockStyle.None;
                        panelLoginStandard.Dock = DockStyle.Fill;
                        panelLoginStandard.BringToFront();
                        panelLoginStandard.Visible = true;
                        chb_ClientSelectionOnLogin.Checked = chb_ClientSelectionOnLogin2.Checked;

                        // Brings back the user name saved in Tag when certificate mode was
                        // entered, but only if the box is empty.
                        string fill_ = cb_Users.Tag?.ToString();
                        if (string.IsNullOrEmpty(cb_Users.Text) && fill_ != null)
                            cb_Users.Text = fill_;
                        // Without certificate login both switch buttons are hidden, and the user
                        // box is widened to the server box's width.
                        if (!manager.Settings.CanLoginViaCertificate)
                        {
                            btn_LoginCertificate.Visible = false;
                            btn_LoginStandard.Visible = false;
                            cb_Users.Width = cb_Servers.Width;
                        }
                    }
                    else if (value == LoginViewModeEnum.Certificate)
                    {
                        panelLoginStandard.Visible = false;
                        panelLoginStandard.Dock = DockStyle.None;
                        panelLoginCertificate.Dock = DockStyle.Fill;
                        panelLoginCertificate.BringToFront();
                        panelLoginCertificate.Visible = true;
                        chb_ClientSelectionOnLogin2.Checked = chb_ClientSelectionOnLogin.Checked;
                        // Certificate mode always turns SSL on.
                        chb_UseSSL.Checked = true;
                        
                        // The user name is kept in Tag and the box is cleared. This is not locked,
                        // so cb_Users_TextChanged unchecks save password and runs SLPProcessing.
                        cb_Users.Tag = cb_Users.Text;
                        cb_Users.Text = string.Empty;

                        var certManager = new ClientCertificateManager(this);
                        FillCertificates(certManager);
                    }
                    else
                    {
                        // Any other value, including null after a mode has been set, throws.
                        throw new InvalidOperationException();
                    }
                    // The mode is stored only after the panels are switched, and OK is then
                    // checked against the new mode's rules.
                    _loginViewModeEnum = value;
                    btn_OK.Enabled = IsOkEnabled();
                }
            }
        }
    }
}
