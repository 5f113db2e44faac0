/*
 * Login panel for an Elo profile that keeps a URL, a repository name and a port in step, and moves
 * them, with user, password and language, in and out of EloLoginSettings. OnSetSettings fills the
 * boxes from stored settings and OnGetSettings writes them back, while user and password edits go
 * straight into the settings object in between. Editing the repository or port rebuilds the URL's
 * "rest-<repo>/" segment and port, and leaving the URL box after an edit reshapes the URL and
 * refreshes repository and port. A shared event locker keeps these handlers from re-triggering
 * each other while one of them writes into the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using TelbeNix.DMS.Elo;
using PelriDor;
using PelriDor.Dialogs;
using IxtaVik;

namespace TelbeNix
{
    public class EloLoginControl : DMSBaseListLoginControl
    {
        /// <summary>
        /// Held while code writes into the boxes, so CreateUrl and tb_Url_Leave skip their work
        /// instead of recursing through TextChanged.
        /// </summary>
        readonly TzEventLocker _eventLocker = new TzEventLocker(true);
        EloLoginSettings? _settings;
        /// <summary>
        /// Null until the URL box is first entered; Enter sets it to false, an edit in the box sets
        /// it to true, and tb_Url_Leave requires it to be set before reshaping the URL.
        /// </summary>
        bool? _isUrlChanged;

        System.ComponentModel.IContainer? components;
        TzTextBox tb_Repository;
        TzLabel lbl_Url;
        TzTextBox tb_Url;
        TzButton btn_Login;
        TzTextBox tb_User;
        TzLabel lbl_User;
        TzLabel lbl_Password;
        TzTextBox tb_Password;
        Panel panel;
        TzLabel lbl_Repository;
        TzLabel lbl_Languages;
        TzComboBox cmb_Language;
        TzTextBox tb_Port;
        TzLabel lbl_Port;

        /// <summary>
        /// <b>ONLY</b> for designers
        /// </summary>
        protected EloLoginControl()
        {
            InitializeComponent();
        }

        public EloLoginControl(IQueryManager queryManager, DMSProfileSettings settings) : base(queryManager, settings)
        {
            InitializeComponent();

            lbl_Password.TextID = 312049;   // Password
            lbl_Url.TextID = 312048;        // URL
            lbl_User.TextID = 312047;       // User
            lbl_Languages.TextID = 312052;  // Languages
            lbl_Port.TextID = 312055;       // Port
            btn_Login.TextID = 312046;      // Login
            cmb_Language.Items.AddRange(EloLanguage.AllLanguages);
        }

        public override string ListTitle => "ID_MASKS";

        protected override void OnGetSettings(DMSProfileSettings settings)
        {
            // Repository and port are not stored separately because they live inside Url; with no
            // language selected, "en" is stored.
            _settings = settings.GeneralSettings as EloLoginSettings;
            _settings!.Url = tb_Url.Text;
            _settings.UserName = tb_User.Text;
            _settings.Password = tb_Password.Text;
            _settings.Language = (cmb_Language.SelectedItem as EloLanguage)?.Name ?? "en";

            base.OnGetSettings(settings);
        }

        protected override void OnSetSettings(DMSProfileSettings settings)
        {
            _settings = settings.GeneralSettings as EloLoginSettings;

            if (string.IsNullOrEmpty(_settings!.Language))
            {
                _settings.Language = "en";
            }

            // Locked so the TextChanged handlers fired by these assignments don't rebuild the URL
            // from a half-filled form.
            _eventLocker.Lock();
            tb_Url.Text = _settings.Url;
            tb_User.Text = _settings.UserName;
            tb_Password.Text = _settings.Password;
            tb_Repository.Text = GetRepositoryFromUrl(_settings.Url);
            // The port box is only updated when the stored URL parses as absolute; otherwise it
            // keeps its previous value.
            if (Uri.TryCreate(_settings.Url, UriKind.Absolute, out Uri? storedUri))
                tb_Port.IntValue = storedUri.Port;

            // If no language has a matching Name, this gives null and leaves the combo with no
            // selection.
            cmb_Language.SelectedItem = EloLanguage.AllLanguages.Where(i => i.Name == _settings.Language).FirstOrDefault();
            _eventLocker.Unlock();

            base.OnSetSettings(settings);
        }

        protected override void OnBeforeLogin()
        {
            // The panel is disabled before the base login runs and re-enabled only after it
            // returns, so fields can't change mid-login.
            panel.Enabled = false;

            base.OnBeforeLogin();
        }

        protected override void OnAfterLogin()
        {
            base.OnAfterLogin();

            panel.Enabled = true;
        }

        string GetRepositoryFromUrl(string url)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                if (url.EndsWith("/"))
                {
                    url = url.Substring(0, url.Length - 1);
                }

                Match match = Regex.Match(url, "\\/rest-(?<repo>[\\w]+)");
                if (match.Success && match.Groups.Count == 2)
                {
                    result = match.Groups[1].Value;
                }
            }

            return result;
        }

        #region Call back

        void btn_Login_Click(object sender, EventArgs e)
        {
            Relogin(false);
        }

        void tb_Url_TextChanged(object sender, EventArgs e)
        {
            if (_isUrlChanged.HasFalse())
                _isUrlChanged = true;
        }

        void tb_User_TextChanged(object sender, EventArgs e)
        {
            // Written straight into the settings object, so _settings must already have been
            // assigned by OnSetSettings or OnGetSettings.
            _settings!.UserName = tb_User.Text;
        }

        void tb_Password_TextChanged(object sender, EventArgs e)
        {
            _settings!.Password = tb_Password.Text;
        }

        void tb_Url_Leave(object sender, EventArgs e)
        {
            // The Uri is parsed from the text as typed, before trimming and the added segment, and
            // it supplies the port below.
            bool isCorrectUrl = Uri.TryCreate(tb_Url.Text, UriKind.RelativeOrAbsolute, out Uri? uri);
            if (_isUrlChanged.HasTrue() && !string.IsNullOrEmpty(tb_Url.Text) && isCorrectUrl && _eventLocker.Unlocked)
            {
                _eventLocker.Lock();

                string url = tb_Url.Text.Trim();
                // Used as the fallback when the repository box is empty.
                string repo = string.IsNullOrEmpty(tb_Repository.Text) ? "Archive" : tb_Repository.Text;

                if (!url.EndsWith("/"))
                {
                    url += "/";
                }

                Match match = Regex.Match(url, @"rest-(?<repo>[\w]+)");

                if (match.Success && match.Groups.Count == 2)
                {
                    // Extract repository name
                    repo = match.Groups[1].Value;
                    tb_Url.Text = url;
                }
                else
                {
                    tb_Url.Text = url + @"rest-" + repo + @"/";
                }

                tb_Repository.Text = repo;
                _settings!.Url = tb_Url.Text;
                // A relative URI has no port, so the port box is left alone.
                if (uri!.IsAbsoluteUri)
                    tb_Port.IntValue = uri.Port;
                _eventLocker.Unlock();
            }
        }

        void tb_Url_Enter(object sender, EventArgs e)
        {
            _isUrlChanged = false;
        }

        void tb_Repository_TextChanged(object sender, EventArgs e)
        {
            CreateUrl(tb_Repository.Text, tb_Port.IntValue);
        }

        void tb_Port_TextChanged(object sender, EventArgs e)
        {
            CreateUrl(tb_Repository.Text, tb_Port.IntValue);
        }

        void CreateUrl(string repository, int port)
        {
            // Skipped while locked, which covers the repository and port writes made by
            // OnSetSettings and tb_Url_Leave.
            if (!string.IsNullOrEmpty(repository) && _eventLocker.Unlocked)
            {
                _eventLocker.Lock();

                string url = tb_Url.Text.Trim();
                if (!url.EndsWith("/"))
                    url += "/";

                Match match = Regex.Match(url, "rest-(?<repo>[\\w]+)");
                if (match.Success && match.Groups.Count == 2)
                {
                    string old = match.Groups[1].Value;
                    url = url.Replace(old, repository);
                }
                else
                {
                    url += @"rest-" + repository + @"/";
                }

                if (Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
                {
                    // The port from the port box is applied through SetPort only when the URL is
                    // absolute; otherwise the text is kept as built.
                    url = uri!.SetPort(port).ToString();
                }

                _settings!.Url = tb_Url.Text = url;
                _eventLocker.Unlock();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each box's default Text is assigned before its TextChanged handler is attached, so the
        /// defaults don't run CreateUrl or touch _settings.
        /// </summary>
        void InitializeComponent()
        {
            tb_Repository = new TzTextBox();
            lbl_Url = new TzLabel();
            tb_Url = new TzTextBox();
            btn_Login = new TzButton();
            tb_User = new TzTextBox();
            lbl_User = new TzLabel();
            lbl_Password = new TzLabel();
            tb_Password = new TzTextBox();
            panel = new Panel();
            lbl_Languages = new TzLabel();
            cmb_Language = new TzComboBox();
            tb_Port = new TzTextBox();
            lbl_Port = new TzLabel();
            lbl_Repository = new TzLabel();
            panel.SuspendLayout();
            SuspendLayout();
            //
            // tb_Repository
            //
            tb_Repository.AllowPaste = true;
            tb_Repository.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_Repository.Location = new Point(127, 80);
            tb_Repository.MaxLength = 4000;
            tb_Repository.Name = "tb_Repository";
            tb_Repository.Size = new Size(159, 20);
            tb_Repository.TabIndex = 7;
            tb_Repository.TabStop = false;
            tb_Repository.Text = "Archive";
            tb_Repository.WithTooltip = true;
            tb_Repository.TextChanged += new EventHandler(tb_Repository_TextChanged);
            //
            // lbl_Url
            //
            lbl_Url.AutoEllipsis = true;
            lbl_Url.AutoSize = true;
            lbl_Url.Location = new Point(7, 12);
            lbl_Url.Name = "lbl_Url";
            lbl_Url.Size = new Size(32, 13);
            lbl_Url.TabIndex = 0;
            lbl_Url.Text = "URL:";
            lbl_Url.TextAlign = ContentAlignment.MiddleLeft;
            lbl_Url.TextID = 0;
            lbl_Url.TooltipText = "";
            //
            // tb_Url
            //
            tb_Url.AllowPaste = true;
            tb_Url.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_Url.Location = new Point(127, 8);
            tb_Url.MaxLength = 4000;
            tb_Url.Name = "tb_Url";
            tb_Url.Size = new Size(356, 20);
            tb_Url.TabIndex = 1;
            tb_Url.Text = "http://192.168.1.100:9090/rest-Archive";
            tb_Url.WithTooltip = true;
            tb_Url.TextChanged += new EventHandler(tb_Url_TextChanged);
            tb_Url.Enter += new EventHandler(tb_Url_Enter);
            tb_Url.Leave += new EventHandler(tb_Url_Leave);
            //
            // btn_Login
            //
            btn_Login.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Login.BackColor = SystemColors.Control;
            btn_Login.Location = new Point(296, 79);
            btn_Login.Name = "btn_Login";
            btn_Login.Size = new Size(188, 24);
            btn_Login.TabIndex = 12;
            btn_Login.Text = "Login";
            btn_Login.TextID = 0;
            btn_Login.TooltipText = "";
            btn_Login.UseVisualStyleBackColor = false;
            btn_Login.Click += new EventHandler(btn_Login_Click);
            //
            // tb_User
            //
            tb_User.AllowPaste = true;
            tb_User.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_User.Location = new Point(127, 32);
            tb_User.MaxLength = 4000;
            tb_User.Name = "tb_User";
            tb_User.Size = new Size(159, 20);
            tb_User.TabIndex = 3;
            tb_User.Text = "admin";
            tb_User.WithTooltip = true;
            tb_User.TextChanged += new EventHandler(tb_User_TextChanged);
            //
            // lbl_User
            //
            lbl_User.AutoEllipsis = true;
            lbl_User.AutoSize = true;
            lbl_User.Location = new Point(7, 36);
            lbl_User.Name = "lbl_User";
            lbl_User.Size = new Size(29, 13);
            lbl_User.TabIndex = 2;
            lbl_User.Text = "User";
            lbl_User.TextAlign = ContentAlignment.MiddleLeft;
            lbl_User.TextID = 0;
            lbl_User.TooltipText = "";
            //
            // lbl_Password
            //
            lbl_Password.AutoEllipsis = true;
            lbl_Password.AutoSize = true;
            lbl_Password.Location = new Point(7, 60);
            lbl_Password.Name = "lbl_Password";
            lbl_Password.Size = new Size(53, 13);
            lbl_Password.TabIndex = 4;
            lbl_Password.Text = "Password";
            lbl_Password.TextAlign = ContentAlignment.MiddleLeft;
            lbl_Password.TextID = 0;
            lbl_Password.TooltipText = "";
            //
            // tb_Password
            //
            tb_Password.AllowPaste = true;
            tb_Password.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_Password.Location = new Point(127, 56);
            tb_Password.MaxLength = 4000;
            tb_Password.Name = "tb_Password";
            tb_Password.PasswordChar = '*';
            tb_Password.Size = new Size(159, 20);
            tb_Password.TabIndex = 5;
            tb_Password.Text = "admin";
            tb_Password.WithTooltip = true;
            tb_Password.TextChanged += new EventHandler(tb_Password_TextChanged);
            //
            // panel
            //
            panel.Controls.Add(lbl_Languages);
            panel.Controls.Add(cmb_Language);
            panel.Controls.Add(tb_Port);
            panel.Controls.Add(lbl_Port);
            panel.Controls.Add(lbl_Repository);
            panel.Controls.Add(tb_Repository);
            panel.Controls.Add(lbl_Url);
            panel.Controls.Add(tb_Url);
            panel.Controls.Add(btn_Login);
            panel.Controls.Add(tb_User);
            panel.Controls.Add(lbl_User);
            panel.Controls.Add(lbl_Password);
            panel.Controls.Add(tb_Password);
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(492, 120);
            panel.TabIndex = 0;
            //
            // lbl_Languages
            //
            lbl_Languages.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbl_Languages.AutoEllipsis = true;
            lbl_Languages.AutoSize = true;
            lbl_Languages.Location = new Point(295, 60);
            lbl_Languages.Name = "lbl_Languages";
            lbl_Languages.Size = new Size(60, 13);
            lbl_Languages.TabIndex = 10;
            lbl_Languages.Text = "Languages";
            lbl_Languages.TextID = 0;
            lbl_Languages.TooltipText = "";
            //
            // cmb_Language
            //
            cmb_Language.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmb_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Language.DropDownWidth = 100;
            cmb_Language.FormattingEnabled = true;
            cmb_Language.IsLocalizableItems = true;
            cmb_Language.Location = new Point(399, 56);
            cmb_Language.Name = "cmb_Language";
            cmb_Language.Size = new Size(84, 21);
            cmb_Language.TabIndex = 11;
            //
            // tb_Port
            //
            tb_Port.AllowPaste = true;
            tb_Port.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tb_Port.InputType = TzInputType.Integer;
            tb_Port.Location = new Point(399, 32);
            tb_Port.MaxLength = 4000;
            tb_Port.Name = "tb_Port";
            tb_Port.Size = new Size(84, 20);
            tb_Port.TabIndex = 9;
            tb_Port.Text = "9090";
            tb_Port.WithTooltip = true;
            tb_Port.TextChanged += new EventHandler(tb_Port_TextChanged);
            //
            // lbl_Port
            //
            lbl_Port.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbl_Port.AutoEllipsis = true;
            lbl_Port.AutoSize = true;
            lbl_Port.Location = new Point(295, 36);
            lbl_Port.Name = "lbl_Port";
            lbl_Port.Size = new Size(26, 13);
            lbl_Port.TabIndex = 8;
            lbl_Port.Text = "Port";
            lbl_Port.TextID = 0;
            lbl_Port.TooltipText = "";
            //
            // lbl_Repository
            //
            lbl_Repository.AutoEllipsis = true;
            lbl_Repository.AutoSize = true;
            lbl_Repository.Location = new Point(7, 84);
            lbl_Repository.Name = "lbl_Repository";
            lbl_Repository.Size = new Size(57, 13);
            lbl_Repository.TabIndex = 6;
            lbl_Repository.Text = "Repository";
            lbl_Repository.TextAlign = ContentAlignment.MiddleLeft;
            lbl_Repository.TextID = 0;
            lbl_Repository.TooltipText = "";
            //
            // EloLoginControl
            //
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel);
            MinimumSize = new Size(492, 120);
            Name = "EloLoginControl";
            Size = new Size(492, 120);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
